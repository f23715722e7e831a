// Stand-in for Microsoft.Office.Interop.Excel.Range (Office, not served): a block of cells of a
// sheet. Cells[row, column] (1-based, from the block's top left) is a one-cell range; setting it
// sets that cell's value, as Excel does.
using System;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        internal enum Counting
        {
            Cells,
            Columns,
            Rows
        }

        private readonly Worksheet sheet;
        private readonly int rows;
        private readonly int columns;
        private readonly Counting counting;

        internal Range(Worksheet sheet, int row, int column, int rows, int columns, Counting counting)
        {
            this.sheet = sheet;
            Row = row;
            Column = column;
            this.rows = rows;
            this.columns = columns;
            this.counting = counting;
        }

        public int Row { get; }

        public int Column { get; }

        public Worksheet Worksheet
        {
            get { return sheet; }
        }

        public Range Cells
        {
            get { return new Range(sheet, Row, Column, rows, columns, Counting.Cells); }
        }

        public int Count
        {
            get
            {
                switch (counting)
                {
                    case Counting.Columns:
                        return columns;
                    case Counting.Rows:
                        return rows;
                    default:
                        return rows * columns;
                }
            }
        }

        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(sheet, Row + Convert.ToInt32(RowIndex) - 1, Column + Convert.ToInt32(ColumnIndex) - 1, 1, 1, Counting.Cells); }
            set { this[RowIndex, ColumnIndex].Value = value; }
        }

        /// <summary>
        /// The value of the top left cell; null when it is blank.
        /// </summary>
        public dynamic Value
        {
            get { return sheet.GetCell(Row, Column, false)?.Value; }
            set { sheet.GetCell(Row, Column, true).Value = value; }
        }

        /// <summary>
        /// The top left cell's value as shown; empty when it is blank.
        /// </summary>
        public dynamic Text
        {
            get { return Convert.ToString(sheet.GetCell(Row, Column, false)?.Value) ?? string.Empty; }
        }

        public dynamic Style
        {
            get { return sheet.GetCell(Row, Column, false)?.Style ?? "Normal"; }
            set { sheet.GetCell(Row, Column, true).Style = value; }
        }

        public FormatConditions FormatConditions
        {
            get { return new FormatConditions(sheet.GetCell(Row, Column, true)); }
        }

        /// <summary>
        /// Makes this range the application's selection.
        /// </summary>
        public dynamic Select()
        {
            sheet.Workbook.Application.Selection = this;
            return true;
        }
    }
}
