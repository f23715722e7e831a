// Stand-in for DevExpress RichEditDocumentServer's HTML import: reads the paragraphs, line breaks, bold, italic,
// underline, tables (rows and cells) and data-URI PNG/JPEG images of an HTML text into RTF. Markup it does not know
// keeps only its text.
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.XtraRichEdit
{
    internal static class HtmlContentReader
    {
        private static readonly Regex Tokens = new Regex(
            @"<!--.*?-->|<!.*?>|<(?<end>/)?(?<name>[a-zA-Z][a-zA-Z0-9]*)(?<attributes>[^>]*)>|(?<text>[^<]+)",
            RegexOptions.Singleline);

        private static readonly Regex ImageSource = new Regex(
            @"src\s*=\s*[""']?data:image/(?<type>png|jpeg|jpg);base64,(?<data>[^""' >]+)", RegexOptions.IgnoreCase);

        private static readonly Regex Blanks = new Regex(@"[ \t\r\n]+");

        private const string BlockTags = "|p|div|h1|h2|h3|h4|h5|h6|li|ul|ol|table|tr|blockquote|pre|body|";

        private const string HiddenTags = "|head|style|script|title|";

        public static string ToRtf(string html)
        {
            var rtf = new StringBuilder();
            int bold = 0, italic = 0, underline = 0, hidden = 0;
            int rowStart = 0, cells = 0;
            bool paragraphHasContent = false;
            foreach (Match token in Tokens.Matches(html ?? string.Empty))
            {
                if (token.Groups["text"].Success)
                {
                    string text = Blanks.Replace(token.Groups["text"].Value, " ");
                    if (!paragraphHasContent)
                    {
                        text = text.TrimStart();
                    }
                    if (hidden > 0 || text.Length == 0)
                    {
                        continue;
                    }
                    text = RtfContentWriter.Escape(WebUtility.HtmlDecode(text));
                    string format = (bold > 0 ? @"\b" : string.Empty) + (italic > 0 ? @"\i" : string.Empty) + (underline > 0 ? @"\ul" : string.Empty);
                    rtf.Append(format.Length > 0 ? "{" + format + " " + text + "}" : text);
                    paragraphHasContent = true;
                    continue;
                }
                if (!token.Groups["name"].Success)
                {
                    continue;
                }
                string name = "|" + token.Groups["name"].Value.ToLowerInvariant() + "|";
                int step = token.Groups["end"].Success ? -1 : 1;
                if (HiddenTags.Contains(name))
                {
                    hidden = Math.Max(0, hidden + step);
                }
                else if (name == "|b|" || name == "|strong|")
                {
                    bold = Math.Max(0, bold + step);
                }
                else if (name == "|i|" || name == "|em|")
                {
                    italic = Math.Max(0, italic + step);
                }
                else if (name == "|u|")
                {
                    underline = Math.Max(0, underline + step);
                }
                else if (name == "|br|")
                {
                    rtf.Append(@"\line ");
                    paragraphHasContent = true;
                }
                else if (name == "|img|")
                {
                    Match source = ImageSource.Match(token.Groups["attributes"].Value);
                    if (source.Success)
                    {
                        string blip = source.Groups["type"].Value.ToLowerInvariant() == "png" ? @"\pngblip" : @"\jpegblip";
                        byte[] data = Convert.FromBase64String(source.Groups["data"].Value);
                        rtf.Append(@"{\pict").Append(blip).Append(' ').Append(BitConverter.ToString(data).Replace("-", string.Empty)).Append('}');
                        paragraphHasContent = true;
                    }
                }
                else if (name == "|tr|" && step > 0)
                {
                    if (paragraphHasContent)
                    {
                        rtf.Append(@"\par ");
                        paragraphHasContent = false;
                    }
                    rowStart = rtf.Length;
                    cells = 0;
                }
                else if (name == "|tr|")
                {
                    // The row's definition goes before its cells: a cell boundary each inch.
                    var definition = new StringBuilder(@"\trowd");
                    for (int cell = 1; cell <= cells; cell++)
                    {
                        definition.Append(@"\cellx").Append(cell * 1440);
                    }
                    rtf.Insert(rowStart, definition.Append(' ').ToString()).Append(@"\row ");
                }
                else if (name == "|td|" || name == "|th|")
                {
                    if (step > 0)
                    {
                        cells++;
                        rtf.Append(@"\intbl ");
                    }
                    else
                    {
                        // The cell's last paragraph ends with the cell.
                        if (rtf.ToString().EndsWith(@"\par ", StringComparison.Ordinal))
                        {
                            rtf.Length -= 5;
                        }
                        rtf.Append(@"\cell ");
                    }
                    paragraphHasContent = false;
                }
                else if (name == "|table|" && step < 0)
                {
                    rtf.Append(@"\pard ");
                    paragraphHasContent = false;
                }
                else if (BlockTags.Contains(name) && paragraphHasContent)
                {
                    rtf.Append(@"\par ");
                    paragraphHasContent = false;
                }
            }
            return RtfContentWriter.Document(rtf.ToString());
        }
    }
}
