// Stand-in for DevExpress.Xpf.Grid.GridSelectionChangedEventHandler.
namespace DevExpress.Xpf.Grid
{
    public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);
}
