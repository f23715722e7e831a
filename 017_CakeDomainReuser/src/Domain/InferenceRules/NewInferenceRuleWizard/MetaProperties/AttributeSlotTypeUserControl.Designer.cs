namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties
{
    partial class AttributeSlotTypeUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttributeSlotTypeUserControl));
            this.attributeSlotTextBox = new System.Windows.Forms.TextBox();
            this.attributeSlotLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // attributeSlotTextBox
            // 
            resources.ApplyResources(this.attributeSlotTextBox, "attributeSlotTextBox");
            this.attributeSlotTextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.attributeSlotTextBox, resources.GetString("attributeSlotTextBox.Error"));
            this.errorProvider1.SetIconPadding(this.attributeSlotTextBox, ((int)(resources.GetObject("attributeSlotTextBox.IconPadding"))));
            this.attributeSlotTextBox.Name = "attributeSlotTextBox";
            this.attributeSlotTextBox.ReadOnly = true;
            this.attributeSlotTextBox.Click += new System.EventHandler(this.attributeSlotTextBox_Click);
            // 
            // attributeSlotLabel
            // 
            resources.ApplyResources(this.attributeSlotLabel, "attributeSlotLabel");
            this.attributeSlotLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.attributeSlotLabel.Name = "attributeSlotLabel";
            // 
            // AttributeSlotTypeUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.attributeSlotTextBox);
            this.Controls.Add(this.attributeSlotLabel);
            this.MaximumSize = new System.Drawing.Size(549, 40);
            this.MinimumSize = new System.Drawing.Size(549, 40);
            this.Name = "AttributeSlotTypeUserControl";
            this.Load += new System.EventHandler(this.AttributeSlotTypeUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox attributeSlotTextBox;
        private System.Windows.Forms.Label attributeSlotLabel;
    }
}
