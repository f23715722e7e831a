// Stand-in for DevExpress TableCellBorders (DevExpress.XtraRichEdit.API.Native).
namespace DevExpress.XtraRichEdit.API.Native
{
    public class TableCellBorders
    {
        public TableCellBorder Top { get; } = new TableCellBorder();

        public TableCellBorder Left { get; } = new TableCellBorder();

        public TableCellBorder Right { get; } = new TableCellBorder();

        public TableCellBorder Bottom { get; } = new TableCellBorder();
    }
}
