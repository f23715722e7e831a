// Stand-in for DevExpress.Xpf.Grid.GridSelectionChangedEventArgs: rows that a selection change added and removed.
using System.Collections;
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    public class GridSelectionChangedEventArgs : RoutedEventArgs
    {
        public GridSelectionChangedEventArgs(IList addedItems, IList removedItems)
        {
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

        public IList AddedItems { get; private set; }

        public IList RemovedItems { get; private set; }
    }
}
