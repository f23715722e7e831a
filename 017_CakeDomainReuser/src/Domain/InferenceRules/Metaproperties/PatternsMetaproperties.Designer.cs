namespace Cake.DomainReuser.Domain.InferenceRules.Metaproperties
{
    partial class PatternsMetaproperties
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatternsMetaproperties));
            this.patternsMetapropertiesFiltersGroupBox = new System.Windows.Forms.GroupBox();
            this.equalsToCheckBox = new System.Windows.Forms.CheckBox();
            this.equalsToNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.lowerThanCheckBox = new System.Windows.Forms.CheckBox();
            this.lowerThanNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.greaterThanCheckBox = new System.Windows.Forms.CheckBox();
            this.greaterThanNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.identifierLabel = new System.Windows.Forms.Label();
            this.metapropertiesNullLabel = new System.Windows.Forms.Label();
            this.metapropertiesNullCheckBox = new System.Windows.Forms.CheckBox();
            this.attributeNameTextBox = new System.Windows.Forms.TextBox();
            this.attributeNameLabel = new System.Windows.Forms.Label();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.lookUpButton = new System.Windows.Forms.Button();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.ElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.FormalizationsDatagrid = new Cake.DomainReuser.Domain.InferenceRules.Formalizations.FormalizationsDatagrid();
            this.patternsMetapropertiesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fullWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullWizardToolStripMenuItem.Image = Cake.DomainReuser.Properties.Resources.wizard.ToBitmap();
            this.metapropertiesOnlyStep4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.editMetapropertyAttributeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMetapopertyValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.patternsMetapropertiesFiltersGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.equalsToNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowerThanNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.greaterThanNumericUpDown)).BeginInit();
            this.patternsMetapropertiesContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // patternsMetapropertiesFiltersGroupBox
            // 
            resources.ApplyResources(this.patternsMetapropertiesFiltersGroupBox, "patternsMetapropertiesFiltersGroupBox");
            this.patternsMetapropertiesFiltersGroupBox.Controls.Add(this.equalsToCheckBox);
            this.patternsMetapropertiesFiltersGroupBox.Controls.Add(this.equalsToNumericUpDown);
            this.patternsMetapropertiesFiltersGroupBox.Controls.Add(this.lowerThanCheckBox);
            this.patternsMetapropertiesFiltersGroupBox.Controls.Add(this.lowerThanNumericUpDown);
            this.patternsMetapropertiesFiltersGroupBox.Controls.Add(this.greaterThanCheckBox);
            this.patternsMetapropertiesFiltersGroupBox.Controls.Add(this.greaterThanNumericUpDown);
            this.patternsMetapropertiesFiltersGroupBox.Controls.Add(this.identifierLabel);
            this.patternsMetapropertiesFiltersGroupBox.Controls.Add(this.metapropertiesNullLabel);
            this.patternsMetapropertiesFiltersGroupBox.Controls.Add(this.metapropertiesNullCheckBox);
            this.patternsMetapropertiesFiltersGroupBox.Controls.Add(this.attributeNameTextBox);
            this.patternsMetapropertiesFiltersGroupBox.Controls.Add(this.attributeNameLabel);
            this.patternsMetapropertiesFiltersGroupBox.Controls.Add(this.descriptionTextBox);
            this.patternsMetapropertiesFiltersGroupBox.Controls.Add(this.lookUpButton);
            this.patternsMetapropertiesFiltersGroupBox.Controls.Add(this.descriptionLabel);
            this.errorProvider1.SetError(this.patternsMetapropertiesFiltersGroupBox, resources.GetString("patternsMetapropertiesFiltersGroupBox.Error"));
            this.patternsMetapropertiesFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.patternsMetapropertiesFiltersGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("patternsMetapropertiesFiltersGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.patternsMetapropertiesFiltersGroupBox, ((int)(resources.GetObject("patternsMetapropertiesFiltersGroupBox.IconPadding"))));
            this.patternsMetapropertiesFiltersGroupBox.Name = "patternsMetapropertiesFiltersGroupBox";
            this.patternsMetapropertiesFiltersGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.patternsMetapropertiesFiltersGroupBox, resources.GetString("patternsMetapropertiesFiltersGroupBox.ToolTip"));
            // 
            // equalsToCheckBox
            // 
            resources.ApplyResources(this.equalsToCheckBox, "equalsToCheckBox");
            this.errorProvider1.SetError(this.equalsToCheckBox, resources.GetString("equalsToCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.equalsToCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("equalsToCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.equalsToCheckBox, ((int)(resources.GetObject("equalsToCheckBox.IconPadding"))));
            this.equalsToCheckBox.Name = "equalsToCheckBox";
            this.toolTip1.SetToolTip(this.equalsToCheckBox, resources.GetString("equalsToCheckBox.ToolTip"));
            this.equalsToCheckBox.UseVisualStyleBackColor = true;
            this.equalsToCheckBox.CheckedChanged += new System.EventHandler(this.equalsToCheckBox_CheckedChanged);
            // 
            // equalsToNumericUpDown
            // 
            resources.ApplyResources(this.equalsToNumericUpDown, "equalsToNumericUpDown");
            this.errorProvider1.SetError(this.equalsToNumericUpDown, resources.GetString("equalsToNumericUpDown.Error"));
            this.errorProvider1.SetIconAlignment(this.equalsToNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("equalsToNumericUpDown.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.equalsToNumericUpDown, ((int)(resources.GetObject("equalsToNumericUpDown.IconPadding"))));
            this.equalsToNumericUpDown.Maximum = new decimal(new int[] {
            -1304428544,
            434162106,
            542,
            0});
            this.equalsToNumericUpDown.Name = "equalsToNumericUpDown";
            this.toolTip1.SetToolTip(this.equalsToNumericUpDown, resources.GetString("equalsToNumericUpDown.ToolTip"));
            this.equalsToNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.equalsToTextBox_KeyPress);
            // 
            // lowerThanCheckBox
            // 
            resources.ApplyResources(this.lowerThanCheckBox, "lowerThanCheckBox");
            this.errorProvider1.SetError(this.lowerThanCheckBox, resources.GetString("lowerThanCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.lowerThanCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lowerThanCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lowerThanCheckBox, ((int)(resources.GetObject("lowerThanCheckBox.IconPadding"))));
            this.lowerThanCheckBox.Name = "lowerThanCheckBox";
            this.toolTip1.SetToolTip(this.lowerThanCheckBox, resources.GetString("lowerThanCheckBox.ToolTip"));
            this.lowerThanCheckBox.UseVisualStyleBackColor = true;
            this.lowerThanCheckBox.CheckedChanged += new System.EventHandler(this.lowerThanCheckBox_CheckedChanged);
            // 
            // lowerThanNumericUpDown
            // 
            resources.ApplyResources(this.lowerThanNumericUpDown, "lowerThanNumericUpDown");
            this.errorProvider1.SetError(this.lowerThanNumericUpDown, resources.GetString("lowerThanNumericUpDown.Error"));
            this.errorProvider1.SetIconAlignment(this.lowerThanNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lowerThanNumericUpDown.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lowerThanNumericUpDown, ((int)(resources.GetObject("lowerThanNumericUpDown.IconPadding"))));
            this.lowerThanNumericUpDown.Maximum = new decimal(new int[] {
            -1304428544,
            434162106,
            542,
            0});
            this.lowerThanNumericUpDown.Name = "lowerThanNumericUpDown";
            this.toolTip1.SetToolTip(this.lowerThanNumericUpDown, resources.GetString("lowerThanNumericUpDown.ToolTip"));
            // 
            // greaterThanCheckBox
            // 
            resources.ApplyResources(this.greaterThanCheckBox, "greaterThanCheckBox");
            this.errorProvider1.SetError(this.greaterThanCheckBox, resources.GetString("greaterThanCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.greaterThanCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("greaterThanCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.greaterThanCheckBox, ((int)(resources.GetObject("greaterThanCheckBox.IconPadding"))));
            this.greaterThanCheckBox.Name = "greaterThanCheckBox";
            this.toolTip1.SetToolTip(this.greaterThanCheckBox, resources.GetString("greaterThanCheckBox.ToolTip"));
            this.greaterThanCheckBox.UseVisualStyleBackColor = true;
            this.greaterThanCheckBox.CheckedChanged += new System.EventHandler(this.greaterThanCheckBox_CheckedChanged);
            // 
            // greaterThanNumericUpDown
            // 
            resources.ApplyResources(this.greaterThanNumericUpDown, "greaterThanNumericUpDown");
            this.errorProvider1.SetError(this.greaterThanNumericUpDown, resources.GetString("greaterThanNumericUpDown.Error"));
            this.errorProvider1.SetIconAlignment(this.greaterThanNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("greaterThanNumericUpDown.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.greaterThanNumericUpDown, ((int)(resources.GetObject("greaterThanNumericUpDown.IconPadding"))));
            this.greaterThanNumericUpDown.Maximum = new decimal(new int[] {
            -1304428544,
            434162106,
            542,
            0});
            this.greaterThanNumericUpDown.Name = "greaterThanNumericUpDown";
            this.toolTip1.SetToolTip(this.greaterThanNumericUpDown, resources.GetString("greaterThanNumericUpDown.ToolTip"));
            // 
            // identifierLabel
            // 
            resources.ApplyResources(this.identifierLabel, "identifierLabel");
            this.errorProvider1.SetError(this.identifierLabel, resources.GetString("identifierLabel.Error"));
            this.identifierLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.identifierLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("identifierLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.identifierLabel, ((int)(resources.GetObject("identifierLabel.IconPadding"))));
            this.identifierLabel.Name = "identifierLabel";
            this.toolTip1.SetToolTip(this.identifierLabel, resources.GetString("identifierLabel.ToolTip"));
            // 
            // metapropertiesNullLabel
            // 
            resources.ApplyResources(this.metapropertiesNullLabel, "metapropertiesNullLabel");
            this.errorProvider1.SetError(this.metapropertiesNullLabel, resources.GetString("metapropertiesNullLabel.Error"));
            this.metapropertiesNullLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.metapropertiesNullLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("metapropertiesNullLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.metapropertiesNullLabel, ((int)(resources.GetObject("metapropertiesNullLabel.IconPadding"))));
            this.metapropertiesNullLabel.Name = "metapropertiesNullLabel";
            this.toolTip1.SetToolTip(this.metapropertiesNullLabel, resources.GetString("metapropertiesNullLabel.ToolTip"));
            // 
            // metapropertiesNullCheckBox
            // 
            resources.ApplyResources(this.metapropertiesNullCheckBox, "metapropertiesNullCheckBox");
            this.metapropertiesNullCheckBox.Checked = true;
            this.metapropertiesNullCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.errorProvider1.SetError(this.metapropertiesNullCheckBox, resources.GetString("metapropertiesNullCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.metapropertiesNullCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("metapropertiesNullCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.metapropertiesNullCheckBox, ((int)(resources.GetObject("metapropertiesNullCheckBox.IconPadding"))));
            this.metapropertiesNullCheckBox.Name = "metapropertiesNullCheckBox";
            this.metapropertiesNullCheckBox.ThreeState = true;
            this.toolTip1.SetToolTip(this.metapropertiesNullCheckBox, resources.GetString("metapropertiesNullCheckBox.ToolTip"));
            this.metapropertiesNullCheckBox.UseVisualStyleBackColor = true;
            // 
            // attributeNameTextBox
            // 
            resources.ApplyResources(this.attributeNameTextBox, "attributeNameTextBox");
            this.attributeNameTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetError(this.attributeNameTextBox, resources.GetString("attributeNameTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.attributeNameTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("attributeNameTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.attributeNameTextBox, ((int)(resources.GetObject("attributeNameTextBox.IconPadding"))));
            this.attributeNameTextBox.Name = "attributeNameTextBox";
            this.toolTip1.SetToolTip(this.attributeNameTextBox, resources.GetString("attributeNameTextBox.ToolTip"));
            this.attributeNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.attributeNameTextBox_KeyPress);
            // 
            // attributeNameLabel
            // 
            resources.ApplyResources(this.attributeNameLabel, "attributeNameLabel");
            this.errorProvider1.SetError(this.attributeNameLabel, resources.GetString("attributeNameLabel.Error"));
            this.attributeNameLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.attributeNameLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("attributeNameLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.attributeNameLabel, ((int)(resources.GetObject("attributeNameLabel.IconPadding"))));
            this.attributeNameLabel.Name = "attributeNameLabel";
            this.toolTip1.SetToolTip(this.attributeNameLabel, resources.GetString("attributeNameLabel.ToolTip"));
            // 
            // descriptionTextBox
            // 
            resources.ApplyResources(this.descriptionTextBox, "descriptionTextBox");
            this.descriptionTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetError(this.descriptionTextBox, resources.GetString("descriptionTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.descriptionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("descriptionTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.descriptionTextBox, ((int)(resources.GetObject("descriptionTextBox.IconPadding"))));
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.toolTip1.SetToolTip(this.descriptionTextBox, resources.GetString("descriptionTextBox.ToolTip"));
            this.descriptionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.descriptionTextBox_KeyPress);
            // 
            // lookUpButton
            // 
            resources.ApplyResources(this.lookUpButton, "lookUpButton");
            this.errorProvider1.SetError(this.lookUpButton, resources.GetString("lookUpButton.Error"));
            this.errorProvider1.SetIconAlignment(this.lookUpButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lookUpButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lookUpButton, ((int)(resources.GetObject("lookUpButton.IconPadding"))));
            this.lookUpButton.Image = Cake.DomainReuser.Properties.Resources.search;
            this.lookUpButton.Name = "lookUpButton";
            this.toolTip1.SetToolTip(this.lookUpButton, resources.GetString("lookUpButton.ToolTip"));
            this.lookUpButton.UseVisualStyleBackColor = true;
            this.lookUpButton.Click += new System.EventHandler(this.lookUpButton_Click);
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.errorProvider1.SetError(this.descriptionLabel, resources.GetString("descriptionLabel.Error"));
            this.descriptionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.descriptionLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("descriptionLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.descriptionLabel, ((int)(resources.GetObject("descriptionLabel.IconPadding"))));
            this.descriptionLabel.Name = "descriptionLabel";
            this.toolTip1.SetToolTip(this.descriptionLabel, resources.GetString("descriptionLabel.ToolTip"));
            // 
            // ElementHost
            // 
            resources.ApplyResources(this.ElementHost, "ElementHost");
            this.errorProvider1.SetError(this.ElementHost, resources.GetString("ElementHost.Error"));
            this.errorProvider1.SetIconAlignment(this.ElementHost, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ElementHost.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.ElementHost, ((int)(resources.GetObject("ElementHost.IconPadding"))));
            this.ElementHost.Name = "ElementHost";
            this.toolTip1.SetToolTip(this.ElementHost, resources.GetString("ElementHost.ToolTip"));
            this.ElementHost.Child = this.FormalizationsDatagrid;
            // 
            // patternsMetapropertiesContextMenuStrip
            // 
            resources.ApplyResources(this.patternsMetapropertiesContextMenuStrip, "patternsMetapropertiesContextMenuStrip");
            this.errorProvider1.SetError(this.patternsMetapropertiesContextMenuStrip, resources.GetString("patternsMetapropertiesContextMenuStrip.Error"));
            this.errorProvider1.SetIconAlignment(this.patternsMetapropertiesContextMenuStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("patternsMetapropertiesContextMenuStrip.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.patternsMetapropertiesContextMenuStrip, ((int)(resources.GetObject("patternsMetapropertiesContextMenuStrip.IconPadding"))));
            this.patternsMetapropertiesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fullWizardToolStripMenuItem,
            this.metapropertiesOnlyStep4ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.editMetapropertyAttributeToolStripMenuItem,
            this.editMetapopertyValueToolStripMenuItem});
            this.patternsMetapropertiesContextMenuStrip.Name = "patternsMetapropertiesContextMenuStrip";
            this.toolTip1.SetToolTip(this.patternsMetapropertiesContextMenuStrip, resources.GetString("patternsMetapropertiesContextMenuStrip.ToolTip"));
            // 
            // fullWizardToolStripMenuItem
            // 
            resources.ApplyResources(this.fullWizardToolStripMenuItem, "fullWizardToolStripMenuItem");
            this.fullWizardToolStripMenuItem.Name = "fullWizardToolStripMenuItem";
            // 
            // metapropertiesOnlyStep4ToolStripMenuItem
            // 
            resources.ApplyResources(this.metapropertiesOnlyStep4ToolStripMenuItem, "metapropertiesOnlyStep4ToolStripMenuItem");
            this.metapropertiesOnlyStep4ToolStripMenuItem.Name = "metapropertiesOnlyStep4ToolStripMenuItem";
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // editMetapropertyAttributeToolStripMenuItem
            // 
            resources.ApplyResources(this.editMetapropertyAttributeToolStripMenuItem, "editMetapropertyAttributeToolStripMenuItem");
            this.editMetapropertyAttributeToolStripMenuItem.Name = "editMetapropertyAttributeToolStripMenuItem";
            // 
            // editMetapopertyValueToolStripMenuItem
            // 
            resources.ApplyResources(this.editMetapopertyValueToolStripMenuItem, "editMetapopertyValueToolStripMenuItem");
            this.editMetapopertyValueToolStripMenuItem.Name = "editMetapopertyValueToolStripMenuItem";
            // 
            // PatternsMetaproperties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ElementHost);
            this.Controls.Add(this.patternsMetapropertiesFiltersGroupBox);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.MinimumSize = new System.Drawing.Size(520, 390);
            this.Name = "PatternsMetaproperties";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.patternsMetapropertiesFiltersGroupBox.ResumeLayout(false);
            this.patternsMetapropertiesFiltersGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.equalsToNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowerThanNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.greaterThanNumericUpDown)).EndInit();
            this.patternsMetapropertiesContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected internal System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.GroupBox patternsMetapropertiesFiltersGroupBox;
        private System.Windows.Forms.Button lookUpButton;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.ContextMenuStrip patternsMetapropertiesContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem fullWizardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem metapropertiesOnlyStep4ToolStripMenuItem;
        protected internal System.Windows.Forms.TextBox attributeNameTextBox;
        private System.Windows.Forms.Label attributeNameLabel;
        protected internal System.Windows.Forms.Label metapropertiesNullLabel;
        protected internal System.Windows.Forms.CheckBox metapropertiesNullCheckBox;
        private System.Windows.Forms.CheckBox lowerThanCheckBox;
        private System.Windows.Forms.NumericUpDown lowerThanNumericUpDown;
        private System.Windows.Forms.CheckBox greaterThanCheckBox;
        private System.Windows.Forms.NumericUpDown greaterThanNumericUpDown;
        private System.Windows.Forms.Label identifierLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem editMetapropertyAttributeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMetapopertyValueToolStripMenuItem;
        private System.Windows.Forms.Integration.ElementHost ElementHost;
        private Cake.DomainReuser.Domain.InferenceRules.Formalizations.FormalizationsDatagrid FormalizationsDatagrid;
        private System.Windows.Forms.CheckBox equalsToCheckBox;
        private System.Windows.Forms.NumericUpDown equalsToNumericUpDown;
    }
}
