// Stand-in for Microsoft.Office.Interop.Excel.Worksheet (Office, not served): a sheet of
// 1048576 rows and 16384 columns; only the cells given a value, style or format condition are held.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet : _Worksheet
    {
        internal const int RowCount = 1048576;
        internal const int ColumnCount = 16384;

        internal Worksheet(Workbook workbook, string name)
        {
            Workbook = workbook;
            Name = name;
        }

        public string Name { get; set; }

        public Range Cells
        {
            get { return new Range(this, 1, 1, RowCount, ColumnCount, Range.Counting.Cells); }
        }

        public Range Columns
        {
            get { return new Range(this, 1, 1, RowCount, ColumnCount, Range.Counting.Columns); }
        }

        public Range Rows
        {
            get { return new Range(this, 1, 1, RowCount, ColumnCount, Range.Counting.Rows); }
        }

        internal Workbook Workbook { get; }

        internal Dictionary<Tuple<int, int>, Cell> Held { get; } = new Dictionary<Tuple<int, int>, Cell>();

        internal Cell GetCell(int row, int column, bool create)
        {
            Tuple<int, int> key = Tuple.Create(row, column);
            if (!Held.TryGetValue(key, out Cell cell) && create)
            {
                cell = new Cell();
                Held.Add(key, cell);
            }
            return cell;
        }
    }
}
