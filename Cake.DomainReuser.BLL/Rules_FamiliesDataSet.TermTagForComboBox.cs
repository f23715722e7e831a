namespace Cake.DomainReuser.BLL
{
    public partial class Rules_FamiliesDataSet
    {
        /// <summary>
        /// The term tags a tag combo box of the new-rule wizard lists: one row per tag, the tag in the TermTag column.
        /// </summary>
        public class TermTagForComboBoxDataTable : TermTagsDataTable
        {
            public TermTagForComboBoxDataTable()
            {
                TableName = "TermTagForComboBox";
            }
        }
    }
}
