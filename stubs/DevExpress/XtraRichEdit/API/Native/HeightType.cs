// Stand-in for DevExpress HeightType (DevExpress.XtraRichEdit.API.Native).
namespace DevExpress.XtraRichEdit.API.Native
{
    public enum HeightType
    {
        Auto,
        AtLeast,
        Exact
    }
}
