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
    /// A term with a parent excluded from the thesaurus view (the relationship type shown): either the term alone,
    /// its children then hanging from its parent (RemoveIt), or the term with its whole branch (RemoveEntire).
    /// The term stays in the vocabulary. On OK the editor refreshes around the parent.
    /// </summary>
    public class DeleteTerm : Form
    {
        private readonly RadioButton removeItRadioButton = new RadioButton { Dock = DockStyle.Top, Checked = true };
        private readonly RadioButton removeEntireRadioButton = new RadioButton { Dock = DockStyle.Top };

        private DataStore dataStore;
        private Term term;
        private IEnumerable<KE> rootsInTree;
        private SemanticItem thesaurusSemantic;

        public DeleteTerm()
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
            Controls.Add(removeEntireRadioButton);
            Controls.Add(removeItRadioButton);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public OperationTypeOfDeleteTerm OperationOfDeleteTerm { get; private set; }

        /// <summary>
        /// The parent's element in the view after the exclusion.
        /// </summary>
        public KE NewParentKE { get; private set; }

        /// <summary>
        /// The element to select in the view after the exclusion.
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
            removeItRadioButton.Text = string.Format("Exclude \"{0}\" only (its children go to its parent)", term.NormalizedNameFormat);
            removeEntireRadioButton.Text = string.Format("Exclude \"{0}\" with its whole branch", term.NormalizedNameFormat);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            OperationOfDeleteTerm = removeItRadioButton.Checked ? OperationTypeOfDeleteTerm.RemoveIt : OperationTypeOfDeleteTerm.RemoveEntire;
            KE keWhereTermIsChild;
            dataStore.Engine.SCM_GetKEsForATermInRSHPType(term, thesaurusSemantic, out keWhereTermIsChild);
            Term parent = keWhereTermIsChild?.RSHP.KEs.Where(ke => ke.Concept_order == 1).Select(ke => ke.Term).FirstOrDefault();
            try
            {
                if (OperationOfDeleteTerm == OperationTypeOfDeleteTerm.RemoveIt)
                {
                    foreach (KE child in dataStore.Engine.SCM_GetDescendantsForTermAndRelationship_Type(term, thesaurusSemantic).ToList())
                    {
                        dataStore.Vocabulary.ThesaurusRepository.RSHP_Delete(child.RSHP, false);
                        if (parent != null)
                        {
                            dataStore.Vocabulary.ThesaurusRepository.RSHP_Add(thesaurusSemantic, null, 0, parent, child.Term, false,
                                child.MinimumMultiplicity.ToString(), dataStore.Engine.SCM_GetTextValueFromMultiplicityDouble(child.MaximumMultiplicity));
                        }
                    }
                    RemoveFromView(term);
                }
                else
                {
                    foreach (KE descendant in dataStore.Engine.SCM_GetAllDescendantsForTermAndRelationshipType(term, thesaurusSemantic).ToList())
                    {
                        RemoveFromView(descendant.Term);
                    }
                    RemoveFromView(term);
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                ErrorMessage = exception.Message;
            }
            dataStore.Vocabulary.ThesaurusRepository.Refresh();
            NewParentKE = parent == null ? null : ElementInView(parent);
            SelectedKEInThesaurus = NewParentKE ?? rootsInTree?.FirstOrDefault(ke => ke.Term != term);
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

        private KE ElementInView(Term inView)
        {
            KE keWhereChild;
            List<KE> kes = dataStore.Engine.SCM_GetKEsForATermInRSHPType(inView, thesaurusSemantic, out keWhereChild);
            return keWhereChild ?? kes.FirstOrDefault();
        }
    }
}
