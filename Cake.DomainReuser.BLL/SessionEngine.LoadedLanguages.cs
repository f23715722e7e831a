using System.Collections.Generic;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class SessionEngine
    {
        /// <summary>
        /// The languages, besides the working one, the session works with (the data store's other languages).
        /// </summary>
        public List<Language> LoadedLanguages { get; set; }
    }
}
