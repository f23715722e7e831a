// Stand-in for DevExpress.Xpf.Grid.GridViewNavigationStyle: whether the focus moves by row or by cell.
namespace DevExpress.Xpf.Grid
{
    public enum GridViewNavigationStyle
    {
        Row,
        Cell,
        None
    }
}
