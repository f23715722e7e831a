// Stand-in for DevExpress RichEditDocumentServer's RTF import and its HTML and plain text export: reads the
// paragraphs, line breaks, bold, italic, underline, special characters, tables (a paragraph per cell in the text)
// and PNG/JPEG pictures of an RTF text.
// Font tables, style sheets, document info and other destinations are skipped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DevExpress.XtraRichEdit
{
    internal sealed class RtfContentReader
    {
        private static readonly Dictionary<string, string> Symbols = new Dictionary<string, string>
        {
            { "tab", "\t" }, { "~", "\u00A0" }, { "_", "\u2011" }, { "-", "\u00AD" },
            { "emdash", "\u2014" }, { "endash", "\u2013" }, { "emspace", "\u2003" }, { "enspace", "\u2002" },
            { "qmspace", "\u2005" }, { "bullet", "\u2022" }, { "lquote", "\u2018" }, { "rquote", "\u2019" },
            { "ldblquote", "\u201C" }, { "rdblquote", "\u201D" }, { "\\", "\\" }, { "{", "{" }, { "}", "}" },
        };

        private const string SkippedDestinations = "|fonttbl|colortbl|stylesheet|info|nonshppict|header|headerl|headerr|headerf|footer|footerl|footerr|footerf|footnote|listtable|listoverridetable|";

        private readonly List<string> htmlParagraphs = new List<string>();
        private readonly List<string> textParagraphs = new List<string>();
        private readonly StringBuilder html = new StringBuilder();
        private readonly StringBuilder text = new StringBuilder();
        private readonly StringBuilder picture = new StringBuilder();
        private string pictureType;
        private string openTags = string.Empty;
        private string closeTags = string.Empty;
        private int skipChars;

        // Tables: the markup that opens the next paragraph, and whether a table, a row or a cell is open.
        private string tableMarkup = string.Empty;
        private bool inTable, tableOpen, rowOpen, cellOpen;

        // Group state: formats, skipped destination, picture group, \uc count.
        private bool bold, italic, underline, skip, inPicture;
        private int unicodeSkip = 1;

        public RtfContentReader(string rtf)
        {
            Read(rtf ?? string.Empty);
            // The document's last paragraph mark lies after a table that ends the document.
            inTable = inTable && rowOpen;
            EndParagraph();
            // Like the document's last paragraph mark, an empty paragraph at the end is not part of the content.
            int last = textParagraphs.Count - 1;
            if (last >= 0 && textParagraphs[last].Length == 0 && htmlParagraphs[last] == "<p>&nbsp;</p>")
            {
                textParagraphs.RemoveAt(last);
                htmlParagraphs.RemoveAt(last);
            }
        }

        public string Html
        {
            // Joins bare <p> paragraphs, with any table markup, by CRLF, whereas DevExpress's HTML
            // export writes a whole page with html, head and CSS styles.
            get { return string.Join("\r\n", htmlParagraphs); }
        }

        public string Text
        {
            get { return string.Join("\r\n", textParagraphs); }
        }

        private void Read(string rtf)
        {
            var groups = new Stack<object[]>();
            bool groupStart = false;
            bool ignorable = false;
            int i = 0;
            while (i < rtf.Length)
            {
                char c = rtf[i++];
                if (c == '{')
                {
                    groups.Push(new object[] { bold, italic, underline, skip, inPicture, unicodeSkip });
                    groupStart = true;
                    continue;
                }
                if (c == '}')
                {
                    if (groups.Count > 0)
                    {
                        bool wasPicture = inPicture;
                        object[] state = groups.Pop();
                        bold = (bool)state[0];
                        italic = (bool)state[1];
                        underline = (bool)state[2];
                        skip = (bool)state[3];
                        inPicture = (bool)state[4];
                        unicodeSkip = (int)state[5];
                        if (wasPicture && !inPicture)
                        {
                            AddPicture();
                        }
                    }
                    groupStart = false;
                    continue;
                }
                if (c == '\r' || c == '\n')
                {
                    continue;
                }
                if (c != '\\')
                {
                    groupStart = false;
                    AddText(c.ToString());
                    continue;
                }
                if (i >= rtf.Length)
                {
                    break;
                }
                // A control word: letters, an optional signed number and one optional space.
                string word;
                int? parameter = null;
                if (char.IsLetter(rtf[i]))
                {
                    int start = i;
                    while (i < rtf.Length && char.IsLetter(rtf[i]))
                    {
                        i++;
                    }
                    word = rtf.Substring(start, i - start);
                    start = i;
                    if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i])))
                    {
                        i++;
                        while (i < rtf.Length && char.IsDigit(rtf[i]))
                        {
                            i++;
                        }
                        parameter = int.Parse(rtf.Substring(start, i - start), CultureInfo.InvariantCulture);
                    }
                    if (i < rtf.Length && rtf[i] == ' ')
                    {
                        i++;
                    }
                }
                else
                {
                    word = rtf[i++].ToString();
                }
                if (groupStart && word == "*")
                {
                    // \* marks a destination to skip unless it is known; of those only \shppict (a picture) is read.
                    ignorable = true;
                    continue;
                }
                if (groupStart && ((ignorable && word != "shppict") || SkippedDestinations.Contains("|" + word + "|")))
                {
                    skip = true;
                }
                groupStart = false;
                ignorable = false;
                ControlWord(word, parameter, rtf, ref i);
            }
        }

        private void ControlWord(string word, int? parameter, string rtf, ref int i)
        {
            bool on = parameter != 0;
            string symbol;
            switch (word)
            {
                case "b":
                    bold = on;
                    break;
                case "i":
                    italic = on;
                    break;
                case "ul":
                    underline = on;
                    break;
                case "ulnone":
                    underline = false;
                    break;
                case "plain":
                    bold = italic = underline = false;
                    break;
                case "par":
                case "\r":
                case "\n":
                    EndParagraph();
                    break;
                // Cell widths from \cellx and row properties are not read, so the table markup has
                // no widths or borders, whereas DevExpress exports them.
                case "trowd":
                    if (!rowOpen)
                    {
                        tableMarkup += (tableOpen ? string.Empty : "<table>\r\n") + "<tr>\r\n";
                        tableOpen = rowOpen = true;
                    }
                    break;
                case "intbl":
                    inTable = true;
                    break;
                case "pard":
                    inTable = false;
                    break;
                case "cell":
                    EndParagraph();
                    AddToLastParagraph("</td>");
                    cellOpen = false;
                    break;
                case "row":
                    AddToLastParagraph("\r\n</tr>");
                    rowOpen = false;
                    break;
                case "line":
                    AddMarkup("<br>", "\r\n");
                    break;
                case "uc":
                    unicodeSkip = parameter ?? 1;
                    break;
                case "u":
                    AddText(((char)(parameter ?? 0)).ToString());
                    skipChars = unicodeSkip;
                    break;
                case "'":
                    if (i + 2 <= rtf.Length)
                    {
                        byte code = byte.Parse(rtf.Substring(i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                        i += 2;
                        AddText(Ansi(code));
                    }
                    break;
                case "pict":
                    inPicture = true;
                    pictureType = null;
                    picture.Clear();
                    break;
                case "pngblip":
                    pictureType = "image/png";
                    break;
                case "jpegblip":
                    pictureType = "image/jpeg";
                    break;
                // Any other control word, such as \strike, \fs, \cf or \f, changes nothing here,
                // whereas DevExpress imports strikeout, font sizes, colours and fonts.
                default:
                    if (Symbols.TryGetValue(word, out symbol))
                    {
                        AddText(symbol);
                    }
                    break;
            }
        }

        private void AddText(string value)
        {
            if (skipChars > 0)
            {
                // Characters that stand in for the \uN just read.
                skipChars--;
                return;
            }
            if (skip)
            {
                return;
            }
            if (inPicture)
            {
                if (Uri.IsHexDigit(value[0]))
                {
                    picture.Append(value);
                }
                return;
            }
            string tags = (bold ? "<b>" : string.Empty) + (italic ? "<i>" : string.Empty) + (underline ? "<u>" : string.Empty);
            if (tags != openTags)
            {
                CloseTags();
                html.Append(tags);
                openTags = tags;
                closeTags = (underline ? "</u>" : string.Empty) + (italic ? "</i>" : string.Empty) + (bold ? "</b>" : string.Empty);
            }
            html.Append(value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\u00A0", "&nbsp;").Replace("\t", "&#9;"));
            text.Append(value);
        }

        private void AddMarkup(string htmlMarkup, string textMarkup)
        {
            if (!skip && !inPicture)
            {
                html.Append(htmlMarkup);
                text.Append(textMarkup);
            }
        }

        private void AddPicture()
        {
            if (pictureType != null && !skip)
            {
                string hex = picture.ToString();
                var data = new byte[hex.Length / 2];
                for (int index = 0; index < data.Length; index++)
                {
                    data[index] = byte.Parse(hex.Substring(index * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                }
                CloseTags();
                AddMarkup(string.Format("<img src=\"data:{0};base64,{1}\">", pictureType, Convert.ToBase64String(data)), string.Empty);
            }
        }

        private void CloseTags()
        {
            html.Append(closeTags);
            openTags = string.Empty;
            closeTags = string.Empty;
        }

        private void EndParagraph()
        {
            if (skip || inPicture)
            {
                return;
            }
            CloseTags();
            if (inTable && !cellOpen)
            {
                tableMarkup += "<td>";
                cellOpen = true;
            }
            else if (!inTable && tableOpen)
            {
                AddToLastParagraph("\r\n</table>");
                tableOpen = rowOpen = false;
            }
            htmlParagraphs.Add(tableMarkup + "<p>" + (html.Length > 0 ? html.ToString() : "&nbsp;") + "</p>");
            tableMarkup = string.Empty;
            textParagraphs.Add(text.ToString());
            html.Clear();
            text.Clear();
        }

        private void AddToLastParagraph(string markup)
        {
            if (!skip && htmlParagraphs.Count > 0)
            {
                htmlParagraphs[htmlParagraphs.Count - 1] += markup;
            }
        }

        /// <summary>
        /// Every \'hh byte is read as code page 1252, whatever \ansicpg the document names, whereas
        /// DevExpress decodes it by the document's code page.
        /// </summary>
        private static string Ansi(byte code)
        {
            try
            {
                return Encoding.GetEncoding(1252).GetString(new[] { code });
            }
            catch (ArgumentException)
            {
                // No code page 1252 here (.NET without the code pages provider): read the byte as Latin-1.
                return ((char)code).ToString();
            }
            catch (NotSupportedException)
            {
                return ((char)code).ToString();
            }
        }
    }
}
