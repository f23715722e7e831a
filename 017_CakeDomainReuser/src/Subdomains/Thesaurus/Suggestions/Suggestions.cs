using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using KnowledgeManager.PL.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Suggestions
{
    /// <summary>
    /// The suggestions of one kind (WinForms): the WPF suggestions grid over the engine's suggestions of that kind,
    /// with their count. In selector mode the grid shows check boxes and the suggestions given are checked.
    /// </summary>
    public partial class Suggestions : KnowledgeManagerBaseUserControl
    {
        private SuggestionType suggestionType;
        private ListCollectionView suggestionsView;

        public delegate void RefreshPendingSuggestionsEventHandler(object sender, SuggestionType suggestionType);

        /// <summary>
        /// Raised when suggestions were added, answered or deleted, so that the host recounts the pending ones.
        /// </summary>
        public event RefreshPendingSuggestionsEventHandler OnRefreshPendingSuggestions;

        public Suggestions()
        {
            InitializeComponent();
            suggestionsDatagrid.RefreshPendingSuggestions += (sender, type) => OnRefreshPendingSuggestions?.Invoke(this, type);
            suggestionsDatagrid.UpdateSuggestionsGrid += sender => ShowCount();
            suggestionsDatagrid.MustRefreshView += (sender, e) => Refresh();
            suggestionsDatagrid.OnRefreshMenuItemClicked += (sender, e) => Refresh();
        }

        /// <summary>
        /// The relationship type of the host's selection (the relationships screen), if any.
        /// </summary>
        public SemanticItem SelectedRelationshipType { get; set; }

        /// <summary>
        /// The host's selected first term, if any.
        /// </summary>
        public Term SelectedTerm1 { get; set; }

        /// <summary>
        /// The host's selected second term, if any.
        /// </summary>
        public Term SelectedTerm2 { get; set; }

        /// <summary>
        /// The suggestions checked in the grid (selector mode).
        /// </summary>
        public HashSet<Cake.Engine.Suggestion> SelectedSuggestions
        {
            get { return suggestionsDatagrid.GetSelectedSuggestions(); }
        }

        public bool Init(DataStore dataStore, SuggestionType type, bool editingInReadOnlyMode)
        {
            return Init(dataStore, type, false, null, editingInReadOnlyMode);
        }

        /// <summary>
        /// Shows the engine's suggestions of the kind; in selector mode those of selectedSuggestions are checked.
        /// False when the data store has no engine.
        /// </summary>
        public bool Init(DataStore dataStore, SuggestionType type, bool selector, HashSet<Cake.Engine.Suggestion> selectedSuggestions, bool editingInReadOnlyMode)
        {
            bool result = base.Init(dataStore);
            if (result)
            {
                suggestionType = type;
                result = suggestionsDatagrid.Init(type, editingInReadOnlyMode, dataStore, selector);
                if (result)
                {
                    if (selector)
                    {
                        foreach (Cake.Engine.Suggestion suggestion in dataStore.Engine.Suggestions.Values.Where(suggestion => suggestion.Type == (byte)type))
                        {
                            suggestion.SelectedCakeElement = selectedSuggestions != null && selectedSuggestions.Contains(suggestion);
                        }
                    }
                    LoadSuggestions();
                    suggestionsDatagrid.subscribesToEvents();
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the engine's suggestions again.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            if (suggestionsView != null && dataStore != null)
            {
                LoadSuggestions();
            }
        }

        /// <summary>
        /// Unchecks every suggestion (selector mode).
        /// </summary>
        public void ClearPropertiesCheckbox()
        {
            suggestionsDatagrid.ClearPropertiesCheckbox();
        }

        /// <summary>
        /// The grid shows the engine's suggestions of the kind (its collection, brought in line with the suggestions
        /// added or deleted since it was last read); a deleted one is left out.
        /// </summary>
        private void LoadSuggestions()
        {
            suggestionsView = new ListCollectionView(dataStore.Engine.Suggestions.ObservableCollection);
            suggestionsView.Filter = item => ((Cake.Engine.Suggestion)item).Type == (byte)suggestionType && ((Cake.Engine.Suggestion)item).State != CAKEElementState.Deleted;
            suggestionsDatagrid.SuggestionsDataGridWPF.ItemsSource = suggestionsView;
            ShowCount();
        }

        private void ShowCount()
        {
            int count = suggestionsView == null ? 0 : suggestionsView.Count;
            string format = suggestionsDatagrid.MySuggestionNumberLabel;
            countLabel.Text = string.IsNullOrEmpty(format) ? string.Empty : string.Format(format, count);
        }
    }
}
