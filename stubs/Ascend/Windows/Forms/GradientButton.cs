// Stand-in for Ascend.NET's gradient button: a clickable WinForms control showing an image and a text over a
// linear gradient; while pressed (active) or under the mouse (highlight, when asked for) it uses those gradients.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ascend.Windows.Forms
{
    public class GradientButton : Control
    {
        private bool mouseOver;
        private bool pressed;

        public GradientButton()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        public Color GradientHighColor { get; set; } = SystemColors.ControlLightLight;
        public Color GradientLowColor { get; set; } = SystemColors.Control;
        public Color ActiveGradientHighColor { get; set; } = SystemColors.ControlLight;
        public Color ActiveGradientLowColor { get; set; } = SystemColors.ControlDark;
        public Color HighlightGradientHighColor { get; set; } = SystemColors.ControlLightLight;
        public Color HighlightGradientLowColor { get; set; } = SystemColors.ControlLight;
        public float HighlightTransitionPercent { get; set; }
        public LinearGradientMode GradientMode { get; set; } = LinearGradientMode.Vertical;
        public RenderMode RenderMode { get; set; } = RenderMode.Gradient;
        public Border Border { get; set; }
        public BorderColor BorderColor { get; set; }
        /// <summary>
        /// This stub stores the value but never reads it when painting, so corners stay square,
        /// unlike Ascend.NET, which rounds them.
        /// </summary>
        public CornerRadius CornerRadius { get; set; }
        public Image Image { get; set; }
        public ContentAlignment ImageAlign { get; set; } = ContentAlignment.MiddleCenter;
        public ContentAlignment TextAlign { get; set; } = ContentAlignment.MiddleCenter;
        public bool MouseOverHighlight { get; set; } = true;
        public bool ShowDisabledBackgroundColor { get; set; } = true;
        public bool StayActiveAfterClick { get; set; }
        public byte WatermarkAlpha { get; set; }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            mouseOver = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            mouseOver = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            pressed = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            pressed = StayActiveAfterClick && pressed;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color high = GradientHighColor;
            Color low = GradientLowColor;
            if (pressed)
            {
                high = ActiveGradientHighColor;
                low = ActiveGradientLowColor;
            }
            else if (mouseOver && MouseOverHighlight)
            {
                high = HighlightGradientHighColor;
                low = HighlightGradientLowColor;
            }
            GradientPainter.Paint(e.Graphics, ClientRectangle, RenderMode, high, low, GradientMode, Border, BorderColor);
            if (Image != null)
            {
                e.Graphics.DrawImage(Image, Place(Image.Size, ImageAlign));
            }
            if (!string.IsNullOrEmpty(Text))
            {
                // This stub always centres the text and ignores TextAlign, unlike Ascend.NET,
                // which places the text by TextAlign.
                TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, flags);
            }
        }

        private Rectangle Place(Size size, ContentAlignment alignment)
        {
            int x = (ClientSize.Width - size.Width) / 2;
            int y = (ClientSize.Height - size.Height) / 2;
            if ((alignment & (ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft)) != 0)
            {
                x = 0;
            }
            else if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                x = ClientSize.Width - size.Width;
            }
            if ((alignment & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0)
            {
                y = 0;
            }
            else if ((alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            {
                y = ClientSize.Height - size.Height;
            }
            return new Rectangle(new Point(x, y), size);
        }
    }
}
