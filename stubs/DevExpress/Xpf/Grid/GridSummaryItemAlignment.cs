// Stand-in for DevExpress.Xpf.Grid.GridSummaryItemAlignment: the side of the summary panel an item shows on.
namespace DevExpress.Xpf.Grid
{
    public enum GridSummaryItemAlignment
    {
        Left,
        Right
    }
}
