using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using KnowledgeManager.PL.Terminology.TermEdition.TranslationsUserControl;

namespace Cake.DomainReuser.Domain.Terminology.CorrespondingTerms
{
    /// <summary>
    /// The terms' translations (the main window's terminology tab): the engine's live terms, and the translations of
    /// the one selected in 029's translations editor.
    /// </summary>
    public class TranslationsTermsUserControl : UserControl
    {
        private readonly ListBox termsListBox;
        private readonly TranslationTermsUserControl translationTermsUserControl;
        private DataStore dataStore;

        public TranslationsTermsUserControl()
        {
            termsListBox = new ListBox { Name = "termsListBox", DisplayMemberPath = "Name", MinWidth = 250 };
            translationTermsUserControl = new TranslationTermsUserControl();
            termsListBox.SelectionChanged += (sender, e) =>
            {
                Term term = termsListBox.SelectedItem as Term;
                if (term != null)
                {
                    translationTermsUserControl.Init(dataStore, term);
                }
            };
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(termsListBox, Dock.Left);
            panel.Children.Add(termsListBox);
            panel.Children.Add(translationTermsUserControl);
            Content = panel;
        }

        /// <param name="owner">The window the screen is shown in.</param>
        /// <param name="dataStore">The data store whose terms are translated.</param>
        /// <param name="selectedTerm">The term selected first; null for none.</param>
        public void Init(Window owner, DataStore dataStore, Term selectedTerm)
        {
            this.dataStore = dataStore;
            termsListBox.ItemsSource = dataStore.Engine.Terms.Values.Where(term => term.State != CAKEElementState.Deleted)
                .OrderBy(term => term.Name, StringComparer.CurrentCultureIgnoreCase).ToList();
            if (selectedTerm != null)
            {
                termsListBox.SelectedItem = selectedTerm;
            }
        }
    }
}
