namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties
{
    partial class ValueNumberTypeUserControl
    {
        /// <summary></summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary></summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary></summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValueNumberTypeUserControl));
            this.valueNumberLabel = new System.Windows.Forms.Label();
            this.valueNumberTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // valueNumberLabel
            // 
            resources.ApplyResources(this.valueNumberLabel, "valueNumberLabel");
            this.valueNumberLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.valueNumberLabel.Name = "valueNumberLabel";
            // 
            // valueNumberTextBox
            // 
            this.errorProvider1.SetError(this.valueNumberTextBox, resources.GetString("valueNumberTextBox.Error"));
            this.errorProvider1.SetIconPadding(this.valueNumberTextBox, ((int)(resources.GetObject("valueNumberTextBox.IconPadding"))));
            resources.ApplyResources(this.valueNumberTextBox, "valueNumberTextBox");
            this.valueNumberTextBox.Name = "valueNumberTextBox";
            // 
            // ValueNumberTypeUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.valueNumberTextBox);
            this.Controls.Add(this.valueNumberLabel);
            this.MaximumSize = new System.Drawing.Size(549, 40);
            this.MinimumSize = new System.Drawing.Size(549, 40);
            this.Name = "ValueNumberTypeUserControl";
            this.Load += new System.EventHandler(this.ValueNumberTypeUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label valueNumberLabel;
        private System.Windows.Forms.TextBox valueNumberTextBox;
    }
}
