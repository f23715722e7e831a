// Stand-in for DevExpress.Xpf.Grid.GridColumnCollection: the columns of a grid.
using System.Collections.ObjectModel;

namespace DevExpress.Xpf.Grid
{
    public class GridColumnCollection : ObservableCollection<GridColumn>
    {
    }
}
