// Stand-in for DevExpress RichEditDocumentServer (DevExpress.XtraRichEdit), its document API: a new document built
// through DevExpress.XtraRichEdit.API.Native and exported as PDF (laid out and written with PDFsharp).
using System.IO;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    public partial class RichEditDocumentServer
    {
        public Document Document { get; private set; } = new Document();

        public void CreateNewDocument()
        {
            Document = new Document();
        }

        public void ExportToPdf(Stream stream, PdfExportOptions options)
        {
            new PdfDocumentWriter(Document).Write(stream, options ?? new PdfExportOptions());
        }
    }
}
