using System.Collections.Generic;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class SlotRestrictionSetup
    {
        /// <summary>
        /// The pattern slot this setup was made from; null for a setup not taken from a pattern.
        /// </summary>
        public Pattern_SLOT OriginalPatternSlot { get; set; }

        /// <summary>
        /// The pattern that restricts the slot: the slot is a sub-pattern (null otherwise).
        /// </summary>
        public Pattern SubPattern
        {
            get { return Pattern; }
        }

        /// <summary>
        /// The restriction as the slot pickers write it (see GenericContainerAsText).
        /// </summary>
        public string GetFormattedString()
        {
            return GenericContainerAsText();
        }

        /// <summary>
        /// The setup of a pattern slot: its pattern, term, term tag, semantic or name restriction.
        /// </summary>
        public static SlotRestrictionSetup FromPatternSlot(Pattern_SLOT slot)
        {
            return new SlotRestrictionSetup
            {
                OriginalPatternSlot = slot,
                Pattern = slot.PatternRestriction,
                Term = slot.TermRestriction,
                TermTag = slot.TermTagRestriction,
                Semantic = slot.SemanticRestriction,
                Text = slot.NameRestriction,
            };
        }

        /// <summary>
        /// The setups of the pattern's slots, in their order.
        /// </summary>
        public static List<SlotRestrictionSetup> FromPattern(Pattern pattern)
        {
            return pattern.Pattern_SLOTs.ConvertAll(FromPatternSlot);
        }
    }
}
