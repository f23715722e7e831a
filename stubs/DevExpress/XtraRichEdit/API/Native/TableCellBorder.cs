// Stand-in for DevExpress TableCellBorder (DevExpress.XtraRichEdit.API.Native); LineThickness in points.
namespace DevExpress.XtraRichEdit.API.Native
{
    public class TableCellBorder
    {
        public BorderLineStyle LineStyle { get; set; } = BorderLineStyle.Single;

        public float LineThickness { get; set; } = 0.5f;
    }
}
