namespace KnowledgeManager.PL.Stemming.Rules
{
    partial class Rule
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Rule));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.rulesGroupBox = new System.Windows.Forms.GroupBox();
            this.ElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.ElementHostDataGrid = new KnowledgeManager.PL.Stemming.Substitutes.SubstitutesDatagrid();
            this.ruleContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editSubstituteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteSubstitutesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.duplicateSubstituteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.copyRowDataToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ruleFiltersGroupBox = new System.Windows.Forms.GroupBox();
            this.enabledLabel = new System.Windows.Forms.Label();
            this.enabledCheckBox = new System.Windows.Forms.CheckBox();
            this.cancelTagButton = new System.Windows.Forms.Button();
            this.selectTagButton = new System.Windows.Forms.Button();
            this.termTagTextBox = new System.Windows.Forms.TextBox();
            this.termTagLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.rulesGroupBox.SuspendLayout();
            this.ruleContextMenuStrip.SuspendLayout();
            this.ruleFiltersGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // rulesGroupBox
            // 
            resources.ApplyResources(this.rulesGroupBox, "rulesGroupBox");
            this.rulesGroupBox.Controls.Add(this.ElementHost);
            this.rulesGroupBox.Name = "rulesGroupBox";
            this.rulesGroupBox.TabStop = false;
            // 
            // ElementHost
            // 
            resources.ApplyResources(this.ElementHost, "ElementHost");
            this.ElementHost.Name = "ElementHost";
            this.ElementHost.Child = this.ElementHostDataGrid;
            // 
            // ruleContextMenuStrip
            // 
            this.ruleContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.editSubstituteToolStripMenuItem,
            this.toolStripMenuItem1,
            this.deleteSubstitutesToolStripMenuItem,
            this.duplicateSubstituteToolStripMenuItem,
            this.toolStripMenuItem6,
            this.selectAllToolStripMenuItem,
            this.unselectAllToolStripMenuItem,
            this.toolStripMenuItem7,
            this.copyRowDataToClipboardToolStripMenuItem,
            this.toolStripMenuItem2,
            this.refreshToolStripMenuItem});
            this.ruleContextMenuStrip.Name = "ruleContextMenuStrip";
            resources.ApplyResources(this.ruleContextMenuStrip, "ruleContextMenuStrip");
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Image = KnowledgeManager.PL.Properties.Resources.Add;
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            resources.ApplyResources(this.addToolStripMenuItem, "addToolStripMenuItem");
            // 
            // editSubstituteToolStripMenuItem
            // 
            this.editSubstituteToolStripMenuItem.Name = "editSubstituteToolStripMenuItem";
            resources.ApplyResources(this.editSubstituteToolStripMenuItem, "editSubstituteToolStripMenuItem");
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // deleteSubstitutesToolStripMenuItem
            // 
            this.deleteSubstitutesToolStripMenuItem.Image = KnowledgeManager.PL.Properties.Resources.Delete;
            this.deleteSubstitutesToolStripMenuItem.Name = "deleteSubstitutesToolStripMenuItem";
            resources.ApplyResources(this.deleteSubstitutesToolStripMenuItem, "deleteSubstitutesToolStripMenuItem");
            // 
            // duplicateSubstituteToolStripMenuItem
            // 
            this.duplicateSubstituteToolStripMenuItem.Name = "duplicateSubstituteToolStripMenuItem";
            resources.ApplyResources(this.duplicateSubstituteToolStripMenuItem, "duplicateSubstituteToolStripMenuItem");
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            // 
            // unselectAllToolStripMenuItem
            // 
            this.unselectAllToolStripMenuItem.Name = "unselectAllToolStripMenuItem";
            resources.ApplyResources(this.unselectAllToolStripMenuItem, "unselectAllToolStripMenuItem");
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            // 
            // copyRowDataToClipboardToolStripMenuItem
            // 
            this.copyRowDataToClipboardToolStripMenuItem.Image = KnowledgeManager.PL.Properties.Resources.CopyImage;
            this.copyRowDataToClipboardToolStripMenuItem.Name = "copyRowDataToClipboardToolStripMenuItem";
            resources.ApplyResources(this.copyRowDataToClipboardToolStripMenuItem, "copyRowDataToClipboardToolStripMenuItem");
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Image = KnowledgeManager.PL.Properties.Resources.Refresh;
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            // 
            // ruleFiltersGroupBox
            // 
            resources.ApplyResources(this.ruleFiltersGroupBox, "ruleFiltersGroupBox");
            this.ruleFiltersGroupBox.Controls.Add(this.enabledLabel);
            this.ruleFiltersGroupBox.Controls.Add(this.enabledCheckBox);
            this.ruleFiltersGroupBox.Controls.Add(this.cancelTagButton);
            this.ruleFiltersGroupBox.Controls.Add(this.selectTagButton);
            this.ruleFiltersGroupBox.Controls.Add(this.termTagTextBox);
            this.ruleFiltersGroupBox.Controls.Add(this.termTagLabel);
            this.ruleFiltersGroupBox.Controls.Add(this.descriptionLabel);
            this.ruleFiltersGroupBox.Controls.Add(this.descriptionTextBox);
            this.ruleFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ruleFiltersGroupBox.Name = "ruleFiltersGroupBox";
            this.ruleFiltersGroupBox.TabStop = false;
            // 
            // enabledLabel
            // 
            resources.ApplyResources(this.enabledLabel, "enabledLabel");
            this.enabledLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.enabledLabel.Name = "enabledLabel";
            // 
            // enabledCheckBox
            // 
            resources.ApplyResources(this.enabledCheckBox, "enabledCheckBox");
            this.enabledCheckBox.Name = "enabledCheckBox";
            this.enabledCheckBox.ThreeState = true;
            this.enabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // cancelTagButton
            // 
            resources.ApplyResources(this.cancelTagButton, "cancelTagButton");
            this.errorProvider1.SetIconAlignment(this.cancelTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelTagButton.IconAlignment"))));
            this.cancelTagButton.Image = KnowledgeManager.PL.Properties.Resources.delete_16;
            this.cancelTagButton.Name = "cancelTagButton";
            this.cancelTagButton.UseVisualStyleBackColor = true;
            this.cancelTagButton.Click += new System.EventHandler(this.cancelTagButton_Click);
            // 
            // selectTagButton
            // 
            resources.ApplyResources(this.selectTagButton, "selectTagButton");
            this.errorProvider1.SetIconAlignment(this.selectTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectTagButton.IconAlignment"))));
            this.selectTagButton.Image = KnowledgeManager.PL.Properties.Resources.search;
            this.selectTagButton.Name = "selectTagButton";
            this.selectTagButton.UseVisualStyleBackColor = true;
            this.selectTagButton.Click += new System.EventHandler(this.selectTagButton_Click);
            // 
            // termTagTextBox
            // 
            resources.ApplyResources(this.termTagTextBox, "termTagTextBox");
            this.termTagTextBox.BackColor = KnowledgeManager.PL.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.termTagTextBox, resources.GetString("termTagTextBox.Error"));
            this.errorProvider1.SetIconPadding(this.termTagTextBox, ((int)(resources.GetObject("termTagTextBox.IconPadding"))));
            this.termTagTextBox.Name = "termTagTextBox";
            this.termTagTextBox.ReadOnly = true;
            this.termTagTextBox.Click += new System.EventHandler(this.termTagTextBox_Click);
            this.termTagTextBox.Enter += new System.EventHandler(this.termTagTextBox_Enter);
            // 
            // termTagLabel
            // 
            resources.ApplyResources(this.termTagLabel, "termTagLabel");
            this.termTagLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.termTagLabel.Name = "termTagLabel";
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.descriptionLabel.Name = "descriptionLabel";
            // 
            // descriptionTextBox
            // 
            resources.ApplyResources(this.descriptionTextBox, "descriptionTextBox");
            this.descriptionTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetError(this.descriptionTextBox, resources.GetString("descriptionTextBox.Error"));
            this.errorProvider1.SetIconPadding(this.descriptionTextBox, ((int)(resources.GetObject("descriptionTextBox.IconPadding"))));
            this.descriptionTextBox.Name = "descriptionTextBox";
            // 
            // Rule
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.rulesGroupBox);
            this.Controls.Add(this.ruleFiltersGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Name = "Rule";
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.ruleFiltersGroupBox, 0);
            this.Controls.SetChildIndex(this.rulesGroupBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.rulesGroupBox.ResumeLayout(false);
            this.ruleContextMenuStrip.ResumeLayout(false);
            this.ruleFiltersGroupBox.ResumeLayout(false);
            this.ruleFiltersGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox rulesGroupBox;
        private System.Windows.Forms.GroupBox ruleFiltersGroupBox;
        private System.Windows.Forms.Label termTagLabel;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.ContextMenuStrip ruleContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editSubstituteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deleteSubstitutesToolStripMenuItem;
        private System.Windows.Forms.Button cancelTagButton;
        private System.Windows.Forms.Button selectTagButton;
        internal System.Windows.Forms.TextBox termTagTextBox;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem duplicateSubstituteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unselectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem copyRowDataToClipboardToolStripMenuItem;
        protected internal System.Windows.Forms.Label enabledLabel;
        protected internal System.Windows.Forms.CheckBox enabledCheckBox;
        private System.Windows.Forms.Integration.ElementHost ElementHost;
        private KnowledgeManager.PL.Stemming.Substitutes.SubstitutesDatagrid ElementHostDataGrid;
    }
}
