// Stand-in for DevExpress DocumentImage (DevExpress.XtraRichEdit.API.Native): an inline image; Size is its natural
// size in document units (from its pixels and resolution), shown scaled by ScaleX and ScaleY.
using System.Drawing;

namespace DevExpress.XtraRichEdit.API.Native
{
    public class DocumentImage
    {
        internal DocumentImage(byte[] data, SizeF size)
        {
            Data = data;
            Size = size;
        }

        internal byte[] Data { get; }

        public SizeF Size { get; }

        public float ScaleX { get; set; } = 1;

        public float ScaleY { get; set; } = 1;

        public DocumentRange Range { get; internal set; }
    }
}
