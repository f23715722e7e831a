using System.Collections.Generic;
using System.Linq;

namespace Cake.SpecialSentenceManager.UI
{
    public partial class SpecialSentencesGUIDataSet
    {
        public partial class SpecialSentenceTypeDataTable
        {
            /// <summary>
            /// The number of special-sentence types the table holds.
            /// </summary>
            public int Count
            {
                get { return Rows.Count; }
            }

            /// <summary>
            /// The table's rows, one per special-sentence type.
            /// </summary>
            public IEnumerator<SpecialSentenceTypeRow> GetEnumerator()
            {
                return Rows.Cast<SpecialSentenceTypeRow>().GetEnumerator();
            }
        }
    }
}
