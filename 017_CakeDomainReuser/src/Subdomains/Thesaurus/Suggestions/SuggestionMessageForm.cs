/*
 * Asks the user to confirm approving or rejecting suggestions. Init fills in the suggestion count
 * and, depending on approve, the window title and target status text from DatagridResources. The
 * message the user types is read back through Message.
 */
namespace Cake.DomainReuser.Subdomains.Thesaurus.Suggestions
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using DomainReuser.Properties;
    using Utilities;
    using KnowledgeManager.PL.Base;

    public partial class SuggestionMessageForm : KnowledgeManagerBaseForm
    {
        public string Message
        {
            get { return MsgTextBox.Text; }
        }

        public SuggestionMessageForm()
        {
            InitializeComponent();
            this.Icon = Cake.Utilities.WindowExtension.GetCurrentExeIcon();
        }

        public void Init(bool approve, int mySuggestionsCount)
        {
            // The count is shown as plain text, so 3 becomes "3".
            NumberOfSuggestionTextBox.Text = mySuggestionsCount.ToString();

            if (approve)
            {
                this.Text = DatagridResources.ContextMenuApproveSuggestionMenuItem;
                ChangeStatusToTextBox.Text = DatagridResources.ContextMenuApprovedMenuItem;
            }
            else
            {
                this.Text = DatagridResources.ContextMenuRejectSuggestionMenuItem;
                ChangeStatusToTextBox.Text = DatagridResources.ContextMenuRejectedMenuItem;
            }
        }

        /// <summary>
        /// The designer does not attach this handler. myCancelButton closes the form through its
        /// own DialogResult of Cancel.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Cancel();
        }

        private void AcceptButton_Click(object sender, EventArgs e)
        {
            this.Accept();
        }

        private void Accept()
        {
            // myAcceptButton has no DialogResult, so this assignment is what closes the dialog
            // with OK.
            this.DialogResult = DialogResult.OK;
        }

        private void Cancel()
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
