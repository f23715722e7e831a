// Stand-in for DevExpress.Xpf.Grid.SelectedItemChangedEventArgs: the grid's selected row before and after a change.
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    public class SelectedItemChangedEventArgs : RoutedEventArgs
    {
        public SelectedItemChangedEventArgs(object oldItem, object newItem)
        {
            OldItem = oldItem;
            NewItem = newItem;
        }

        public object OldItem { get; private set; }

        public object NewItem { get; private set; }
    }
}
