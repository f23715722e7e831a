using System.Collections.ObjectModel;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        /// <summary>
        /// The languages, besides the working one, that the screens show terms' translations in.
        /// </summary>
        public ObservableCollection<Language> OtherLanguages { get; set; } = new ObservableCollection<Language>();
    }
}
