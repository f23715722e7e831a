// Stand-in for Fluent.Ribbon: the ribbon's tabs (held by its tab strip, a RibbonTabControl), one selected at a time;
// SelectedTabChanged tells a change of the tab strip's selection (its source the tab strip); collapsed, the ribbon
// shows only the tab headers.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Fluent
{
    [ContentProperty("Tabs")]
    public class Ribbon : ContentControl
    {
        private readonly RibbonTabControl tabControl = new RibbonTabControl();
        private bool isCollapsed;

        public Ribbon()
        {
            Content = tabControl;
            tabControl.SelectionChanged += (sender, e) =>
            {
                if (e.OriginalSource == tabControl && SelectedTabChanged != null)
                    SelectedTabChanged(this, e);
            };
        }

        public event SelectionChangedEventHandler SelectedTabChanged;

        public IList Tabs
        {
            get { return tabControl.Items; }
        }

        public RibbonTabItem SelectedTabItem
        {
            get { return tabControl.SelectedItem as RibbonTabItem; }
            set { tabControl.SelectedItem = value; }
        }

        public bool IsCollapsed
        {
            get { return isCollapsed; }
            set
            {
                isCollapsed = value;
                foreach (object item in tabControl.Items)
                {
                    RibbonTabItem tab = item as RibbonTabItem;
                    if (tab != null && tab.Content is UIElement)
                        ((UIElement)tab.Content).Visibility = value ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }
    }
}
