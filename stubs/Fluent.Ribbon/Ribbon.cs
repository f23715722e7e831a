// Stand-in for Fluent.Ribbon: the ribbon's tabs, one selected at a time; collapsed, it shows only the tab headers.
using System.Windows;
using System.Windows.Controls;

namespace Fluent
{
    public class Ribbon : TabControl
    {
        private bool isCollapsed;

        public RibbonTabItem SelectedTabItem
        {
            get { return SelectedItem as RibbonTabItem; }
            set { SelectedItem = value; }
        }

        public bool IsCollapsed
        {
            get { return isCollapsed; }
            set
            {
                isCollapsed = value;
                foreach (object item in Items)
                {
                    RibbonTabItem tab = item as RibbonTabItem;
                    if (tab != null && tab.Content is UIElement)
                        ((UIElement)tab.Content).Visibility = value ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }
    }
}
