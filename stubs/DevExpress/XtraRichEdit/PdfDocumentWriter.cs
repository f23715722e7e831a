// Part of the DevExpress rich-edit stand-in: lays a document out on pages (sections on new pages, paragraphs
// wrapped by word, inline images, border-drawn tables, footers with PAGE fields, a TOC field listing the headings
// with their pages) and writes it with PDFsharp. Document units are 1/300 inch; PDF units are points.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit.API.Native;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace DevExpress.XtraRichEdit
{
    internal class PdfDocumentWriter
    {
        private const double PointsPerUnit = 72.0 / 300.0;

        private readonly Document document;
        private readonly Dictionary<string, XFont> fonts = new Dictionary<string, XFont>();
        private List<KeyValuePair<string, int>> headings = new List<KeyValuePair<string, int>>();
        private PdfDocument pdf;
        private XGraphics graphics;
        private Section section;
        private int pageNumber;
        private double y;

        public PdfDocumentWriter(Document document)
        {
            this.document = document;
        }

        public void Write(Stream stream, PdfExportOptions options)
        {
            StandInFontResolver.EnsureInstalled();
            // The first pass finds the pages of the headings that the TOC lists; the second writes with them.
            Layout(options);
            Layout(options);
            pdf.Save(stream, false);
        }

        private void Layout(PdfExportOptions options)
        {
            pdf = new PdfDocument();
            pdf.Options.NoCompression = !options.Compressed;
            pdf.Options.CompressContentStreams = options.Compressed;
            var found = new List<KeyValuePair<string, int>>();
            pageNumber = 0;
            int sectionIndex = 0;
            section = document.Sections[0];
            NewPage();
            var line = new List<DocumentElement>();
            foreach (var element in document.Elements)
            {
                if (element.Table != null)
                {
                    DrawTable(element.Table);
                    continue;
                }
                if (!element.IsParagraphEnd)
                {
                    line.Add(element);
                    continue;
                }
                var toc = line.FirstOrDefault(e => e.Field != null && e.Field.Code.TrimStart().StartsWith("TOC", StringComparison.OrdinalIgnoreCase));
                if (toc != null)
                {
                    DrawToc(toc.Format);
                }
                else
                {
                    int page = pageNumber;
                    DrawParagraph(line, element, Left, ContentWidth, true);
                    var style = element.Paragraph.Style;
                    if (style != null && style.OutlineLevel >= 1 && style.OutlineLevel <= 3)
                    {
                        found.Add(new KeyValuePair<string, int>(new string(line.Where(e => e.Field == null && e.Image == null).Select(e => e.Character).ToArray()), page));
                    }
                }
                line.Clear();
                if (element.IsSectionBreak && sectionIndex + 1 < document.Sections.Count)
                {
                    section = document.Sections[++sectionIndex];
                    NewPage();
                }
            }
            graphics.Dispose();
            headings = found;
        }

        private double Left => section.Margins.Left * PointsPerUnit;

        private double ContentWidth => (section.Page.Width - section.Margins.Left - section.Margins.Right) * PointsPerUnit;

        private double Bottom => (section.Page.Height - section.Margins.Bottom) * PointsPerUnit;

        private void NewPage()
        {
            graphics?.Dispose();
            var page = pdf.AddPage();
            page.Width = XUnit.FromPoint(section.Page.Width * PointsPerUnit);
            page.Height = XUnit.FromPoint(section.Page.Height * PointsPerUnit);
            graphics = XGraphics.FromPdfPage(page);
            pageNumber++;
            y = section.Margins.Bottom * PointsPerUnit * 0.4 + (section.Page.Height - section.Margins.Bottom) * PointsPerUnit;
            var footer = section.Footer.Elements;
            var footerLine = new List<DocumentElement>();
            foreach (var element in footer)
            {
                if (element.IsParagraphEnd)
                {
                    DrawParagraph(footerLine, element, Left, ContentWidth, false);
                    footerLine.Clear();
                }
                else
                {
                    footerLine.Add(element);
                }
            }
            y = section.Margins.Top * PointsPerUnit;
        }

        private XFont Font(CharacterFormat format)
        {
            string key = format.FontName + "|" + format.FontSize + "|" + format.Bold;
            if (!fonts.TryGetValue(key, out var font))
            {
                font = new XFont(format.FontName ?? "Calibri", format.FontSize > 0 ? format.FontSize : 11, format.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
                fonts[key] = font;
            }
            return font;
        }

        private static bool SameFormat(CharacterFormat a, CharacterFormat b)
            => a.FontName == b.FontName && a.FontSize == b.FontSize && a.Bold == b.Bold && a.ForeColor == b.ForeColor;

        private static XBrush Brush(Color color) => new XSolidBrush(XColor.FromArgb(color.A, color.R, color.G, color.B));

        /// <summary>A piece of a line: a word or a space of one format, or an image.</summary>
        private class Piece
        {
            public string Text;
            public CharacterFormat Format;
            public XImage Image;
            public double Width;
            public double Height;
        }

        private List<Piece> Pieces(List<DocumentElement> elements)
        {
            var pieces = new List<Piece>();
            foreach (var element in elements)
            {
                if (element.Image != null)
                {
                    var image = XImage.FromStream(new MemoryStream(element.Image.Data));
                    double width = element.Image.Size.Width * element.Image.ScaleX * PointsPerUnit;
                    double height = element.Image.Size.Height * element.Image.ScaleY * PointsPerUnit;
                    if (width > ContentWidth)
                    {
                        height *= ContentWidth / width;
                        width = ContentWidth;
                    }
                    pieces.Add(new Piece { Image = image, Width = width, Height = height });
                    continue;
                }
                string text = element.Field != null
                    ? (element.Field.Code.Trim().Equals("PAGE", StringComparison.OrdinalIgnoreCase) ? pageNumber.ToString() : string.Empty)
                    : element.Character.ToString();
                foreach (char c in text)
                {
                    var last = pieces.LastOrDefault();
                    bool space = char.IsWhiteSpace(c);
                    if (last != null && last.Image == null && SameFormat(last.Format, element.Format) && !space && !char.IsWhiteSpace(last.Text[last.Text.Length - 1]))
                    {
                        last.Text += c;
                    }
                    else
                    {
                        pieces.Add(new Piece { Text = space ? " " : c.ToString(), Format = element.Format });
                    }
                }
            }
            foreach (var piece in pieces.Where(p => p.Image == null))
            {
                var font = Font(piece.Format);
                piece.Width = graphics.MeasureString(piece.Text, font).Width;
                piece.Height = font.GetHeight();
            }
            return pieces;
        }

        private void DrawParagraph(List<DocumentElement> elements, DocumentElement mark, double left, double width, bool breakPages)
        {
            var format = mark.Paragraph;
            double lineSpacing = format.LineSpacing > 0 ? format.LineSpacing : 1;
            y += format.SpacingBefore * PointsPerUnit;
            var pieces = Pieces(elements);
            if (pieces.Count == 0)
            {
                double height = Font(mark.Format).GetHeight() * lineSpacing;
                if (breakPages && y + height > Bottom)
                {
                    NewPage();
                }
                y += height;
            }
            int next = 0;
            while (next < pieces.Count)
            {
                var line = new List<Piece>();
                double used = 0;
                while (next < pieces.Count)
                {
                    var piece = pieces[next];
                    if (line.Count == 0 && piece.Text == " ")
                    {
                        next++;
                        continue;
                    }
                    if (line.Count > 0 && used + piece.Width > width && piece.Text != " ")
                    {
                        break;
                    }
                    line.Add(piece);
                    used += piece.Width;
                    next++;
                }
                while (line.Count > 0 && line[line.Count - 1].Text == " ")
                {
                    used -= line[line.Count - 1].Width;
                    line.RemoveAt(line.Count - 1);
                }
                if (line.Count == 0)
                {
                    continue;
                }
                double lineHeight = line.Max(p => p.Image != null ? p.Height : p.Height * lineSpacing);
                if (breakPages && y + lineHeight > Bottom && y > section.Margins.Top * PointsPerUnit)
                {
                    NewPage();
                }
                double x = left + (format.Alignment == ParagraphAlignment.Center ? (width - used) / 2
                    : format.Alignment == ParagraphAlignment.Right ? width - used : 0);
                foreach (var piece in line)
                {
                    if (piece.Image != null)
                    {
                        graphics.DrawImage(piece.Image, x, y + lineHeight - piece.Height, piece.Width, piece.Height);
                    }
                    else if (piece.Text != " ")
                    {
                        graphics.DrawString(piece.Text, Font(piece.Format), Brush(piece.Format.ForeColor), new XPoint(x, y + lineHeight - piece.Height), XStringFormats.TopLeft);
                    }
                    x += piece.Width;
                }
                y += lineHeight;
            }
            y += format.SpacingAfter * PointsPerUnit;
        }

        private void DrawToc(CharacterFormat format)
        {
            var font = Font(format);
            var brush = Brush(format.ForeColor);
            foreach (var heading in headings)
            {
                double height = font.GetHeight() * 1.3;
                if (y + height > Bottom)
                {
                    NewPage();
                }
                string page = heading.Value.ToString();
                double pageWidth = graphics.MeasureString(page, font).Width;
                graphics.DrawString(heading.Key, font, brush, new XPoint(Left, y), XStringFormats.TopLeft);
                graphics.DrawString(page, font, brush, new XPoint(Left + ContentWidth - pageWidth, y), XStringFormats.TopLeft);
                y += height;
            }
        }

        private void DrawTable(Table table)
        {
            double width = table.PreferredWidthType == WidthType.FiftiethsOfPercent ? ContentWidth * table.PreferredWidth / 5000
                : table.PreferredWidthType == WidthType.Fixed ? table.PreferredWidth * PointsPerUnit
                : ContentWidth;
            double cellWidth = width / table.ColumnCount;
            for (int r = 0; r < table.RowCount; r++)
            {
                double height = 0;
                for (int c = 0; c < table.ColumnCount; c++)
                {
                    var cell = table[r, c];
                    height = Math.Max(height, cell.HeightType == HeightType.Auto ? 14 : Math.Max(cell.Height * PointsPerUnit, 1));
                }
                if (y + height > Bottom)
                {
                    NewPage();
                }
                for (int c = 0; c < table.ColumnCount; c++)
                {
                    var cell = table[r, c];
                    double x = Left + c * cellWidth;
                    DrawBorder(cell.Borders.Top, x, y, x + cellWidth, y);
                    DrawBorder(cell.Borders.Bottom, x, y + height, x + cellWidth, y + height);
                    DrawBorder(cell.Borders.Left, x, y, x, y + height);
                    DrawBorder(cell.Borders.Right, x + cellWidth, y, x + cellWidth, y + height);
                }
                y += height;
            }
        }

        private void DrawBorder(TableCellBorder border, double x1, double y1, double x2, double y2)
        {
            if (border.LineStyle != BorderLineStyle.None && border.LineThickness > 0)
            {
                graphics.DrawLine(new XPen(XColors.Gray, border.LineThickness), x1, y1, x2, y2);
            }
        }
    }
}
