using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Relationships
{
    /// <summary>
    /// The relationships screen's indexer suggestions for a term: the engine's suggested relationships the term
    /// takes part in (type and the other term), those already in the thesaurus only when asked.
    /// </summary>
    public class RelationshipSuggestionsByTerm : KnowledgeManagerBaseUserControl
    {
        public delegate bool MergeTermEventHandler(KE sourceKE, KE destinationKE, out bool cancel);

        public event MergeTermEventHandler MergeTerm_WithPreview;

        private readonly DataGridView suggestionsDataGridView = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect
        };

        private Term term;
        private bool showSuggestionsInThesaurus;

        public RelationshipSuggestionsByTerm()
        {
            suggestionsDataGridView.Columns.Add("relationshipType", "Relationship");
            suggestionsDataGridView.Columns.Add("member", "Term");
            suggestionsDataGridView.CellDoubleClick += suggestionsDataGridView_CellDoubleClick;
            Controls.Add(suggestionsDataGridView);
        }

        public bool Init(DataStore dataStore, Term term, bool showSuggestionsInThesaurus)
        {
            bool result = base.Init(dataStore);
            this.term = term;
            this.showSuggestionsInThesaurus = showSuggestionsInThesaurus;
            return result;
        }

        public void UpdateUI(Term term)
        {
            this.term = term;
            LoadTermRSHP(showSuggestionsInThesaurus);
        }

        /// <summary>
        /// Lists the term's suggested relationships again.
        /// </summary>
        public void LoadTermRSHP(bool showSuggestionsInThesaurus)
        {
            this.showSuggestionsInThesaurus = showSuggestionsInThesaurus;
            suggestionsDataGridView.Rows.Clear();
            if (dataStore == null || term == null)
            {
                return;
            }
            foreach (Suggestion suggestion in dataStore.Engine.Suggestions.Values
                .Where(s => s.Term1 != null && s.Term2 != null && (s.Term1 == term || s.Term2 == term)))
            {
                Term other = suggestion.Term1 == term ? suggestion.Term2 : suggestion.Term1;
                if (!showSuggestionsInThesaurus && other.MyKEsInSCM().Any())
                {
                    continue;
                }
                int row = suggestionsDataGridView.Rows.Add(suggestion.RelationshipType != null ? suggestion.RelationshipType.NameFormat : string.Empty, other.NormalizedNameFormat);
                suggestionsDataGridView.Rows[row].Tag = other;
            }
        }

        public void ClearContents()
        {
            term = null;
            suggestionsDataGridView.Rows.Clear();
        }

        /// <summary>
        /// A suggested term that stands in the thesaurus is merged into the term (after a preview).
        /// </summary>
        private void suggestionsDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || MergeTerm_WithPreview == null)
            {
                return;
            }
            Term other = suggestionsDataGridView.Rows[e.RowIndex].Tag as Term;
            KE sourceKE = other?.MyKEsInSCM().FirstOrDefault();
            KE destinationKE = term?.MyKEsInSCM().FirstOrDefault();
            bool cancel;
            if (sourceKE != null && destinationKE != null && MergeTerm_WithPreview(sourceKE, destinationKE, out cancel) && !cancel)
            {
                LoadTermRSHP(showSuggestionsInThesaurus);
            }
        }
    }
}
