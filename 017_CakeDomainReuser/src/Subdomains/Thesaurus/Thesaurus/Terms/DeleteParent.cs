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
    /// A root term excluded from the thesaurus view (the relationship type shown): either the root alone, its
    /// children then becoming roots (RemoveIt), or the root with its whole family (Family). The term stays in the
    /// vocabulary. On OK the editor refreshes around the element to select.
    /// </summary>
    public class DeleteParent : Form
    {
        private readonly RadioButton removeItRadioButton = new RadioButton { Dock = DockStyle.Top, Checked = true };
        private readonly RadioButton familyRadioButton = new RadioButton { Dock = DockStyle.Top };

        private DataStore dataStore;
        private Term term;
        private IEnumerable<KE> rootsInTree;
        private SemanticItem thesaurusSemantic;

        public DeleteParent()
        {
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
            Controls.Add(familyRadioButton);
            Controls.Add(removeItRadioButton);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public OperationTypeOfDeleteRoot OperationOfDeleteRoot { get; private set; }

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
            removeItRadioButton.Text = string.Format("Exclude \"{0}\" only (its children become roots)", term.NormalizedNameFormat);
            familyRadioButton.Text = string.Format("Exclude \"{0}\" with its whole family", term.NormalizedNameFormat);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            OperationOfDeleteRoot = removeItRadioButton.Checked ? OperationTypeOfDeleteRoot.RemoveIt : OperationTypeOfDeleteRoot.Family;
            List<Term> children = dataStore.Engine.SCM_GetDescendantsForTermAndRelationship_Type(term, thesaurusSemantic).Select(ke => ke.Term).ToList();
            try
            {
                if (OperationOfDeleteRoot == OperationTypeOfDeleteRoot.Family)
                {
                    foreach (KE descendant in dataStore.Engine.SCM_GetAllDescendantsForTermAndRelationshipType(term, thesaurusSemantic).ToList())
                    {
                        RemoveFromView(descendant.Term);
                    }
                    children.Clear();
                }
                RemoveFromView(term);
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                ErrorMessage = exception.Message;
            }
            dataStore.Vocabulary.ThesaurusRepository.Refresh();
            KE keWhereChild;
            SelectedKEInThesaurus = children.Select(child => dataStore.Engine.SCM_GetKEsForATermInRSHPType(child, thesaurusSemantic, out keWhereChild).FirstOrDefault()).FirstOrDefault(ke => ke != null)
                ?? rootsInTree?.FirstOrDefault(ke => ke.Term != term);
        }

        /// <summary>
        /// Deletes the term's relationships of the view's type.
        /// </summary>
        private void RemoveFromView(Term excluded)
        {
            KE keWhereChild;
            foreach (RSHP rshp in dataStore.Engine.SCM_GetKEsForATermInRSHPType(excluded, thesaurusSemantic, out keWhereChild).Select(ke => ke.RSHP).Distinct().ToList())
            {
                dataStore.Vocabulary.ThesaurusRepository.RSHP_Delete(rshp, false);
            }
        }
    }
}
