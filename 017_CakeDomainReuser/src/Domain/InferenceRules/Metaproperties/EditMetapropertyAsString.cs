// 017's editor of a rule metaproperty's attribute or value as text, which the pattern metaproperties screen
// (PatternsMetaproperties) opens: Init gives the data store, which side is edited and the text the selection shares; OK
// hands the text back in AttributeString.
using System;
using System.Drawing;
using System.Windows.Forms;

using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Domain.InferenceRules.Metaproperties
{
    /// <summary>
    /// Both buttons close the form through their DialogResult, and as AcceptButton and CancelButton
    /// they also answer Enter and Escape.
    /// </summary>
    public class EditMetapropertyAsString : KnowledgeManagerBaseForm
    {
        private Label attributeLabel;
        private TextBox attributeTextBox;
        private Button okButton;
        private Button cancelButton;

        public EditMetapropertyAsString()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The text typed for the attribute or the value.
        /// </summary>
        public string AttributeString
        {
            // Read straight from the text box with no trimming or checks, so an empty entry comes
            // back empty.
            get { return this.attributeTextBox.Text; }
        }

        /// <summary>
        /// Title and label depend on isAttribute, and a null text shows as empty. The fields are
        /// filled before base.Init, so they are set even when it returns false.
        /// </summary>
        public bool Init(DataStore dataStore, bool isAttribute, string attributeText)
        {
            this.Text = isAttribute ? "Edit metaproperty attribute" : "Edit metaproperty value";
            this.attributeLabel.Text = isAttribute ? "Attribute" : "Value";
            this.attributeTextBox.Text = attributeText ?? string.Empty;
            return base.Init(dataStore);
        }

        private void InitializeComponent()
        {
            this.attributeLabel = new Label();
            this.attributeTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            this.attributeLabel.AutoSize = true;
            this.attributeLabel.Location = new Point(12, 15);
            this.attributeLabel.Name = "attributeLabel";
            this.attributeTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.attributeTextBox.Location = new Point(80, 12);
            this.attributeTextBox.Name = "attributeTextBox";
            this.attributeTextBox.Size = new Size(292, 20);
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(216, 46);
            this.okButton.Name = "okButton";
            this.okButton.Text = "OK";
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(297, 46);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Text = "Cancel";
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(384, 81);
            this.Controls.Add(this.attributeLabel);
            this.Controls.Add(this.attributeTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditMetapropertyAsString";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
