using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class SlotRestrictionSetup
    {
        /// <summary>
        /// The term given as the example of a word-type restriction (the generic number term for numbers).
        /// </summary>
        public Term TermExample { get; set; }

        /// <summary>
        /// The restriction's slot position (its index among the wizard's slots), read by the metaproperties wizard
        /// when the restriction has no pattern slot of a sub-pattern.
        /// </summary>
        public int CurrentPositionWhenPatternSlotFromASubPatternOnlyToBeUsedInMetapropertiesWizardIsNull { get; set; }
    }
}
