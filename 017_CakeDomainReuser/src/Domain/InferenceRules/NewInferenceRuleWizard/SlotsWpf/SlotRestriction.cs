/*
 * Shows one slot restriction as its formatted text, wrapping long text, in a thin gray box, with
 * the same text as its tooltip. Assigning SlotRestrictionSetup, through the constructor or later,
 * is what refreshes both.
 */
namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.SlotsWpf
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using Cake.DomainReuser.BLL;

    /// <summary>
    /// One restriction of a slot in the WPF syntax setup: the restriction's text in a box, the setup it shows kept.
    /// </summary>
    public class SlotRestriction : UserControl
    {
        private readonly TextBlock textBlock = new TextBlock { Margin = new Thickness(4, 2, 4, 2), TextWrapping = TextWrapping.Wrap };

        private SlotRestrictionSetup slotRestrictionSetup;

        public SlotRestriction()
        {
            this.Content = new Border
                               {
                                   BorderBrush = Brushes.Gray,
                                   BorderThickness = new Thickness(1),
                                   Margin = new Thickness(2),
                                   Child = this.textBlock
                               };
        }

        /// <summary>
        /// Runs the parameterless constructor first, because the setter writes into the text block
        /// that the other constructor places inside the border.
        /// </summary>
        public SlotRestriction(SlotRestrictionSetup slotRestrictionSetup)
            : this()
        {
            this.SlotRestrictionSetup = slotRestrictionSetup;
        }

        public SlotRestrictionSetup SlotRestrictionSetup
        {
            get
            {
                return this.slotRestrictionSetup;
            }

            set
            {
                this.slotRestrictionSetup = value;
                // A null setup clears the text, and the tooltip copies whatever text results, so
                // the two always agree.
                this.textBlock.Text = value != null ? value.GetFormattedString() : null;
                this.ToolTip = this.textBlock.Text;
            }
        }
    }
}
