namespace Cake.DomainReuser.Subdomains.InferenceRuleGroups.InferenceRuleGroups
{
    partial class InferenceRuleGroups
    {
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

        #region Código generado por el diseñador de componentes

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InferenceRuleGroups));
            this.inferenceRuleGroupsFiltersGroupBox = new System.Windows.Forms.GroupBox();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.lookUpButton = new System.Windows.Forms.Button();
            this.ElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.PatternsGroupsUserControl = new Cake.DomainReuser.Subdomains.InferenceRuleGroups.InferenceRuleGroups.PatternsGroupsUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.inferenceRuleGroupsFiltersGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // inferenceRuleGroupsFiltersGroupBox
            // 
            resources.ApplyResources(this.inferenceRuleGroupsFiltersGroupBox, "inferenceRuleGroupsFiltersGroupBox");
            this.inferenceRuleGroupsFiltersGroupBox.Controls.Add(this.nameTextBox);
            this.inferenceRuleGroupsFiltersGroupBox.Controls.Add(this.nameLabel);
            this.inferenceRuleGroupsFiltersGroupBox.Controls.Add(this.lookUpButton);
            this.inferenceRuleGroupsFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.inferenceRuleGroupsFiltersGroupBox.Name = "inferenceRuleGroupsFiltersGroupBox";
            this.inferenceRuleGroupsFiltersGroupBox.TabStop = false;
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.BackColor = System.Drawing.Color.White;
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nameTextBox_KeyPress);
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nameLabel.Name = "nameLabel";
            // 
            // lookUpButton
            // 
            resources.ApplyResources(this.lookUpButton, "lookUpButton");
            this.errorProvider1.SetIconAlignment(this.lookUpButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lookUpButton.IconAlignment"))));
            this.lookUpButton.Image = global::Cake.DomainReuser.Properties.Resources.search;
            this.lookUpButton.Name = "lookUpButton";
            this.lookUpButton.UseVisualStyleBackColor = true;
            this.lookUpButton.Click += new System.EventHandler(this.lookUpButton_Click);
            // 
            // ElementHost
            // 
            resources.ApplyResources(this.ElementHost, "ElementHost");
            this.ElementHost.Name = "ElementHost";
            this.ElementHost.Child = this.PatternsGroupsUserControl;
            // 
            // InferenceRuleGroups
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ElementHost);
            this.Controls.Add(this.inferenceRuleGroupsFiltersGroupBox);
            this.MinimumSize = new System.Drawing.Size(580, 473);
            this.Name = "InferenceRuleGroups";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.inferenceRuleGroupsFiltersGroupBox.ResumeLayout(false);
            this.inferenceRuleGroupsFiltersGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox inferenceRuleGroupsFiltersGroupBox;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Button lookUpButton;
        private System.Windows.Forms.Integration.ElementHost ElementHost;
        private PatternsGroupsUserControl PatternsGroupsUserControl;

    }
}
