// Stand-in for DevExpress DocumentImageSource (DevExpress.XtraRichEdit.API.Native): the bytes of a PNG or JPEG image.
using System.IO;

namespace DevExpress.XtraRichEdit.API.Native
{
    public class DocumentImageSource
    {
        private DocumentImageSource(byte[] data)
        {
            Data = data;
        }

        internal byte[] Data { get; }

        public static DocumentImageSource FromStream(Stream stream)
        {
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return new DocumentImageSource(copy.ToArray());
            }
        }
    }
}
