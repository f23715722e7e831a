namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.SlotsWpf
{
    using System.Windows;
    using System.Windows.Controls;

    using Cake.DomainReuser.BLL;

    /// <summary>
    /// The button under a slot that opens its advanced setup; the slot's configuration is its DataContext.
    /// </summary>
    public class SlotAdvancedSetupButton : Button
    {
        public SlotAdvancedSetupButton()
        {
            this.Content = "...";
            this.HorizontalAlignment = HorizontalAlignment.Center;
            this.Margin = new Thickness(2);
        }

        public SlotAdvancedSetup SlotConfiguration
        {
            get
            {
                return this.DataContext as SlotAdvancedSetup;
            }

            set
            {
                this.DataContext = value;
            }
        }
    }
}
