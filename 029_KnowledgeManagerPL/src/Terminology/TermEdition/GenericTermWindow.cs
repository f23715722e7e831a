using System;
using System.Windows;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;

namespace KnowledgeManager.PL.Terminology.TermEdition
{
    /// <summary>
    /// The term editor window the lists and pickers open: it holds the term editor of the program's edition
    /// (IMOLA's, Ralsaren's, or the plain one) on a new term (no term, or a duplicate of one) or on the given term, and
    /// closes with the editor's result. The term the editor wrote is EditingTerm.
    /// </summary>
    public class GenericTermWindow : Window
    {
        private TermWindow termWindow;
        private TermRalsarenWindow termRalsarenWindow;
        private TermImolaWindow termImolaWindow;

        public GenericTermWindow()
        {
            Width = 760;
            Height = 640;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ContentRendered += (sender, e) => OnContentRendered();
            Closed += (sender, e) => (Content as IDisposable)?.Dispose();
        }

        /// <summary>
        /// The term the editor wrote (the given one, or the one it added); null before OK on a new term.
        /// </summary>
        public Term EditingTerm
        {
            get
            {
                if (termRalsarenWindow != null)
                {
                    return termRalsarenWindow.EditingTerm;
                }
                if (termImolaWindow != null)
                {
                    return termImolaWindow.EditingTerm;
                }
                return termWindow?.EditingTerm;
            }
        }

        /// <summary>
        /// Opens the editor on the term: a new term when there is none or a duplicate is asked (the duplicate
        /// starts with the term's values and is added as a term of its own).
        /// </summary>
        public bool Init(DataStore dataStore, Term term, bool isDuplicate = false, bool fromSuggestions = false, Language preferedLanguage = null,
            bool allowChangeClusters = false, bool readOnly = false)
        {
            bool isInsert = term == null || isDuplicate;
            Language language = preferedLanguage ?? term?.Language;
            Title = WindowExtension.GetCurrentExeTitle();
            bool result;
            if (CAKEEngine.IsImola)
            {
                termImolaWindow = new TermImolaWindow();
                result = termImolaWindow.Init(dataStore, term, isInsert, fromSuggestions, language, allowChangeClusters, readOnly);
                if (isDuplicate)
                {
                    termImolaWindow.EditingTerm = null;
                }
                termImolaWindow.DialogResultHandLer += Editor_DialogResult;
                Content = termImolaWindow;
            }
            else if (CAKEEngine.IsRalsaren)
            {
                termRalsarenWindow = new TermRalsarenWindow();
                result = termRalsarenWindow.Init(dataStore, term, isInsert, fromSuggestions, language, allowChangeClusters, readOnly);
                if (isDuplicate)
                {
                    termRalsarenWindow.EditingTerm = null;
                }
                termRalsarenWindow.DialogResultHandLer += Editor_DialogResult;
                Content = termRalsarenWindow;
            }
            else
            {
                termWindow = new TermWindow();
                result = termWindow.Init(dataStore, term, isInsert, fromSuggestions, language, allowChangeClusters, readOnly);
                if (isDuplicate)
                {
                    termWindow.EditingTerm = null;
                }
                termWindow.DialogResultHandLer += Editor_DialogResult;
                Content = termWindow;
            }
            return result;
        }

        private void Editor_DialogResult(object sender, bool accepted)
        {
            DialogResult = accepted;
        }

        /// <summary>
        /// A read-only editor disables its controls once they are all shown.
        /// </summary>
        private void OnContentRendered()
        {
            termWindow?.Window_ContentRendered();
            termRalsarenWindow?.Window_ContentRendered();
            termImolaWindow?.Window_ContentRendered();
        }
    }
}
