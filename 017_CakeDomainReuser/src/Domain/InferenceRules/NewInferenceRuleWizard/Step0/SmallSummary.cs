/*
 * Builds a form of two columns and three rows, with labels on the left and text boxes on the
 * right: the description, the current example and a read-only original example. Init fills every
 * box, sets which ones can be edited and collapses the original-example row when it isn't wanted.
 * Description and Example read straight from their boxes, so they return whatever the user typed
 * since Init.
 */
namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.Step0
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// The summary at the top of a wizard step: the pattern's description (editable for a new pattern) and its example,
    /// with the original example beside the current one when they are to be compared.
    /// </summary>
    public class SmallSummary : UserControl
    {
        private readonly TextBox descriptionTextBox = new TextBox { Margin = new Thickness(3) };

        private readonly TextBox exampleTextBox = new TextBox { Margin = new Thickness(3), TextWrapping = TextWrapping.Wrap };

        private readonly TextBox originalExampleTextBox = new TextBox { Margin = new Thickness(3), TextWrapping = TextWrapping.Wrap, IsReadOnly = true };

        private readonly TextBlock originalExampleLabel = new TextBlock { Text = "Original example:", Margin = new Thickness(3), VerticalAlignment = VerticalAlignment.Center };

        public SmallSummary()
        {
            // The first column sizes to its widest label and the second takes the remaining width.
            // All three rows size to their content.
            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            for (int i = 0; i < 3; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            this.AddRow(grid, 0, new TextBlock { Text = "Description:", Margin = new Thickness(3), VerticalAlignment = VerticalAlignment.Center }, this.descriptionTextBox);
            this.AddRow(grid, 1, new TextBlock { Text = "Example:", Margin = new Thickness(3), VerticalAlignment = VerticalAlignment.Center }, this.exampleTextBox);
            // The original-example label is kept in a field, unlike the other two labels, because
            // Init switches its visibility together with its box.
            this.AddRow(grid, 2, this.originalExampleLabel, this.originalExampleTextBox);
            this.Content = grid;
        }

        /// <summary>
        /// The internal code of the pattern summed up (null for a new one).
        /// </summary>
        public int? PatternId { get; private set; }

        public string Description
        {
            get
            {
                return this.descriptionTextBox.Text;
            }
        }

        public string Example
        {
            get
            {
                return this.exampleTextBox.Text;
            }
        }

        /// <summary>
        /// Always returns true. A collapsed row, unlike a hidden one, takes no space, so the form
        /// shrinks to two rows. The original text is stored either way.
        /// </summary>
        public bool Init(int? patternId, string description, bool isDescriptionReadOnly, bool isExampleReadOnly, string originalExample, string currentExample, bool showOriginalExample)
        {
            this.PatternId = patternId;
            this.descriptionTextBox.Text = description;
            this.descriptionTextBox.IsReadOnly = isDescriptionReadOnly;
            this.exampleTextBox.Text = currentExample;
            this.exampleTextBox.IsReadOnly = isExampleReadOnly;
            this.originalExampleTextBox.Text = originalExample;
            Visibility originalVisibility = showOriginalExample ? Visibility.Visible : Visibility.Collapsed;
            this.originalExampleLabel.Visibility = originalVisibility;
            this.originalExampleTextBox.Visibility = originalVisibility;
            return true;
        }

        /// <summary>
        /// Puts the label in column 0, which is the default, so only the value's column needs
        /// setting. The value goes in column 1 of the same row.
        /// </summary>
        private void AddRow(Grid grid, int row, UIElement label, UIElement value)
        {
            Grid.SetRow(label, row);
            Grid.SetRow(value, row);
            Grid.SetColumn(value, 1);
            grid.Children.Add(label);
            grid.Children.Add(value);
        }
    }
}
