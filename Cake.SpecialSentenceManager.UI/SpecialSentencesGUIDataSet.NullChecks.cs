/*
 * Lets callers test Name for DBNull before reading it, since the Name getter's string cast throws
 * on DBNull.
 */
namespace Cake.SpecialSentenceManager.UI
{
    public partial class SpecialSentencesGUIDataSet
    {
        public partial class SpecialSentenceTypeRow
        {
            public bool IsNameNull()
            {
                return IsNull("Name");
            }
        }
    }
}
