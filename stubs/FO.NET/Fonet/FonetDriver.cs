// Stand-in for FO.NET's Fonet.FonetDriver: renders an XSL-FO document to PDF, laid out by
// FoLayout and drawn with PDFsharp.
using Fonet.Render.Pdf;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace Fonet
{
    public class FonetDriver
    {
        private static readonly object FontMtx = new object();

        /// <summary>
        /// Close the output stream once rendered.
        /// </summary>
        public bool CloseOnExit { get; set; } = true;

        public PdfRendererOptions Options { get; set; } = new PdfRendererOptions();

        /// <summary>
        /// Folder that relative external-graphic sources are read from.
        /// </summary>
        public DirectoryInfo BaseDirectory { get; set; }

        public static FonetDriver Make()
        {
            return new FonetDriver();
        }

        public void Render(XmlReader inputReader, Stream outputStream)
        {
            lock (FontMtx)
            {
                if (GlobalFontSettings.FontResolver == null)
                {
                    GlobalFontSettings.FontResolver = new FontResolver();
                }
            }

            XDocument fo = XDocument.Load(inputReader);
            PdfDocument document = new PdfDocument();
            PdfRendererOptions options = Options ?? new PdfRendererOptions();

            document.Info.Author = options.Author ?? string.Empty;
            document.Info.Title = options.Title ?? string.Empty;

            // Output covers only the XSL-FO subset FoLayout draws; elements it does not know
            // contribute their text or nothing, where FO.NET would format them.
            new FoLayout(document, BaseDirectory).Render(fo);

            if (!string.IsNullOrEmpty(options.UserPassword))
            {
                document.SecuritySettings.UserPassword = options.UserPassword;
                document.SecuritySettings.OwnerPassword = string.IsNullOrEmpty(options.OwnerPassword) ? options.UserPassword + "-owner" : options.OwnerPassword;
                document.SecuritySettings.PermitAnnotations = options.EnableAdd;
                document.SecuritySettings.PermitExtractContent = options.EnableCopy;
                document.SecuritySettings.PermitModifyDocument = options.EnableModify;
                document.SecuritySettings.PermitPrint = options.EnablePrinting;
            }

            document.Save(outputStream, CloseOnExit);
        }
    }
}
