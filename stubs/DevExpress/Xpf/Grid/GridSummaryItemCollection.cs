// Stand-in for DevExpress.Xpf.Grid.GridSummaryItemCollection: the totals of a grid.
using System.Collections.ObjectModel;

namespace DevExpress.Xpf.Grid
{
    public class GridSummaryItemCollection : ObservableCollection<GridSummaryItem>
    {
    }
}
