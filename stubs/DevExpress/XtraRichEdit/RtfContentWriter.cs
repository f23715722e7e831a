// Stand-in for DevExpress RichEditDocumentServer's RTF export: the RTF that the stand-in keeps its document in.
using System.Text;

namespace DevExpress.XtraRichEdit
{
    internal static class RtfContentWriter
    {
        public static string Document(string body)
        {
            // Writes only the header and the body, whereas DevExpress's RTF export also writes
            // font and colour tables and document and paragraph formatting.
            return @"{\rtf1\ansi\deff0 " + body + "}";
        }

        /// <summary>Escapes plain text for RTF: line ends become paragraph marks, other characters beyond ASCII \uN.</summary>
        public static string Escape(string text)
        {
            var rtf = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                switch (c)
                {
                    case '\\':
                    case '{':
                    case '}':
                        rtf.Append('\\').Append(c);
                        break;
                    case '\r':
                        if (i + 1 < text.Length && text[i + 1] == '\n')
                        {
                            i++;
                        }
                        rtf.Append(@"\par ");
                        break;
                    case '\n':
                        rtf.Append(@"\par ");
                        break;
                    case '\t':
                        rtf.Append(@"\tab ");
                        break;
                    case '\u00A0':
                        rtf.Append(@"\~");
                        break;
                    default:
                        if (c > 127)
                        {
                            rtf.Append(@"\u").Append((int)(short)c).Append('?');
                        }
                        else
                        {
                            rtf.Append(c);
                        }
                        break;
                }
            }
            return rtf.ToString();
        }
    }
}
