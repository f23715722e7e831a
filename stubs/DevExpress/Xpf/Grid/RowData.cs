// Stand-in for DevExpress.Xpf.Grid.RowData: the row a cell template shows (bound as RowData.Row).
namespace DevExpress.Xpf.Grid
{
    public class RowData
    {
        public RowData(object row)
        {
            Row = row;
        }

        public object Row { get; private set; }
    }
}
