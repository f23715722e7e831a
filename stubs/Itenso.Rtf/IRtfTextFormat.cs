// Stand-in for Itenso RTF's IRtfTextFormat: the character format of a text run.
namespace Itenso.Rtf
{
    public interface IRtfTextFormat
    {
        RtfFont Font { get; }

        /// <summary>Font size in half points, 0 when the RTF sets none.</summary>
        int FontSize { get; }

        bool IsBold { get; }

        bool IsItalic { get; }

        bool IsUnderline { get; }

        RtfColor ForegroundColor { get; }

        RtfColor BackgroundColor { get; }
    }
}
