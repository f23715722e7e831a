using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The term lists of a slot being set up (Vocabulary's lists that the slot setup reads).
    /// </summary>
    public static class VocabularyExtensions
    {
        /// <summary>
        /// The terms the slot excludes, one row each with the term's cluster and tag.
        /// </summary>
        public static VocabularyDataSet.VocabularyDataTable GetTermsForDataGridView(this Vocabulary vocabulary, SlotAdvancedSetup slotAdvancedSetup)
        {
            VocabularyDataSet.VocabularyDataTable table = new VocabularyDataSet.VocabularyDataTable();
            if (slotAdvancedSetup?.ExcludedTerms != null)
            {
                foreach (Term term in slotAdvancedSetup.ExcludedTerms)
                {
                    table.AddVocabularyRow(term, term.SelectedCluster, term.Kind);
                }
            }
            return table;
        }
    }
}
