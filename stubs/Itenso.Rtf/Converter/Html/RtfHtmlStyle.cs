// Stand-in for Itenso RTF's RtfHtmlStyle.
namespace Itenso.Rtf.Converter.Html
{
    public class RtfHtmlStyle : IRtfHtmlStyle
    {
        public static readonly IRtfHtmlStyle Empty = new RtfHtmlStyle();

        public string ForegroundColor { get; set; }

        public string BackgroundColor { get; set; }

        public string FontFamily { get; set; }

        public string FontSize { get; set; }

        public bool IsEmpty
        {
            get
            {
                return string.IsNullOrEmpty(ForegroundColor) && string.IsNullOrEmpty(BackgroundColor)
                    && string.IsNullOrEmpty(FontFamily) && string.IsNullOrEmpty(FontSize);
            }
        }
    }
}
