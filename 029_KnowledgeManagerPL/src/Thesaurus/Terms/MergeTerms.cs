using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;

namespace KnowledgeManager.PL.Thesaurus.Terms
{
    /// <summary>
    /// Merges a thesaurus term (the synonym) into another (the main term): the terms given are shown, the ones
    /// not given are chosen among the thesaurus' terms. OK merges them (ThesaurusRepository.MergeTerms); a term
    /// not chosen, a term merged into itself or a merge the thesaurus refuses keeps the dialog open with the error
    /// on the field.
    /// </summary>
    public class MergeTerms : KnowledgeManagerBaseForm
    {
        private readonly ComboBox synonymComboBox;
        private readonly ComboBox mainComboBox;
        private readonly CheckBox createSynonymCheckBox;
        private readonly Button okButton;
        private readonly Button cancelButton;
        private bool deleteSourceTerm;

        public MergeTerms()
        {
            Text = "Merge terms";
            ClientSize = new Size(400, 150);
            Controls.Add(new Label { Text = "Term to merge:", Location = new Point(8, 12), AutoSize = true });
            synonymComboBox = new ComboBox { Name = "synonymComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(130, 8), Width = 250 };
            Controls.Add(new Label { Text = "Merge into:", Location = new Point(8, 42), AutoSize = true });
            mainComboBox = new ComboBox { Name = "mainComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(130, 38), Width = 250 };
            createSynonymCheckBox = new CheckBox { Name = "createSynonymCheckBox", Text = "Keep the merged term as a synonym", Location = new Point(130, 68), AutoSize = true };
            okButton = new Button { Name = "okButton", Text = "OK", Location = new Point(224, 112) };
            cancelButton = new Button { Name = "cancelButton", Text = "Cancel", Location = new Point(305, 112), DialogResult = DialogResult.Cancel };
            okButton.Click += (sender, e) => Accept();
            Controls.AddRange(new Control[] { synonymComboBox, mainComboBox, createSynonymCheckBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// The knowledge element of the term kept.
        /// </summary>
        public KE MainKE { get; private set; }

        /// <summary>
        /// The knowledge element of the term merged.
        /// </summary>
        public KE SynonymKE { get; private set; }

        /// <summary>
        /// Both terms are chosen by the user.
        /// </summary>
        public new bool Init(DataStore dataStore)
        {
            return Init(dataStore, null, null, false, false);
        }

        /// <summary>
        /// The term to merge is given; the user chooses the one it goes into.
        /// </summary>
        public bool Init(DataStore dataStore, KE sourceKE)
        {
            return Init(dataStore, sourceKE, null, false, false);
        }

        /// <summary>
        /// Both terms are given: the source goes into the destination.
        /// </summary>
        public bool Init(DataStore dataStore, KE sourceKE, KE destinationKE)
        {
            return Init(dataStore, sourceKE, destinationKE, false, false);
        }

        /// <summary>
        /// Both terms given, and whether the merged term stays as a synonym; deleteSourceTerm tells that the caller
        /// deletes the merged term afterwards (it is then kept as no synonym).
        /// </summary>
        public bool Init(DataStore dataStore, KE sourceKE, KE destinationKE, bool createSynonym, bool deleteSourceTerm)
        {
            bool result = base.Init(dataStore);
            if (result)
            {
                this.deleteSourceTerm = deleteSourceTerm;
                List<Term> thesaurusTerms = dataStore.Vocabulary.ThesaurusRepository.AllTerms().Values
                    .Where(term => dataStore.Vocabulary.ThesaurusRepository.KEOfTerm(term) != null).ToList();
                Fill(synonymComboBox, thesaurusTerms, sourceKE?.Term);
                Fill(mainComboBox, thesaurusTerms, destinationKE?.Term);
                createSynonymCheckBox.Checked = createSynonym && !deleteSourceTerm;
                createSynonymCheckBox.Enabled = !deleteSourceTerm;
            }
            return result;
        }

        /// <summary>
        /// Checks the choice and merges; true (and the dialog closes with OK) when the terms were merged.
        /// </summary>
        internal bool Accept()
        {
            errorProvider1.Clear();
            Term source = synonymComboBox.SelectedItem as Term;
            Term destination = mainComboBox.SelectedItem as Term;
            if (source == null)
            {
                errorProvider1.SetError(synonymComboBox, "Choose the term to merge");
                return false;
            }
            if (destination == null)
            {
                errorProvider1.SetError(mainComboBox, "Choose the term to merge into");
                return false;
            }
            Cake.ThesaurusLibrary.ThesaurusRepository repository = dataStore.Vocabulary.ThesaurusRepository;
            KE synonymKE = repository.KEOfTerm(source);
            KE mainKE = repository.KEOfTerm(destination);
            string errorMessage;
            if (!repository.MergeTerms(synonymKE, mainKE, createSynonymCheckBox.Checked && !deleteSourceTerm, out errorMessage))
            {
                errorProvider1.SetError(mainComboBox, errorMessage);
                return false;
            }
            SynonymKE = synonymKE;
            MainKE = mainKE;
            DialogResult = DialogResult.OK;
            Close();
            return true;
        }

        private static void Fill(ComboBox comboBox, List<Term> terms, Term given)
        {
            comboBox.Items.Clear();
            comboBox.Items.AddRange(terms.Cast<object>().ToArray());
            if (given != null)
            {
                if (!comboBox.Items.Contains(given))
                {
                    comboBox.Items.Add(given);
                }
                comboBox.SelectedItem = given;
                comboBox.Enabled = false;
            }
        }
    }
}
