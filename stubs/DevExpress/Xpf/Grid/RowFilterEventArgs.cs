// Stand-in for DevExpress.Xpf.Grid.RowFilterEventArgs: asks whether one row of the grid's source is shown.
// A handler that decides sets Visible and Handled; unhandled rows stay shown.
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    public class RowFilterEventArgs : RoutedEventArgs
    {
        public RowFilterEventArgs(int listSourceRowIndex, object row)
        {
            ListSourceRowIndex = listSourceRowIndex;
            Row = row;
            Visible = true;
        }

        public int ListSourceRowIndex { get; private set; }

        public object Row { get; private set; }

        public bool Visible { get; set; }
    }
}
