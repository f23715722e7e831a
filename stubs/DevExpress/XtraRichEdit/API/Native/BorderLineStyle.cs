// Stand-in for DevExpress BorderLineStyle (DevExpress.XtraRichEdit.API.Native).
namespace DevExpress.XtraRichEdit.API.Native
{
    public enum BorderLineStyle
    {
        None,
        Single
    }
}
