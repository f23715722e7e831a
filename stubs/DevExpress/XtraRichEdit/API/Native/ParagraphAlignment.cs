// Stand-in for DevExpress ParagraphAlignment (DevExpress.XtraRichEdit.API.Native).
namespace DevExpress.XtraRichEdit.API.Native
{
    public enum ParagraphAlignment
    {
        Left,
        Right,
        Center,
        Justify
    }
}
