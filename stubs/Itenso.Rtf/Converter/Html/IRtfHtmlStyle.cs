// Stand-in for Itenso RTF's IRtfHtmlStyle: the CSS values that a text run gets in HTML.
namespace Itenso.Rtf.Converter.Html
{
    public interface IRtfHtmlStyle
    {
        string ForegroundColor { get; }

        string BackgroundColor { get; }

        string FontFamily { get; }

        string FontSize { get; }

        bool IsEmpty { get; }
    }
}
