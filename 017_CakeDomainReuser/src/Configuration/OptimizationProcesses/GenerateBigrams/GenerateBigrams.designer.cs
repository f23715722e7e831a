namespace Cake.DomainReuser.Configuration.OptimizationProcesses.GenerateBigrams
{
    partial class GenerateBigrams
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenerateBigrams));
            this.generateBigramsGroupBox = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.termTypeTextBox = new System.Windows.Forms.TextBox();
            this.lookUpButton = new System.Windows.Forms.Button();
            this.fileTargetLabel = new System.Windows.Forms.Label();
            this.fileSourceLabel = new System.Windows.Forms.Label();
            this.affixTextBox = new System.Windows.Forms.TextBox();
            this.resetButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.generateBigramsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // generateBigramsGroupBox
            // 
            resources.ApplyResources(this.generateBigramsGroupBox, "generateBigramsGroupBox");
            this.generateBigramsGroupBox.Controls.Add(this.button2);
            this.generateBigramsGroupBox.Controls.Add(this.termTypeTextBox);
            this.generateBigramsGroupBox.Controls.Add(this.lookUpButton);
            this.generateBigramsGroupBox.Controls.Add(this.fileTargetLabel);
            this.generateBigramsGroupBox.Controls.Add(this.fileSourceLabel);
            this.generateBigramsGroupBox.Controls.Add(this.affixTextBox);
            this.generateBigramsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.generateBigramsGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("generateBigramsGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.generateBigramsGroupBox, ((int)(resources.GetObject("generateBigramsGroupBox.IconPadding"))));
            this.generateBigramsGroupBox.Name = "generateBigramsGroupBox";
            this.generateBigramsGroupBox.TabStop = false;
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.errorProvider1.SetIconAlignment(this.button2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.button2, ((int)(resources.GetObject("button2.IconPadding"))));
            this.button2.Image = global::Cake.DomainReuser.Properties.Resources.search;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // termTypeTextBox
            // 
            resources.ApplyResources(this.termTypeTextBox, "termTypeTextBox");
            this.termTypeTextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetIconAlignment(this.termTypeTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTypeTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termTypeTextBox, ((int)(resources.GetObject("termTypeTextBox.IconPadding"))));
            this.termTypeTextBox.Name = "termTypeTextBox";
            // 
            // lookUpButton
            // 
            resources.ApplyResources(this.lookUpButton, "lookUpButton");
            this.errorProvider1.SetIconAlignment(this.lookUpButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lookUpButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lookUpButton, ((int)(resources.GetObject("lookUpButton.IconPadding"))));
            this.lookUpButton.Image = global::Cake.DomainReuser.Properties.Resources.search;
            this.lookUpButton.Name = "lookUpButton";
            this.lookUpButton.UseVisualStyleBackColor = true;
            // 
            // fileTargetLabel
            // 
            resources.ApplyResources(this.fileTargetLabel, "fileTargetLabel");
            this.fileTargetLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.fileTargetLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("fileTargetLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.fileTargetLabel, ((int)(resources.GetObject("fileTargetLabel.IconPadding"))));
            this.fileTargetLabel.Name = "fileTargetLabel";
            // 
            // fileSourceLabel
            // 
            resources.ApplyResources(this.fileSourceLabel, "fileSourceLabel");
            this.fileSourceLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.fileSourceLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("fileSourceLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.fileSourceLabel, ((int)(resources.GetObject("fileSourceLabel.IconPadding"))));
            this.fileSourceLabel.Name = "fileSourceLabel";
            // 
            // affixTextBox
            // 
            resources.ApplyResources(this.affixTextBox, "affixTextBox");
            this.affixTextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetIconAlignment(this.affixTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("affixTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.affixTextBox, ((int)(resources.GetObject("affixTextBox.IconPadding"))));
            this.affixTextBox.Name = "affixTextBox";
            // 
            // resetButton
            // 
            resources.ApplyResources(this.resetButton, "resetButton");
            this.errorProvider1.SetIconAlignment(this.resetButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("resetButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.resetButton, ((int)(resources.GetObject("resetButton.IconPadding"))));
            this.resetButton.Name = "resetButton";
            this.resetButton.UseVisualStyleBackColor = true;
            // 
            // GenerateBigrams
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.generateBigramsGroupBox);
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.MinimumSize = new System.Drawing.Size(490, 170);
            this.Name = "GenerateBigrams";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.generateBigramsGroupBox.ResumeLayout(false);
            this.generateBigramsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox generateBigramsGroupBox;
        private System.Windows.Forms.TextBox termTypeTextBox;
        private System.Windows.Forms.Button lookUpButton;
        private System.Windows.Forms.Label fileTargetLabel;
        private System.Windows.Forms.Label fileSourceLabel;
        private System.Windows.Forms.TextBox affixTextBox;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.Button button2;
    }
}
