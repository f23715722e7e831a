using System.Linq;

namespace Cake.DomainReuser.BLL
{
    public partial class SlotSetup
    {
        /// <summary>
        /// The slot's advanced setup (optional, repetitive, propagation, normalization rules, excluded terms).
        /// </summary>
        public SlotAdvancedSetup AdvancedSetup { get; set; }

        /// <summary>
        /// A slot the pattern keeps that the example doesn't show (its restrictions come from a non-existing pattern slot).
        /// </summary>
        public bool IsNonExisting()
        {
            return this.SlotRestrictions != null &&
                   this.SlotRestrictions.Any(slotRestriction => slotRestriction != null && slotRestriction.OriginalPatternSlot != null && slotRestriction.OriginalPatternSlot.IsNonExisting);
        }
    }
}
