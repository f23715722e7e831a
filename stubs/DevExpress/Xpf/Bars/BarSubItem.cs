// Stand-in for DevExpress.Xpf.Bars.BarSubItem: a menu entry that opens the items it holds.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    public class BarSubItem : MenuItem
    {
        public object Content
        {
            get { return Header; }
            set { Header = value; }
        }

        public new bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
    }
}
