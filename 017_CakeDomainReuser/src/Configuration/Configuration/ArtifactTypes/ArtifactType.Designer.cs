namespace Cake.DomainReuser.Configuration.Configuration.ArtifactTypes {
  partial class ArtifactType {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArtifactType));
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.artifactTypeFiltersGroupBox = new System.Windows.Forms.GroupBox();
			this.kmCodeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.kmCodeLabel = new System.Windows.Forms.Label();
			this.parentSemanticComboBox = new System.Windows.Forms.ComboBox();
			this.parentArtifactTypeLabel = new System.Windows.Forms.Label();
			this.nameLabel = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.artifactTypeFiltersGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kmCodeNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.CausesValidation = false;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			// 
			// artifactTypeFiltersGroupBox
			// 
			resources.ApplyResources(this.artifactTypeFiltersGroupBox, "artifactTypeFiltersGroupBox");
			this.artifactTypeFiltersGroupBox.Controls.Add(this.kmCodeNumericUpDown);
			this.artifactTypeFiltersGroupBox.Controls.Add(this.kmCodeLabel);
			this.artifactTypeFiltersGroupBox.Controls.Add(this.parentSemanticComboBox);
			this.artifactTypeFiltersGroupBox.Controls.Add(this.parentArtifactTypeLabel);
			this.artifactTypeFiltersGroupBox.Controls.Add(this.nameLabel);
			this.artifactTypeFiltersGroupBox.Controls.Add(this.nameTextBox);
			this.artifactTypeFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.artifactTypeFiltersGroupBox.Name = "artifactTypeFiltersGroupBox";
			this.artifactTypeFiltersGroupBox.TabStop = false;
			// 
			// kmCodeNumericUpDown
			// 
			resources.ApplyResources(this.kmCodeNumericUpDown, "kmCodeNumericUpDown");
			this.kmCodeNumericUpDown.Maximum = new decimal(new int[] {
            -1304428544,
            434162106,
            542,
            0});
			this.kmCodeNumericUpDown.Name = "kmCodeNumericUpDown";
			this.toolTip1.SetToolTip(this.kmCodeNumericUpDown, resources.GetString("kmCodeNumericUpDown.ToolTip"));
			// 
			// kmCodeLabel
			// 
			resources.ApplyResources(this.kmCodeLabel, "kmCodeLabel");
			this.kmCodeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.kmCodeLabel.Name = "kmCodeLabel";
			// 
			// parentSemanticComboBox
			// 
			resources.ApplyResources(this.parentSemanticComboBox, "parentSemanticComboBox");
			this.parentSemanticComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.parentSemanticComboBox.FormattingEnabled = true;
			this.parentSemanticComboBox.Name = "parentSemanticComboBox";
			// 
			// parentArtifactTypeLabel
			// 
			resources.ApplyResources(this.parentArtifactTypeLabel, "parentArtifactTypeLabel");
			this.parentArtifactTypeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.parentArtifactTypeLabel.Name = "parentArtifactTypeLabel";
			// 
			// nameLabel
			// 
			resources.ApplyResources(this.nameLabel, "nameLabel");
			this.nameLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.nameLabel.Name = "nameLabel";
			// 
			// nameTextBox
			// 
			resources.ApplyResources(this.nameTextBox, "nameTextBox");
			this.nameTextBox.BackColor = System.Drawing.Color.White;
			this.nameTextBox.Name = "nameTextBox";
			// 
			// ArtifactType
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.artifactTypeFiltersGroupBox);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ArtifactType";
			this.Controls.SetChildIndex(this.artifactTypeFiltersGroupBox, 0);
			this.Controls.SetChildIndex(this.cancelButton, 0);
			this.Controls.SetChildIndex(this.okButton, 0);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.artifactTypeFiltersGroupBox.ResumeLayout(false);
			this.artifactTypeFiltersGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kmCodeNumericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.GroupBox artifactTypeFiltersGroupBox;
    private System.Windows.Forms.ComboBox parentSemanticComboBox;
    private System.Windows.Forms.Label parentArtifactTypeLabel;
    private System.Windows.Forms.Label nameLabel;
    private System.Windows.Forms.TextBox nameTextBox;
    private System.Windows.Forms.NumericUpDown kmCodeNumericUpDown;
    private System.Windows.Forms.Label kmCodeLabel;

	}
}
