// 017's single-bigram editor that the bigram screen (DisambiguationBigrams) opens to add or edit a bigram (Init,
// EditingBigram, the dialog result).
using System;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Engine.Enums;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Domain.Tagging.DisambiguationBigrams
{
    public class DisambiguationBigram : KnowledgeManagerBaseForm
    {
        private readonly ComboBox firstTermTagComboBox;
        private readonly ComboBox secondTermTagComboBox;
        private readonly Button acceptButton;
        private bool isInsert;

        public DisambiguationBigram()
        {
            Text = Resources.CM_ENTITY_BIGRAMSTATISTICS;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Width = 360;
            Height = 170;
            firstTermTagComboBox = new ComboBox { Name = "firstTermTagComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Left = 12, Top = 12, Width = 310 };
            secondTermTagComboBox = new ComboBox { Name = "secondTermTagComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Left = 12, Top = 42, Width = 310 };
            acceptButton = new Button { Name = "acceptButton", Text = Resources.AcceptButtonText, Left = 166, Top = 80, Width = 75 };
            Button cancelButton = new Button { Name = "cancelButton", Text = Resources.CancelButtonText, Left = 247, Top = 80, Width = 75, DialogResult = DialogResult.Cancel };
            acceptButton.Click += AcceptButton_Click;
            Controls.AddRange(new Control[] { firstTermTagComboBox, secondTermTagComboBox, acceptButton, cancelButton });
            AcceptButton = acceptButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// The bigram edited (after an insert is accepted: the new bigram).
        /// </summary>
        public BigramStatistics EditingBigram { get; private set; }

        public bool Init(DataStore dataStore, BigramStatistics bigram, bool isInsert)
        {
            bool result = base.Init(dataStore);
            if (result)
            {
                this.isInsert = isInsert;
                EditingBigram = bigram;
                Term_Tag[] termTags = engine.Term_Tags.Values.OrderBy(termTag => termTag.Description).ToArray();
                firstTermTagComboBox.Items.AddRange(termTags);
                secondTermTagComboBox.Items.AddRange(termTags);
                if (bigram != null)
                {
                    firstTermTagComboBox.SelectedItem = bigram.FirstTermTag;
                    secondTermTagComboBox.SelectedItem = bigram.SecondTermTag;
                }
            }
            return result;
        }

        /// <summary>
        /// Both tags must be chosen and no other bigram of the language may pair them in that order; the error is shown
        /// beside the second tag.
        /// </summary>
        private void AcceptButton_Click(object sender, EventArgs e)
        {
            Term_Tag first = firstTermTagComboBox.SelectedItem as Term_Tag;
            Term_Tag second = secondTermTagComboBox.SelectedItem as Term_Tag;
            Language language = EditingBigram != null ? EditingBigram.Language : engine.WorkingLanguage;
            string error = string.Empty;
            if (first == null || second == null)
            {
                error = Resources.VALIDATION_NAME_CANNOT_BE_EMPTY;
            }
            else if (engine.BigramsStatistics.Values.Any(other => other != EditingBigram && other.FirstTermTag == first && other.SecondTermTag == second && other.Language == language))
            {
                error = Resources.CANNOT_INSERT_BIGRAM;
            }
            errorProvider1.SetError(secondTermTagComboBox, error);
            if (error.Length > 0)
            {
                return;
            }
            if (isInsert)
            {
                EditingBigram = engine.AddBigramStatistics(first, second, language);
            }
            else
            {
                EditingBigram.FirstTermTag = first;
                EditingBigram.SecondTermTag = second;
                if (EditingBigram.State != CAKEElementState.NEW)
                {
                    EditingBigram.State = CAKEElementState.Modified;
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
