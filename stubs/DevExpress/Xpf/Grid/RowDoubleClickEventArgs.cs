// Stand-in for DevExpress.Xpf.Grid.RowDoubleClickEventArgs: a double click on a grid row (handlers take it).
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    public partial class RowDoubleClickEventArgs : RoutedEventArgs
    {
    }
}
