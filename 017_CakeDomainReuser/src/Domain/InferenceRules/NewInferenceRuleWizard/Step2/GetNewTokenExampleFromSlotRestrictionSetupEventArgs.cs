namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.Step2
{
    using System;

    using Cake.DomainReuser.BLL;

    /// <summary>
    /// Asks the wizard for an example token for a slot restriction.
    /// </summary>
    public class GetNewTokenExampleFromSlotRestrictionSetupEventArgs : EventArgs
    {
        public GetNewTokenExampleFromSlotRestrictionSetupEventArgs(SlotRestrictionSetup slotRestrictionSetup)
        {
            this.SlotRestrictionSetup = slotRestrictionSetup;
        }

        public SlotRestrictionSetup SlotRestrictionSetup { get; private set; }
    }
}
