// Stand-in for DevExpress.Xpf.Bars.ItemClickEventArgs: the bar item that was clicked.
using System.Windows;

namespace DevExpress.Xpf.Bars
{
    public class ItemClickEventArgs : RoutedEventArgs
    {
        public ItemClickEventArgs(BarButtonItem item)
        {
            Item = item;
            Source = item;
        }

        public BarButtonItem Item { get; private set; }
    }
}
