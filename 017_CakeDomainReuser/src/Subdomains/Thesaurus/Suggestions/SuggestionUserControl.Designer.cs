namespace Cake.DomainReuser.Subdomains.Thesaurus.Suggestions
{
    partial class SuggestionUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.fieldsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.term1Label = new System.Windows.Forms.Label();
            this.term1ComboBox = new System.Windows.Forms.ComboBox();
            this.actionLabel = new System.Windows.Forms.Label();
            this.actionComboBox = new System.Windows.Forms.ComboBox();
            this.termReplacementLabel = new System.Windows.Forms.Label();
            this.termReplacementTextBox = new System.Windows.Forms.TextBox();
            this.relationshipTypeLabel = new System.Windows.Forms.Label();
            this.relationshipTypeComboBox = new System.Windows.Forms.ComboBox();
            this.roleLabel = new System.Windows.Forms.Label();
            this.roleTextBox = new System.Windows.Forms.TextBox();
            this.term2Label = new System.Windows.Forms.Label();
            this.term2ComboBox = new System.Windows.Forms.ComboBox();
            this.patternLabel = new System.Windows.Forms.Label();
            this.patternTextBox = new System.Windows.Forms.TextBox();
            this.specialSentenceTypeLabel = new System.Windows.Forms.Label();
            this.specialSentenceTypeComboBox = new System.Windows.Forms.ComboBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.authorLabel = new System.Windows.Forms.Label();
            this.authorTextBox = new System.Windows.Forms.TextBox();
            this.statusLabel = new System.Windows.Forms.Label();
            this.statusComboBox = new System.Windows.Forms.ComboBox();
            this.answerLabel = new System.Windows.Forms.Label();
            this.answerTextBox = new System.Windows.Forms.TextBox();
            this.fieldsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // fieldsPanel
            // 
            this.fieldsPanel.ColumnCount = 2;
            this.fieldsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.fieldsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.fieldsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fieldsPanel.Name = "fieldsPanel";
            this.AddRow(this.term1Label, "term1Label", "Term", this.term1ComboBox, "term1ComboBox");
            this.AddRow(this.actionLabel, "actionLabel", "Action", this.actionComboBox, "actionComboBox");
            this.AddRow(this.termReplacementLabel, "termReplacementLabel", "New name", this.termReplacementTextBox, "termReplacementTextBox");
            this.AddRow(this.relationshipTypeLabel, "relationshipTypeLabel", "Relationship type", this.relationshipTypeComboBox, "relationshipTypeComboBox");
            this.AddRow(this.roleLabel, "roleLabel", "Role", this.roleTextBox, "roleTextBox");
            this.AddRow(this.term2Label, "term2Label", "Related term", this.term2ComboBox, "term2ComboBox");
            this.AddRow(this.patternLabel, "patternLabel", "Pattern", this.patternTextBox, "patternTextBox");
            this.AddRow(this.specialSentenceTypeLabel, "specialSentenceTypeLabel", "Special sentence type", this.specialSentenceTypeComboBox, "specialSentenceTypeComboBox");
            this.AddRow(this.descriptionLabel, "descriptionLabel", "Description", this.descriptionTextBox, "descriptionTextBox");
            this.AddRow(this.authorLabel, "authorLabel", "Author", this.authorTextBox, "authorTextBox");
            this.AddRow(this.statusLabel, "statusLabel", "Status", this.statusComboBox, "statusComboBox");
            this.AddRow(this.answerLabel, "answerLabel", "Answer", this.answerTextBox, "answerTextBox");
            this.term1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.term2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.actionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.actionComboBox.SelectedIndexChanged += new System.EventHandler(this.actionComboBox_SelectedIndexChanged);
            this.relationshipTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.specialSentenceTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.statusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Height = 48;
            this.authorTextBox.ReadOnly = true;
            this.answerTextBox.Multiline = true;
            this.answerTextBox.Height = 48;
            // 
            // SuggestionUserControl
            // 
            this.Controls.Add(this.fieldsPanel);
            this.Name = "SuggestionUserControl";
            this.Size = new System.Drawing.Size(420, 400);
            this.fieldsPanel.ResumeLayout(false);
            this.fieldsPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private void AddRow(System.Windows.Forms.Label label, string labelName, string text, System.Windows.Forms.Control field, string fieldName)
        {
            label.Name = labelName;
            label.Text = text;
            label.AutoSize = true;
            label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            field.Name = fieldName;
            field.Dock = System.Windows.Forms.DockStyle.Fill;
            int row = this.fieldsPanel.RowCount++;
            this.fieldsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.fieldsPanel.Controls.Add(label, 0, row);
            this.fieldsPanel.Controls.Add(field, 1, row);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel fieldsPanel;
        private System.Windows.Forms.Label term1Label;
        private System.Windows.Forms.ComboBox term1ComboBox;
        private System.Windows.Forms.Label actionLabel;
        private System.Windows.Forms.ComboBox actionComboBox;
        private System.Windows.Forms.Label termReplacementLabel;
        internal System.Windows.Forms.TextBox termReplacementTextBox;
        private System.Windows.Forms.Label relationshipTypeLabel;
        private System.Windows.Forms.ComboBox relationshipTypeComboBox;
        private System.Windows.Forms.Label roleLabel;
        private System.Windows.Forms.TextBox roleTextBox;
        private System.Windows.Forms.Label term2Label;
        private System.Windows.Forms.ComboBox term2ComboBox;
        private System.Windows.Forms.Label patternLabel;
        private System.Windows.Forms.TextBox patternTextBox;
        private System.Windows.Forms.Label specialSentenceTypeLabel;
        private System.Windows.Forms.ComboBox specialSentenceTypeComboBox;
        private System.Windows.Forms.Label descriptionLabel;
        internal System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.Label authorLabel;
        private System.Windows.Forms.TextBox authorTextBox;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.ComboBox statusComboBox;
        private System.Windows.Forms.Label answerLabel;
        private System.Windows.Forms.TextBox answerTextBox;
    }
}
