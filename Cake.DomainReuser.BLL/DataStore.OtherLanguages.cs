using System.Collections.Generic;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        public delegate void SetStatusEventHandler(string status);

        /// <summary>
        /// Raised for a status text the data store's work wants shown.
        /// </summary>
        public event SetStatusEventHandler SetStatusNeeded;

        /// <summary>
        /// Makes the other languages those given (in their order), each change raising the collection's events (a new
        /// collection when the main window had dropped it).
        /// </summary>
        public void UpdateOtherLanguagesCollection(IEnumerable<Language> languages)
        {
            if (OtherLanguages == null)
            {
                OtherLanguages = new System.Collections.ObjectModel.ObservableCollection<Language>();
            }
            List<Language> given = new List<Language>(languages);
            OtherLanguages.Clear();
            foreach (Language language in given)
            {
                OtherLanguages.Add(language);
            }
        }
    }
}
