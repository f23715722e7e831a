using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Base;

namespace KnowledgeManager.PL.Thesaurus
{
    /// <summary>
    /// Asked when a term of the thesaurus is given as a new synonym of another: merging the two answers Yes,
    /// cancelling No.
    /// </summary>
    public class NotValidNewSynonymQuestion : KnowledgeManagerBaseForm
    {
        private const string QuestionFormat = "\"{0}\" is a term of the thesaurus already, so it cannot become a new synonym of \"{1}\". Merge both terms?";

        private readonly Label questionLabel;
        private readonly Button mergeButton;

        public NotValidNewSynonymQuestion()
        {
            questionLabel = new Label { Name = "questionLabel", Dock = DockStyle.Fill, Padding = new Padding(10) };
            mergeButton = new Button { Name = "mergeButton", Text = "Merge", DialogResult = DialogResult.Yes };
            Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.No };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(mergeButton);
            Controls.Add(questionLabel);
            Controls.Add(buttons);
            AcceptButton = mergeButton;
            CancelButton = cancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            Width = 420;
            Height = 180;
        }

        /// <summary>
        /// Asks about the term and the name given as its synonym; false (nothing to ask) without a data store,
        /// a term or a name.
        /// </summary>
        public bool Init(DataStore dataStore, Term source, string destinationName)
        {
            bool ret = Init(dataStore) && source != null && !string.IsNullOrWhiteSpace(destinationName);
            if (ret)
            {
                questionLabel.Text = string.Format(QuestionFormat, destinationName, source.NormalizedNameFormat);
                Text = WindowExtension.GetCurrentExeTitle();
            }
            return ret;
        }

        public void SetMergeButtonIsEnabled(bool enabled)
        {
            mergeButton.Enabled = enabled;
        }
    }
}
