// Stand-in for Ascend.NET's CornerRadius: the radii of a gradient control's corners (kept; the stand-in draws square corners).
namespace Ascend
{
    public class CornerRadius
    {
        public CornerRadius(int all)
            : this(all, all, all, all)
        {
        }

        public CornerRadius(int topLeft, int topRight, int bottomLeft, int bottomRight)
        {
            TopLeft = topLeft;
            TopRight = topRight;
            BottomLeft = bottomLeft;
            BottomRight = bottomRight;
        }

        public int TopLeft { get; set; }
        public int TopRight { get; set; }
        public int BottomLeft { get; set; }
        public int BottomRight { get; set; }
    }
}
