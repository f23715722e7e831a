namespace Cake.DomainReuser.GraphicalArtifactContent.UserControls
{
    partial class TermForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TermForm));
            this.termGroupBox = new System.Windows.Forms.GroupBox();
            this.termUserControl = new Cake.DomainReuser.GraphicalArtifactContent.UserControls.TermUserControl();
            this.acceptButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.termGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // termGroupBox
            // 
            resources.ApplyResources(this.termGroupBox, "termGroupBox");
            this.termGroupBox.Controls.Add(this.termUserControl);
            this.termGroupBox.Name = "termGroupBox";
            this.termGroupBox.TabStop = false;
            // 
            // termUserControl
            // 
            resources.ApplyResources(this.termUserControl, "termUserControl");
            this.termUserControl.Name = "termUserControl";
            // 
            // acceptButton
            // 
            resources.ApplyResources(this.acceptButton, "acceptButton");
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.UseVisualStyleBackColor = true;
            this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // TermForm
            // 
            this.AcceptButton = this.acceptButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.acceptButton);
            this.Controls.Add(this.termGroupBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TermForm";
            this.termGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox termGroupBox;
        private System.Windows.Forms.Button acceptButton;
        private System.Windows.Forms.Button cancelButton;
        private TermUserControl termUserControl;
    }
}
