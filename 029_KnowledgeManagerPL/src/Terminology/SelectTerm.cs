using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using KnowledgeManager.PL.Base;

namespace KnowledgeManager.PL.Terminology
{
    /// <summary>
    /// The term picker: a search box over the engine's terms (of one tag, or of a semantic, when given) and
    /// the list of the matching ones; OK hands back the chosen term (Term) or terms (Terms, in multiple
    /// selection).
    /// </summary>
    public partial class SelectTerm : CakeElementSelectorForm
    {
        private readonly TextBox searchTextBox;
        private readonly ListBox termsListBox;
        private readonly Button okButton;
        private readonly Button cancelButton;
        private Term_Tag termTag;
        private SemanticItem semantic;

        /// <summary>
        /// Asks the host to refresh the terms' integrity view after terms change. The picker changes no term, so
        /// it never raises it.
        /// </summary>
        public EventHandler needRefreshIntegrity;

        public SelectTerm()
        {
            Text = "Select term";
            ClientSize = new Size(360, 420);
            searchTextBox = new TextBox { Name = "searchTextBox", Location = new Point(8, 8), Width = 344, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            termsListBox = new ListBox { Name = "termsListBox", Location = new Point(8, 36), Size = new Size(344, 340), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            okButton = new Button { Name = "okButton", Text = "OK", Location = new Point(196, 386), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            cancelButton = new Button { Name = "cancelButton", Text = "Cancel", Location = new Point(277, 386), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            searchTextBox.TextChanged += (sender, e) => LoadTerms();
            termsListBox.DoubleClick += (sender, e) => Accept();
            okButton.Click += (sender, e) => Accept();
            Controls.AddRange(new Control[] { searchTextBox, termsListBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// The chosen term (the first one in multiple selection).
        /// </summary>
        public Term Term { get; private set; }

        /// <summary>
        /// The chosen terms in multiple selection; null otherwise.
        /// </summary>
        public List<Term> Terms { get; private set; }

        /// <summary>
        /// Opens the picker on the terms of the tag (every term when null) and of the semantic (when given).
        /// The other options of the callers (thesaurus use, new-term and new-semantic actions, typing a new
        /// term, confirming, the tag column, the language) do not change the list.
        /// </summary>
        public bool Init(DataStore dataStore, Term_Tag termTag, SemanticItem semantic, bool multiSelect = false, bool isFromThesaurus = false,
            bool showNewSemanticOption = false, bool showNewTermOption = false, bool allowsForTyping = false, Term justAdded = null,
            bool confirmingSelection = false, bool showTagColumn = false, Language language = null, bool showDeletions = false)
        {
            bool result = Init(dataStore);
            if (result)
            {
                this.termTag = termTag;
                this.semantic = semantic;
                this.showDeletions = showDeletions;
                termsListBox.SelectionMode = multiSelect ? SelectionMode.MultiExtended : SelectionMode.One;
                LoadTerms();
                if (justAdded != null)
                {
                    termsListBox.SelectedItem = justAdded;
                }
            }
            return result;
        }

        private void LoadTerms()
        {
            if (dataStore == null)
            {
                return;
            }
            string search = searchTextBox.Text.Trim();
            termsListBox.BeginUpdate();
            termsListBox.Items.Clear();
            foreach (Term term in dataStore.Engine.Terms.Values
                .Where(t => (showDeletions || t.State != CAKEElementState.Deleted)
                    && (termTag == null || (t.Kind != null && t.Kind.IsTerm_TagWithinMyAncestors(termTag)))
                    && (semantic == null || t.SelectedCluster == semantic || (t.Clusters != null && t.Clusters.Contains(semantic)))
                    && (search.Length == 0 || (t.Name ?? string.Empty).IndexOf(search, StringComparison.CurrentCultureIgnoreCase) >= 0))
                .OrderBy(t => t.Name, StringComparer.CurrentCultureIgnoreCase))
            {
                termsListBox.Items.Add(term);
            }
            termsListBox.EndUpdate();
        }

        private void Accept()
        {
            List<Term> selected = termsListBox.SelectedItems.Cast<Term>().ToList();
            if (selected.Count == 0)
            {
                return;
            }
            Term = selected[0];
            Terms = termsListBox.SelectionMode == SelectionMode.One ? null : selected;
            DialogResult = DialogResult.OK;
        }
    }
}
