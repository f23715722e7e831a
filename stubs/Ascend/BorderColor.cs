// Stand-in for Ascend.NET's BorderColor: the colours of a gradient control's four border sides.
using System.Drawing;

namespace Ascend
{
    public class BorderColor
    {
        public BorderColor(Color all)
            : this(all, all, all, all)
        {
        }

        public BorderColor(Color left, Color top, Color right, Color bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public Color Left { get; set; }
        public Color Top { get; set; }
        public Color Right { get; set; }
        public Color Bottom { get; set; }
    }
}
