// Stand-in for Microsoft.Office.Interop.Word.Cells (Office, not served).
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public class Cells : IEnumerable
    {
        internal Cells(Row row)
        {
            Row = row;
        }

        internal Row Row { get; }

        internal List<Cell> List { get; } = new List<Cell>();

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>
        /// Cells are numbered from 1.
        /// </summary>
        public Cell this[int index]
        {
            get { return List[index - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return List.ToArray().GetEnumerator();
        }
    }
}
