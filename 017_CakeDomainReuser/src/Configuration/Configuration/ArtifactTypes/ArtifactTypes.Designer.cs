namespace Cake.DomainReuser.Configuration.Configuration.ArtifactTypes {
  partial class ArtifactTypes {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArtifactTypes));
			this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
			this.artifactTypesHierarchy1 = new Cake.DomainReuser.Configuration.Configuration.ArtifactTypes.ArtifactTypesHierarchy();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// elementHost1
			// 
			resources.ApplyResources(this.elementHost1, "elementHost1");
			this.elementHost1.Name = "elementHost1";
			this.elementHost1.Child = this.artifactTypesHierarchy1;
			// 
			// ArtifactTypes
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.elementHost1);
			this.MinimumSize = new System.Drawing.Size(480, 300);
			this.Name = "ArtifactTypes";
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Integration.ElementHost elementHost1;
    private Cake.DomainReuser.Configuration.Configuration.ArtifactTypes.ArtifactTypesHierarchy artifactTypesHierarchy1;
	}
}
