using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cake.DomainReuser
{
    /// <summary>
    /// The comments of a commit to the central repository, or of the quality revisions brought back from it: a text
    /// (editable, or read only with a control under it that shows what the comments are about) and OK/Cancel.
    /// </summary>
    public class CommentsWindow : Window
    {
        private readonly TextBox commentsTextBox = new TextBox
        {
            AcceptsReturn = true,
            TextWrapping = TextWrapping.Wrap,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
            MinHeight = 120
        };

        public CommentsWindow()
        {
            Width = 500;
            Height = 350;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        /// <summary>
        /// The comments typed (or shown).
        /// </summary>
        public string Text
        {
            get { return commentsTextBox.Text; }
            set { commentsTextBox.Text = value; }
        }

        public void Init(ImageSource icon, string title, string comments = null, UserControl content = null, bool readOnly = false)
        {
            if (icon != null)
            {
                Icon = icon;
            }
            Title = title;
            Text = comments ?? string.Empty;
            commentsTextBox.IsReadOnly = readOnly;

            Button okButton = new Button { Content = "OK", IsDefault = true, MinWidth = 75, Margin = new Thickness(4) };
            okButton.Click += (sender, e) => DialogResult = true;
            Button cancelButton = new Button { Content = "Cancel", IsCancel = true, MinWidth = 75, Margin = new Thickness(4) };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(okButton);
            buttons.Children.Add(cancelButton);

            DockPanel root = new DockPanel { Margin = new Thickness(6) };
            DockPanel.SetDock(buttons, Dock.Bottom);
            root.Children.Add(buttons);
            if (content != null)
            {
                DockPanel.SetDock(commentsTextBox, Dock.Top);
                root.Children.Add(commentsTextBox);
                root.Children.Add(content);
            }
            else
            {
                root.Children.Add(commentsTextBox);
            }
            Content = root;
        }
    }
}
