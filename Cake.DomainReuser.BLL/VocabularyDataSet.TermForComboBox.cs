namespace Cake.DomainReuser.BLL
{
    public partial class VocabularyDataSet
    {
        /// <summary>
        /// The terms a term combo box of the new-rule wizard lists: one row per term, with its cluster and tag.
        /// </summary>
        public class TermForComboBoxDataTable : VocabularyDataTable
        {
            public TermForComboBoxDataTable()
            {
                TableName = "TermForComboBox";
            }
        }
    }
}
