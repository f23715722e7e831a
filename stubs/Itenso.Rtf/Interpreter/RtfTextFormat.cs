// Stand-in for Itenso RTF's text format: a copy is taken for each run, so later changes don't reach it.
namespace Itenso.Rtf.Interpreter
{
    public class RtfTextFormat : IRtfTextFormat
    {
        public RtfTextFormat()
        {
            Font = new RtfFont(string.Empty);
            ForegroundColor = RtfColor.Black;
            BackgroundColor = RtfColor.Black;
        }

        public RtfFont Font { get; set; }

        public int FontSize { get; set; }

        public bool IsBold { get; set; }

        public bool IsItalic { get; set; }

        public bool IsUnderline { get; set; }

        public RtfColor ForegroundColor { get; set; }

        public RtfColor BackgroundColor { get; set; }

        public RtfTextFormat Duplicate()
        {
            return (RtfTextFormat)MemberwiseClone();
        }
    }
}
