// Stand-in for DevExpress.Xpf.Grid.NewItemRowPosition: where a view shows the row for adding a new item.
namespace DevExpress.Xpf.Grid
{
    public enum NewItemRowPosition
    {
        None,
        Top,
        Bottom
    }
}
