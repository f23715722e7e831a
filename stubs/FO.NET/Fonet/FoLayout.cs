// Stand-in part of FO.NET: lays out the XSL-FO subset that the callers' templates use (page master
// size and margins, blocks with font-size and font-weight, tables, external graphics) top to bottom
// on PDFsharp pages, breaking lines and pages as they fill.
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Fonet
{
    internal class FoLayout
    {
        private static readonly XNamespace Fo = "http://www.w3.org/1999/XSL/Format";
        private static readonly string[] BlockNames = { "block", "block-container", "table", "table-and-caption", "list-block", "list-item", "external-graphic" };
        private const string FontFamily = "Arial";

        private readonly PdfDocument document;
        private readonly DirectoryInfo baseDirectory;
        private double pageWidth = Millimeters(210);
        private double pageHeight = Millimeters(297);
        private double margin = Millimeters(20);
        private XGraphics graphics;
        private double y;

        internal FoLayout(PdfDocument document, DirectoryInfo baseDirectory)
        {
            this.document = document;
            this.baseDirectory = baseDirectory;
        }

        internal void Render(XDocument fo)
        {
            XElement master = fo.Descendants(Fo + "simple-page-master").FirstOrDefault();

            if (master != null)
            {
                pageWidth = Length((string)master.Attribute("page-width"), pageWidth);
                pageHeight = Length((string)master.Attribute("page-height"), pageHeight);
                // Only the first simple-page-master and its single-length margin shorthand are
                // read. margin-top and similar attributes, and multi-value margins, leave the
                // default of 20 mm.
                margin = Length((string)master.Attribute("margin"), margin);
            }

            // Only flow content is drawn; static-content regions such as page headers and footers
            // are left out.
            foreach (XElement flow in fo.Descendants(Fo + "flow"))
            {
                NewPage();
                Container(flow, 10, false);
            }

            if (graphics == null)
            {
                NewPage();
            }

            graphics.Dispose();
        }

        private double Width
        {
            get { return pageWidth - 2 * margin; }
        }

        private void NewPage()
        {
            graphics?.Dispose();
            PdfPage page = document.AddPage();
            page.Width = XUnit.FromPoint(pageWidth);
            page.Height = XUnit.FromPoint(pageHeight);
            graphics = XGraphics.FromPdfPage(page);
            y = margin;
        }

        private void Need(double height)
        {
            if (y + height > pageHeight - margin && y > margin)
            {
                NewPage();
            }
        }

        /// <summary>
        /// Lays out the children of a block-level element: runs of text and inline elements become
        /// paragraphs, block-level children are laid out in turn.
        /// </summary>
        private void Container(XElement element, double fontSize, bool bold)
        {
            fontSize = Length((string)element.Attribute("font-size"), fontSize);
            // font-family, color and text-align are ignored, so all text is black, left-aligned
            // Arial; break-before and keep attributes have no effect either.
            bold = element.Attribute("font-weight") != null ? ((string)element.Attribute("font-weight")) == "bold" : bold;
            double spaceBefore = Length((string)element.Attribute("space-before"), 0);
            y += spaceBefore;

            StringBuilder text = new StringBuilder();

            foreach (XNode node in element.Nodes())
            {
                XElement child = node as XElement;

                if (child != null && child.Name.Namespace == Fo && BlockNames.Contains(child.Name.LocalName))
                {
                    Paragraph(text.ToString(), fontSize, bold);
                    text.Clear();

                    if (child.Name.LocalName == "table")
                    {
                        Table(child, fontSize, bold);
                    }
                    else if (child.Name.LocalName == "external-graphic")
                    {
                        Graphic(child);
                    }
                    else
                    {
                        Container(child, fontSize, bold);
                    }
                }
                else if (child != null)
                {
                    // Inline children such as fo:inline contribute only their text; their own
                    // font-weight or font-size is not applied.
                    text.Append(child.Value);
                }
                else if (node is XText textNode)
                {
                    text.Append(textNode.Value);
                }
            }

            Paragraph(text.ToString(), fontSize, bold);
            y += Length((string)element.Attribute("space-after"), 0);
        }

        private void Paragraph(string text, double fontSize, bool bold)
        {
            text = Regex.Replace(text, @"\s+", " ").Trim();

            if (text.Length == 0)
            {
                return;
            }

            XFont font = new XFont(FontFamily, fontSize, bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
            double lineHeight = fontSize * 1.2;

            foreach (string line in Wrap(text, font, Width))
            {
                Need(lineHeight);
                graphics.DrawString(line, font, XBrushes.Black, new XRect(margin, y, Width, lineHeight), XStringFormats.TopLeft);
                y += lineHeight;
            }
        }

        /// <summary>
        /// Each row of the table (header and body) in columns of equal width, cell text wrapped
        /// in its column, with a rule under every row.
        /// </summary>
        private void Table(XElement table, double fontSize, bool bold)
        {
            List<XElement> rows = table.Descendants(Fo + "table-row").ToList();
            int columns = rows.Count == 0 ? 1 : rows.Max(row => row.Elements(Fo + "table-cell").Count());
            // fo:table-column widths are ignored; every column gets an equal share of the width.
            double columnWidth = Width / Math.Max(columns, 1);
            double lineHeight = fontSize * 1.2;

            foreach (XElement row in rows)
            {
                bool rowBold = bold || row.Parent?.Name == Fo + "table-header" || (string)row.Attribute("font-weight") == "bold";
                XFont font = new XFont(FontFamily, fontSize, rowBold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
                // Each cell becomes one wrapped paragraph of its flattened text, so blocks inside
                // a cell are not kept apart.
                List<List<string>> cells = row.Elements(Fo + "table-cell")
                    .Select(cell => Wrap(Regex.Replace(cell.Value, @"\s+", " ").Trim(), font, columnWidth - 4))
                    .ToList();
                double height = Math.Max(1, cells.Count == 0 ? 1 : cells.Max(cell => cell.Count)) * lineHeight + 2;

                Need(height);

                for (int i = 0; i < cells.Count; i++)
                {
                    for (int j = 0; j < cells[i].Count; j++)
                    {
                        graphics.DrawString(cells[i][j], font, XBrushes.Black, new XRect(margin + i * columnWidth + 2, y + 1 + j * lineHeight, columnWidth - 4, lineHeight), XStringFormats.TopLeft);
                    }
                }

                y += height;
                graphics.DrawLine(XPens.Gray, margin, y, margin + Width, y);
            }

            y += lineHeight / 2;
        }

        /// <summary>
        /// Draws an image read from the source, relative to the base directory, at its size (made
        /// to fit the width); an image that can't be read is left out.
        /// </summary>
        private void Graphic(XElement graphic)
        {
            string source = ((string)graphic.Attribute("src") ?? string.Empty).Trim();
            Match url = Regex.Match(source, @"^url\(['""]?(.*?)['""]?\)$");
            source = url.Success ? url.Groups[1].Value : source;

            if (baseDirectory != null && !Path.IsPathRooted(source))
            {
                source = Path.Combine(baseDirectory.FullName, source);
            }

            if (!File.Exists(source))
            {
                return;
            }

            try
            {
                using (XImage image = XImage.FromFile(source))
                {
                    double width = Length((string)graphic.Attribute("content-width"), image.PointWidth);
                    double height = Length((string)graphic.Attribute("content-height"), image.PointHeight * width / Math.Max(image.PointWidth, 1));

                    if (width > Width)
                    {
                        height = height * Width / width;
                        width = Width;
                    }

                    Need(height);
                    graphics.DrawImage(image, margin, y, width, height);
                    y += height;
                }
            }
            catch (Exception)
            {
                // An image format PDFsharp can't import is left out of the page.
            }
        }

        private List<string> Wrap(string text, XFont font, double width)
        {
            List<string> lines = new List<string>();
            string line = string.Empty;

            foreach (string word in text.Split(' '))
            {
                string candidate = line.Length == 0 ? word : line + " " + word;

                if (line.Length > 0 && graphics.MeasureString(candidate, font).Width > width)
                {
                    lines.Add(line);
                    line = word;
                }
                else
                {
                    line = candidate;
                }
            }

            if (line.Length > 0)
            {
                lines.Add(line);
            }

            return lines;
        }

        /// <summary>
        /// A length in points from an XSL-FO length (pt, mm, cm, in, px); the default when missing
        /// or not a plain length.
        /// </summary>
        private static double Length(string value, double defaultValue)
        {
            // Percentages, em and other relative units fail this pattern and give the default,
            // unlike full XSL-FO.
            Match match = Regex.Match(value ?? string.Empty, @"^\s*([0-9.]+)\s*(pt|mm|cm|in|px)?\s*$");

            if (!match.Success)
            {
                return defaultValue;
            }

            double number = double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);

            switch (match.Groups[2].Value)
            {
                case "mm": return Millimeters(number);
                case "cm": return Millimeters(number * 10);
                case "in": return number * 72;
                case "px": return number * 0.75;
                default: return number;
            }
        }

        private static double Millimeters(double value)
        {
            return value * 72 / 25.4;
        }
    }
}
