// Stand-in for DevExpress WidthType (DevExpress.XtraRichEdit.API.Native); FiftiethsOfPercent: 5000 is 100%.
namespace DevExpress.XtraRichEdit.API.Native
{
    public enum WidthType
    {
        None,
        Auto,
        FiftiethsOfPercent,
        Fixed
    }
}
