/*
 * Shows a list of tokens as a row of small bordered text boxes that wraps onto new lines when
 * space runs out. Setting Tokens rebuilds every box from scratch, and the list is kept as given,
 * so the getter returns the same list.
 */
namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.GraphicTokenWpf
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using Cake.DomainReuser.BLL;

    /// <summary>
    /// The tokens of the sample sentence that a slot covers, shown side by side (WPF).
    /// </summary>
    public class GraphicTokens : UserControl
    {
        private readonly WrapPanel panel = new WrapPanel();

        private List<SyntaxInputInfo> tokens;

        public GraphicTokens()
        {
            this.Content = this.panel;
        }

        public List<SyntaxInputInfo> Tokens
        {
            get
            {
                return this.tokens;
            }

            set
            {
                this.tokens = value;
                // The old boxes are cleared first, so a null or empty list leaves the control
                // blank, and Tokens then returns that null or empty list.
                this.panel.Children.Clear();
                if (value != null)
                {
                    foreach (SyntaxInputInfo token in value)
                    {
                        // A null entry gets no box and drops out of the display, though it stays
                        // in the stored list.
                        if (token != null)
                        {
                            this.panel.Children.Add(
                                new Border
                                    {
                                        BorderBrush = Brushes.SteelBlue,
                                        BorderThickness = new Thickness(1),
                                        Margin = new Thickness(2),
                                        Child = new TextBlock { Text = token.GetText(), Margin = new Thickness(3, 1, 3, 1) }
                                    });
                        }
                    }
                }
            }
        }
    }
}
