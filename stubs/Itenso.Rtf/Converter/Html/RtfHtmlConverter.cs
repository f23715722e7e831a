// Stand-in for Itenso RTF's RtfHtmlConverter: writes an interpreted RTF document as simple HTML, one <p> per
// paragraph, each text run in a <span> with the style that the settings' style converter gives it.
using System;
using System.Text;
using Itenso.Rtf.Interpreter;

namespace Itenso.Rtf.Converter.Html
{
    public class RtfHtmlConverter
    {
        private readonly IRtfDocument document;
        private readonly RtfHtmlConvertSettings settings;

        public RtfHtmlConverter(IRtfDocument rtfDocument, RtfHtmlConvertSettings settings)
        {
            if (rtfDocument == null)
            {
                throw new ArgumentNullException("rtfDocument");
            }
            document = rtfDocument;
            // A null settings object gives default settings in this stub, unlike Itenso RTF, which
            // throws ArgumentNullException for it.
            this.settings = settings ?? new RtfHtmlConvertSettings();
        }

        public string Convert()
        {
            var html = new StringBuilder();
            var paragraph = new StringBuilder();
            string openRun = null;
            string runEnd = string.Empty;
            foreach (IRtfVisual visual in document.VisualContent)
            {
                var text = visual as IRtfVisualText;
                if (text != null)
                {
                    string runStart = RunStart(text);
                    if (runStart != openRun)
                    {
                        paragraph.Append(runEnd);
                        paragraph.Append(runStart);
                        openRun = runStart;
                        runEnd = RunEnd(text.Format);
                    }
                    paragraph.Append(Encode(text.Text));
                    continue;
                }
                var specialChar = visual as RtfVisualSpecialChar;
                var visualBreak = visual as RtfVisualBreak;
                if (specialChar != null)
                {
                    string representation;
                    paragraph.Append(settings.SpecialCharsRepresentation != null
                        && settings.SpecialCharsRepresentation.TryGetValue(specialChar.CharKind, out representation)
                        ? representation : Encode(specialChar.Text));
                }
                else if (visualBreak != null && !visualBreak.IsParagraph)
                {
                    paragraph.Append("<br>");
                }
                else
                {
                    // A paragraph end or an image closes the open run.
                    paragraph.Append(runEnd);
                    openRun = null;
                    runEnd = string.Empty;
                    var image = visual as RtfVisualImage;
                    if (image != null)
                    {
                        paragraph.AppendFormat("<img src=\"data:{0};base64,{1}\">", image.MimeType, System.Convert.ToBase64String(image.ImageData));
                    }
                    else
                    {
                        AppendParagraph(html, paragraph);
                    }
                }
            }
            paragraph.Append(runEnd);
            // Text after the last paragraph mark is a paragraph of its own; an empty one is not written.
            if (paragraph.Length > 0)
            {
                AppendParagraph(html, paragraph);
            }
            if (settings.ConvertScope == RtfHtmlConvertScope.Content)
            {
                return html.ToString();
            }
            return "<html>\r\n<body>\r\n" + html + "</body>\r\n</html>\r\n";
        }

        private static void AppendParagraph(StringBuilder html, StringBuilder paragraph)
        {
            html.Append("<p>").Append(paragraph.Length > 0 ? paragraph.ToString() : "&nbsp;").Append("</p>\r\n");
            paragraph.Clear();
        }

        private string RunStart(IRtfVisualText text)
        {
            var start = new StringBuilder("<span");
            IRtfHtmlStyle style = settings.StyleConverter != null ? settings.StyleConverter.TextToHtml(text) : RtfHtmlStyle.Empty;
            if (!style.IsEmpty)
            {
                start.Append(" style=\"");
                AppendStyle(start, "background-color", style.BackgroundColor);
                AppendStyle(start, "color", style.ForegroundColor);
                AppendStyle(start, "font-family", style.FontFamily);
                AppendStyle(start, "font-size", style.FontSize);
                start.Append('"');
            }
            start.Append('>');
            if (text.Format.IsBold)
            {
                start.Append("<b>");
            }
            if (text.Format.IsItalic)
            {
                start.Append("<i>");
            }
            if (text.Format.IsUnderline)
            {
                start.Append("<u>");
            }
            return start.ToString();
        }

        private static string RunEnd(IRtfTextFormat format)
        {
            return (format.IsUnderline ? "</u>" : string.Empty) + (format.IsItalic ? "</i>" : string.Empty)
                + (format.IsBold ? "</b>" : string.Empty) + "</span>";
        }

        private static void AppendStyle(StringBuilder style, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                style.Append(name).Append(':').Append(value).Append(';');
            }
        }

        private static string Encode(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("\u00A0", "&nbsp;");
        }
    }
}
