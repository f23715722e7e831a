// Stand-in for Microsoft.Office.Interop.Word.Table (Office, not served).
namespace Microsoft.Office.Interop.Word
{
    public class Table
    {
        private readonly Document document;
        private readonly Range start;

        internal Table(Document document, int position, int numRows, int numColumns)
        {
            this.document = document;
            start = new Range(document, position, position);
            Rows = new Rows();
            for (int row = 1; row <= numRows; row++)
            {
                Row line = new Row(row);
                for (int column = 1; column <= numColumns; column++)
                {
                    int mark = position + (row - 1) * (numColumns + 1) + column - 1;
                    line.Cells.List.Add(new Cell(new Range(document, mark, mark), row, column));
                }
                line.EndMark = new Range(document, position + row * (numColumns + 1) - 1, position + row * (numColumns + 1) - 1);
                Rows.List.Add(line);
            }
        }

        public Rows Rows { get; }

        /// <summary>
        /// From the first cell to the last row's end mark.
        /// </summary>
        public Range Range
        {
            get { return new Range(document, Rows[1].Cells[1].Range.Start, Rows[Rows.Count].EndMark.End + 1); }
        }

        public Borders Borders { get; } = new Borders();

        public object Style { get; set; }

        public void set_Style(ref object style)
        {
            Style = style;
        }
    }
}
