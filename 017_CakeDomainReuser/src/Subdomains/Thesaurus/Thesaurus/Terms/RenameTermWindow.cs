using Cake.Engine;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Terms
{
    /// <summary>
    /// The new name of a thesaurus term, asked where the user clicked the term's name: a box with the current name
    /// selected, Accept and Cancel. The caller reads <see cref="TermText"/> when the window is accepted and saves the
    /// rename itself.
    /// </summary>
    public class RenameTermWindow : Window
    {
        private readonly TextBox termTextBox;

        /// <summary>
        /// The name written (trimmed).
        /// </summary>
        public string TermText
        {
            get { return termTextBox.Text.Trim(); }
        }

        public RenameTermWindow()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.Manual;

            termTextBox = new TextBox { MinWidth = 260, Margin = new Thickness(8) };
            var acceptButton = new Button { Content = "Accept", Width = 80, Margin = new Thickness(4), IsDefault = true };
            var cancelButton = new Button { Content = "Cancel", Width = 80, Margin = new Thickness(4), IsCancel = true };
            acceptButton.Click += (sender, e) => DialogResult = true;

            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(4, 0, 4, 4) };
            buttons.Children.Add(acceptButton);
            buttons.Children.Add(cancelButton);
            var layout = new StackPanel();
            layout.Children.Add(termTextBox);
            layout.Children.Add(buttons);
            Content = layout;
            Loaded += (sender, e) => { termTextBox.Focus(); termTextBox.SelectAll(); };
        }

        /// <summary>
        /// Opens on the KE's term name at the screen point (x, y), with the program's title and icon.
        /// </summary>
        public void Init(string title, System.Drawing.Icon icon, CAKEEngine engine, KE ke, int x, int y)
        {
            Title = title;
            if (icon != null)
            {
                Icon = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            termTextBox.Text = ke?.Term?.NormalizedNameFormat ?? string.Empty;
            Left = x;
            Top = y;
        }
    }
}
