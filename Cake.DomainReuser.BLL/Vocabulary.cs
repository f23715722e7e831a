using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.ThesaurusLibrary;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The data store's vocabulary: the thesaurus view over the engine's terms.
    /// </summary>
    public partial class Vocabulary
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
    

        /// <summary>
        /// The terms in a cluster (and, with includeChildSemantics, in the clusters below it).
        /// </summary>
        public VocabularyDataSet.VocabularyDataTable GetTermsForDataGridView(SemanticItem cluster, bool includeChildSemantics, bool showDeletions)
        {
            return TermsOf(cluster, includeChildSemantics, showDeletions,
                term => term.SelectedCluster != null ? new[] { term.SelectedCluster } : (term.Clusters ?? Enumerable.Empty<SemanticItem>()));
        }

        /// <summary>
        /// The terms of a relationship type (and, with includeChildSemantics, of the types below it).
        /// </summary>
        public VocabularyDataSet.VocabularyDataTable GetTermsForDataGridViewByRSHPType(SemanticItem relationshipType, bool includeChildSemantics, bool showDeletions)
        {
            return TermsOf(relationshipType, includeChildSemantics, showDeletions,
                term => term.RSHP_Type != null ? new[] { term.RSHP_Type } : Enumerable.Empty<SemanticItem>());
        }

        private VocabularyDataSet.VocabularyDataTable TermsOf(SemanticItem semantic, bool includeChildSemantics, bool showDeletions, Func<Term, IEnumerable<SemanticItem>> semanticsOfTerm)
        {
            VocabularyDataSet.VocabularyDataTable table = new VocabularyDataSet.VocabularyDataTable();
            foreach (Term term in engine.Terms.Values.OrderBy(t => t.Name, StringComparer.CurrentCultureIgnoreCase))
            {
                if (!showDeletions && term.State == CAKEElementState.Deleted)
                {
                    continue;
                }
                SemanticItem match = semanticsOfTerm(term).FirstOrDefault(item => item == semantic || (includeChildSemantics && item.IsSemanticItemWithinMyAncestors(semantic)));
                if (match != null)
                {
                    table.AddVocabularyRow(term, match, term.Kind);
                }
            }
            return table;
        }
    }
}
