// Stand-in for Ascend.NET's Border: the border widths of a gradient control (one width for every side).
namespace Ascend
{
    public class Border
    {
        public Border(int all)
        {
            Left = Top = Right = Bottom = all;
        }

        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
    }
}
