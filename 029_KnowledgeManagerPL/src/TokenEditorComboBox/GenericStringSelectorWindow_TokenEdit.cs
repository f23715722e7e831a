using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace KnowledgeManager.PL.TokenEditorComboBox
{
    /// <summary>
    /// Picks texts (tokens) among those offered (a business division, say), the ones given checked at the start;
    /// on OK, SelectedTokensAsString holds the texts picked.
    /// </summary>
    public class GenericStringSelectorWindow_TokenEdit : Window
    {
        private readonly ListBox tokensList = new ListBox { SelectionMode = SelectionMode.Single, MinHeight = 150 };

        private readonly TextBlock messageText = new TextBlock { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 8) };

        public GenericStringSelectorWindow_TokenEdit()
        {
            Width = 400;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        /// <summary>
        /// The texts picked (null until OK).
        /// </summary>
        public List<string> SelectedTokensAsString { get; private set; }

        /// <param name="title">The window's title.</param>
        /// <param name="message">What is asked.</param>
        /// <param name="dataStore">The data store the tokens belong to.</param>
        /// <param name="selectedTokens">The tokens picked at the start (none when null).</param>
        /// <param name="multipleSelection">Whether several tokens can be picked.</param>
        /// <param name="availableTokens">The tokens offered.</param>
        /// <param name="allowNewTokens">Whether a text not offered can be typed (not offered by this window).</param>
        public void Init(string title, string message, DataStore dataStore, IEnumerable<IGenericContainer> selectedTokens, bool multipleSelection,
            IEnumerable<IGenericContainer> availableTokens, bool allowNewTokens)
        {
            Title = title;
            messageText.Text = message;
            tokensList.SelectionMode = multipleSelection ? SelectionMode.Multiple : SelectionMode.Single;
            List<string> texts = (availableTokens ?? Enumerable.Empty<IGenericContainer>()).Select(TextOf).ToList();
            tokensList.ItemsSource = texts;
            foreach (string selected in (selectedTokens ?? Enumerable.Empty<IGenericContainer>()).Select(TextOf).Where(texts.Contains))
            {
                if (multipleSelection)
                {
                    tokensList.SelectedItems.Add(selected);
                }
                else
                {
                    tokensList.SelectedItem = selected;
                }
            }

            Button ok = new Button { Content = "OK", MinWidth = 75, IsDefault = true };
            ok.Click += (sender, e) =>
            {
                SelectedTokensAsString = tokensList.SelectedItems.Cast<string>().ToList();
                DialogResult = true;
            };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
            buttons.Children.Add(ok);
            buttons.Children.Add(new Button { Content = "Cancel", MinWidth = 75, IsCancel = true, Margin = new Thickness(4, 0, 0, 0) });
            StackPanel panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(messageText);
            panel.Children.Add(tokensList);
            panel.Children.Add(buttons);
            Content = panel;
        }

        private static string TextOf(IGenericContainer token)
        {
            GenericContainer container = token as GenericContainer;
            if (container != null && container.Text != null)
            {
                return container.Text;
            }
            return token != null && token.CakeElement != null ? token.CakeElement.ToString() : string.Empty;
        }
    }
}
