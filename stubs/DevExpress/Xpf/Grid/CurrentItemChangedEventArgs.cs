// Stand-in for DevExpress.Xpf.Grid.CurrentItemChangedEventArgs: the grid's focused row before and after a change.
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    public class CurrentItemChangedEventArgs : RoutedEventArgs
    {
        public CurrentItemChangedEventArgs(object oldItem, object newItem)
        {
            OldItem = oldItem;
            NewItem = newItem;
        }

        public object OldItem { get; private set; }

        public object NewItem { get; private set; }
    }
}
