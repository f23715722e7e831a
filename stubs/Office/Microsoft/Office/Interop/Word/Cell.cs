// Stand-in for Microsoft.Office.Interop.Word.Cell (Office, not served): its Range is the content
// before the cell's end mark.
namespace Microsoft.Office.Interop.Word
{
    public class Cell
    {
        internal Cell(Range range, int rowIndex, int columnIndex)
        {
            Range = range;
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }

        public Range Range { get; }

        public int RowIndex { get; }

        public int ColumnIndex { get; }

        public void Select()
        {
            Range.Select();
        }

        /// <summary>
        /// Joins the cell given into this one: the end mark between them goes, the contents of
        /// both stay.
        /// </summary>
        public void Merge(Cell MergeTo)
        {
            Document document = Range.Document;
            document.Delete(Range.End, Range.End + 1);
            Range.End = MergeTo.Range.End;
            foreach (Row row in document.TableList.Find(table => table.Rows.List.Exists(r => r.Cells.List.Contains(MergeTo))).Rows)
            {
                row.Cells.List.Remove(MergeTo);
            }
        }
    }
}
