using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Properties;

namespace KnowledgeManager.PL.Thesaurus
{
    /// <summary>
    /// The question the pickers ask when the chosen term is a synonym: keep the synonym or take the term it
    /// is a synonym of.
    /// </summary>
    public static class ThesaurusWarningForSynonyms
    {
        /// <summary>
        /// OK keeps the picking (term may have been replaced by its head term); Cancel means the user backed
        /// out. Nothing is asked when the warning is off, in multiple selection, or for a term that is no synonym.
        /// </summary>
        public static DialogResult WarningForSynonyms(IWin32Window owner, DataStore dataStore, bool warn, bool multiSelect, ref CAKEElement term)
        {
            Term synonym = term as Term;
            if (!warn || multiSelect || synonym == null || !synonym.IsSynonym)
            {
                return DialogResult.OK;
            }
            Term headTerm = synonym.FirstHeadTerm();
            using (QuestionForm question = new QuestionForm())
            {
                question.Init(dataStore,
                    string.Format(StringFormatter.GetInstance(), Resources.SYNONYM_TERM_SELECTED_DO_YOU_WANT_TO_USE_THE_SYNONYM_OR_THE_ORIGINAL_ONE_FORMAT, synonym.Name, headTerm.Name),
                    string.Format(StringFormatter.GetInstance(), Resources.USE_SYNONYM_FORMAT, synonym.Name),
                    string.Format(StringFormatter.GetInstance(), Resources.USE_SYNONYM_FORMAT, headTerm.Name));
                switch (owner == null ? question.ShowDialog() : question.ShowDialog(owner))
                {
                    case DialogResult.Yes:
                        return DialogResult.OK;
                    case DialogResult.No:
                        term = headTerm;
                        return DialogResult.OK;
                    default:
                        return DialogResult.Cancel;
                }
            }
        }
    }
}
