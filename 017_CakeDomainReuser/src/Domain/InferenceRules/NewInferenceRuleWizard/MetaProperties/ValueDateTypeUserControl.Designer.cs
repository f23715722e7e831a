namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties
{
    partial class ValueDateTypeUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValueDateTypeUserControl));
            this.valueDateLabel = new System.Windows.Forms.Label();
            this.valueDateTimePicker = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // valueDateLabel
            // 
            resources.ApplyResources(this.valueDateLabel, "valueDateLabel");
            this.valueDateLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.valueDateLabel.Name = "valueDateLabel";
            // 
            // valueDateTimePicker
            // 
            resources.ApplyResources(this.valueDateTimePicker, "valueDateTimePicker");
            this.valueDateTimePicker.Name = "valueDateTimePicker";
            this.valueDateTimePicker.ValueChanged += new System.EventHandler(this.valueDateTimePicker_ValueChanged);
            // 
            // ValueDateTypeUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.valueDateTimePicker);
            this.Controls.Add(this.valueDateLabel);
            this.MaximumSize = new System.Drawing.Size(549, 40);
            this.MinimumSize = new System.Drawing.Size(549, 40);
            this.Name = "ValueDateTypeUserControl";
            this.Load += new System.EventHandler(this.ValueDateTypeUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label valueDateLabel;
        private System.Windows.Forms.DateTimePicker valueDateTimePicker;
    }
}
