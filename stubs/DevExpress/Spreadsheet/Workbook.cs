// Stand-in for DevExpress.Spreadsheet's workbook (the term grid's Excel import): an .xlsx book read with the Open
// Packaging API (WindowsBase, so net48 only): its sheets, the active one, and each cell's text as the book holds it
// (shared and inline strings, numbers and booleans as written). Rows and cells past the sheet's end are empty.
#if NETFRAMEWORK
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml.Linq;

namespace DevExpress.Spreadsheet
{
    public enum DocumentFormat
    {
        Xlsx
    }

    public class Workbook : IDisposable
    {
        private static readonly XNamespace Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private static readonly XNamespace Relationships = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        public Workbook()
        {
            Worksheets = new WorksheetCollection();
        }

        public WorksheetCollection Worksheets { get; private set; }

        public void LoadDocument(string fileName, DocumentFormat format)
        {
            Worksheets = new WorksheetCollection();
            using (Package package = Package.Open(fileName, FileMode.Open, FileAccess.Read))
            {
                Uri workbookUri = new Uri("/xl/workbook.xml", UriKind.Relative);
                PackagePart workbookPart = package.GetPart(workbookUri);
                XDocument workbook = XDocument.Load(workbookPart.GetStream());
                List<string> sharedStrings = new List<string>();
                Uri sharedStringsUri = new Uri("/xl/sharedStrings.xml", UriKind.Relative);
                if (package.PartExists(sharedStringsUri))
                {
                    sharedStrings = XDocument.Load(package.GetPart(sharedStringsUri).GetStream()).Root.Elements(Main + "si")
                        .Select(si => string.Concat(si.Descendants(Main + "t").Select(t => t.Value))).ToList();
                }
                foreach (XElement sheet in workbook.Root.Element(Main + "sheets").Elements(Main + "sheet"))
                {
                    PackageRelationship relationship = workbookPart.GetRelationship((string)sheet.Attribute(Relationships + "id"));
                    Uri sheetUri = PackUriHelper.ResolvePartUri(workbookUri, relationship.TargetUri);
                    Worksheets.Add(ReadSheet(XDocument.Load(package.GetPart(sheetUri).GetStream()), sharedStrings));
                }
                XElement view = workbook.Root.Element(Main + "bookViews")?.Element(Main + "workbookView");
                Worksheets.ActiveIndex = view?.Attribute("activeTab") != null ? (int)view.Attribute("activeTab") : 0;
            }
        }

        private static Worksheet ReadSheet(XDocument sheet, List<string> sharedStrings)
        {
            Worksheet worksheet = new Worksheet();
            foreach (XElement cell in sheet.Descendants(Main + "c"))
            {
                string reference = (string)cell.Attribute("r");
                int column = 0;
                int i = 0;
                for (; i < reference.Length && char.IsLetter(reference[i]); i++)
                    column = column * 26 + (char.ToUpperInvariant(reference[i]) - 'A' + 1);
                int row = int.Parse(reference.Substring(i)) - 1;
                string type = (string)cell.Attribute("t");
                string value = (string)cell.Element(Main + "v");
                string text;
                if (type == "s")
                    text = sharedStrings[int.Parse(value)];
                else if (type == "inlineStr")
                    text = string.Concat(cell.Descendants(Main + "t").Select(t => t.Value));
                else if (type == "b")
                    text = value == "1" ? "TRUE" : "FALSE";
                else
                    text = value ?? string.Empty;
                worksheet.Rows[row].SetText(column - 1, text);
            }
            return worksheet;
        }

        public void Dispose()
        {
        }
    }

    public class WorksheetCollection : List<Worksheet>
    {
        internal int ActiveIndex { get; set; }

        /// <summary>
        /// The sheet the book was saved showing; null for a book without sheets.
        /// </summary>
        public Worksheet ActiveWorksheet
        {
            get { return ActiveIndex < Count ? this[ActiveIndex] : null; }
        }
    }

    public class Worksheet
    {
        public Worksheet()
        {
            Rows = new RowCollection();
        }

        public RowCollection Rows { get; private set; }
    }

    public class RowCollection
    {
        private readonly Dictionary<int, Row> rows = new Dictionary<int, Row>();

        public Row this[int index]
        {
            get
            {
                Row row;
                if (!rows.TryGetValue(index, out row))
                {
                    row = new Row();
                    rows.Add(index, row);
                }
                return row;
            }
        }
    }

    public class Row
    {
        private readonly Dictionary<int, Cell> cells = new Dictionary<int, Cell>();

        public Cell this[int column]
        {
            get
            {
                Cell cell;
                return cells.TryGetValue(column, out cell) ? cell : new Cell(string.Empty);
            }
        }

        internal void SetText(int column, string text)
        {
            cells[column] = new Cell(text);
        }
    }

    public class Cell
    {
        internal Cell(string displayText)
        {
            DisplayText = displayText;
        }

        public string DisplayText { get; private set; }
    }
}
#endif
