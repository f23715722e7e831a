// Stand-in for Itenso RTF's image visual (\pict with \pngblip or \jpegblip).
namespace Itenso.Rtf.Interpreter
{
    public class RtfVisualImage : IRtfVisual
    {
        public RtfVisualImage(string mimeType, byte[] imageData)
        {
            MimeType = mimeType;
            ImageData = imageData;
        }

        public string MimeType { get; private set; }

        public byte[] ImageData { get; private set; }
    }
}
