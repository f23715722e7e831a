// Stand-in for DevExpress.XtraRichEdit's document API on net48 (the term grid's Word export): a document of tables
// whose cells take text (HTML given as text has its tags dropped), saved as a Word (.docx) file written with the
// Open Packaging API (WindowsBase). The net10.0 build has its own document API (XtraRichEdit/API).
#if NETFRAMEWORK
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat
    {
        OpenXml
    }

    public partial class RichEditDocumentServer
    {
        private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        public Document Document { get; private set; } = new Document();

        public void CreateNewDocument()
        {
            Document = new Document();
        }

        /// <summary>
        /// Writes the document's tables as a Word document (one table after another, merged cells spanning their columns).
        /// </summary>
        public void SaveDocument(string fileName, DocumentFormat format)
        {
            XElement body = new XElement(W + "body");
            foreach (Table table in Document.Tables)
            {
                XElement tableElement = new XElement(W + "tbl",
                    new XElement(W + "tblPr", new XElement(W + "tblBorders",
                        new[] { "top", "left", "bottom", "right", "insideH", "insideV" }.Select(side =>
                            new XElement(W + side, new XAttribute(W + "val", "single"), new XAttribute(W + "sz", "4"))))));
                foreach (TableRow row in table.Rows)
                {
                    XElement rowElement = new XElement(W + "tr");
                    foreach (TableCell cell in row.Cells.Where(c => !c.IsMergedAway))
                    {
                        XElement cellElement = new XElement(W + "tc");
                        if (cell.Span > 1)
                            cellElement.Add(new XElement(W + "tcPr", new XElement(W + "gridSpan", new XAttribute(W + "val", cell.Span))));
                        cellElement.Add(new XElement(W + "p", new XElement(W + "r",
                            new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), cell.Text))));
                        rowElement.Add(cellElement);
                    }
                    tableElement.Add(rowElement);
                }
                body.Add(tableElement);
                body.Add(new XElement(W + "p"));
            }
            using (Package package = Package.Open(fileName, FileMode.Create))
            {
                PackagePart part = package.CreatePart(new System.Uri("/word/document.xml", System.UriKind.Relative),
                    "application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml");
                using (Stream stream = part.GetStream())
                    new XDocument(new XElement(W + "document", new XAttribute(XNamespace.Xmlns + "w", W), body)).Save(stream);
                package.CreateRelationship(part.Uri, TargetMode.Internal,
                    "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument");
            }
        }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public class Document
    {
        public Document()
        {
            Tables = new TableCollection();
            Range = new DocumentRange(new DocumentPosition(null));
        }

        public TableCollection Tables { get; private set; }

        public DocumentRange Range { get; private set; }

        /// <summary>
        /// Adds the text where the position is (a cell's text; the document's start takes none but tables).
        /// </summary>
        public void InsertText(DocumentPosition position, string text)
        {
            if (position.Cell != null)
                position.Cell.Text += text;
        }

        /// <summary>
        /// Adds the HTML's text (its tags dropped, its entities decoded) where the position is.
        /// </summary>
        public void InsertHtmlText(DocumentPosition position, string html)
        {
            InsertText(position, WebUtility.HtmlDecode(Regex.Replace(html ?? string.Empty, "<[^>]*>", string.Empty)));
        }
    }

    public class DocumentPosition
    {
        internal DocumentPosition(TableCell cell)
        {
            Cell = cell;
        }

        internal TableCell Cell { get; private set; }
    }

    public class DocumentRange
    {
        internal DocumentRange(DocumentPosition start)
        {
            Start = start;
        }

        public DocumentPosition Start { get; private set; }
    }

    public class TableCollection : List<Table>
    {
        public Table Create(DocumentPosition position, int rows, int columns)
        {
            Table table = new Table(columns);
            for (int i = 0; i < rows; i++)
                table.Rows.Append();
            Add(table);
            return table;
        }
    }

    public class Table
    {
        internal Table(int columns)
        {
            Rows = new TableRowCollection(columns);
        }

        public TableRowCollection Rows { get; private set; }

        public TableRow FirstRow
        {
            get { return Rows.FirstOrDefault(); }
        }

        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        /// <summary>
        /// Merges the cells of a row from the first to the last: the first spans them all.
        /// </summary>
        public void MergeCells(TableCell first, TableCell last)
        {
            TableRow row = Rows.First(r => r.Cells.Contains(first));
            int from = row.Cells.IndexOf(first);
            int to = row.Cells.IndexOf(last);
            for (int i = from + 1; i <= to; i++)
                row.Cells[i].IsMergedAway = true;
            first.Span = to - from + 1;
        }
    }

    public class TableRowCollection : List<TableRow>
    {
        private readonly int columns;

        internal TableRowCollection(int columns)
        {
            this.columns = columns;
        }

        public TableRow Append()
        {
            TableRow row = new TableRow(columns);
            Add(row);
            return row;
        }
    }

    public class TableRow
    {
        internal TableRow(int columns)
        {
            Cells = new TableCellCollection();
            for (int i = 0; i < columns; i++)
                Cells.Add(new TableCell());
        }

        public TableCellCollection Cells { get; private set; }

        public TableCell FirstCell
        {
            get { return Cells[0]; }
        }

        public TableCell LastCell
        {
            get { return Cells[Cells.Count - 1]; }
        }
    }

    public class TableCellCollection : List<TableCell>
    {
    }

    public class TableCell
    {
        internal TableCell()
        {
            Text = string.Empty;
            Span = 1;
            Range = new DocumentRange(new DocumentPosition(this));
        }

        public DocumentRange Range { get; private set; }

        internal string Text { get; set; }

        internal int Span { get; set; }

        internal bool IsMergedAway { get; set; }
    }
}
#endif
