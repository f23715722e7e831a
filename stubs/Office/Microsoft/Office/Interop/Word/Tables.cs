// Stand-in for Microsoft.Office.Interop.Word.Tables (Office, not served).
using System.Collections;

namespace Microsoft.Office.Interop.Word
{
    public class Tables : IEnumerable
    {
        private readonly Document document;

        internal Tables(Document document)
        {
            this.document = document;
        }

        public int Count
        {
            get { return document.TableList.Count; }
        }

        /// <summary>
        /// Puts an empty table in place of the range: each cell is an end mark, each row ends
        /// with one more.
        /// </summary>
        public Table Add(Range Range, int NumRows, int NumColumns)
        {
            int position = Range.Start;
            document.Delete(Range.Start, Range.End);
            document.Insert(position, new string(Document.CellEndMark, NumRows * (NumColumns + 1)));
            Table table = new Table(document, position, NumRows, NumColumns);
            document.TableList.Add(table);
            return table;
        }

        public IEnumerator GetEnumerator()
        {
            return document.TableList.GetEnumerator();
        }
    }
}
