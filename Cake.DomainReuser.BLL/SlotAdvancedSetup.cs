using System.Collections.Generic;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The advanced setup of one slot of an inference rule being made: what the slot accepts (names, terms, word
    /// types, clusters, sub-rules), how it is followed through the thesaurus (relationship type, children,
    /// synonyms) and whether it is optional, repetitive, a wildcard or an opposite restriction.
    /// </summary>
    public partial class SlotAdvancedSetup
    {
        public List<string> NameRestriction { get; } = new List<string>();

        public List<Term> TermRestriction { get; } = new List<Term>();

        public List<Term_Tag> TermTagRestriction { get; } = new List<Term_Tag>();

        public List<SemanticItem> SemanticRestriction { get; } = new List<SemanticItem>();

        public List<Pattern> PatternRestriction { get; } = new List<Pattern>();

        /// <summary>
        /// The stemming rules a word in the slot must have been normalized by.
        /// </summary>
        public List<Rule> Tag_Rules { get; set; } = new List<Rule>();

        /// <summary>
        /// The terms the slot does not accept.
        /// </summary>
        public List<Term> ExcludedTerms { get; set; } = new List<Term>();

        public SemanticItem RelationshipTypeRestriction { get; set; }

        public SemanticItem PropagateByRelationshipType { get; set; }

        public bool PropagateChildren { get; set; }

        public bool PropagateSynonyms { get; set; }

        public bool ExcludeHeadTermWhenPropagatingByXbs { get; set; }

        public bool IsOptional { get; set; }

        public bool IsRepetitive { get; set; }

        /// <summary>
        /// How many times a repetitive slot may repeat (0: no limit).
        /// </summary>
        public int MaxRepetitiveElements { get; set; }

        public bool IsWildCard { get; set; }

        public bool IsOppositeRestriction { get; set; }

        public bool CanFormalizeAsOccurrence { get; set; }
    }
}
