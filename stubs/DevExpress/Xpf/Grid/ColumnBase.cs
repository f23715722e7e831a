// Stand-in for DevExpress.Xpf.Grid.ColumnBase: the base of the grid's columns (GridColumn).
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public abstract class ColumnBase : DataGridTextColumn
    {
    }
}
