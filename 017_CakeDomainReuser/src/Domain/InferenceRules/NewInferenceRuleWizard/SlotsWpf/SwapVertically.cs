namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.SlotsWpf
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// The button between two restrictions of a slot that swaps them.
    /// </summary>
    public class SwapVertically : Button
    {
        public SwapVertically()
        {
            this.Content = "\u21C5";
            this.HorizontalAlignment = HorizontalAlignment.Center;
            this.Padding = new Thickness(4, 0, 4, 0);
        }
    }
}
