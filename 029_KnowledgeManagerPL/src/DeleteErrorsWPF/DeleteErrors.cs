using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace KnowledgeManager.PL.DeleteErrorsWPF
{
    /// <summary>
    /// The window that lists what an action could not do (the elements it could not delete or change and why),
    /// or the report of a long action, in a read-only text the user can scroll and copy.
    /// </summary>
    public class DeleteErrors : Window
    {
        private DeleteErrors(string message, string title, bool isInformation)
        {
            Title = title;
            Width = 600;
            Height = 400;
            ShowInTaskbar = false;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            Icon icon = isInformation ? SystemIcons.Information : SystemIcons.Error;
            System.Windows.Controls.Image image = new System.Windows.Controls.Image
            {
                Source = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions()),
                Width = 32,
                Height = 32,
                Margin = new Thickness(5),
                VerticalAlignment = VerticalAlignment.Top
            };
            TextBox messageTextBox = new TextBox
            {
                Text = message,
                IsReadOnly = true,
                TextWrapping = TextWrapping.Wrap,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                Margin = new Thickness(5)
            };
            Button okButton = new Button
            {
                Content = "OK",
                Width = 80,
                Margin = new Thickness(5),
                HorizontalAlignment = HorizontalAlignment.Right,
                IsDefault = true,
                IsCancel = true
            };
            okButton.Click += (sender, e) => Close();

            DockPanel panel = new DockPanel();
            DockPanel.SetDock(okButton, Dock.Bottom);
            DockPanel.SetDock(image, Dock.Left);
            panel.Children.Add(okButton);
            panel.Children.Add(image);
            panel.Children.Add(messageTextBox);
            Content = panel;
        }

        /// <summary>
        /// Shows the errors (or, with isInformation, the report) in a dialog owned by a WPF window; no owner
        /// leaves the dialog on its own.
        /// </summary>
        public static void ShowErrors(string message, string title, Window owner, bool isInformation = false)
        {
            DeleteErrors window = new DeleteErrors(message, title, isInformation);
            if (owner != null)
            {
                window.Owner = owner;
            }
            window.ShowDialog();
        }

        /// <summary>
        /// Shows the errors in a dialog owned by a WinForms form.
        /// </summary>
        public static void ShowErrors(string message, string title, System.Windows.Forms.IWin32Window owner, bool isInformation = false)
        {
            DeleteErrors window = new DeleteErrors(message, title, isInformation);
            if (owner != null)
            {
                new WindowInteropHelper(window).Owner = owner.Handle;
            }
            window.ShowDialog();
        }
    }
}
