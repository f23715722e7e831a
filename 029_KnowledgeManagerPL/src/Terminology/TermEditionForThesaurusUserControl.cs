using Cake.Engine;
using KnowledgeManager.PL.Thesaurus;

namespace KnowledgeManager.PL.Terminology
{
    /// <summary>
    /// The term editor as the thesaurus' term details show it (its advanced tab): the editor opened in thesaurus
    /// mode, switched from term to term.
    /// </summary>
    public class TermEditionForThesaurusUserControl : TermEditionUserControl, IThesaurusTermControl
    {
        public void ChangeTerm(KE theKE)
        {
            Init(dataStore, theKE?.Term, false, 0, true);
        }

        public void ClearContents()
        {
            Init(dataStore, null, false, 0, true);
        }

        /// <summary>
        /// The fields are read when the details save; nothing is kept apart to check here.
        /// </summary>
        public void CheckModificationsInSelectedTerm()
        {
        }
    }
}
