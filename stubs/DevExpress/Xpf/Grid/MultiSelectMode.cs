// Stand-in for DevExpress.Xpf.Grid.MultiSelectMode: how many rows or cells a grid lets the user select.
namespace DevExpress.Xpf.Grid
{
    public enum MultiSelectMode
    {
        None,
        Row,
        MultipleRow,
        Cell
    }
}
