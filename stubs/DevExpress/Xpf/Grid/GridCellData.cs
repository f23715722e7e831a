// Stand-in for DevExpress.Xpf.Grid.GridCellData: what a column's CellTemplate is bound to (RowData.Row, Value).
namespace DevExpress.Xpf.Grid
{
    public class GridCellData
    {
        public GridCellData(object row, object value)
        {
            RowData = new RowData(row);
            Value = value;
        }

        public RowData RowData { get; private set; }

        public object Value { get; private set; }
    }
}
