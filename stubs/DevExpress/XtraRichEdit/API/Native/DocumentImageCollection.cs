// Stand-in for DevExpress DocumentImageCollection (DevExpress.XtraRichEdit.API.Native).
using System.Drawing;
using System.IO;
using PdfSharp.Drawing;

namespace DevExpress.XtraRichEdit.API.Native
{
    public class DocumentImageCollection
    {
        private readonly Document document;

        internal DocumentImageCollection(Document document)
        {
            this.document = document;
        }

        public DocumentImage Insert(DocumentPosition position, DocumentImageSource source)
        {
            SizeF size;
            using (var image = XImage.FromStream(new MemoryStream(source.Data)))
            {
                double dpiX = image.HorizontalResolution > 0 ? image.HorizontalResolution : 96;
                double dpiY = image.VerticalResolution > 0 ? image.VerticalResolution : 96;
                size = new SizeF((float)(image.PixelWidth * 300 / dpiX), (float)(image.PixelHeight * 300 / dpiY));
            }
            var documentImage = new DocumentImage(source.Data, size);
            documentImage.Range = document.InsertElement(position, new DocumentElement { Image = documentImage });
            return documentImage;
        }
    }
}
