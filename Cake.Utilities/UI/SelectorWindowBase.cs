using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Cake.Utilities
{
    /// <summary>
    /// A window that offers a list to pick one entry from: the list, and OK (enabled once an entry is chosen;
    /// a double click accepts it too) and Cancel.
    /// </summary>
    public class SelectorWindowBase : Window
    {
        protected readonly ListBox List = new ListBox();

        private readonly Button _ok = new Button { Content = "OK", IsDefault = true, IsEnabled = false, Width = 80, Margin = new Thickness(4) };

        public SelectorWindowBase()
        {
            Width = 360;
            Height = 420;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Button cancel = new Button { Content = "Cancel", IsCancel = true, Width = 80, Margin = new Thickness(4) };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(_ok);
            buttons.Children.Add(cancel);
            DockPanel panel = new DockPanel { Margin = new Thickness(6) };
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(buttons);
            panel.Children.Add(List);
            Content = panel;
            List.SelectionChanged += (sender, e) => _ok.IsEnabled = List.SelectedItem != null;
            List.MouseDoubleClick += (sender, e) => Accept();
            _ok.Click += (sender, e) => Accept();
        }

        /// <summary>
        /// Fills the list, titles the window after the plural and selects the entry given.
        /// </summary>
        protected void Fill(IEnumerable items, string plural, object selected)
        {
            Title = plural;
            List.ItemsSource = items;
            List.SelectedItem = selected;
        }

        private void Accept()
        {
            if (List.SelectedItem != null)
            {
                DialogResult = true;
            }
        }
    }
}
