// Stand-in for DevExpress PdfJpegImageQuality (DevExpress.XtraPrinting).
namespace DevExpress.XtraPrinting
{
    public enum PdfJpegImageQuality
    {
        Lowest,
        Low,
        Medium,
        High,
        Highest
    }
}
