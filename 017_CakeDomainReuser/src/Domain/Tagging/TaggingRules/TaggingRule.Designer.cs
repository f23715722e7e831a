namespace Cake.DomainReuser.Domain.Tagging.TaggingRules
{
    partial class TaggingRule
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaggingRule));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
            this.taggingRuleFiltersGroupBox = new System.Windows.Forms.GroupBox();
            this.weightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.weightLabel = new System.Windows.Forms.Label();
            this.taggingRulesElementsNumberLabel = new System.Windows.Forms.Label();
            this.taggingRulesElementsDataGridView = new System.Windows.Forms.DataGridView();
            this.idColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.termColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tagColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.semanticColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.positionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.denyColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.taggingRulesElementsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addTaggingRulesElementsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editTaggingRuleElementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteTaggingRulesElementsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.duplicateTaggingRuleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.copyRowDataToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enabledLabel = new System.Windows.Forms.Label();
            this.enabledCheckBox = new System.Windows.Forms.CheckBox();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.taggingRuleFiltersGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weightNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taggingRulesElementsDataGridView)).BeginInit();
            this.taggingRulesElementsContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // taggingRuleFiltersGroupBox
            // 
            resources.ApplyResources(this.taggingRuleFiltersGroupBox, "taggingRuleFiltersGroupBox");
            this.taggingRuleFiltersGroupBox.Controls.Add(this.weightNumericUpDown);
            this.taggingRuleFiltersGroupBox.Controls.Add(this.weightLabel);
            this.taggingRuleFiltersGroupBox.Controls.Add(this.taggingRulesElementsNumberLabel);
            this.taggingRuleFiltersGroupBox.Controls.Add(this.taggingRulesElementsDataGridView);
            this.taggingRuleFiltersGroupBox.Controls.Add(this.enabledLabel);
            this.taggingRuleFiltersGroupBox.Controls.Add(this.enabledCheckBox);
            this.taggingRuleFiltersGroupBox.Controls.Add(this.descriptionTextBox);
            this.taggingRuleFiltersGroupBox.Controls.Add(this.descriptionLabel);
            this.taggingRuleFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.taggingRuleFiltersGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("taggingRuleFiltersGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.taggingRuleFiltersGroupBox, ((int)(resources.GetObject("taggingRuleFiltersGroupBox.IconPadding"))));
            this.taggingRuleFiltersGroupBox.Name = "taggingRuleFiltersGroupBox";
            this.taggingRuleFiltersGroupBox.TabStop = false;
            // 
            // weightNumericUpDown
            // 
            resources.ApplyResources(this.weightNumericUpDown, "weightNumericUpDown");
            this.errorProvider1.SetError(this.weightNumericUpDown, resources.GetString("weightNumericUpDown.Error"));
            this.errorProvider1.SetIconAlignment(this.weightNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("weightNumericUpDown.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.weightNumericUpDown, ((int)(resources.GetObject("weightNumericUpDown.IconPadding"))));
            this.weightNumericUpDown.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.weightNumericUpDown.Name = "weightNumericUpDown";
            // 
            // weightLabel
            // 
            resources.ApplyResources(this.weightLabel, "weightLabel");
            this.weightLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.weightLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("weightLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.weightLabel, ((int)(resources.GetObject("weightLabel.IconPadding"))));
            this.weightLabel.Name = "weightLabel";
            // 
            // taggingRulesElementsNumberLabel
            // 
            resources.ApplyResources(this.taggingRulesElementsNumberLabel, "taggingRulesElementsNumberLabel");
            this.taggingRulesElementsNumberLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.taggingRulesElementsNumberLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("taggingRulesElementsNumberLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.taggingRulesElementsNumberLabel, ((int)(resources.GetObject("taggingRulesElementsNumberLabel.IconPadding"))));
            this.taggingRulesElementsNumberLabel.Name = "taggingRulesElementsNumberLabel";
            // 
            // taggingRulesElementsDataGridView
            // 
            resources.ApplyResources(this.taggingRulesElementsDataGridView, "taggingRulesElementsDataGridView");
            this.taggingRulesElementsDataGridView.AllowUserToAddRows = false;
            this.taggingRulesElementsDataGridView.AllowUserToDeleteRows = false;
            this.taggingRulesElementsDataGridView.AllowUserToOrderColumns = true;
            this.taggingRulesElementsDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle38.BackColor = System.Drawing.Color.White;
            this.taggingRulesElementsDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle38;
            this.taggingRulesElementsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.taggingRulesElementsDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.taggingRulesElementsDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.taggingRulesElementsDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle41.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle41.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle41.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle41.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle41.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.taggingRulesElementsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle41;
            this.taggingRulesElementsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.taggingRulesElementsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idColumn,
            this.typeColumn,
            this.termColumn,
            this.tagColumn,
            this.semanticColumn,
            this.positionColumn,
            this.denyColumn});
            this.taggingRulesElementsDataGridView.ContextMenuStrip = this.taggingRulesElementsContextMenuStrip;
            dataGridViewCellStyle42.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle42.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle42.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle42.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle42.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle42.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle42.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.taggingRulesElementsDataGridView.DefaultCellStyle = dataGridViewCellStyle42;
            this.taggingRulesElementsDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.errorProvider1.SetIconAlignment(this.taggingRulesElementsDataGridView, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("taggingRulesElementsDataGridView.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.taggingRulesElementsDataGridView, ((int)(resources.GetObject("taggingRulesElementsDataGridView.IconPadding"))));
            this.taggingRulesElementsDataGridView.Name = "taggingRulesElementsDataGridView";
            this.taggingRulesElementsDataGridView.ReadOnly = true;
            dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle43.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle43.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle43.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle43.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle43.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle43.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.taggingRulesElementsDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle43;
            this.taggingRulesElementsDataGridView.RowHeadersVisible = false;
            this.taggingRulesElementsDataGridView.RowTemplate.Height = 18;
            this.taggingRulesElementsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.taggingRulesElementsDataGridView.ShowCellErrors = false;
            this.taggingRulesElementsDataGridView.ShowEditingIcon = false;
            this.taggingRulesElementsDataGridView.ShowRowErrors = false;
            this.taggingRulesElementsDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.taggingRulesElementsDataGridView_CellDoubleClick);
            this.taggingRulesElementsDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.taggingRulesElementsDataGridView_CellMouseDown);
            this.taggingRulesElementsDataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.taggingRulesBitDataGridView_CellValueNeeded);
            this.taggingRulesElementsDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.taggingRulesBitDataGridView_ColumnHeaderMouseClick);
            this.taggingRulesElementsDataGridView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.taggingRulesElementsDataGridView_KeyPress);
            this.taggingRulesElementsDataGridView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.taggingRulesElementsDataGridView_PreviewKeyDown);
            // 
            // idColumn
            // 
            this.idColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.idColumn.DataPropertyName = "Id";
            dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.idColumn.DefaultCellStyle = dataGridViewCellStyle39;
            resources.ApplyResources(this.idColumn, "idColumn");
            this.idColumn.Name = "idColumn";
            this.idColumn.ReadOnly = true;
            // 
            // typeColumn
            // 
            this.typeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.typeColumn.DataPropertyName = "Type";
            dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.typeColumn.DefaultCellStyle = dataGridViewCellStyle44;
            resources.ApplyResources(this.typeColumn, "typeColumn");
            this.typeColumn.Name = "typeColumn";
            this.typeColumn.ReadOnly = true;
            // 
            // termColumn
            // 
            this.termColumn.DataPropertyName = "TermName";
            resources.ApplyResources(this.termColumn, "termColumn");
            this.termColumn.Name = "termColumn";
            this.termColumn.ReadOnly = true;
            // 
            // tagColumn
            // 
            this.tagColumn.DataPropertyName = "RuleFamilyName";
            resources.ApplyResources(this.tagColumn, "tagColumn");
            this.tagColumn.Name = "tagColumn";
            this.tagColumn.ReadOnly = true;
            // 
            // semanticColumn
            // 
            this.semanticColumn.DataPropertyName = "GrammaticalName";
            resources.ApplyResources(this.semanticColumn, "semanticColumn");
            this.semanticColumn.Name = "semanticColumn";
            this.semanticColumn.ReadOnly = true;
            // 
            // positionColumn
            // 
            this.positionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.positionColumn.DataPropertyName = "Position";
            dataGridViewCellStyle45.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.positionColumn.DefaultCellStyle = dataGridViewCellStyle45;
            resources.ApplyResources(this.positionColumn, "positionColumn");
            this.positionColumn.Name = "positionColumn";
            this.positionColumn.ReadOnly = true;
            // 
            // denyColumn
            // 
            this.denyColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.denyColumn.DataPropertyName = "Rule_Deny";
            this.denyColumn.FalseValue = "0";
            resources.ApplyResources(this.denyColumn, "denyColumn");
            this.denyColumn.Name = "denyColumn";
            this.denyColumn.ReadOnly = true;
            this.denyColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.denyColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.denyColumn.TrueValue = "1";
            // 
            // taggingRulesElementsContextMenuStrip
            // 
            resources.ApplyResources(this.taggingRulesElementsContextMenuStrip, "taggingRulesElementsContextMenuStrip");
            this.errorProvider1.SetIconAlignment(this.taggingRulesElementsContextMenuStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("taggingRulesElementsContextMenuStrip.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.taggingRulesElementsContextMenuStrip, ((int)(resources.GetObject("taggingRulesElementsContextMenuStrip.IconPadding"))));
            this.taggingRulesElementsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTaggingRulesElementsToolStripMenuItem,
            this.editTaggingRuleElementToolStripMenuItem,
            this.toolStripMenuItem1,
            this.deleteTaggingRulesElementsToolStripMenuItem,
            this.duplicateTaggingRuleToolStripMenuItem,
            this.toolStripMenuItem6,
            this.selectAllToolStripMenuItem,
            this.unselectAllToolStripMenuItem,
            this.toolStripMenuItem7,
            this.copyRowDataToClipboardToolStripMenuItem,
            this.toolStripMenuItem2,
            this.refreshToolStripMenuItem});
            this.taggingRulesElementsContextMenuStrip.Name = "taggingRulesElementsContextMenuStrip";
            this.taggingRulesElementsContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.taggingRulesElementsContextMenuStrip_Opening);
            // 
            // addTaggingRulesElementsToolStripMenuItem
            // 
            resources.ApplyResources(this.addTaggingRulesElementsToolStripMenuItem, "addTaggingRulesElementsToolStripMenuItem");
            this.addTaggingRulesElementsToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Add;
            this.addTaggingRulesElementsToolStripMenuItem.Name = "addTaggingRulesElementsToolStripMenuItem";
            this.addTaggingRulesElementsToolStripMenuItem.Click += new System.EventHandler(this.addTaggingRulesElementsToolStripMenuItem_Click);
            // 
            // editTaggingRuleElementToolStripMenuItem
            // 
            resources.ApplyResources(this.editTaggingRuleElementToolStripMenuItem, "editTaggingRuleElementToolStripMenuItem");
            this.editTaggingRuleElementToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Edit;
            this.editTaggingRuleElementToolStripMenuItem.Name = "editTaggingRuleElementToolStripMenuItem";
            this.editTaggingRuleElementToolStripMenuItem.Click += new System.EventHandler(this.editTaggingRuleElementToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // deleteTaggingRulesElementsToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteTaggingRulesElementsToolStripMenuItem, "deleteTaggingRulesElementsToolStripMenuItem");
            this.deleteTaggingRulesElementsToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Delete;
            this.deleteTaggingRulesElementsToolStripMenuItem.Name = "deleteTaggingRulesElementsToolStripMenuItem";
            this.deleteTaggingRulesElementsToolStripMenuItem.Click += new System.EventHandler(this.deleteTaggingRulesElementsToolStripMenuItem_Click);
            // 
            // duplicateTaggingRuleToolStripMenuItem
            // 
            resources.ApplyResources(this.duplicateTaggingRuleToolStripMenuItem, "duplicateTaggingRuleToolStripMenuItem");
            this.duplicateTaggingRuleToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Duplicate;
            this.duplicateTaggingRuleToolStripMenuItem.Name = "duplicateTaggingRuleToolStripMenuItem";
            this.duplicateTaggingRuleToolStripMenuItem.Click += new System.EventHandler(this.duplicateTaggingRuleToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            // 
            // selectAllToolStripMenuItem
            // 
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.select_all32;
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // unselectAllToolStripMenuItem
            // 
            resources.ApplyResources(this.unselectAllToolStripMenuItem, "unselectAllToolStripMenuItem");
            this.unselectAllToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.unselect_all32;
            this.unselectAllToolStripMenuItem.Name = "unselectAllToolStripMenuItem";
            this.unselectAllToolStripMenuItem.Click += new System.EventHandler(this.unselectAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            // 
            // copyRowDataToClipboardToolStripMenuItem
            // 
            resources.ApplyResources(this.copyRowDataToClipboardToolStripMenuItem, "copyRowDataToClipboardToolStripMenuItem");
            this.copyRowDataToClipboardToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.CopyImage;
            this.copyRowDataToClipboardToolStripMenuItem.Name = "copyRowDataToClipboardToolStripMenuItem";
            this.copyRowDataToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyRowDataToClipboardToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // refreshToolStripMenuItem
            // 
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            this.refreshToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Refresh;
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // enabledLabel
            // 
            resources.ApplyResources(this.enabledLabel, "enabledLabel");
            this.enabledLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.enabledLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("enabledLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.enabledLabel, ((int)(resources.GetObject("enabledLabel.IconPadding"))));
            this.enabledLabel.Name = "enabledLabel";
            // 
            // enabledCheckBox
            // 
            resources.ApplyResources(this.enabledCheckBox, "enabledCheckBox");
            this.errorProvider1.SetIconAlignment(this.enabledCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("enabledCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.enabledCheckBox, ((int)(resources.GetObject("enabledCheckBox.IconPadding"))));
            this.enabledCheckBox.Name = "enabledCheckBox";
            this.enabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // descriptionTextBox
            // 
            resources.ApplyResources(this.descriptionTextBox, "descriptionTextBox");
            this.descriptionTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetError(this.descriptionTextBox, resources.GetString("descriptionTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.descriptionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("descriptionTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.descriptionTextBox, ((int)(resources.GetObject("descriptionTextBox.IconPadding"))));
            this.descriptionTextBox.Name = "descriptionTextBox";
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.descriptionLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("descriptionLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.descriptionLabel, ((int)(resources.GetObject("descriptionLabel.IconPadding"))));
            this.descriptionLabel.Name = "descriptionLabel";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.errorProvider1.SetIconAlignment(this.okButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("okButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.okButton, ((int)(resources.GetObject("okButton.IconPadding"))));
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProvider1.SetIconAlignment(this.cancelButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cancelButton, ((int)(resources.GetObject("cancelButton.IconPadding"))));
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // TaggingRule
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.taggingRuleFiltersGroupBox);
            this.Name = "TaggingRule";
            this.Controls.SetChildIndex(this.taggingRuleFiltersGroupBox, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.taggingRuleFiltersGroupBox.ResumeLayout(false);
            this.taggingRuleFiltersGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weightNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taggingRulesElementsDataGridView)).EndInit();
            this.taggingRulesElementsContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox taggingRuleFiltersGroupBox;
        private System.Windows.Forms.Label enabledLabel;
        private System.Windows.Forms.CheckBox enabledCheckBox;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.DataGridView taggingRulesElementsDataGridView;
        private System.Windows.Forms.ContextMenuStrip taggingRulesElementsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addTaggingRulesElementsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editTaggingRuleElementToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deleteTaggingRulesElementsToolStripMenuItem;
        private System.Windows.Forms.Label taggingRulesElementsNumberLabel;
        private System.Windows.Forms.ToolStripMenuItem duplicateTaggingRuleToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.NumericUpDown weightNumericUpDown;
        private System.Windows.Forms.Label weightLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unselectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem copyRowDataToClipboardToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn idColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn typeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn termColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn tagColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn semanticColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn positionColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn denyColumn;
    }
}
