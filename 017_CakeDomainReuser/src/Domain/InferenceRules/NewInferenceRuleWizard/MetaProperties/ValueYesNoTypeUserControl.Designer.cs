namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties
{
    partial class ValueYesNoTypeUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValueYesNoTypeUserControl));
            this.noRadioButton = new System.Windows.Forms.RadioButton();
            this.yesRadioButton = new System.Windows.Forms.RadioButton();
            this.valueYesNoLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // noRadioButton
            // 
            resources.ApplyResources(this.noRadioButton, "noRadioButton");
            this.errorProvider1.SetError(this.noRadioButton, resources.GetString("noRadioButton.Error"));
            this.errorProvider1.SetIconAlignment(this.noRadioButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("noRadioButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.noRadioButton, ((int)(resources.GetObject("noRadioButton.IconPadding"))));
            this.noRadioButton.Name = "noRadioButton";
            this.toolTip1.SetToolTip(this.noRadioButton, resources.GetString("noRadioButton.ToolTip"));
            this.noRadioButton.UseVisualStyleBackColor = true;
            // 
            // yesRadioButton
            // 
            resources.ApplyResources(this.yesRadioButton, "yesRadioButton");
            this.yesRadioButton.Checked = true;
            this.errorProvider1.SetError(this.yesRadioButton, resources.GetString("yesRadioButton.Error"));
            this.errorProvider1.SetIconAlignment(this.yesRadioButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("yesRadioButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.yesRadioButton, ((int)(resources.GetObject("yesRadioButton.IconPadding"))));
            this.yesRadioButton.Name = "yesRadioButton";
            this.yesRadioButton.TabStop = true;
            this.toolTip1.SetToolTip(this.yesRadioButton, resources.GetString("yesRadioButton.ToolTip"));
            this.yesRadioButton.UseVisualStyleBackColor = true;
            this.yesRadioButton.CheckedChanged += new System.EventHandler(this.yesRadioButton_CheckedChanged);
            // 
            // valueYesNoLabel
            // 
            resources.ApplyResources(this.valueYesNoLabel, "valueYesNoLabel");
            this.errorProvider1.SetError(this.valueYesNoLabel, resources.GetString("valueYesNoLabel.Error"));
            this.valueYesNoLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.valueYesNoLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("valueYesNoLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.valueYesNoLabel, ((int)(resources.GetObject("valueYesNoLabel.IconPadding"))));
            this.valueYesNoLabel.Name = "valueYesNoLabel";
            this.toolTip1.SetToolTip(this.valueYesNoLabel, resources.GetString("valueYesNoLabel.ToolTip"));
            // 
            // ValueYesNoTypeUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.noRadioButton);
            this.Controls.Add(this.yesRadioButton);
            this.Controls.Add(this.valueYesNoLabel);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.MaximumSize = new System.Drawing.Size(549, 40);
            this.MinimumSize = new System.Drawing.Size(549, 40);
            this.Name = "ValueYesNoTypeUserControl";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.ValueYesNoTypeUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton noRadioButton;
        private System.Windows.Forms.RadioButton yesRadioButton;
        private System.Windows.Forms.Label valueYesNoLabel;
    }
}
