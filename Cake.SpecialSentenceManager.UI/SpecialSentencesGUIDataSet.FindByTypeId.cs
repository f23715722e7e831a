using System.Linq;

namespace Cake.SpecialSentenceManager.UI
{
    public partial class SpecialSentencesGUIDataSet
    {
        public partial class SpecialSentenceTypeDataTable
        {
            /// <summary>
            /// The row of the special-sentence type with this id; null when the table holds none.
            /// </summary>
            public SpecialSentenceTypeRow FindByTypeId(int typeId)
            {
                return Rows.Cast<SpecialSentenceTypeRow>().FirstOrDefault(row => row.Id == typeId);
            }
        }
    }
}
