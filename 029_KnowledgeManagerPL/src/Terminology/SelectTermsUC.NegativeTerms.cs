using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Thesaurus;

namespace KnowledgeManager.PL.Terminology
{
    public partial class SelectTermsUC
    {
        /// <summary>
        /// Opens the view on the negative terms (the grid's negative-terms menu adds terms to a semantic and takes
        /// them out of it).
        /// </summary>
        public bool InitNegativeTerms(DataStore dataStore, EnumThesaurusSelector enumTs)
        {
            this.dataStore = dataStore;
            bool result = termsDatagrid.InitForNegativeTerms(dataStore);
            Refresh();
            return result;
        }
    }
}
