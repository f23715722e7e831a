namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.SlotsWpf
{
    using Cake.DomainReuser.BLL;

    /// <summary>
    /// A slot restriction that is a sub-pattern (it can be opened in a window of its own).
    /// </summary>
    public class Pattern : SlotRestriction
    {
        public Pattern()
        {
        }

        public Pattern(SlotRestrictionSetup slotRestrictionSetup)
            : base(slotRestrictionSetup)
        {
        }
    }
}
