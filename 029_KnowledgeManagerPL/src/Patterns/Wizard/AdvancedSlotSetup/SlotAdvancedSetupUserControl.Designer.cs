namespace KnowledgeManager.PL.Patterns.Wizard.AdvancedSlotSetup
{
    public partial class SlotAdvancedSetupUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlotAdvancedSetupUserControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.slotRestrictionAdvancedSetupGroupBox = new System.Windows.Forms.GroupBox();
            this.advancedSlotSetuptableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.subRulesDataGridView = new System.Windows.Forms.DataGridView();
            this.subRuleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subRulesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewStemmingRuleRestrictionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forceInfinitiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteStemmingRuleRestrictionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excludedTermsDataGridView = new System.Windows.Forms.DataGridView();
            this.normalizedTermColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.excludedTermsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addExcludedTerm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteExcludedTermToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propagateChildren = new System.Windows.Forms.CheckBox();
            this.propagateSynonym = new System.Windows.Forms.CheckBox();
            this.repetitiveGroupPanel = new System.Windows.Forms.Panel();
            this.repetitiveGroupCheckBox = new System.Windows.Forms.CheckBox();
            this.maxRepetitionsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxNumRepetitionsLabel = new System.Windows.Forms.Label();
            this.optionalCheckBox = new System.Windows.Forms.CheckBox();
            this.wildCardCheckBox = new System.Windows.Forms.CheckBox();
            this.canFormalizeAsOccurrenceCheckBox = new System.Windows.Forms.CheckBox();
            this.rshpTypeRestrictionPanel = new System.Windows.Forms.Panel();
            this.relationnshipTypeCancelButton = new System.Windows.Forms.Button();
            this.relationshipTypeSelectButton = new System.Windows.Forms.Button();
            this.relationshipTypeTextBox = new System.Windows.Forms.TextBox();
            this.rshpTypeRestrictionCheckBox = new System.Windows.Forms.CheckBox();
            this.propagateByRelationshipTypePanel = new System.Windows.Forms.Panel();
            this.excludeHeadTermCheckBox = new System.Windows.Forms.CheckBox();
            this.xbsRelationshipTypeCancelButton = new System.Windows.Forms.Button();
            this.xbsRelationshipTypeSelectButton = new System.Windows.Forms.Button();
            this.xbsRelationshipTypeTextBox = new System.Windows.Forms.TextBox();
            this.propagateByPbsCheckBox = new System.Windows.Forms.CheckBox();
            this.oppositeRestrictionCheckbox = new System.Windows.Forms.CheckBox();
            this.SubstitutesButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)this.errorProvider1).BeginInit();
            this.slotRestrictionAdvancedSetupGroupBox.SuspendLayout();
            this.advancedSlotSetuptableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.subRulesDataGridView).BeginInit();
            this.subRulesContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.excludedTermsDataGridView).BeginInit();
            this.excludedTermsContextMenuStrip.SuspendLayout();
            this.repetitiveGroupPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.maxRepetitionsNumericUpDown).BeginInit();
            this.rshpTypeRestrictionPanel.SuspendLayout();
            this.propagateByRelationshipTypePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // slotRestrictionAdvancedSetupGroupBox
            // 
            resources.ApplyResources(this.slotRestrictionAdvancedSetupGroupBox, "slotRestrictionAdvancedSetupGroupBox");
            this.slotRestrictionAdvancedSetupGroupBox.Controls.Add(this.advancedSlotSetuptableLayoutPanel);
            this.errorProvider1.SetError(this.slotRestrictionAdvancedSetupGroupBox, resources.GetString("slotRestrictionAdvancedSetupGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.slotRestrictionAdvancedSetupGroupBox, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("slotRestrictionAdvancedSetupGroupBox.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.slotRestrictionAdvancedSetupGroupBox, (int)resources.GetObject("slotRestrictionAdvancedSetupGroupBox.IconPadding"));
            this.slotRestrictionAdvancedSetupGroupBox.Name = "slotRestrictionAdvancedSetupGroupBox";
            this.slotRestrictionAdvancedSetupGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.slotRestrictionAdvancedSetupGroupBox, resources.GetString("slotRestrictionAdvancedSetupGroupBox.ToolTip"));
            // 
            // advancedSlotSetuptableLayoutPanel
            // 
            resources.ApplyResources(this.advancedSlotSetuptableLayoutPanel, "advancedSlotSetuptableLayoutPanel");
            this.advancedSlotSetuptableLayoutPanel.Controls.Add(this.subRulesDataGridView, 0, 10);
            this.advancedSlotSetuptableLayoutPanel.Controls.Add(this.excludedTermsDataGridView, 0, 9);
            this.advancedSlotSetuptableLayoutPanel.Controls.Add(this.propagateChildren, 0, 6);
            this.advancedSlotSetuptableLayoutPanel.Controls.Add(this.propagateSynonym, 0, 5);
            this.advancedSlotSetuptableLayoutPanel.Controls.Add(this.repetitiveGroupPanel, 0, 3);
            this.advancedSlotSetuptableLayoutPanel.Controls.Add(this.optionalCheckBox, 0, 1);
            this.advancedSlotSetuptableLayoutPanel.Controls.Add(this.wildCardCheckBox, 0, 2);
            this.advancedSlotSetuptableLayoutPanel.Controls.Add(this.canFormalizeAsOccurrenceCheckBox, 0, 8);
            this.advancedSlotSetuptableLayoutPanel.Controls.Add(this.rshpTypeRestrictionPanel, 0, 4);
            this.advancedSlotSetuptableLayoutPanel.Controls.Add(this.propagateByRelationshipTypePanel, 0, 7);
            this.advancedSlotSetuptableLayoutPanel.Controls.Add(this.oppositeRestrictionCheckbox, 0, 0);
            this.advancedSlotSetuptableLayoutPanel.Controls.Add(this.SubstitutesButton, 0, 11);
            this.errorProvider1.SetError(this.advancedSlotSetuptableLayoutPanel, resources.GetString("advancedSlotSetuptableLayoutPanel.Error"));
            this.errorProvider1.SetIconAlignment(this.advancedSlotSetuptableLayoutPanel, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("advancedSlotSetuptableLayoutPanel.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.advancedSlotSetuptableLayoutPanel, (int)resources.GetObject("advancedSlotSetuptableLayoutPanel.IconPadding"));
            this.advancedSlotSetuptableLayoutPanel.Name = "advancedSlotSetuptableLayoutPanel";
            this.toolTip1.SetToolTip(this.advancedSlotSetuptableLayoutPanel, resources.GetString("advancedSlotSetuptableLayoutPanel.ToolTip"));
            // 
            // subRulesDataGridView
            // 
            resources.ApplyResources(this.subRulesDataGridView, "subRulesDataGridView");
            this.subRulesDataGridView.AllowUserToAddRows = false;
            this.subRulesDataGridView.AllowUserToDeleteRows = false;
            this.subRulesDataGridView.AllowUserToOrderColumns = true;
            this.subRulesDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.subRulesDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.subRulesDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.subRulesDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.subRulesDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.subRulesDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.subRulesDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.subRulesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.subRulesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.subRuleColumn});
            this.subRulesDataGridView.ContextMenuStrip = this.subRulesContextMenuStrip;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.subRulesDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.subRulesDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.errorProvider1.SetError(this.subRulesDataGridView, resources.GetString("subRulesDataGridView.Error"));
            this.errorProvider1.SetIconAlignment(this.subRulesDataGridView, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("subRulesDataGridView.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.subRulesDataGridView, (int)resources.GetObject("subRulesDataGridView.IconPadding"));
            this.subRulesDataGridView.Name = "subRulesDataGridView";
            this.subRulesDataGridView.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.subRulesDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.subRulesDataGridView.RowHeadersVisible = false;
            this.subRulesDataGridView.RowTemplate.Height = 18;
            this.subRulesDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.subRulesDataGridView.ShowCellErrors = false;
            this.subRulesDataGridView.ShowEditingIcon = false;
            this.subRulesDataGridView.ShowRowErrors = false;
            this.toolTip1.SetToolTip(this.subRulesDataGridView, resources.GetString("subRulesDataGridView.ToolTip"));
            this.subRulesDataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.subRulesDataGridView_CellValueNeeded);
            this.subRulesDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.subRulesDataGridView_ColumnHeaderMouseClick);
            // 
            // subRuleColumn
            // 
            this.subRuleColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.subRuleColumn.DataPropertyName = "DESCRIPTION";
            resources.ApplyResources(this.subRuleColumn, "subRuleColumn");
            this.subRuleColumn.Name = "subRuleColumn";
            this.subRuleColumn.ReadOnly = true;
            this.subRuleColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // subRulesContextMenuStrip
            // 
            resources.ApplyResources(this.subRulesContextMenuStrip, "subRulesContextMenuStrip");
            this.errorProvider1.SetError(this.subRulesContextMenuStrip, resources.GetString("subRulesContextMenuStrip.Error"));
            this.errorProvider1.SetIconAlignment(this.subRulesContextMenuStrip, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("subRulesContextMenuStrip.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.subRulesContextMenuStrip, (int)resources.GetObject("subRulesContextMenuStrip.IconPadding"));
            this.subRulesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewStemmingRuleRestrictionToolStripMenuItem,
            this.forceInfinitiveToolStripMenuItem,
            this.toolStripMenuItem2,
            this.deleteStemmingRuleRestrictionToolStripMenuItem});
            this.subRulesContextMenuStrip.Name = "subRulesContextMenuStrip";
            this.toolTip1.SetToolTip(this.subRulesContextMenuStrip, resources.GetString("subRulesContextMenuStrip.ToolTip"));
            // 
            // addNewStemmingRuleRestrictionToolStripMenuItem
            // 
            resources.ApplyResources(this.addNewStemmingRuleRestrictionToolStripMenuItem, "addNewStemmingRuleRestrictionToolStripMenuItem");
            this.addNewStemmingRuleRestrictionToolStripMenuItem.Image = global::KnowledgeManager.PL.Properties.Resources.Add;
            this.addNewStemmingRuleRestrictionToolStripMenuItem.Name = "addNewStemmingRuleRestrictionToolStripMenuItem";
            this.addNewStemmingRuleRestrictionToolStripMenuItem.Click += new System.EventHandler(this.addNewStemmingRuleRestrictionToolStripMenuItem_Click);
            // 
            // forceInfinitiveToolStripMenuItem
            // 
            resources.ApplyResources(this.forceInfinitiveToolStripMenuItem, "forceInfinitiveToolStripMenuItem");
            this.forceInfinitiveToolStripMenuItem.Image = global::KnowledgeManager.PL.Properties.Resources.Add;
            this.forceInfinitiveToolStripMenuItem.Name = "forceInfinitiveToolStripMenuItem";
            this.forceInfinitiveToolStripMenuItem.Click += new System.EventHandler(this.forceInfinitiveToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // deleteStemmingRuleRestrictionToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteStemmingRuleRestrictionToolStripMenuItem, "deleteStemmingRuleRestrictionToolStripMenuItem");
            this.deleteStemmingRuleRestrictionToolStripMenuItem.Image = global::KnowledgeManager.PL.Properties.Resources.Delete;
            this.deleteStemmingRuleRestrictionToolStripMenuItem.Name = "deleteStemmingRuleRestrictionToolStripMenuItem";
            this.deleteStemmingRuleRestrictionToolStripMenuItem.Click += new System.EventHandler(this.deleteStemmingRuleRestrictionToolStripMenuItem_Click);
            // 
            // excludedTermsDataGridView
            // 
            resources.ApplyResources(this.excludedTermsDataGridView, "excludedTermsDataGridView");
            this.excludedTermsDataGridView.AllowUserToAddRows = false;
            this.excludedTermsDataGridView.AllowUserToDeleteRows = false;
            this.excludedTermsDataGridView.AllowUserToOrderColumns = true;
            this.excludedTermsDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            this.excludedTermsDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.excludedTermsDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.excludedTermsDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.excludedTermsDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.excludedTermsDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.excludedTermsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.excludedTermsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.excludedTermsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.normalizedTermColumn});
            this.excludedTermsDataGridView.ContextMenuStrip = this.excludedTermsContextMenuStrip;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.excludedTermsDataGridView.DefaultCellStyle = dataGridViewCellStyle7;
            this.excludedTermsDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.errorProvider1.SetError(this.excludedTermsDataGridView, resources.GetString("excludedTermsDataGridView.Error"));
            this.errorProvider1.SetIconAlignment(this.excludedTermsDataGridView, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("excludedTermsDataGridView.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.excludedTermsDataGridView, (int)resources.GetObject("excludedTermsDataGridView.IconPadding"));
            this.excludedTermsDataGridView.Name = "excludedTermsDataGridView";
            this.excludedTermsDataGridView.ReadOnly = true;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.excludedTermsDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.excludedTermsDataGridView.RowHeadersVisible = false;
            this.excludedTermsDataGridView.RowTemplate.Height = 18;
            this.excludedTermsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.excludedTermsDataGridView.ShowCellErrors = false;
            this.excludedTermsDataGridView.ShowEditingIcon = false;
            this.excludedTermsDataGridView.ShowRowErrors = false;
            this.toolTip1.SetToolTip(this.excludedTermsDataGridView, resources.GetString("excludedTermsDataGridView.ToolTip"));
            this.excludedTermsDataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.excludedTermDataGridView_CellValueNeeded);
            this.excludedTermsDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.excludedTermDataGridView_ColumnHeaderMouseClick);
            // 
            // normalizedTermColumn
            // 
            this.normalizedTermColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.normalizedTermColumn.DataPropertyName = "TermName";
            resources.ApplyResources(this.normalizedTermColumn, "normalizedTermColumn");
            this.normalizedTermColumn.Name = "normalizedTermColumn";
            this.normalizedTermColumn.ReadOnly = true;
            this.normalizedTermColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // excludedTermsContextMenuStrip
            // 
            resources.ApplyResources(this.excludedTermsContextMenuStrip, "excludedTermsContextMenuStrip");
            this.errorProvider1.SetError(this.excludedTermsContextMenuStrip, resources.GetString("excludedTermsContextMenuStrip.Error"));
            this.errorProvider1.SetIconAlignment(this.excludedTermsContextMenuStrip, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("excludedTermsContextMenuStrip.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.excludedTermsContextMenuStrip, (int)resources.GetObject("excludedTermsContextMenuStrip.IconPadding"));
            this.excludedTermsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addExcludedTerm,
            this.toolStripMenuItem1,
            this.deleteExcludedTermToolStripMenuItem});
            this.excludedTermsContextMenuStrip.Name = "subRulesContextMenuStrip";
            this.toolTip1.SetToolTip(this.excludedTermsContextMenuStrip, resources.GetString("excludedTermsContextMenuStrip.ToolTip"));
            // 
            // addExcludedTerm
            // 
            resources.ApplyResources(this.addExcludedTerm, "addExcludedTerm");
            this.addExcludedTerm.Image = global::KnowledgeManager.PL.Properties.Resources.Add;
            this.addExcludedTerm.Name = "addExcludedTerm";
            this.addExcludedTerm.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // deleteExcludedTermToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteExcludedTermToolStripMenuItem, "deleteExcludedTermToolStripMenuItem");
            this.deleteExcludedTermToolStripMenuItem.Image = global::KnowledgeManager.PL.Properties.Resources.Delete;
            this.deleteExcludedTermToolStripMenuItem.Name = "deleteExcludedTermToolStripMenuItem";
            this.deleteExcludedTermToolStripMenuItem.Click += new System.EventHandler(this.deleteExcludedTermToolStripMenuItem_Click);
            // 
            // propagateChildren
            // 
            resources.ApplyResources(this.propagateChildren, "propagateChildren");
            this.errorProvider1.SetError(this.propagateChildren, resources.GetString("propagateChildren.Error"));
            this.errorProvider1.SetIconAlignment(this.propagateChildren, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("propagateChildren.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.propagateChildren, (int)resources.GetObject("propagateChildren.IconPadding"));
            this.propagateChildren.Name = "propagateChildren";
            this.toolTip1.SetToolTip(this.propagateChildren, resources.GetString("propagateChildren.ToolTip"));
            this.propagateChildren.UseVisualStyleBackColor = true;
            this.propagateChildren.CheckedChanged += new System.EventHandler(this.propagateChildren_CheckedChanged);
            // 
            // propagateSynonym
            // 
            resources.ApplyResources(this.propagateSynonym, "propagateSynonym");
            this.errorProvider1.SetError(this.propagateSynonym, resources.GetString("propagateSynonym.Error"));
            this.errorProvider1.SetIconAlignment(this.propagateSynonym, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("propagateSynonym.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.propagateSynonym, (int)resources.GetObject("propagateSynonym.IconPadding"));
            this.propagateSynonym.Name = "propagateSynonym";
            this.toolTip1.SetToolTip(this.propagateSynonym, resources.GetString("propagateSynonym.ToolTip"));
            this.propagateSynonym.UseVisualStyleBackColor = true;
            this.propagateSynonym.CheckedChanged += new System.EventHandler(this.propagateSynonymCheckBox_CheckedChanged);
            // 
            // repetitiveGroupPanel
            // 
            resources.ApplyResources(this.repetitiveGroupPanel, "repetitiveGroupPanel");
            this.repetitiveGroupPanel.Controls.Add(this.repetitiveGroupCheckBox);
            this.repetitiveGroupPanel.Controls.Add(this.maxRepetitionsNumericUpDown);
            this.repetitiveGroupPanel.Controls.Add(this.maxNumRepetitionsLabel);
            this.errorProvider1.SetError(this.repetitiveGroupPanel, resources.GetString("repetitiveGroupPanel.Error"));
            this.errorProvider1.SetIconAlignment(this.repetitiveGroupPanel, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("repetitiveGroupPanel.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.repetitiveGroupPanel, (int)resources.GetObject("repetitiveGroupPanel.IconPadding"));
            this.repetitiveGroupPanel.Name = "repetitiveGroupPanel";
            this.toolTip1.SetToolTip(this.repetitiveGroupPanel, resources.GetString("repetitiveGroupPanel.ToolTip"));
            // 
            // repetitiveGroupCheckBox
            // 
            resources.ApplyResources(this.repetitiveGroupCheckBox, "repetitiveGroupCheckBox");
            this.errorProvider1.SetError(this.repetitiveGroupCheckBox, resources.GetString("repetitiveGroupCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.repetitiveGroupCheckBox, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("repetitiveGroupCheckBox.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.repetitiveGroupCheckBox, (int)resources.GetObject("repetitiveGroupCheckBox.IconPadding"));
            this.repetitiveGroupCheckBox.Name = "repetitiveGroupCheckBox";
            this.toolTip1.SetToolTip(this.repetitiveGroupCheckBox, resources.GetString("repetitiveGroupCheckBox.ToolTip"));
            this.repetitiveGroupCheckBox.UseVisualStyleBackColor = true;
            this.repetitiveGroupCheckBox.CheckedChanged += new System.EventHandler(this.repetitiveGroupCheckBox_CheckedChanged);
            // 
            // maxRepetitionsNumericUpDown
            // 
            resources.ApplyResources(this.maxRepetitionsNumericUpDown, "maxRepetitionsNumericUpDown");
            this.errorProvider1.SetError(this.maxRepetitionsNumericUpDown, resources.GetString("maxRepetitionsNumericUpDown.Error"));
            this.errorProvider1.SetIconAlignment(this.maxRepetitionsNumericUpDown, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("maxRepetitionsNumericUpDown.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.maxRepetitionsNumericUpDown, (int)resources.GetObject("maxRepetitionsNumericUpDown.IconPadding"));
            this.maxRepetitionsNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.maxRepetitionsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxRepetitionsNumericUpDown.Name = "maxRepetitionsNumericUpDown";
            this.toolTip1.SetToolTip(this.maxRepetitionsNumericUpDown, resources.GetString("maxRepetitionsNumericUpDown.ToolTip"));
            this.maxRepetitionsNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxRepetitionsNumericUpDown.ValueChanged += new System.EventHandler(this.maxRepetitionsNumericUpDown_ValueChanged);
            // 
            // maxNumRepetitionsLabel
            // 
            resources.ApplyResources(this.maxNumRepetitionsLabel, "maxNumRepetitionsLabel");
            this.errorProvider1.SetError(this.maxNumRepetitionsLabel, resources.GetString("maxNumRepetitionsLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.maxNumRepetitionsLabel, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("maxNumRepetitionsLabel.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.maxNumRepetitionsLabel, (int)resources.GetObject("maxNumRepetitionsLabel.IconPadding"));
            this.maxNumRepetitionsLabel.Name = "maxNumRepetitionsLabel";
            this.toolTip1.SetToolTip(this.maxNumRepetitionsLabel, resources.GetString("maxNumRepetitionsLabel.ToolTip"));
            // 
            // optionalCheckBox
            // 
            resources.ApplyResources(this.optionalCheckBox, "optionalCheckBox");
            this.errorProvider1.SetError(this.optionalCheckBox, resources.GetString("optionalCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.optionalCheckBox, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("optionalCheckBox.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.optionalCheckBox, (int)resources.GetObject("optionalCheckBox.IconPadding"));
            this.optionalCheckBox.Name = "optionalCheckBox";
            this.toolTip1.SetToolTip(this.optionalCheckBox, resources.GetString("optionalCheckBox.ToolTip"));
            this.optionalCheckBox.UseVisualStyleBackColor = true;
            this.optionalCheckBox.CheckedChanged += new System.EventHandler(this.optionalCheckBox_CheckedChanged);
            // 
            // wildCardCheckBox
            // 
            resources.ApplyResources(this.wildCardCheckBox, "wildCardCheckBox");
            this.errorProvider1.SetError(this.wildCardCheckBox, resources.GetString("wildCardCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.wildCardCheckBox, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("wildCardCheckBox.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.wildCardCheckBox, (int)resources.GetObject("wildCardCheckBox.IconPadding"));
            this.wildCardCheckBox.Name = "wildCardCheckBox";
            this.toolTip1.SetToolTip(this.wildCardCheckBox, resources.GetString("wildCardCheckBox.ToolTip"));
            this.wildCardCheckBox.UseVisualStyleBackColor = true;
            this.wildCardCheckBox.CheckedChanged += new System.EventHandler(this.wildCardCheckBox_CheckedChanged);
            // 
            // canFormalizeAsOccurrenceCheckBox
            // 
            resources.ApplyResources(this.canFormalizeAsOccurrenceCheckBox, "canFormalizeAsOccurrenceCheckBox");
            this.errorProvider1.SetError(this.canFormalizeAsOccurrenceCheckBox, resources.GetString("canFormalizeAsOccurrenceCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.canFormalizeAsOccurrenceCheckBox, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("canFormalizeAsOccurrenceCheckBox.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.canFormalizeAsOccurrenceCheckBox, (int)resources.GetObject("canFormalizeAsOccurrenceCheckBox.IconPadding"));
            this.canFormalizeAsOccurrenceCheckBox.Name = "canFormalizeAsOccurrenceCheckBox";
            this.toolTip1.SetToolTip(this.canFormalizeAsOccurrenceCheckBox, resources.GetString("canFormalizeAsOccurrenceCheckBox.ToolTip"));
            this.canFormalizeAsOccurrenceCheckBox.UseVisualStyleBackColor = true;
            this.canFormalizeAsOccurrenceCheckBox.CheckedChanged += new System.EventHandler(this.canFormalizeAsOccurrenceCheckBox_CheckedChanged);
            // 
            // rshpTypeRestrictionPanel
            // 
            resources.ApplyResources(this.rshpTypeRestrictionPanel, "rshpTypeRestrictionPanel");
            this.rshpTypeRestrictionPanel.Controls.Add(this.relationnshipTypeCancelButton);
            this.rshpTypeRestrictionPanel.Controls.Add(this.relationshipTypeSelectButton);
            this.rshpTypeRestrictionPanel.Controls.Add(this.relationshipTypeTextBox);
            this.rshpTypeRestrictionPanel.Controls.Add(this.rshpTypeRestrictionCheckBox);
            this.errorProvider1.SetError(this.rshpTypeRestrictionPanel, resources.GetString("rshpTypeRestrictionPanel.Error"));
            this.errorProvider1.SetIconAlignment(this.rshpTypeRestrictionPanel, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("rshpTypeRestrictionPanel.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.rshpTypeRestrictionPanel, (int)resources.GetObject("rshpTypeRestrictionPanel.IconPadding"));
            this.rshpTypeRestrictionPanel.Name = "rshpTypeRestrictionPanel";
            this.toolTip1.SetToolTip(this.rshpTypeRestrictionPanel, resources.GetString("rshpTypeRestrictionPanel.ToolTip"));
            // 
            // relationnshipTypeCancelButton
            // 
            resources.ApplyResources(this.relationnshipTypeCancelButton, "relationnshipTypeCancelButton");
            this.errorProvider1.SetError(this.relationnshipTypeCancelButton, resources.GetString("relationnshipTypeCancelButton.Error"));
            this.errorProvider1.SetIconAlignment(this.relationnshipTypeCancelButton, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("relationnshipTypeCancelButton.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.relationnshipTypeCancelButton, (int)resources.GetObject("relationnshipTypeCancelButton.IconPadding"));
            this.relationnshipTypeCancelButton.Image = global::KnowledgeManager.PL.Properties.Resources.delete_16;
            this.relationnshipTypeCancelButton.Name = "relationnshipTypeCancelButton";
            this.toolTip1.SetToolTip(this.relationnshipTypeCancelButton, resources.GetString("relationnshipTypeCancelButton.ToolTip"));
            this.relationnshipTypeCancelButton.UseVisualStyleBackColor = true;
            this.relationnshipTypeCancelButton.Click += new System.EventHandler(this.relationnshipTypeCancelButton_Click);
            // 
            // relationshipTypeSelectButton
            // 
            resources.ApplyResources(this.relationshipTypeSelectButton, "relationshipTypeSelectButton");
            this.errorProvider1.SetError(this.relationshipTypeSelectButton, resources.GetString("relationshipTypeSelectButton.Error"));
            this.errorProvider1.SetIconAlignment(this.relationshipTypeSelectButton, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("relationshipTypeSelectButton.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.relationshipTypeSelectButton, (int)resources.GetObject("relationshipTypeSelectButton.IconPadding"));
            this.relationshipTypeSelectButton.Image = global::KnowledgeManager.PL.Properties.Resources.search;
            this.relationshipTypeSelectButton.Name = "relationshipTypeSelectButton";
            this.toolTip1.SetToolTip(this.relationshipTypeSelectButton, resources.GetString("relationshipTypeSelectButton.ToolTip"));
            this.relationshipTypeSelectButton.UseVisualStyleBackColor = true;
            this.relationshipTypeSelectButton.Click += new System.EventHandler(this.relationshipTypeSelectButton_Click);
            // 
            // relationshipTypeTextBox
            // 
            resources.ApplyResources(this.relationshipTypeTextBox, "relationshipTypeTextBox");
            this.relationshipTypeTextBox.BackColor = global::KnowledgeManager.PL.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.relationshipTypeTextBox, resources.GetString("relationshipTypeTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.relationshipTypeTextBox, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("relationshipTypeTextBox.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.relationshipTypeTextBox, (int)resources.GetObject("relationshipTypeTextBox.IconPadding"));
            this.relationshipTypeTextBox.Name = "relationshipTypeTextBox";
            this.relationshipTypeTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.relationshipTypeTextBox, resources.GetString("relationshipTypeTextBox.ToolTip"));
            this.relationshipTypeTextBox.Click += new System.EventHandler(this.relationshipTypeTextBox_Click);
            this.relationshipTypeTextBox.Enter += new System.EventHandler(this.relationshipTypeTextBox_Enter);
            // 
            // rshpTypeRestrictionCheckBox
            // 
            resources.ApplyResources(this.rshpTypeRestrictionCheckBox, "rshpTypeRestrictionCheckBox");
            this.errorProvider1.SetError(this.rshpTypeRestrictionCheckBox, resources.GetString("rshpTypeRestrictionCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.rshpTypeRestrictionCheckBox, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("rshpTypeRestrictionCheckBox.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.rshpTypeRestrictionCheckBox, (int)resources.GetObject("rshpTypeRestrictionCheckBox.IconPadding"));
            this.rshpTypeRestrictionCheckBox.Name = "rshpTypeRestrictionCheckBox";
            this.toolTip1.SetToolTip(this.rshpTypeRestrictionCheckBox, resources.GetString("rshpTypeRestrictionCheckBox.ToolTip"));
            this.rshpTypeRestrictionCheckBox.UseVisualStyleBackColor = true;
            this.rshpTypeRestrictionCheckBox.CheckedChanged += new System.EventHandler(this.rshpTypeRestrictionCheckBox_CheckedChanged);
            // 
            // propagateByRelationshipTypePanel
            // 
            resources.ApplyResources(this.propagateByRelationshipTypePanel, "propagateByRelationshipTypePanel");
            this.propagateByRelationshipTypePanel.Controls.Add(this.excludeHeadTermCheckBox);
            this.propagateByRelationshipTypePanel.Controls.Add(this.xbsRelationshipTypeCancelButton);
            this.propagateByRelationshipTypePanel.Controls.Add(this.xbsRelationshipTypeSelectButton);
            this.propagateByRelationshipTypePanel.Controls.Add(this.xbsRelationshipTypeTextBox);
            this.propagateByRelationshipTypePanel.Controls.Add(this.propagateByPbsCheckBox);
            this.errorProvider1.SetError(this.propagateByRelationshipTypePanel, resources.GetString("propagateByRelationshipTypePanel.Error"));
            this.errorProvider1.SetIconAlignment(this.propagateByRelationshipTypePanel, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("propagateByRelationshipTypePanel.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.propagateByRelationshipTypePanel, (int)resources.GetObject("propagateByRelationshipTypePanel.IconPadding"));
            this.propagateByRelationshipTypePanel.Name = "propagateByRelationshipTypePanel";
            this.toolTip1.SetToolTip(this.propagateByRelationshipTypePanel, resources.GetString("propagateByRelationshipTypePanel.ToolTip"));
            // 
            // excludeHeadTermCheckBox
            // 
            resources.ApplyResources(this.excludeHeadTermCheckBox, "excludeHeadTermCheckBox");
            this.errorProvider1.SetError(this.excludeHeadTermCheckBox, resources.GetString("excludeHeadTermCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.excludeHeadTermCheckBox, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("excludeHeadTermCheckBox.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.excludeHeadTermCheckBox, (int)resources.GetObject("excludeHeadTermCheckBox.IconPadding"));
            this.excludeHeadTermCheckBox.Name = "excludeHeadTermCheckBox";
            this.toolTip1.SetToolTip(this.excludeHeadTermCheckBox, resources.GetString("excludeHeadTermCheckBox.ToolTip"));
            this.excludeHeadTermCheckBox.UseVisualStyleBackColor = true;
            this.excludeHeadTermCheckBox.CheckedChanged += new System.EventHandler(this.excludeHeadTermCheckBox_CheckedChanged);
            // 
            // xbsRelationshipTypeCancelButton
            // 
            resources.ApplyResources(this.xbsRelationshipTypeCancelButton, "xbsRelationshipTypeCancelButton");
            this.errorProvider1.SetError(this.xbsRelationshipTypeCancelButton, resources.GetString("xbsRelationshipTypeCancelButton.Error"));
            this.errorProvider1.SetIconAlignment(this.xbsRelationshipTypeCancelButton, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("xbsRelationshipTypeCancelButton.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.xbsRelationshipTypeCancelButton, (int)resources.GetObject("xbsRelationshipTypeCancelButton.IconPadding"));
            this.xbsRelationshipTypeCancelButton.Image = global::KnowledgeManager.PL.Properties.Resources.delete_16;
            this.xbsRelationshipTypeCancelButton.Name = "xbsRelationshipTypeCancelButton";
            this.toolTip1.SetToolTip(this.xbsRelationshipTypeCancelButton, resources.GetString("xbsRelationshipTypeCancelButton.ToolTip"));
            this.xbsRelationshipTypeCancelButton.UseVisualStyleBackColor = true;
            this.xbsRelationshipTypeCancelButton.Click += new System.EventHandler(this.xbsRelationshipTypeCancelButton_Click);
            // 
            // xbsRelationshipTypeSelectButton
            // 
            resources.ApplyResources(this.xbsRelationshipTypeSelectButton, "xbsRelationshipTypeSelectButton");
            this.errorProvider1.SetError(this.xbsRelationshipTypeSelectButton, resources.GetString("xbsRelationshipTypeSelectButton.Error"));
            this.errorProvider1.SetIconAlignment(this.xbsRelationshipTypeSelectButton, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("xbsRelationshipTypeSelectButton.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.xbsRelationshipTypeSelectButton, (int)resources.GetObject("xbsRelationshipTypeSelectButton.IconPadding"));
            this.xbsRelationshipTypeSelectButton.Image = global::KnowledgeManager.PL.Properties.Resources.search;
            this.xbsRelationshipTypeSelectButton.Name = "xbsRelationshipTypeSelectButton";
            this.toolTip1.SetToolTip(this.xbsRelationshipTypeSelectButton, resources.GetString("xbsRelationshipTypeSelectButton.ToolTip"));
            this.xbsRelationshipTypeSelectButton.UseVisualStyleBackColor = true;
            this.xbsRelationshipTypeSelectButton.Click += new System.EventHandler(this.xbsRelationshipTypeSelectButton_Click);
            // 
            // xbsRelationshipTypeTextBox
            // 
            resources.ApplyResources(this.xbsRelationshipTypeTextBox, "xbsRelationshipTypeTextBox");
            this.xbsRelationshipTypeTextBox.BackColor = global::KnowledgeManager.PL.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.xbsRelationshipTypeTextBox, resources.GetString("xbsRelationshipTypeTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.xbsRelationshipTypeTextBox, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("xbsRelationshipTypeTextBox.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.xbsRelationshipTypeTextBox, (int)resources.GetObject("xbsRelationshipTypeTextBox.IconPadding"));
            this.xbsRelationshipTypeTextBox.Name = "xbsRelationshipTypeTextBox";
            this.xbsRelationshipTypeTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.xbsRelationshipTypeTextBox, resources.GetString("xbsRelationshipTypeTextBox.ToolTip"));
            this.xbsRelationshipTypeTextBox.Click += new System.EventHandler(this.xbsRelationshipTypeTextBox_Click);
            this.xbsRelationshipTypeTextBox.Enter += new System.EventHandler(this.xbsRelationshipTypeTextBox_Enter);
            // 
            // propagateByPbsCheckBox
            // 
            resources.ApplyResources(this.propagateByPbsCheckBox, "propagateByPbsCheckBox");
            this.errorProvider1.SetError(this.propagateByPbsCheckBox, resources.GetString("propagateByPbsCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.propagateByPbsCheckBox, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("propagateByPbsCheckBox.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.propagateByPbsCheckBox, (int)resources.GetObject("propagateByPbsCheckBox.IconPadding"));
            this.propagateByPbsCheckBox.Name = "propagateByPbsCheckBox";
            this.toolTip1.SetToolTip(this.propagateByPbsCheckBox, resources.GetString("propagateByPbsCheckBox.ToolTip"));
            this.propagateByPbsCheckBox.UseVisualStyleBackColor = true;
            this.propagateByPbsCheckBox.CheckedChanged += new System.EventHandler(this.propagateByPbsCheckBox_CheckedChanged);
            // 
            // oppositeRestrictionCheckbox
            // 
            resources.ApplyResources(this.oppositeRestrictionCheckbox, "oppositeRestrictionCheckbox");
            this.errorProvider1.SetError(this.oppositeRestrictionCheckbox, resources.GetString("oppositeRestrictionCheckbox.Error"));
            this.errorProvider1.SetIconAlignment(this.oppositeRestrictionCheckbox, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("oppositeRestrictionCheckbox.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.oppositeRestrictionCheckbox, (int)resources.GetObject("oppositeRestrictionCheckbox.IconPadding"));
            this.oppositeRestrictionCheckbox.Name = "oppositeRestrictionCheckbox";
            this.toolTip1.SetToolTip(this.oppositeRestrictionCheckbox, resources.GetString("oppositeRestrictionCheckbox.ToolTip"));
            this.oppositeRestrictionCheckbox.UseVisualStyleBackColor = true;
            this.oppositeRestrictionCheckbox.CheckedChanged += new System.EventHandler(this.oppositeRestrictionCheckbox_CheckedChanged);
            // 
            // SubstitutesButton
            // 
            resources.ApplyResources(this.SubstitutesButton, "SubstitutesButton");
            this.errorProvider1.SetError(this.SubstitutesButton, resources.GetString("SubstitutesButton.Error"));
            this.errorProvider1.SetIconAlignment(this.SubstitutesButton, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("SubstitutesButton.IconAlignment"));
            this.errorProvider1.SetIconPadding(this.SubstitutesButton, (int)resources.GetObject("SubstitutesButton.IconPadding"));
            this.SubstitutesButton.Name = "SubstitutesButton";
            this.toolTip1.SetToolTip(this.SubstitutesButton, resources.GetString("SubstitutesButton.ToolTip"));
            this.SubstitutesButton.UseVisualStyleBackColor = true;
            this.SubstitutesButton.Click += new System.EventHandler(this.Substitutes_Click);
            // 
            // SlotAdvancedSetupUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.slotRestrictionAdvancedSetupGroupBox);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("$this.IconAlignment"));
            this.errorProvider1.SetIconPadding(this, (int)resources.GetObject("$this.IconPadding"));
            this.Name = "SlotAdvancedSetupUserControl";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.SlotAdvancedSetup_Load);
            ((System.ComponentModel.ISupportInitialize)this.errorProvider1).EndInit();
            this.slotRestrictionAdvancedSetupGroupBox.ResumeLayout(false);
            this.slotRestrictionAdvancedSetupGroupBox.PerformLayout();
            this.advancedSlotSetuptableLayoutPanel.ResumeLayout(false);
            this.advancedSlotSetuptableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.subRulesDataGridView).EndInit();
            this.subRulesContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.excludedTermsDataGridView).EndInit();
            this.excludedTermsContextMenuStrip.ResumeLayout(false);
            this.repetitiveGroupPanel.ResumeLayout(false);
            this.repetitiveGroupPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.maxRepetitionsNumericUpDown).EndInit();
            this.rshpTypeRestrictionPanel.ResumeLayout(false);
            this.rshpTypeRestrictionPanel.PerformLayout();
            this.propagateByRelationshipTypePanel.ResumeLayout(false);
            this.propagateByRelationshipTypePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox slotRestrictionAdvancedSetupGroupBox;
        private System.Windows.Forms.CheckBox repetitiveGroupCheckBox;
        private System.Windows.Forms.CheckBox optionalCheckBox;
        private System.Windows.Forms.DataGridView subRulesDataGridView;
        private System.Windows.Forms.ContextMenuStrip subRulesContextMenuStrip;
        private System.Windows.Forms.DataGridView excludedTermsDataGridView;
        private System.Windows.Forms.ContextMenuStrip excludedTermsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addExcludedTerm;
        private System.Windows.Forms.NumericUpDown maxRepetitionsNumericUpDown;
        private System.Windows.Forms.CheckBox wildCardCheckBox;
        private System.Windows.Forms.Label maxNumRepetitionsLabel;
        private System.Windows.Forms.ToolStripMenuItem addNewStemmingRuleRestrictionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem deleteStemmingRuleRestrictionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteExcludedTermToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.CheckBox propagateSynonym;
        private System.Windows.Forms.CheckBox propagateChildren;
        private System.Windows.Forms.TableLayoutPanel advancedSlotSetuptableLayoutPanel;
        private System.Windows.Forms.Panel repetitiveGroupPanel;
        private System.Windows.Forms.DataGridViewTextBoxColumn normalizedTermColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn subRuleColumn;
        private System.Windows.Forms.CheckBox propagateByPbsCheckBox;
        private System.Windows.Forms.CheckBox canFormalizeAsOccurrenceCheckBox;
        private System.Windows.Forms.Panel rshpTypeRestrictionPanel;
        private System.Windows.Forms.CheckBox rshpTypeRestrictionCheckBox;
        private System.Windows.Forms.Button relationnshipTypeCancelButton;
        private System.Windows.Forms.Button relationshipTypeSelectButton;
        private System.Windows.Forms.TextBox relationshipTypeTextBox;
        private System.Windows.Forms.Panel propagateByRelationshipTypePanel;
        private System.Windows.Forms.Button xbsRelationshipTypeCancelButton;
        private System.Windows.Forms.Button xbsRelationshipTypeSelectButton;
        private System.Windows.Forms.TextBox xbsRelationshipTypeTextBox;
        private System.Windows.Forms.CheckBox excludeHeadTermCheckBox;
        private System.Windows.Forms.ToolStripMenuItem forceInfinitiveToolStripMenuItem;
        private System.Windows.Forms.CheckBox oppositeRestrictionCheckbox;
        private System.Windows.Forms.Button SubstitutesButton;
    }
}
