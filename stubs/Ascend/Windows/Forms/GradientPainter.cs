// Stand-in for Ascend.NET's drawing of its gradient controls: fills a rectangle with a linear gradient and draws
// its border.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ascend.Windows.Forms
{
    internal static class GradientPainter
    {
        internal static void Paint(Graphics graphics, Rectangle bounds, RenderMode renderMode, Color highColor, Color lowColor,
            LinearGradientMode gradientMode, Border border, BorderColor borderColor)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            // This stub draws the same plain linear gradient for every mode except None, whereas
            // Ascend.NET draws its other modes, such as Glass, in their own styles.
            if (renderMode != RenderMode.None)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(bounds, highColor, lowColor, gradientMode))
                {
                    graphics.FillRectangle(brush, bounds);
                }
            }
            if (border != null && borderColor != null)
            {
                FillSide(graphics, borderColor.Left, bounds.Left, bounds.Top, border.Left, bounds.Height);
                FillSide(graphics, borderColor.Top, bounds.Left, bounds.Top, bounds.Width, border.Top);
                FillSide(graphics, borderColor.Right, bounds.Right - border.Right, bounds.Top, border.Right, bounds.Height);
                FillSide(graphics, borderColor.Bottom, bounds.Left, bounds.Bottom - border.Bottom, bounds.Width, border.Bottom);
            }
        }

        private static void FillSide(Graphics graphics, Color color, int x, int y, int width, int height)
        {
            if (width > 0 && height > 0 && color.A > 0)
            {
                using (SolidBrush brush = new SolidBrush(color))
                {
                    graphics.FillRectangle(brush, x, y, width, height);
                }
            }
        }
    }
}
