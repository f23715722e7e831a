// Stand-in for DevExpress TableCell (DevExpress.XtraRichEdit.API.Native); Height in document units.
namespace DevExpress.XtraRichEdit.API.Native
{
    public class TableCell
    {
        public TableCellBorders Borders { get; } = new TableCellBorders();

        public HeightType HeightType { get; set; }

        public float Height { get; set; }
    }
}
