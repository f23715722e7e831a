// Stand-in for Ascend.NET's GradientPanel: a WinForms panel whose background is a linear gradient with a border.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ascend.Windows.Forms
{
    public class GradientPanel : Panel
    {
        public GradientPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color GradientHighColor { get; set; } = SystemColors.ControlLightLight;
        public Color GradientLowColor { get; set; } = SystemColors.Control;
        public LinearGradientMode GradientMode { get; set; } = LinearGradientMode.Vertical;
        public RenderMode RenderMode { get; set; } = RenderMode.Gradient;
        public Border Border { get; set; }
        public BorderColor BorderColor { get; set; }
        public CornerRadius CornerRadius { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            GradientPainter.Paint(e.Graphics, ClientRectangle, RenderMode, GradientHighColor, GradientLowColor, GradientMode, Border, BorderColor);
        }
    }
}
