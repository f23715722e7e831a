using System.Collections.Generic;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// One slot of a pattern and its restriction: a sub-pattern, a word type, a semantic cluster,
    /// a relationship type, a term or a literal name (the first one set is applied), with its
    /// optional, repetitive, wildcard and OR-group flags.
    /// </summary>
    public partial class Pattern_SLOT : CAKEElement
    {
        public Pattern_SLOT()
        {
            Repetitive = SubPatternRepetitiveType.NO;
            Tag_Rules = new List<ClarifierRule_BIT>();
        }

        public Pattern_SLOT(CAKEEngine Engine, int InternalCode)
            : base(Engine, InternalCode)
        {
            Repetitive = SubPatternRepetitiveType.NO;
            Tag_Rules = new List<ClarifierRule_BIT>();
        }

        public Pattern Pattern { get; set; }

        /// <summary>
        /// The 1-based position of the slot in its pattern.
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// The order key of the slot; slots of one OR group share the ComplexOr value.
        /// </summary>
        public int Weight { get; set; }

        public int ComplexOr { get; set; }

        public bool Optional_SLOT { get; set; }

        public bool IsOptional
        {
            get { return Optional_SLOT; }
        }

        public bool Wildcard { get; set; }

        public bool IsWildCard
        {
            get { return Wildcard; }
        }

        public SubPatternRepetitiveType Repetitive { get; set; }

        public int Num_Repetitive_SLOTs { get; set; }

        public Pattern PatternRestriction { get; set; }

        public Term TermRestriction { get; set; }

        public Term_Tag TermTagRestriction { get; set; }

        public SemanticItem SemanticRestriction { get; set; }

        public SemanticItem RSHP_TypeRestriction { get; set; }

        public string NameRestriction { get; set; }

        public bool VerbMustHaveRSHP_Type { get; set; }

        public bool TermMustBePart { get; set; }

        public bool TermIsIncludedInRestriction { get; set; }

        public bool Propagate_Children { get; set; }

        public bool Propagate_Synonyms { get; set; }

        public bool AcceptUnclassifiedType { get; set; }

        /// <summary>
        /// The slot matches when its restriction is NOT fulfilled.
        /// </summary>
        public bool Restriction_Must_NOT_Occur { get; set; }

        public bool DisableOccurrenceFormalization { get; set; }

        /// <summary>
        /// A slot that stands for a term absent from the text (its TermRestriction is used).
        /// </summary>
        public bool IsNonExisting { get; set; }

        /// <summary>
        /// Terms the slot rejects, keyed by normalized name; null when there are none.
        /// </summary>
        public CakeDictionary<string, Term> ExcludedTerms { get; set; }

        public bool TermIncludedInExcludedTerms(Term Term)
        {
            return Term != null && ExcludedTerms != null && ExcludedTerms.ContainsKey(Term.NormalizedName);
        }

        /// <summary>
        /// The normalization rules the slot accepts.
        /// </summary>
        public List<ClarifierRule_BIT> Tag_Rules { get; private set; }

        /// <summary>
        /// The codes of the substitute rules of Tag_Rules.
        /// </summary>
        public HashSet<int> Tag_RulesCollection
        {
            get
            {
                HashSet<int> result = new HashSet<int>();
                foreach (ClarifierRule_BIT rule in Tag_Rules)
                {
                    if (rule.Substitute_Rule != null)
                    {
                        result.Add(rule.Substitute_Rule.InternalCode);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// True when a relationship of the pattern takes this slot with the given role.
        /// </summary>
        public bool RSHPs_Sides_Contains(PatternSLOTKind Role)
        {
            if (Pattern == null)
            {
                return false;
            }
            foreach (List<Pattern_SLOT_RSHP_Info> sides in Pattern.RSHPsToGenerate())
            {
                foreach (Pattern_SLOT_RSHP_Info side in sides)
                {
                    if (side.PatternSLOT == this && side.RoleOfTheSLOT == Role)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True when a relationship of the pattern takes this slot with the given concept order.
        /// </summary>
        public bool RSHPs_Sides_Contains(byte ConceptOrder)
        {
            if (Pattern == null)
            {
                return false;
            }
            foreach (List<Pattern_SLOT_RSHP_Info> sides in Pattern.RSHPsToGenerate())
            {
                foreach (Pattern_SLOT_RSHP_Info side in sides)
                {
                    if (side.PatternSLOT == this && side.ConceptOrderOfTheSLOT == ConceptOrder)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public override string ToString()
        {
            return string.Format("{0}:{1}", Pattern != null ? Pattern.Description : string.Empty, Position);
        }
    }
}
