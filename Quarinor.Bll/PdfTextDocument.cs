/*
 * Builds a minimal PDF by hand from plain text lines. AddLine collects the lines, and Save splits
 * them into pages and writes numbered objects in a fixed order: catalog, page tree, font, then a
 * page object and a content stream for each page. After the objects it writes the cross-reference
 * table from the recorded byte offsets and the trailer. Byte counts and output use the same
 * single-byte encoding, so lengths and offsets match the file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Quarinor.Bll
{
    /// <summary>
    /// Writes lines of text as a PDF file (Helvetica 10 pt, A4 pages of 60 lines), the form the
    /// quality reports are stored in.
    /// </summary>
    internal partial class PdfTextDocument
    {
        /// <summary>
        /// Lines beyond 60 start a new page. At 12 pt leading from y=800, 60 lines reach down to
        /// about y=92.
        /// </summary>
        private const int LINES_PER_PAGE = 60;

        private readonly List<string> _lines = new List<string>();

        internal void AddLine(string line)
        {
            // Null lines are kept as empty lines, so line positions stay the same.
            _lines.Add(line ?? String.Empty);
        }

        internal void Save(string path)
        {
            List<List<string>> pages = new List<List<string>>();
            // The Math.Max bound makes an empty document still get one empty page. For example,
            // 125 lines give i = 0, 60, 120 and pages of 60, 60 and 5 lines.
            for (int i = 0; i < Math.Max(_lines.Count, 1); i += LINES_PER_PAGE)
            {
                // For an empty list this is GetRange(0, 0). Otherwise the count is capped so the
                // last page takes only the lines that remain.
                pages.Add(_lines.GetRange(Math.Min(i, _lines.Count), Math.Min(LINES_PER_PAGE, Math.Max(_lines.Count - i, 0))));
            }

            // Objects: 1 catalog, 2 pages, 3 font, then a page and its content per page.
            List<string> objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                null,
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            StringBuilder kids = new StringBuilder();
            foreach (List<string> page in pages)
            {
                // Object numbers start at 1 and three objects exist before the first page, so the
                // first page is object 4 and its content is object 5.
                int pageObject = objects.Count + 1;
                kids.Append(pageObject).Append(" 0 R ");
                objects.Add(String.Format("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {0} 0 R >>", pageObject + 1));
                // Sets font F1 at 10 pt and a leading of 12, then starts the text near the top
                // left of the page. T* after each line moves down by the leading.
                StringBuilder content = new StringBuilder("BT /F1 10 Tf 12 TL 50 800 Td\n");
                foreach (string line in page)
                {
                    content.Append('(').Append(Escape(line)).Append(") Tj T*\n");
                }
                content.Append("ET");
                // The stream length is counted in bytes with the same encoding the file is written
                // in, so the declared Length fits the bytes that follow.
                objects.Add(String.Format(CultureInfo.InvariantCulture, "<< /Length {0} >>\nstream\n{1}\nendstream", Encoding.GetEncoding(28591).GetByteCount(content.ToString()), content));
            }
            // The page tree could only be written once all page numbers were known, so it replaces
            // the null placeholder kept at index 1.
            objects[1] = String.Format("<< /Type /Pages /Kids [{0}] /Count {1} >>", kids.ToString().Trim(), pages.Count);

            Encoding encoding = Encoding.GetEncoding(28591);
            using (FileStream stream = File.Create(path))
            {
                List<long> offsets = new List<long>();
                Write(stream, encoding, "%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    // Each object's byte offset is taken before it is written; the cross-reference
                    // table needs these offsets.
                    offsets.Add(stream.Position);
                    Write(stream, encoding, String.Format("{0} 0 obj\n{1}\nendobj\n", i + 1, objects[i]));
                }
                long xref = stream.Position;
                StringBuilder trailer = new StringBuilder();
                // Entry 0 is the required free entry, so both the table and Size count the objects
                // plus one.
                trailer.AppendFormat("xref\n0 {0}\n0000000000 65535 f \n", objects.Count + 1);
                foreach (long offset in offsets)
                {
                    // The cross-reference format needs offsets padded to ten digits.
                    trailer.AppendFormat("{0:D10} 00000 n \n", offset);
                }
                trailer.AppendFormat("trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", objects.Count + 1, xref);
                Write(stream, encoding, trailer.ToString());
            }
        }

        private static string Escape(string line)
        {
            // Backslashes are escaped first, so the backslashes added for parentheses are not
            // doubled.
            return line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }

        private static void Write(Stream stream, Encoding encoding, string text)
        {
            byte[] bytes = encoding.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
