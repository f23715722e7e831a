using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Terms
{
    /// <summary>
    /// The dialog that excludes a term from the thesaurus view (the relationship type shown), the term staying in
    /// the vocabulary: the term alone (removeItRadioButton, checked first) or the term with all its descendants.
    /// DeleteParent serves root terms, DeleteTerm terms with a parent; each says on OK what the exclusion does.
    /// </summary>
    public abstract class ThesaurusExclusionForm : Form
    {
        protected readonly RadioButton removeItRadioButton = new RadioButton { Dock = DockStyle.Top, Checked = true };
        private readonly RadioButton withDescendantsRadioButton = new RadioButton { Dock = DockStyle.Top };
        private readonly string removeItFormat;
        private readonly string withDescendantsFormat;

        protected DataStore dataStore;
        protected Term term;
        protected SemanticItem thesaurusSemantic;
        private IEnumerable<KE> rootsInTree;

        /// <param name="removeItFormat">The text of the term-alone option, {0} the term's name.</param>
        /// <param name="withDescendantsFormat">The text of the term-with-descendants option, {0} the term's name.</param>
        protected ThesaurusExclusionForm(string removeItFormat, string withDescendantsFormat)
        {
            this.removeItFormat = removeItFormat;
            this.withDescendantsFormat = withDescendantsFormat;
            Width = 420;
            Height = 180;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            okButton.Click += okButton_Click;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            Controls.Add(withDescendantsRadioButton);
            Controls.Add(removeItRadioButton);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// The element to select in the view after the exclusion (none when the view has no other root).
        /// </summary>
        public KE SelectedKEInThesaurus { get; private set; }

        public string ErrorMessage { get; private set; }

        public void Init(DataStore dataStore, Term term, IEnumerable<KE> rootsInTree, SemanticItem thesaurusSemantic)
        {
            this.dataStore = dataStore;
            this.term = term;
            this.rootsInTree = rootsInTree;
            this.thesaurusSemantic = thesaurusSemantic;
            Text = term.NormalizedNameFormat;
            removeItRadioButton.Text = string.Format(removeItFormat, term.NormalizedNameFormat);
            withDescendantsRadioButton.Text = string.Format(withDescendantsFormat, term.NormalizedNameFormat);
        }

        protected abstract void okButton_Click(object sender, EventArgs e);

        /// <summary>
        /// Runs the exclusion (an exception is logged and kept in ErrorMessage), then refreshes the thesaurus.
        /// </summary>
        protected void Exclude(Action exclusion)
        {
            try
            {
                exclusion();
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                ErrorMessage = exception.Message;
            }
            dataStore.Vocabulary.ThesaurusRepository.Refresh();
        }

        /// <summary>
        /// Selects the element given after the exclusion or, when none, another root of the view.
        /// </summary>
        protected void SelectAfterExclusion(KE preferred)
        {
            SelectedKEInThesaurus = preferred ?? rootsInTree?.FirstOrDefault(ke => ke.Term != term);
        }

        /// <summary>
        /// Deletes the relationships of the view's type of the term's descendants, then of the term.
        /// </summary>
        protected void RemoveWithDescendantsFromView()
        {
            foreach (KE descendant in dataStore.Engine.SCM_GetAllDescendantsForTermAndRelationshipType(term, thesaurusSemantic).ToList())
            {
                RemoveFromView(descendant.Term);
            }
            RemoveFromView(term);
        }

        /// <summary>
        /// Deletes the term's relationships of the view's type.
        /// </summary>
        protected void RemoveFromView(Term excluded)
        {
            KE keWhereChild;
            foreach (RSHP rshp in dataStore.Engine.SCM_GetKEsForATermInRSHPType(excluded, thesaurusSemantic, out keWhereChild).Select(ke => ke.RSHP).Distinct().ToList())
            {
                dataStore.Vocabulary.ThesaurusRepository.RSHP_Delete(rshp, false);
            }
        }
    }
}
