using System;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.ThesaurusLibrary;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The data store's vocabulary: the thesaurus view over the engine's terms.
    /// </summary>
    public class Vocabulary
    {
        private readonly CAKEEngine engine;

        public Vocabulary(CAKEEngine engine)
        {
            this.engine = engine;
            ThesaurusRepository = new ThesaurusRepository(engine);
        }

        public ThesaurusRepository ThesaurusRepository { get; private set; }

        /// <summary>
        /// The terms of a tag (and, with includeChildTags, of the tags below it), deleted ones only when asked.
        /// </summary>
        public VocabularyDataSet.VocabularyDataTable GetTermsForDataGridView(Term_Tag termTag, bool includeChildTags, bool showDeletions)
        {
            VocabularyDataSet.VocabularyDataTable table = new VocabularyDataSet.VocabularyDataTable();
            foreach (Term term in engine.Terms.Values.OrderBy(t => t.Name, StringComparer.CurrentCultureIgnoreCase))
            {
                if (term.Kind != null && (showDeletions || term.State != CAKEElementState.Deleted)
                    && (term.Kind == termTag || (includeChildTags && term.Kind.IsTerm_TagWithinMyAncestors(termTag))))
                {
                    table.AddVocabularyRow(term, term.SelectedCluster, term.Kind);
                }
            }
            return table;
        }
    }
}
