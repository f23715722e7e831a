// Stand-in for DevExpress.Xpf.Grid.RowFilterEventHandler.
namespace DevExpress.Xpf.Grid
{
    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);
}
