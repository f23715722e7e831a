// Stand-in for Ascend.NET's GradientLine: a WinForms separator line (a thin control) filled with a linear gradient.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ascend.Windows.Forms
{
    public class GradientLine : Control
    {
        public GradientLine()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        public Color GradientHighColor { get; set; } = SystemColors.ControlDark;
        public Color GradientLowColor { get; set; } = SystemColors.Control;
        public LinearGradientMode GradientMode { get; set; } = LinearGradientMode.Horizontal;
        public RenderMode RenderMode { get; set; } = RenderMode.Gradient;
        public Border Border { get; set; }
        public BorderColor BorderColor { get; set; }
        public CornerRadius CornerRadius { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            GradientPainter.Paint(e.Graphics, ClientRectangle, RenderMode, GradientHighColor, GradientLowColor, GradientMode, Border, BorderColor);
        }
    }
}
