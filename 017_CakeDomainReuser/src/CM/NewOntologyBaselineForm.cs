using System.Drawing;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;

namespace Cake.DomainReuser.CM
{
    /// <summary>
    /// A new baseline of the ontology (the main window's configuration management): its comments, whether the
    /// metrics are computed with it and whether the light versions are reset; OK creates it.
    /// </summary>
    public class NewOntologyBaselineForm : Form
    {
        private readonly TextBox commentsTextBox;
        private readonly CheckBox includeMetricsCheckBox;
        private readonly CheckBox resetLightVersionsCheckBox;

        public NewOntologyBaselineForm()
        {
            Text = Program.AssemblyTitle;
            ClientSize = new Size(480, 250);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            Label commentsLabel = new Label { Name = "commentsLabel", Text = "Comments", Location = new Point(12, 12), AutoSize = true };
            commentsTextBox = new TextBox { Name = "commentsTextBox", Location = new Point(12, 32), Size = new Size(456, 110), Multiline = true, ScrollBars = ScrollBars.Vertical };
            includeMetricsCheckBox = new CheckBox { Name = "includeMetricsCheckBox", Text = "Include metrics", Location = new Point(12, 152), AutoSize = true };
            resetLightVersionsCheckBox = new CheckBox { Name = "resetLightVersionsCheckBox", Text = "Reset light versions", Location = new Point(12, 176), AutoSize = true };
            Button okButton = new Button { Name = "okButton", Text = "OK", Location = new Point(312, 212), DialogResult = DialogResult.OK };
            Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", Location = new Point(393, 212), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { commentsLabel, commentsTextBox, includeMetricsCheckBox, resetLightVersionsCheckBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public string Comments
        {
            get { return commentsTextBox.Text; }
        }

        public bool IncludeMetrics
        {
            get { return includeMetricsCheckBox.Checked; }
        }

        public bool ResetLightVersions
        {
            get { return resetLightVersionsCheckBox.Checked; }
        }

        public void Init(DataStore dataStore)
        {
            commentsTextBox.Text = string.Empty;
        }
    }
}
