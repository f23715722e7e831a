namespace Cake.DomainReuser.Domain.Terminology.AddDictionaryByFile
{
    partial class AddDictionaryByFile
    {
        /// <summary>
        ///   Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        /// <param name = "disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///   Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddDictionaryByFile));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dictionaryListGroupBox = new System.Windows.Forms.GroupBox();
            this.addDictionaryToDataBaseButton = new System.Windows.Forms.Button();
            this.dictionaryDataGridView = new System.Windows.Forms.DataGridView();
            this.dictionariesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteDictionaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.copyRowDataToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dictionaryNumberLabel = new System.Windows.Forms.Label();
            this.searchDictionaryGroupBox = new System.Windows.Forms.GroupBox();
            this.cancelLanguageButton = new System.Windows.Forms.Button();
            this.selectLanguageButton = new System.Windows.Forms.Button();
            this.languageTextBox = new System.Windows.Forms.TextBox();
            this.languageLabel = new System.Windows.Forms.Label();
            this.MantainFormatCheckBox = new System.Windows.Forms.CheckBox();
            this.MantainFormatLabel = new System.Windows.Forms.Label();
            this.forcedLabel = new System.Windows.Forms.Label();
            this.forcedCheckBox = new System.Windows.Forms.CheckBox();
            this.cancelSemanticButton = new System.Windows.Forms.Button();
            this.selectSemanticButton = new System.Windows.Forms.Button();
            this.semanticTextBox = new System.Windows.Forms.TextBox();
            this.semanticLabel = new System.Windows.Forms.Label();
            this.cancelBrowserDictionaryButton = new System.Windows.Forms.Button();
            this.browserFileDictionaryButton = new System.Windows.Forms.Button();
            this.cancelTermTagButton = new System.Windows.Forms.Button();
            this.sourceDictionaryLabel = new System.Windows.Forms.Label();
            this.dictionaryTextBox = new System.Windows.Forms.TextBox();
            this.selectTermTagButton = new System.Windows.Forms.Button();
            this.termTagTextBox = new System.Windows.Forms.TextBox();
            this.addDictionaryButton = new System.Windows.Forms.Button();
            this.termTagLabel = new System.Windows.Forms.Label();
            this.termFrequencies1 = new Cake.DomainReuser.BLL.TermFrequencies();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.dictionaryImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.DictionarySourceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.termTagColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.semanticColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LanguageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.focedClusterColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.KeepFormatColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.dictionaryListGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dictionaryDataGridView)).BeginInit();
            this.dictionariesContextMenuStrip.SuspendLayout();
            this.searchDictionaryGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.termFrequencies1)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // dictionaryListGroupBox
            // 
            resources.ApplyResources(this.dictionaryListGroupBox, "dictionaryListGroupBox");
            this.dictionaryListGroupBox.Controls.Add(this.addDictionaryToDataBaseButton);
            this.dictionaryListGroupBox.Controls.Add(this.dictionaryDataGridView);
            this.dictionaryListGroupBox.Controls.Add(this.dictionaryNumberLabel);
            this.errorProvider1.SetError(this.dictionaryListGroupBox, resources.GetString("dictionaryListGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.dictionaryListGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dictionaryListGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.dictionaryListGroupBox, ((int)(resources.GetObject("dictionaryListGroupBox.IconPadding"))));
            this.dictionaryListGroupBox.Name = "dictionaryListGroupBox";
            this.dictionaryListGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.dictionaryListGroupBox, resources.GetString("dictionaryListGroupBox.ToolTip"));
            // 
            // addDictionaryToDataBaseButton
            // 
            resources.ApplyResources(this.addDictionaryToDataBaseButton, "addDictionaryToDataBaseButton");
            this.errorProvider1.SetError(this.addDictionaryToDataBaseButton, resources.GetString("addDictionaryToDataBaseButton.Error"));
            this.errorProvider1.SetIconAlignment(this.addDictionaryToDataBaseButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("addDictionaryToDataBaseButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.addDictionaryToDataBaseButton, ((int)(resources.GetObject("addDictionaryToDataBaseButton.IconPadding"))));
            this.addDictionaryToDataBaseButton.Name = "addDictionaryToDataBaseButton";
            this.toolTip1.SetToolTip(this.addDictionaryToDataBaseButton, resources.GetString("addDictionaryToDataBaseButton.ToolTip"));
            this.addDictionaryToDataBaseButton.UseVisualStyleBackColor = true;
            this.addDictionaryToDataBaseButton.Click += new System.EventHandler(this.addDictionaryToDataBaseButton_Click);
            // 
            // dictionaryDataGridView
            // 
            resources.ApplyResources(this.dictionaryDataGridView, "dictionaryDataGridView");
            this.dictionaryDataGridView.AllowUserToAddRows = false;
            this.dictionaryDataGridView.AllowUserToDeleteRows = false;
            this.dictionaryDataGridView.AllowUserToOrderColumns = true;
            this.dictionaryDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.dictionaryDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dictionaryDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dictionaryDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dictionaryDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dictionaryDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dictionaryDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dictionaryDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dictionaryDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dictionaryImageColumn,
            this.DictionarySourceColumn,
            this.termTagColumn,
            this.semanticColumn,
            this.LanguageColumn,
            this.focedClusterColumn,
            this.KeepFormatColumn});
            this.dictionaryDataGridView.ContextMenuStrip = this.dictionariesContextMenuStrip;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dictionaryDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.dictionaryDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.errorProvider1.SetError(this.dictionaryDataGridView, resources.GetString("dictionaryDataGridView.Error"));
            this.errorProvider1.SetIconAlignment(this.dictionaryDataGridView, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dictionaryDataGridView.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.dictionaryDataGridView, ((int)(resources.GetObject("dictionaryDataGridView.IconPadding"))));
            this.dictionaryDataGridView.Name = "dictionaryDataGridView";
            this.dictionaryDataGridView.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dictionaryDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dictionaryDataGridView.RowHeadersVisible = false;
            this.dictionaryDataGridView.RowTemplate.Height = 18;
            this.dictionaryDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dictionaryDataGridView.ShowCellErrors = false;
            this.dictionaryDataGridView.ShowEditingIcon = false;
            this.dictionaryDataGridView.ShowRowErrors = false;
            this.toolTip1.SetToolTip(this.dictionaryDataGridView, resources.GetString("dictionaryDataGridView.ToolTip"));
            this.dictionaryDataGridView.VirtualMode = true;
            this.dictionaryDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dictionaryDataGridView_CellMouseDown);
            this.dictionaryDataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.termTagsDataGridView_CellValueNeeded);
            this.dictionaryDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dictionaryDataGridView_ColumnHeaderMouseClick);
            // 
            // dictionariesContextMenuStrip
            // 
            resources.ApplyResources(this.dictionariesContextMenuStrip, "dictionariesContextMenuStrip");
            this.errorProvider1.SetError(this.dictionariesContextMenuStrip, resources.GetString("dictionariesContextMenuStrip.Error"));
            this.errorProvider1.SetIconAlignment(this.dictionariesContextMenuStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dictionariesContextMenuStrip.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.dictionariesContextMenuStrip, ((int)(resources.GetObject("dictionariesContextMenuStrip.IconPadding"))));
            this.dictionariesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteDictionaryToolStripMenuItem,
            this.toolStripMenuItem6,
            this.selectAllToolStripMenuItem,
            this.unselectAllToolStripMenuItem,
            this.toolStripMenuItem7,
            this.copyRowDataToClipboardToolStripMenuItem,
            this.toolStripMenuItem2,
            this.refreshToolStripMenuItem});
            this.dictionariesContextMenuStrip.Name = "termTagsContextMenuStrip";
            this.toolTip1.SetToolTip(this.dictionariesContextMenuStrip, resources.GetString("dictionariesContextMenuStrip.ToolTip"));
            this.dictionariesContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.dictionariesContextMenuStrip_Opening);
            // 
            // deleteDictionaryToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteDictionaryToolStripMenuItem, "deleteDictionaryToolStripMenuItem");
            this.deleteDictionaryToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Delete;
            this.deleteDictionaryToolStripMenuItem.Name = "deleteDictionaryToolStripMenuItem";
            this.deleteDictionaryToolStripMenuItem.Click += new System.EventHandler(this.deleteDictionaryToolStripMenuItem_Click);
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
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // dictionaryNumberLabel
            // 
            resources.ApplyResources(this.dictionaryNumberLabel, "dictionaryNumberLabel");
            this.errorProvider1.SetError(this.dictionaryNumberLabel, resources.GetString("dictionaryNumberLabel.Error"));
            this.dictionaryNumberLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.dictionaryNumberLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dictionaryNumberLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.dictionaryNumberLabel, ((int)(resources.GetObject("dictionaryNumberLabel.IconPadding"))));
            this.dictionaryNumberLabel.Name = "dictionaryNumberLabel";
            this.toolTip1.SetToolTip(this.dictionaryNumberLabel, resources.GetString("dictionaryNumberLabel.ToolTip"));
            // 
            // searchDictionaryGroupBox
            // 
            resources.ApplyResources(this.searchDictionaryGroupBox, "searchDictionaryGroupBox");
            this.searchDictionaryGroupBox.Controls.Add(this.cancelLanguageButton);
            this.searchDictionaryGroupBox.Controls.Add(this.selectLanguageButton);
            this.searchDictionaryGroupBox.Controls.Add(this.languageTextBox);
            this.searchDictionaryGroupBox.Controls.Add(this.languageLabel);
            this.searchDictionaryGroupBox.Controls.Add(this.MantainFormatCheckBox);
            this.searchDictionaryGroupBox.Controls.Add(this.MantainFormatLabel);
            this.searchDictionaryGroupBox.Controls.Add(this.forcedLabel);
            this.searchDictionaryGroupBox.Controls.Add(this.forcedCheckBox);
            this.searchDictionaryGroupBox.Controls.Add(this.cancelSemanticButton);
            this.searchDictionaryGroupBox.Controls.Add(this.selectSemanticButton);
            this.searchDictionaryGroupBox.Controls.Add(this.semanticTextBox);
            this.searchDictionaryGroupBox.Controls.Add(this.semanticLabel);
            this.searchDictionaryGroupBox.Controls.Add(this.cancelBrowserDictionaryButton);
            this.searchDictionaryGroupBox.Controls.Add(this.browserFileDictionaryButton);
            this.searchDictionaryGroupBox.Controls.Add(this.cancelTermTagButton);
            this.searchDictionaryGroupBox.Controls.Add(this.sourceDictionaryLabel);
            this.searchDictionaryGroupBox.Controls.Add(this.dictionaryTextBox);
            this.searchDictionaryGroupBox.Controls.Add(this.selectTermTagButton);
            this.searchDictionaryGroupBox.Controls.Add(this.termTagTextBox);
            this.searchDictionaryGroupBox.Controls.Add(this.addDictionaryButton);
            this.searchDictionaryGroupBox.Controls.Add(this.termTagLabel);
            this.errorProvider1.SetError(this.searchDictionaryGroupBox, resources.GetString("searchDictionaryGroupBox.Error"));
            this.searchDictionaryGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.searchDictionaryGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("searchDictionaryGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.searchDictionaryGroupBox, ((int)(resources.GetObject("searchDictionaryGroupBox.IconPadding"))));
            this.searchDictionaryGroupBox.Name = "searchDictionaryGroupBox";
            this.searchDictionaryGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.searchDictionaryGroupBox, resources.GetString("searchDictionaryGroupBox.ToolTip"));
            // 
            // cancelLanguageButton
            // 
            resources.ApplyResources(this.cancelLanguageButton, "cancelLanguageButton");
            this.errorProvider1.SetError(this.cancelLanguageButton, resources.GetString("cancelLanguageButton.Error"));
            this.errorProvider1.SetIconAlignment(this.cancelLanguageButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelLanguageButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cancelLanguageButton, ((int)(resources.GetObject("cancelLanguageButton.IconPadding"))));
            this.cancelLanguageButton.Name = "cancelLanguageButton";
            this.toolTip1.SetToolTip(this.cancelLanguageButton, resources.GetString("cancelLanguageButton.ToolTip"));
            this.cancelLanguageButton.UseVisualStyleBackColor = true;
            this.cancelLanguageButton.Click += new System.EventHandler(this.cancelLanguageButton_Click);
            // 
            // selectLanguageButton
            // 
            resources.ApplyResources(this.selectLanguageButton, "selectLanguageButton");
            this.errorProvider1.SetError(this.selectLanguageButton, resources.GetString("selectLanguageButton.Error"));
            this.errorProvider1.SetIconAlignment(this.selectLanguageButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectLanguageButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.selectLanguageButton, ((int)(resources.GetObject("selectLanguageButton.IconPadding"))));
            this.selectLanguageButton.Name = "selectLanguageButton";
            this.toolTip1.SetToolTip(this.selectLanguageButton, resources.GetString("selectLanguageButton.ToolTip"));
            this.selectLanguageButton.UseVisualStyleBackColor = true;
            this.selectLanguageButton.Click += new System.EventHandler(this.selectLanguageButton_Click);
            // 
            // languageTextBox
            // 
            resources.ApplyResources(this.languageTextBox, "languageTextBox");
            this.languageTextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.languageTextBox, resources.GetString("languageTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.languageTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("languageTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.languageTextBox, ((int)(resources.GetObject("languageTextBox.IconPadding"))));
            this.languageTextBox.Name = "languageTextBox";
            this.languageTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.languageTextBox, resources.GetString("languageTextBox.ToolTip"));
            this.languageTextBox.Click += new System.EventHandler(this.languageTextBox_Click);
            this.languageTextBox.Enter += new System.EventHandler(this.languageTextBox_Enter);
            // 
            // languageLabel
            // 
            resources.ApplyResources(this.languageLabel, "languageLabel");
            this.errorProvider1.SetError(this.languageLabel, resources.GetString("languageLabel.Error"));
            this.languageLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.languageLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("languageLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.languageLabel, ((int)(resources.GetObject("languageLabel.IconPadding"))));
            this.languageLabel.Name = "languageLabel";
            this.toolTip1.SetToolTip(this.languageLabel, resources.GetString("languageLabel.ToolTip"));
            // 
            // MantainFormatCheckBox
            // 
            resources.ApplyResources(this.MantainFormatCheckBox, "MantainFormatCheckBox");
            this.errorProvider1.SetError(this.MantainFormatCheckBox, resources.GetString("MantainFormatCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.MantainFormatCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("MantainFormatCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.MantainFormatCheckBox, ((int)(resources.GetObject("MantainFormatCheckBox.IconPadding"))));
            this.MantainFormatCheckBox.Name = "MantainFormatCheckBox";
            this.toolTip1.SetToolTip(this.MantainFormatCheckBox, resources.GetString("MantainFormatCheckBox.ToolTip"));
            this.MantainFormatCheckBox.UseVisualStyleBackColor = true;
            // 
            // MantainFormatLabel
            // 
            resources.ApplyResources(this.MantainFormatLabel, "MantainFormatLabel");
            this.errorProvider1.SetError(this.MantainFormatLabel, resources.GetString("MantainFormatLabel.Error"));
            this.MantainFormatLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.MantainFormatLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("MantainFormatLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.MantainFormatLabel, ((int)(resources.GetObject("MantainFormatLabel.IconPadding"))));
            this.MantainFormatLabel.Name = "MantainFormatLabel";
            this.toolTip1.SetToolTip(this.MantainFormatLabel, resources.GetString("MantainFormatLabel.ToolTip"));
            // 
            // forcedLabel
            // 
            resources.ApplyResources(this.forcedLabel, "forcedLabel");
            this.errorProvider1.SetError(this.forcedLabel, resources.GetString("forcedLabel.Error"));
            this.forcedLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.forcedLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("forcedLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.forcedLabel, ((int)(resources.GetObject("forcedLabel.IconPadding"))));
            this.forcedLabel.Name = "forcedLabel";
            this.toolTip1.SetToolTip(this.forcedLabel, resources.GetString("forcedLabel.ToolTip"));
            // 
            // forcedCheckBox
            // 
            resources.ApplyResources(this.forcedCheckBox, "forcedCheckBox");
            this.errorProvider1.SetError(this.forcedCheckBox, resources.GetString("forcedCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.forcedCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("forcedCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.forcedCheckBox, ((int)(resources.GetObject("forcedCheckBox.IconPadding"))));
            this.forcedCheckBox.Name = "forcedCheckBox";
            this.toolTip1.SetToolTip(this.forcedCheckBox, resources.GetString("forcedCheckBox.ToolTip"));
            this.forcedCheckBox.UseVisualStyleBackColor = true;
            // 
            // cancelSemanticButton
            // 
            resources.ApplyResources(this.cancelSemanticButton, "cancelSemanticButton");
            this.errorProvider1.SetError(this.cancelSemanticButton, resources.GetString("cancelSemanticButton.Error"));
            this.errorProvider1.SetIconAlignment(this.cancelSemanticButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelSemanticButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cancelSemanticButton, ((int)(resources.GetObject("cancelSemanticButton.IconPadding"))));
            this.cancelSemanticButton.Name = "cancelSemanticButton";
            this.toolTip1.SetToolTip(this.cancelSemanticButton, resources.GetString("cancelSemanticButton.ToolTip"));
            this.cancelSemanticButton.UseVisualStyleBackColor = true;
            this.cancelSemanticButton.Click += new System.EventHandler(this.cancelSemanticButton_Click);
            // 
            // selectSemanticButton
            // 
            resources.ApplyResources(this.selectSemanticButton, "selectSemanticButton");
            this.errorProvider1.SetError(this.selectSemanticButton, resources.GetString("selectSemanticButton.Error"));
            this.errorProvider1.SetIconAlignment(this.selectSemanticButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectSemanticButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.selectSemanticButton, ((int)(resources.GetObject("selectSemanticButton.IconPadding"))));
            this.selectSemanticButton.Name = "selectSemanticButton";
            this.toolTip1.SetToolTip(this.selectSemanticButton, resources.GetString("selectSemanticButton.ToolTip"));
            this.selectSemanticButton.UseVisualStyleBackColor = true;
            this.selectSemanticButton.Click += new System.EventHandler(this.selectSemanticButton_Click);
            // 
            // semanticTextBox
            // 
            resources.ApplyResources(this.semanticTextBox, "semanticTextBox");
            this.semanticTextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.semanticTextBox, resources.GetString("semanticTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.semanticTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("semanticTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.semanticTextBox, ((int)(resources.GetObject("semanticTextBox.IconPadding"))));
            this.semanticTextBox.Name = "semanticTextBox";
            this.semanticTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.semanticTextBox, resources.GetString("semanticTextBox.ToolTip"));
            this.semanticTextBox.Click += new System.EventHandler(this.semanticTextBox_Click);
            this.semanticTextBox.Enter += new System.EventHandler(this.semanticTextBox_Enter);
            // 
            // semanticLabel
            // 
            resources.ApplyResources(this.semanticLabel, "semanticLabel");
            this.errorProvider1.SetError(this.semanticLabel, resources.GetString("semanticLabel.Error"));
            this.semanticLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.semanticLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("semanticLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.semanticLabel, ((int)(resources.GetObject("semanticLabel.IconPadding"))));
            this.semanticLabel.Name = "semanticLabel";
            this.toolTip1.SetToolTip(this.semanticLabel, resources.GetString("semanticLabel.ToolTip"));
            // 
            // cancelBrowserDictionaryButton
            // 
            resources.ApplyResources(this.cancelBrowserDictionaryButton, "cancelBrowserDictionaryButton");
            this.errorProvider1.SetError(this.cancelBrowserDictionaryButton, resources.GetString("cancelBrowserDictionaryButton.Error"));
            this.errorProvider1.SetIconAlignment(this.cancelBrowserDictionaryButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelBrowserDictionaryButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cancelBrowserDictionaryButton, ((int)(resources.GetObject("cancelBrowserDictionaryButton.IconPadding"))));
            this.cancelBrowserDictionaryButton.Name = "cancelBrowserDictionaryButton";
            this.toolTip1.SetToolTip(this.cancelBrowserDictionaryButton, resources.GetString("cancelBrowserDictionaryButton.ToolTip"));
            this.cancelBrowserDictionaryButton.UseVisualStyleBackColor = true;
            this.cancelBrowserDictionaryButton.Click += new System.EventHandler(this.cancelBrowserDictionaryButton_Click);
            // 
            // browserFileDictionaryButton
            // 
            resources.ApplyResources(this.browserFileDictionaryButton, "browserFileDictionaryButton");
            this.errorProvider1.SetError(this.browserFileDictionaryButton, resources.GetString("browserFileDictionaryButton.Error"));
            this.errorProvider1.SetIconAlignment(this.browserFileDictionaryButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("browserFileDictionaryButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.browserFileDictionaryButton, ((int)(resources.GetObject("browserFileDictionaryButton.IconPadding"))));
            this.browserFileDictionaryButton.Name = "browserFileDictionaryButton";
            this.toolTip1.SetToolTip(this.browserFileDictionaryButton, resources.GetString("browserFileDictionaryButton.ToolTip"));
            this.browserFileDictionaryButton.UseVisualStyleBackColor = true;
            this.browserFileDictionaryButton.Click += new System.EventHandler(this.browserFileDictionaryButton_Click);
            // 
            // cancelTermTagButton
            // 
            resources.ApplyResources(this.cancelTermTagButton, "cancelTermTagButton");
            this.errorProvider1.SetError(this.cancelTermTagButton, resources.GetString("cancelTermTagButton.Error"));
            this.errorProvider1.SetIconAlignment(this.cancelTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelTermTagButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cancelTermTagButton, ((int)(resources.GetObject("cancelTermTagButton.IconPadding"))));
            this.cancelTermTagButton.Name = "cancelTermTagButton";
            this.toolTip1.SetToolTip(this.cancelTermTagButton, resources.GetString("cancelTermTagButton.ToolTip"));
            this.cancelTermTagButton.UseVisualStyleBackColor = true;
            this.cancelTermTagButton.Click += new System.EventHandler(this.cancelTermTagButton_Click);
            // 
            // sourceDictionaryLabel
            // 
            resources.ApplyResources(this.sourceDictionaryLabel, "sourceDictionaryLabel");
            this.errorProvider1.SetError(this.sourceDictionaryLabel, resources.GetString("sourceDictionaryLabel.Error"));
            this.sourceDictionaryLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.sourceDictionaryLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("sourceDictionaryLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.sourceDictionaryLabel, ((int)(resources.GetObject("sourceDictionaryLabel.IconPadding"))));
            this.sourceDictionaryLabel.Name = "sourceDictionaryLabel";
            this.toolTip1.SetToolTip(this.sourceDictionaryLabel, resources.GetString("sourceDictionaryLabel.ToolTip"));
            // 
            // dictionaryTextBox
            // 
            resources.ApplyResources(this.dictionaryTextBox, "dictionaryTextBox");
            this.dictionaryTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetError(this.dictionaryTextBox, resources.GetString("dictionaryTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.dictionaryTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dictionaryTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.dictionaryTextBox, ((int)(resources.GetObject("dictionaryTextBox.IconPadding"))));
            this.dictionaryTextBox.Name = "dictionaryTextBox";
            this.toolTip1.SetToolTip(this.dictionaryTextBox, resources.GetString("dictionaryTextBox.ToolTip"));
            // 
            // selectTermTagButton
            // 
            resources.ApplyResources(this.selectTermTagButton, "selectTermTagButton");
            this.errorProvider1.SetError(this.selectTermTagButton, resources.GetString("selectTermTagButton.Error"));
            this.errorProvider1.SetIconAlignment(this.selectTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectTermTagButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.selectTermTagButton, ((int)(resources.GetObject("selectTermTagButton.IconPadding"))));
            this.selectTermTagButton.Name = "selectTermTagButton";
            this.toolTip1.SetToolTip(this.selectTermTagButton, resources.GetString("selectTermTagButton.ToolTip"));
            this.selectTermTagButton.UseVisualStyleBackColor = true;
            this.selectTermTagButton.Click += new System.EventHandler(this.selectTermTagButton_Click);
            // 
            // termTagTextBox
            // 
            resources.ApplyResources(this.termTagTextBox, "termTagTextBox");
            this.termTagTextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.termTagTextBox, resources.GetString("termTagTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.termTagTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termTagTextBox, ((int)(resources.GetObject("termTagTextBox.IconPadding"))));
            this.termTagTextBox.Name = "termTagTextBox";
            this.termTagTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.termTagTextBox, resources.GetString("termTagTextBox.ToolTip"));
            this.termTagTextBox.Click += new System.EventHandler(this.termTagTextBox_Click);
            this.termTagTextBox.Enter += new System.EventHandler(this.termTagTextBox_Enter);
            // 
            // addDictionaryButton
            // 
            resources.ApplyResources(this.addDictionaryButton, "addDictionaryButton");
            this.errorProvider1.SetError(this.addDictionaryButton, resources.GetString("addDictionaryButton.Error"));
            this.errorProvider1.SetIconAlignment(this.addDictionaryButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("addDictionaryButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.addDictionaryButton, ((int)(resources.GetObject("addDictionaryButton.IconPadding"))));
            this.addDictionaryButton.Name = "addDictionaryButton";
            this.toolTip1.SetToolTip(this.addDictionaryButton, resources.GetString("addDictionaryButton.ToolTip"));
            this.addDictionaryButton.UseVisualStyleBackColor = true;
            this.addDictionaryButton.Click += new System.EventHandler(this.addDictionaryButton_Click);
            // 
            // termTagLabel
            // 
            resources.ApplyResources(this.termTagLabel, "termTagLabel");
            this.errorProvider1.SetError(this.termTagLabel, resources.GetString("termTagLabel.Error"));
            this.termTagLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.termTagLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termTagLabel, ((int)(resources.GetObject("termTagLabel.IconPadding"))));
            this.termTagLabel.Name = "termTagLabel";
            this.toolTip1.SetToolTip(this.termTagLabel, resources.GetString("termTagLabel.ToolTip"));
            // 
            // termFrequencies1
            // 
            this.termFrequencies1.DataSetName = "TermFrequencies";
            this.termFrequencies1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // dictionaryImageColumn
            // 
            this.dictionaryImageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dictionaryImageColumn.FillWeight = 1F;
            resources.ApplyResources(this.dictionaryImageColumn, "dictionaryImageColumn");
            this.dictionaryImageColumn.Image = ((System.Drawing.Image)(resources.GetObject("dictionaryImageColumn.Image")));
            this.dictionaryImageColumn.Name = "dictionaryImageColumn";
            this.dictionaryImageColumn.ReadOnly = true;
            this.dictionaryImageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // DictionarySourceColumn
            // 
            this.DictionarySourceColumn.DataPropertyName = "PathDirectory";
            resources.ApplyResources(this.DictionarySourceColumn, "DictionarySourceColumn");
            this.DictionarySourceColumn.Name = "DictionarySourceColumn";
            this.DictionarySourceColumn.ReadOnly = true;
            // 
            // termTagColumn
            // 
            this.termTagColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.termTagColumn.DataPropertyName = "TermTag";
            this.termTagColumn.FillWeight = 50F;
            resources.ApplyResources(this.termTagColumn, "termTagColumn");
            this.termTagColumn.Name = "termTagColumn";
            this.termTagColumn.ReadOnly = true;
            // 
            // semanticColumn
            // 
            this.semanticColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.semanticColumn.DataPropertyName = "Semantic";
            resources.ApplyResources(this.semanticColumn, "semanticColumn");
            this.semanticColumn.Name = "semanticColumn";
            this.semanticColumn.ReadOnly = true;
            // 
            // LanguageColumn
            // 
            this.LanguageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.LanguageColumn.DataPropertyName = "Language";
            resources.ApplyResources(this.LanguageColumn, "LanguageColumn");
            this.LanguageColumn.Name = "LanguageColumn";
            this.LanguageColumn.ReadOnly = true;
            // 
            // focedClusterColumn
            // 
            this.focedClusterColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.focedClusterColumn.DataPropertyName = "ForcedCluster";
            this.focedClusterColumn.FalseValue = "0";
            resources.ApplyResources(this.focedClusterColumn, "focedClusterColumn");
            this.focedClusterColumn.Name = "focedClusterColumn";
            this.focedClusterColumn.ReadOnly = true;
            this.focedClusterColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.focedClusterColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.focedClusterColumn.TrueValue = "1";
            // 
            // KeepFormatColumn
            // 
            this.KeepFormatColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.KeepFormatColumn.DataPropertyName = "KeepFormat";
            this.KeepFormatColumn.FalseValue = "0";
            resources.ApplyResources(this.KeepFormatColumn, "KeepFormatColumn");
            this.KeepFormatColumn.Name = "KeepFormatColumn";
            this.KeepFormatColumn.ReadOnly = true;
            this.KeepFormatColumn.TrueValue = "1";
            // 
            // AddDictionaryByFile
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dictionaryListGroupBox);
            this.Controls.Add(this.searchDictionaryGroupBox);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "AddDictionaryByFile";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.dictionaryListGroupBox.ResumeLayout(false);
            this.dictionaryListGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dictionaryDataGridView)).EndInit();
            this.dictionariesContextMenuStrip.ResumeLayout(false);
            this.searchDictionaryGroupBox.ResumeLayout(false);
            this.searchDictionaryGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.termFrequencies1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox dictionaryListGroupBox;
        private System.Windows.Forms.DataGridView dictionaryDataGridView;
        private System.Windows.Forms.Label dictionaryNumberLabel;
        private System.Windows.Forms.GroupBox searchDictionaryGroupBox;
        private System.Windows.Forms.Button addDictionaryButton;
        private System.Windows.Forms.Label termTagLabel;
        private System.Windows.Forms.ContextMenuStrip dictionariesContextMenuStrip;
        private Cake.DomainReuser.BLL.TermFrequencies termFrequencies1;
        private System.Windows.Forms.Button selectTermTagButton;
        protected internal System.Windows.Forms.TextBox termTagTextBox;
        private System.Windows.Forms.Button addDictionaryToDataBaseButton;
        private System.Windows.Forms.Label sourceDictionaryLabel;
        protected internal System.Windows.Forms.TextBox dictionaryTextBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolStripMenuItem deleteDictionaryToolStripMenuItem;
        private System.Windows.Forms.Button cancelTermTagButton;
        private System.Windows.Forms.Button browserFileDictionaryButton;
        private System.Windows.Forms.Button cancelBrowserDictionaryButton;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unselectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem copyRowDataToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.Button cancelSemanticButton;
        private System.Windows.Forms.Button selectSemanticButton;
        protected internal System.Windows.Forms.TextBox semanticTextBox;
        private System.Windows.Forms.Label semanticLabel;
        private System.Windows.Forms.Label forcedLabel;
        private System.Windows.Forms.CheckBox forcedCheckBox;
        private System.Windows.Forms.CheckBox MantainFormatCheckBox;
        private System.Windows.Forms.Label MantainFormatLabel;
        private System.Windows.Forms.Button cancelLanguageButton;
        private System.Windows.Forms.Button selectLanguageButton;
        protected internal System.Windows.Forms.TextBox languageTextBox;
        private System.Windows.Forms.Label languageLabel;
        private System.Windows.Forms.DataGridViewImageColumn dictionaryImageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DictionarySourceColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn termTagColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn semanticColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LanguageColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn focedClusterColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn KeepFormatColumn;
    }
}
