// Layout of 017's single tokenization-rule editor (see TextTransformation.cs).
namespace Cake.DomainReuser.Domain.Tokenization.TextTransformations
{
    partial class TextTransformation
    {
        private void InitializeComponent()
        {
            this.typeLabel = new System.Windows.Forms.Label();
            this.typeComboBox = new System.Windows.Forms.ComboBox();
            this.toBeReplacedLabel = new System.Windows.Forms.Label();
            this.toBeReplacedTextBox = new System.Windows.Forms.TextBox();
            this.replacementLabel = new System.Windows.Forms.Label();
            this.replacementTextBox = new System.Windows.Forms.TextBox();
            this.regularExpressionLabel = new System.Windows.Forms.Label();
            this.regularExpressionTextBox = new System.Windows.Forms.TextBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.runIterativelyCheckBox = new System.Windows.Forms.CheckBox();
            this.acceptButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Location = new System.Drawing.Point(12, 15);
            this.typeLabel.Size = new System.Drawing.Size(130, 20);
            this.typeLabel.Text = "Class";
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.Location = new System.Drawing.Point(150, 12);
            this.typeComboBox.Size = new System.Drawing.Size(250, 22);
            this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toBeReplacedLabel.Name = "toBeReplacedLabel";
            this.toBeReplacedLabel.Location = new System.Drawing.Point(12, 47);
            this.toBeReplacedLabel.Size = new System.Drawing.Size(130, 20);
            this.toBeReplacedLabel.Text = "To be replaced (A)";
            this.toBeReplacedTextBox.Name = "toBeReplacedTextBox";
            this.toBeReplacedTextBox.Location = new System.Drawing.Point(150, 44);
            this.toBeReplacedTextBox.Size = new System.Drawing.Size(250, 22);
            this.replacementLabel.Name = "replacementLabel";
            this.replacementLabel.Location = new System.Drawing.Point(12, 79);
            this.replacementLabel.Size = new System.Drawing.Size(130, 20);
            this.replacementLabel.Text = "Replacement (B)";
            this.replacementTextBox.Name = "replacementTextBox";
            this.replacementTextBox.Location = new System.Drawing.Point(150, 76);
            this.replacementTextBox.Size = new System.Drawing.Size(250, 22);
            this.regularExpressionLabel.Name = "regularExpressionLabel";
            this.regularExpressionLabel.Location = new System.Drawing.Point(12, 111);
            this.regularExpressionLabel.Size = new System.Drawing.Size(130, 20);
            this.regularExpressionLabel.Text = "Regular expression";
            this.regularExpressionTextBox.Name = "regularExpressionTextBox";
            this.regularExpressionTextBox.Location = new System.Drawing.Point(150, 108);
            this.regularExpressionTextBox.Size = new System.Drawing.Size(250, 22);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Location = new System.Drawing.Point(12, 143);
            this.descriptionLabel.Size = new System.Drawing.Size(130, 20);
            this.descriptionLabel.Text = "Description";
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Location = new System.Drawing.Point(150, 140);
            this.descriptionTextBox.Size = new System.Drawing.Size(250, 22);
            this.runIterativelyCheckBox.Name = "runIterativelyCheckBox";
            this.runIterativelyCheckBox.Location = new System.Drawing.Point(150, 172);
            this.runIterativelyCheckBox.Size = new System.Drawing.Size(250, 22);
            this.runIterativelyCheckBox.Text = "Run iteratively";
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.Location = new System.Drawing.Point(244, 206);
            this.acceptButton.Size = new System.Drawing.Size(75, 26);
            this.acceptButton.Text = "Accept";
            this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(325, 206);
            this.cancelButton.Size = new System.Drawing.Size(75, 26);
            this.cancelButton.Text = "Cancel";
            this.AcceptButton = this.acceptButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(440, 246);
            this.Controls.Add(this.typeLabel);
            this.Controls.Add(this.typeComboBox);
            this.Controls.Add(this.toBeReplacedLabel);
            this.Controls.Add(this.toBeReplacedTextBox);
            this.Controls.Add(this.replacementLabel);
            this.Controls.Add(this.replacementTextBox);
            this.Controls.Add(this.regularExpressionLabel);
            this.Controls.Add(this.regularExpressionTextBox);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.descriptionTextBox);
            this.Controls.Add(this.runIterativelyCheckBox);
            this.Controls.Add(this.acceptButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TextTransformation";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label typeLabel;
        private System.Windows.Forms.ComboBox typeComboBox;
        private System.Windows.Forms.Label toBeReplacedLabel;
        private System.Windows.Forms.TextBox toBeReplacedTextBox;
        private System.Windows.Forms.Label replacementLabel;
        private System.Windows.Forms.TextBox replacementTextBox;
        private System.Windows.Forms.Label regularExpressionLabel;
        private System.Windows.Forms.TextBox regularExpressionTextBox;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.CheckBox runIterativelyCheckBox;
        private System.Windows.Forms.Button acceptButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
