namespace Cake.DomainReuser.GraphicalArtifactContent.UserControls
{
    partial class TransformationForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransformationForm));
            this.acceptButton = new System.Windows.Forms.Button();
            this.graphicalArtifactUserControlTransformation = new Cake.DomainReuser.GraphicalArtifactContent.UserControls.GraphicalArtifactUserControl();
            this.SuspendLayout();
            // 
            // acceptButton
            // 
            resources.ApplyResources(this.acceptButton, "acceptButton");
            this.acceptButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.UseVisualStyleBackColor = true;
            this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
            // 
            // graphicalArtifactUserControlTransformation
            // 
            resources.ApplyResources(this.graphicalArtifactUserControlTransformation, "graphicalArtifactUserControlTransformation");
            this.graphicalArtifactUserControlTransformation.Name = "graphicalArtifactUserControlTransformation";
            // 
            // TransformationForm
            // 
            this.AcceptButton = this.acceptButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.acceptButton;
            this.Controls.Add(this.graphicalArtifactUserControlTransformation);
            this.Controls.Add(this.acceptButton);
            this.Name = "TransformationForm";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button acceptButton;
        private GraphicalArtifactUserControl graphicalArtifactUserControlTransformation;
    }
}
