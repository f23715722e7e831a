// Stand-in for DevExpress PdfExportOptions (DevExpress.XtraPrinting): how a document is written as PDF.
namespace DevExpress.XtraPrinting
{
    public class PdfExportOptions
    {
        public bool Compressed { get; set; } = true;

        public PdfJpegImageQuality ImageQuality { get; set; } = PdfJpegImageQuality.Highest;
    }
}
