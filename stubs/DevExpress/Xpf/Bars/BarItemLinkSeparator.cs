// Stand-in for DevExpress.Xpf.Bars.BarItemLinkSeparator: a line between menu items.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    public class BarItemLinkSeparator : Separator
    {
        public new bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
    }
}
