namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.Step2
{
    using System;
    using System.Collections.Generic;

    using Cake.DomainReuser.BLL;

    /// <summary>
    /// A slot restriction asked of the wizard (a new one, or the one that replaces another): the restriction and the
    /// tokens of the example it stands for.
    /// </summary>
    public class NewSlotRestrictionEventArgs : EventArgs
    {
        public NewSlotRestrictionEventArgs(SlotRestrictionSetup slotRestrictionSetup, List<SyntaxInputInfo> tokens)
        {
            this.SlotRestrictionSetup = slotRestrictionSetup;
            this.Tokens = tokens;
        }

        public SlotRestrictionSetup SlotRestrictionSetup { get; private set; }

        public List<SyntaxInputInfo> Tokens { get; private set; }
    }
}
