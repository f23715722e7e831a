// Stand-in for Microsoft.Office.Interop.Word.Rows (Office, not served).
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public class Rows : IEnumerable
    {
        internal List<Row> List { get; } = new List<Row>();

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>
        /// Rows are numbered from 1.
        /// </summary>
        public Row this[int index]
        {
            get { return List[index - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }
    }
}
