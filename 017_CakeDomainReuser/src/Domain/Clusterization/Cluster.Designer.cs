// Layout of 017's single-cluster editor (see Cluster.cs).
namespace Cake.DomainReuser.Domain.Clusterization
{
    partial class Cluster
    {
        private void InitializeComponent()
        {
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.expressionLabel = new System.Windows.Forms.Label();
            this.expressionTextBox = new System.Windows.Forms.TextBox();
            this.acceptButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Location = new System.Drawing.Point(12, 15);
            this.nameLabel.Size = new System.Drawing.Size(80, 20);
            this.nameLabel.Text = "Name";
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Location = new System.Drawing.Point(100, 12);
            this.nameTextBox.Size = new System.Drawing.Size(300, 22);
            this.expressionLabel.Name = "expressionLabel";
            this.expressionLabel.Location = new System.Drawing.Point(12, 47);
            this.expressionLabel.Size = new System.Drawing.Size(80, 20);
            this.expressionLabel.Text = "Expression";
            this.expressionTextBox.Name = "expressionTextBox";
            this.expressionTextBox.Location = new System.Drawing.Point(100, 44);
            this.expressionTextBox.Size = new System.Drawing.Size(300, 60);
            this.expressionTextBox.Multiline = true;
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.Location = new System.Drawing.Point(244, 116);
            this.acceptButton.Size = new System.Drawing.Size(75, 26);
            this.acceptButton.Text = "Accept";
            this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Location = new System.Drawing.Point(325, 116);
            this.cancelButton.Size = new System.Drawing.Size(75, 26);
            this.cancelButton.Text = "Cancel";
            this.AcceptButton = this.acceptButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(424, 154);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.expressionLabel);
            this.Controls.Add(this.expressionTextBox);
            this.Controls.Add(this.acceptButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Cluster";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label expressionLabel;
        private System.Windows.Forms.TextBox expressionTextBox;
        private System.Windows.Forms.Button acceptButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
