namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.SlotsWpf
{
    using System.Windows.Controls;

    /// <summary>
    /// A menu entry of a slot restriction's context menu (change, delete, open): the restriction it acts on.
    /// </summary>
    public class ChangeSlotRestrictionMenuItem : MenuItem
    {
        public ChangeSlotRestrictionMenuItem(SlotRestriction slotRestriction, string header)
        {
            this.SlotRestriction = slotRestriction;
            this.Header = header;
        }

        public SlotRestriction SlotRestriction { get; private set; }
    }
}
