// Stand-in for DevExpress TableLayoutType (DevExpress.XtraRichEdit.API.Native).
namespace DevExpress.XtraRichEdit.API.Native
{
    public enum TableLayoutType
    {
        Autofit,
        Fixed
    }
}
