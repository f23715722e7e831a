using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace KnowledgeManager.PL.Terminology
{
    /// <summary>
    /// The filters of the terms view (SelectTermsUC): a term is listed when it is not deleted and meets every
    /// filter that is set (null filters let every term through).
    /// </summary>
    public class TermsFilter
    {
        public int? IdentifierEqualsTo { get; set; }

        public int? IdentifierLowerThan { get; set; }

        public int? IdentifierGreaterThan { get; set; }

        /// <summary>
        /// Text the term's name holds (case aside).
        /// </summary>
        public string Term { get; set; }

        public Term_Tag SelectedTermTag { get; set; }

        public Language Language { get; set; }

        /// <summary>
        /// A semantic cluster the term is in.
        /// </summary>
        public SemanticItem Semantic { get; set; }

        public bool? IsDomain { get; set; }

        public bool? Flag1 { get; set; }

        public bool? Flag2 { get; set; }

        public bool? Flag3 { get; set; }

        /// <summary>
        /// The term's fourth flag, Revised.
        /// </summary>
        public bool? Flag4 { get; set; }

        public bool? Synchronizes { get; set; }

        /// <summary>
        /// True: only terms found in the corpus (TF over 0); false: only the ones not found.
        /// </summary>
        public bool? FrequenciesGreatherThan0 { get; set; }

        /// <summary>
        /// Only terms whose tag is an unclassified one.
        /// </summary>
        public bool UnclassifiedTerms { get; set; }

        /// <summary>
        /// Only these terms (the thesaurus' own, for the QUARINOR selector); null for every term.
        /// </summary>
        public HashSet<Term> OnlyTerms { get; set; }

        public bool Matches(Term term)
        {
            return term != null
                && term.State != CAKEElementState.Deleted && term.State != CAKEElementState.REMOVED
                && (OnlyTerms == null || OnlyTerms.Contains(term))
                && (!IdentifierEqualsTo.HasValue || term.InternalCode == IdentifierEqualsTo.Value)
                && (!IdentifierLowerThan.HasValue || term.InternalCode < IdentifierLowerThan.Value)
                && (!IdentifierGreaterThan.HasValue || term.InternalCode > IdentifierGreaterThan.Value)
                && (string.IsNullOrEmpty(Term) || (term.NormalizedName ?? string.Empty).IndexOf(Term.Trim(), System.StringComparison.OrdinalIgnoreCase) >= 0)
                && (SelectedTermTag == null || term.Kind == SelectedTermTag)
                && (Language == null || term.Language == Language)
                && (Semantic == null || (term.Clusters != null && term.Clusters.Contains(Semantic)))
                && (!IsDomain.HasValue || term.BelongsToDomain == IsDomain.Value)
                && (!Flag1.HasValue || term.Flag1 == Flag1.Value)
                && (!Flag2.HasValue || term.Flag2 == Flag2.Value)
                && (!Flag3.HasValue || term.Flag3 == Flag3.Value)
                && (!Flag4.HasValue || term.Revised == Flag4.Value)
                && (!Synchronizes.HasValue || term.Synchronize == Synchronizes.Value)
                && (!FrequenciesGreatherThan0.HasValue || (term.TF > 0) == FrequenciesGreatherThan0.Value)
                && (!UnclassifiedTerms || (term.Kind != null && term.Kind.HasAnUnclassifiedTermTag));
        }

        public List<Term> Apply(IEnumerable<Term> terms)
        {
            return terms.Where(Matches).OrderBy(t => t.NormalizedName).ToList();
        }
    }
}
