using System.Globalization;
using Cake.SpecialSentenceManager.UI.Bll;

namespace Cake.SpecialSentenceManager.UI
{
    /// <summary>
    /// The special sentences' grid: the special-sentence types of a repository.
    /// </summary>
    public class SpecialSentencesDatagrid
    {
        /// <summary>
        /// The special-sentence types the repository's live sentences are kept under, a row per type (its id, and its
        /// id as its name); an empty table without a repository.
        /// </summary>
        public static SpecialSentencesGUIDataSet.SpecialSentenceTypeDataTable GetSpecialSentences(SpecialSentencesBl repository)
        {
            SpecialSentencesGUIDataSet.SpecialSentenceTypeDataTable types = new SpecialSentencesGUIDataSet().SpecialSentenceType;
            if (repository != null)
            {
                foreach (int typeId in repository.GetSpecialSentenceTypeIds())
                {
                    SpecialSentencesGUIDataSet.SpecialSentenceTypeRow row = (SpecialSentencesGUIDataSet.SpecialSentenceTypeRow)types.NewRow();
                    row.Id = typeId;
                    row.Name = typeId.ToString(CultureInfo.InvariantCulture);
                    types.Rows.Add(row);
                }
            }
            return types;
        }
    }
}
