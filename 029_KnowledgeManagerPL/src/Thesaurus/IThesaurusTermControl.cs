/*
 * Contract for a thesaurus term control: change to a KE, clear its contents, and check
 * modifications in the selected term.
 */
using Cake.Indexer.PatternsTree;
using Cake.Engine;

namespace KnowledgeManager.PL.Thesaurus
{
    public interface IThesaurusTermControl
    {
        void ChangeTerm(KE theKE);

        void ClearContents();

        void CheckModificationsInSelectedTerm();
    }
}
