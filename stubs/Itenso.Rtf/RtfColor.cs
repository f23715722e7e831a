// Stand-in for Itenso RTF's colour of a text format.
using System.Drawing;

namespace Itenso.Rtf
{
    public class RtfColor
    {
        public static readonly RtfColor Black = new RtfColor(0, 0, 0);

        public RtfColor(byte red, byte green, byte blue)
        {
            AsDrawingColor = Color.FromArgb(red, green, blue);
        }

        public Color AsDrawingColor { get; private set; }
    }
}
