namespace Cake.DomainReuser.Configuration.OptimizationProcesses.OptimizationProcesses
{
    partial class OptimizationProcesses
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptimizationProcesses));
            this.textLabel = new System.Windows.Forms.Label();
            this.optimizationProcessesGroupBox = new System.Windows.Forms.GroupBox();
            this.okButton = new System.Windows.Forms.Button();
            this.ttComplexInThesaurusButton = new System.Windows.Forms.Button();
            this.removeAccentsButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.optimizationProcessesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // textLabel
            // 
            resources.ApplyResources(this.textLabel, "textLabel");
            this.textLabel.Name = "textLabel";
            // 
            // optimizationProcessesGroupBox
            // 
            resources.ApplyResources(this.optimizationProcessesGroupBox, "optimizationProcessesGroupBox");
            this.optimizationProcessesGroupBox.Controls.Add(this.textLabel);
            this.optimizationProcessesGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.optimizationProcessesGroupBox.Name = "optimizationProcessesGroupBox";
            this.optimizationProcessesGroupBox.TabStop = false;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.errorProvider1.SetIconAlignment(this.okButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("okButton.IconAlignment"))));
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // ttComplexInThesaurusButton
            // 
            resources.ApplyResources(this.ttComplexInThesaurusButton, "ttComplexInThesaurusButton");
            this.errorProvider1.SetIconAlignment(this.ttComplexInThesaurusButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ttComplexInThesaurusButton.IconAlignment"))));
            this.ttComplexInThesaurusButton.Name = "ttComplexInThesaurusButton";
            this.ttComplexInThesaurusButton.UseVisualStyleBackColor = true;
            this.ttComplexInThesaurusButton.Click += new System.EventHandler(this.ttComplexInThesaurusButton_Click);
            // 
            // removeAccentsButton
            // 
            resources.ApplyResources(this.removeAccentsButton, "removeAccentsButton");
            this.errorProvider1.SetIconAlignment(this.removeAccentsButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("removeAccentsButton.IconAlignment"))));
            this.removeAccentsButton.Name = "removeAccentsButton";
            this.removeAccentsButton.UseVisualStyleBackColor = true;
            this.removeAccentsButton.Click += new System.EventHandler(this.removeAccentsButton_Click);
            // 
            // OptimizationProcesses
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.removeAccentsButton);
            this.Controls.Add(this.ttComplexInThesaurusButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.optimizationProcessesGroupBox);
            this.MinimumSize = new System.Drawing.Size(497, 103);
            this.Name = "OptimizationProcesses";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.optimizationProcessesGroupBox.ResumeLayout(false);
            this.optimizationProcessesGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label textLabel;
        private System.Windows.Forms.GroupBox optimizationProcessesGroupBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button ttComplexInThesaurusButton;
        private System.Windows.Forms.Button removeAccentsButton;
    }
}
