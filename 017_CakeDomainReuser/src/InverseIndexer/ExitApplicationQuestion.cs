using System.IO;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;

namespace Cake.DomainReuser
{
    /// <summary>
    /// The question the transformation screens and the main window ask before an engine with unsaved changes is left:
    /// the changes (the log file's text, or the text given), with the error that stopped a save when there was one;
    /// Yes saves, No discards, Cancel (when allowed) stays.
    /// </summary>
    public class ExitApplicationQuestion : Form
    {
        private readonly bool exitApplication;
        private readonly TextBox changesTextBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
        private readonly Button yesButton = new Button { Text = "&Yes", DialogResult = DialogResult.Yes };
        private readonly Button noButton = new Button { Text = "&No", DialogResult = DialogResult.No };
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public ExitApplicationQuestion(bool exitApplication)
        {
            this.exitApplication = exitApplication;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { cancelButton, noButton, yesButton });
            Controls.Add(changesTextBox);
            Controls.Add(buttons);
            AcceptButton = yesButton;
            CancelButton = cancelButton;
            StartPosition = FormStartPosition.CenterParent;
            Width = 600;
            Height = 400;
        }

        /// <summary>
        /// Shows the unsaved changes of the data store's engine (unsavedChanges: a log file's path or the text itself)
        /// and, when isError, the error that stopped the save; Cancel only when allowCancelling.
        /// </summary>
        public bool Init(DataStore dataStore, string unsavedChanges, bool isError, string errorMessage, bool allowCancelling)
        {
            string changes = !string.IsNullOrWhiteSpace(unsavedChanges) && File.Exists(unsavedChanges) ? File.ReadAllText(unsavedChanges) : unsavedChanges;
            string question = exitApplication ? "There are unsaved changes. Save them before exiting?" : "There are unsaved changes. Save them?";
            if (isError)
            {
                question = errorMessage + "\r\n\r\n" + question;
            }
            Text = Program.AssemblyTitle;
            changesTextBox.Text = question + "\r\n\r\n" + changes;
            cancelButton.Visible = allowCancelling;
            if (!allowCancelling)
            {
                CancelButton = noButton;
            }
            return true;
        }
    }
}
