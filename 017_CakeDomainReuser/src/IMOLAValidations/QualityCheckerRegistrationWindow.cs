using System.Windows;
using System.Windows.Controls;
using Cake.Engine;

namespace Cake.DomainReuser.IMOLAValidations
{
    /// <summary>
    /// Registers the user as a quality checker (or changes the registration): the checker's name, for the given
    /// working language; on OK, QualityChecker holds it (with the given id).
    /// </summary>
    public class QualityCheckerRegistrationWindow : Window
    {
        private readonly TextBox nameTextBox = new TextBox { MinWidth = 250, Margin = new Thickness(4) };

        private int id;

        private Language language;

        public QualityCheckerRegistrationWindow()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ResizeMode = ResizeMode.NoResize;
        }

        /// <summary>
        /// The checker registered (null until OK).
        /// </summary>
        public QualityChecker QualityChecker { get; private set; }

        public void Init(int id, string name, Language language)
        {
            this.id = id;
            this.language = language;
            nameTextBox.Text = name ?? string.Empty;

            Button okButton = new Button { Content = "OK", IsDefault = true, MinWidth = 75, Margin = new Thickness(4) };
            okButton.Click += OkButton_Click;
            Button cancelButton = new Button { Content = "Cancel", IsCancel = true, MinWidth = 75, Margin = new Thickness(4) };

            StackPanel nameRow = new StackPanel { Orientation = Orientation.Horizontal };
            nameRow.Children.Add(new Label { Content = "Quality checker" });
            nameRow.Children.Add(nameTextBox);
            StackPanel languageRow = new StackPanel { Orientation = Orientation.Horizontal };
            languageRow.Children.Add(new Label { Content = "Language" });
            languageRow.Children.Add(new Label { Content = language != null ? language.Name : string.Empty });
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(okButton);
            buttons.Children.Add(cancelButton);

            StackPanel root = new StackPanel { Margin = new Thickness(6) };
            root.Children.Add(nameRow);
            root.Children.Add(languageRow);
            root.Children.Add(buttons);
            Content = root;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(nameTextBox.Text) || language == null)
            {
                return;
            }
            QualityChecker = new QualityChecker(nameTextBox.Text.Trim(), language.JC) { Id = id };
            DialogResult = true;
        }
    }
}
