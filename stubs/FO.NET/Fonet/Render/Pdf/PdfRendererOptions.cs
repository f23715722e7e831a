// Stand-in for FO.NET's Fonet.Render.Pdf.PdfRendererOptions: the document information and
// security that FonetDriver gives the PDF it renders.
namespace Fonet.Render.Pdf
{
    public class PdfRendererOptions
    {
        public string Author { get; set; }

        public string Title { get; set; }

        public bool EnableAdd { get; set; } = true;

        public bool EnableCopy { get; set; } = true;

        public bool EnableModify { get; set; } = true;

        public bool EnablePrinting { get; set; } = true;

        /// <summary>
        /// Password to open the PDF; none when null or empty.
        /// </summary>
        public string UserPassword { get; set; }

        public string OwnerPassword { get; set; }
    }
}
