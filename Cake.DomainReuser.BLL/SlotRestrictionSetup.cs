using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The restriction set up for a pattern slot: a text, a term, a term tag, a semantic cluster (with or without
    /// a term tag) or a pattern.
    /// </summary>
    public partial class SlotRestrictionSetup
    {
        public string Text { get; set; }

        public Term Term { get; set; }

        public Term_Tag TermTag { get; set; }

        public SemanticItem Semantic { get; set; }

        public Pattern Pattern { get; set; }

        /// <summary>
        /// The kind of restriction, from what is set: a pattern first, then a term, a semantic (with its term tag
        /// when there is one), a term tag alone, else the text.
        /// </summary>
        /// <summary>
        /// The restriction as the slot pickers write it: the sub-rule's description, the term with its tag, the
        /// cluster (with the tag when both restrict), the tag, or the text.
        /// </summary>
        public string GenericContainerAsText()
        {
            switch (GetSlotRestrictionType())
            {
                case SlotRestrictionType.Pattern:
                    return Pattern.DescriptionFormat;
                case SlotRestrictionType.Term:
                    return Term.GetFormattedNormalizedName() + " - " + Term.TermTagDescriptionFormat;
                case SlotRestrictionType.SemanticAndTermTag:
                    return Semantic.NameFormat + " - " + TermTag.DescriptionFormat;
                case SlotRestrictionType.SemanticCluster:
                    return Semantic.NameFormat;
                case SlotRestrictionType.Tag:
                    return TermTag.DescriptionFormat;
                default:
                    return Text;
            }
        }

        public SlotRestrictionType GetSlotRestrictionType()
        {
            if (Pattern != null)
                return SlotRestrictionType.Pattern;
            if (Term != null)
                return SlotRestrictionType.Term;
            if (Semantic != null)
                return TermTag != null ? SlotRestrictionType.SemanticAndTermTag : SlotRestrictionType.SemanticCluster;
            if (TermTag != null)
                return SlotRestrictionType.Tag;
            return SlotRestrictionType.Text;
        }
    }
}
