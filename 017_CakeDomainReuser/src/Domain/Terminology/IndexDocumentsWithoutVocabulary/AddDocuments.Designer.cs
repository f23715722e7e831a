namespace Cake.DomainReuser.Domain.Terminology.IndexDocumentsWithoutVocabulary
{
    partial class AddDocuments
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddDocuments));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.listOfDocumentsGroupBox = new System.Windows.Forms.GroupBox();
            this.addDocumentButton = new System.Windows.Forms.Button();
            this.addFolderSplitButton = new wyDay.Controls.SplitButton();
            this.documentsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addFolderIncludingSubfoldersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addFolderWithoutSubfoldersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteSelectedDocumentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.checkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherCheckboxOptionsToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invertSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.copyRowDataToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewFrequenciesResultsButton = new System.Windows.Forms.Button();
            this.generateButton = new System.Windows.Forms.Button();
            this.documentsDataGridView = new System.Windows.Forms.DataGridView();
            this.SelectDocument = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Documents = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.documentsNumberLabel = new System.Windows.Forms.Label();
            this.termFrequencies1 = new Cake.DomainReuser.BLL.TermFrequencies();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.addFolderContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addFolderIncludingSubfoldersToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.addFolderWithoutSubfoldersToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.listOfDocumentsGroupBox.SuspendLayout();
            this.documentsContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentsDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.termFrequencies1)).BeginInit();
            this.addFolderContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // listOfDocumentsGroupBox
            // 
            resources.ApplyResources(this.listOfDocumentsGroupBox, "listOfDocumentsGroupBox");
            this.listOfDocumentsGroupBox.Controls.Add(this.addDocumentButton);
            this.listOfDocumentsGroupBox.Controls.Add(this.addFolderSplitButton);
            this.listOfDocumentsGroupBox.Controls.Add(this.viewFrequenciesResultsButton);
            this.listOfDocumentsGroupBox.Controls.Add(this.generateButton);
            this.listOfDocumentsGroupBox.Controls.Add(this.documentsDataGridView);
            this.listOfDocumentsGroupBox.Controls.Add(this.documentsNumberLabel);
            this.listOfDocumentsGroupBox.Name = "listOfDocumentsGroupBox";
            this.listOfDocumentsGroupBox.TabStop = false;
            // 
            // addDocumentButton
            // 
            resources.ApplyResources(this.addDocumentButton, "addDocumentButton");
            this.addDocumentButton.Name = "addDocumentButton";
            this.addDocumentButton.UseVisualStyleBackColor = true;
            this.addDocumentButton.Click += new System.EventHandler(this.addDocumentButton_Click);
            // 
            // addFolderSplitButton
            // 
            resources.ApplyResources(this.addFolderSplitButton, "addFolderSplitButton");
            this.addFolderSplitButton.ContextMenuStrip = this.addFolderContextMenuStrip;
            this.addFolderSplitButton.Name = "addFolderSplitButton";
            this.addFolderSplitButton.SplitMenuStrip = this.addFolderContextMenuStrip;
            this.addFolderSplitButton.UseVisualStyleBackColor = true;
            // 
            // documentsContextMenuStrip
            // 
            this.errorProvider1.SetIconAlignment(this.documentsContextMenuStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("documentsContextMenuStrip.IconAlignment"))));
            this.documentsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFolderToolStripMenuItem,
            this.addDocumentToolStripMenuItem,
            this.toolStripMenuItem3,
            this.deleteSelectedDocumentsToolStripMenuItem,
            this.toolStripSeparator2,
            this.checkToolStripMenuItem,
            this.uncheckToolStripMenuItem,
            this.otherCheckboxOptionsToolStripSeparator,
            this.selectAllToolStripMenuItem,
            this.unselectAllToolStripMenuItem,
            this.invertSelectedToolStripMenuItem,
            this.toolStripMenuItem6,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem7,
            this.copyRowDataToClipboardToolStripMenuItem,
            this.toolStripSeparator1,
            this.refreshToolStripMenuItem});
            this.documentsContextMenuStrip.Name = "termTagsContextMenuStrip";
            resources.ApplyResources(this.documentsContextMenuStrip, "documentsContextMenuStrip");
            this.documentsContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.documentsContextMenuStrip_Opening);
            // 
            // addFolderToolStripMenuItem
            // 
            this.addFolderToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFolderIncludingSubfoldersToolStripMenuItem,
            this.addFolderWithoutSubfoldersToolStripMenuItem});
            this.addFolderToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Add;
            this.addFolderToolStripMenuItem.Name = "addFolderToolStripMenuItem";
            resources.ApplyResources(this.addFolderToolStripMenuItem, "addFolderToolStripMenuItem");
            // 
            // addFolderIncludingSubfoldersToolStripMenuItem
            // 
            this.addFolderIncludingSubfoldersToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Add;
            this.addFolderIncludingSubfoldersToolStripMenuItem.Name = "addFolderIncludingSubfoldersToolStripMenuItem";
            resources.ApplyResources(this.addFolderIncludingSubfoldersToolStripMenuItem, "addFolderIncludingSubfoldersToolStripMenuItem");
            this.addFolderIncludingSubfoldersToolStripMenuItem.Click += new System.EventHandler(this.addFolderIncludingSubfoldersToolStripMenuItem_Click);
            // 
            // addFolderWithoutSubfoldersToolStripMenuItem
            // 
            this.addFolderWithoutSubfoldersToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Add;
            this.addFolderWithoutSubfoldersToolStripMenuItem.Name = "addFolderWithoutSubfoldersToolStripMenuItem";
            resources.ApplyResources(this.addFolderWithoutSubfoldersToolStripMenuItem, "addFolderWithoutSubfoldersToolStripMenuItem");
            this.addFolderWithoutSubfoldersToolStripMenuItem.Click += new System.EventHandler(this.addFolderWithoutSubfoldersToolStripMenuItem_Click);
            // 
            // addDocumentToolStripMenuItem
            // 
            this.addDocumentToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Add;
            this.addDocumentToolStripMenuItem.Name = "addDocumentToolStripMenuItem";
            resources.ApplyResources(this.addDocumentToolStripMenuItem, "addDocumentToolStripMenuItem");
            this.addDocumentToolStripMenuItem.Click += new System.EventHandler(this.addDocumentToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // deleteSelectedDocumentsToolStripMenuItem
            // 
            this.deleteSelectedDocumentsToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Delete;
            this.deleteSelectedDocumentsToolStripMenuItem.Name = "deleteSelectedDocumentsToolStripMenuItem";
            resources.ApplyResources(this.deleteSelectedDocumentsToolStripMenuItem, "deleteSelectedDocumentsToolStripMenuItem");
            this.deleteSelectedDocumentsToolStripMenuItem.Click += new System.EventHandler(this.deleteSelectedDocumentsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // checkToolStripMenuItem
            // 
            this.checkToolStripMenuItem.Name = "checkToolStripMenuItem";
            resources.ApplyResources(this.checkToolStripMenuItem, "checkToolStripMenuItem");
            this.checkToolStripMenuItem.Click += new System.EventHandler(this.checkToolStripMenuItem_Click);
            // 
            // uncheckToolStripMenuItem
            // 
            this.uncheckToolStripMenuItem.Name = "uncheckToolStripMenuItem";
            resources.ApplyResources(this.uncheckToolStripMenuItem, "uncheckToolStripMenuItem");
            this.uncheckToolStripMenuItem.Click += new System.EventHandler(this.uncheckToolStripMenuItem_Click);
            // 
            // otherCheckboxOptionsToolStripSeparator
            // 
            this.otherCheckboxOptionsToolStripSeparator.Name = "otherCheckboxOptionsToolStripSeparator";
            resources.ApplyResources(this.otherCheckboxOptionsToolStripSeparator, "otherCheckboxOptionsToolStripSeparator");
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // unselectAllToolStripMenuItem
            // 
            this.unselectAllToolStripMenuItem.Name = "unselectAllToolStripMenuItem";
            resources.ApplyResources(this.unselectAllToolStripMenuItem, "unselectAllToolStripMenuItem");
            this.unselectAllToolStripMenuItem.Click += new System.EventHandler(this.unselectAllToolStripMenuItem_Click);
            // 
            // invertSelectedToolStripMenuItem
            // 
            this.invertSelectedToolStripMenuItem.Name = "invertSelectedToolStripMenuItem";
            resources.ApplyResources(this.invertSelectedToolStripMenuItem, "invertSelectedToolStripMenuItem");
            this.invertSelectedToolStripMenuItem.Click += new System.EventHandler(this.invertSelectedToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Image = global::Cake.DomainReuser.Properties.Resources.select_all32;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Image = global::Cake.DomainReuser.Properties.Resources.unselect_all32;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            // 
            // copyRowDataToClipboardToolStripMenuItem
            // 
            this.copyRowDataToClipboardToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.CopyImage;
            this.copyRowDataToClipboardToolStripMenuItem.Name = "copyRowDataToClipboardToolStripMenuItem";
            resources.ApplyResources(this.copyRowDataToClipboardToolStripMenuItem, "copyRowDataToClipboardToolStripMenuItem");
            this.copyRowDataToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyRowDataToClipboardToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Refresh;
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // viewFrequenciesResultsButton
            // 
            resources.ApplyResources(this.viewFrequenciesResultsButton, "viewFrequenciesResultsButton");
            this.viewFrequenciesResultsButton.Name = "viewFrequenciesResultsButton";
            this.viewFrequenciesResultsButton.UseVisualStyleBackColor = true;
            this.viewFrequenciesResultsButton.Click += new System.EventHandler(this.viewFrequenciesResultsButton_Click);
            // 
            // generateButton
            // 
            resources.ApplyResources(this.generateButton, "generateButton");
            this.generateButton.Name = "generateButton";
            this.generateButton.UseVisualStyleBackColor = true;
            this.generateButton.Click += new System.EventHandler(this.generateButton_Click);
            // 
            // documentsDataGridView
            // 
            this.documentsDataGridView.AllowUserToAddRows = false;
            this.documentsDataGridView.AllowUserToDeleteRows = false;
            this.documentsDataGridView.AllowUserToOrderColumns = true;
            this.documentsDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.documentsDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.documentsDataGridView, "documentsDataGridView");
            this.documentsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.documentsDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.documentsDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.documentsDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.documentsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.documentsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.documentsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SelectDocument,
            this.Documents});
            this.documentsDataGridView.ContextMenuStrip = this.documentsContextMenuStrip;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.documentsDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.documentsDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.documentsDataGridView.Name = "documentsDataGridView";
            this.documentsDataGridView.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.documentsDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.documentsDataGridView.RowHeadersVisible = false;
            this.documentsDataGridView.RowTemplate.Height = 18;
            this.documentsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.documentsDataGridView.ShowCellErrors = false;
            this.documentsDataGridView.ShowEditingIcon = false;
            this.documentsDataGridView.ShowRowErrors = false;
            this.documentsDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.documentsDataGridView_CellContentClick);
            this.documentsDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.documentsDataGridView_CellMouseDown);
            // 
            // SelectDocument
            // 
            this.SelectDocument.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.SelectDocument.FalseValue = "0";
            this.SelectDocument.FillWeight = 7.278836F;
            resources.ApplyResources(this.SelectDocument, "SelectDocument");
            this.SelectDocument.Name = "SelectDocument";
            this.SelectDocument.ReadOnly = true;
            this.SelectDocument.TrueValue = "1";
            // 
            // Documents
            // 
            this.Documents.FillWeight = 21.39978F;
            resources.ApplyResources(this.Documents, "Documents");
            this.Documents.Name = "Documents";
            this.Documents.ReadOnly = true;
            // 
            // documentsNumberLabel
            // 
            resources.ApplyResources(this.documentsNumberLabel, "documentsNumberLabel");
            this.documentsNumberLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.documentsNumberLabel.Name = "documentsNumberLabel";
            // 
            // termFrequencies1
            // 
            this.termFrequencies1.DataSetName = "TermFrequencies";
            this.termFrequencies1.Locale = new System.Globalization.CultureInfo("es-ES");
            this.termFrequencies1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // addFolderContextMenuStrip
            // 
            this.addFolderContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFolderIncludingSubfoldersToolStripMenuItem1,
            this.addFolderWithoutSubfoldersToolStripMenuItem1});
            this.addFolderContextMenuStrip.Name = "addFolderContextMenuStrip";
            resources.ApplyResources(this.addFolderContextMenuStrip, "addFolderContextMenuStrip");
            // 
            // addFolderIncludingSubfoldersToolStripMenuItem1
            // 
            this.addFolderIncludingSubfoldersToolStripMenuItem1.Image = global::Cake.DomainReuser.Properties.Resources.Add;
            this.addFolderIncludingSubfoldersToolStripMenuItem1.Name = "addFolderIncludingSubfoldersToolStripMenuItem1";
            resources.ApplyResources(this.addFolderIncludingSubfoldersToolStripMenuItem1, "addFolderIncludingSubfoldersToolStripMenuItem1");
            this.addFolderIncludingSubfoldersToolStripMenuItem1.Click += new System.EventHandler(this.addFolderIncludingSubfoldersToolStripMenuItem_Click);
            // 
            // addFolderWithoutSubfoldersToolStripMenuItem1
            // 
            this.addFolderWithoutSubfoldersToolStripMenuItem1.Image = global::Cake.DomainReuser.Properties.Resources.Add;
            this.addFolderWithoutSubfoldersToolStripMenuItem1.Name = "addFolderWithoutSubfoldersToolStripMenuItem1";
            resources.ApplyResources(this.addFolderWithoutSubfoldersToolStripMenuItem1, "addFolderWithoutSubfoldersToolStripMenuItem1");
            this.addFolderWithoutSubfoldersToolStripMenuItem1.Click += new System.EventHandler(this.addFolderWithoutSubfoldersToolStripMenuItem_Click);
            // 
            // AddDocuments
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listOfDocumentsGroupBox);
            this.MinimumSize = new System.Drawing.Size(640, 248);
            this.Name = "AddDocuments";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.listOfDocumentsGroupBox.ResumeLayout(false);
            this.listOfDocumentsGroupBox.PerformLayout();
            this.documentsContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentsDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.termFrequencies1)).EndInit();
            this.addFolderContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox listOfDocumentsGroupBox;
        private System.Windows.Forms.DataGridView documentsDataGridView;
        private System.Windows.Forms.Label documentsNumberLabel;
        private System.Windows.Forms.ContextMenuStrip documentsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private Cake.DomainReuser.BLL.TermFrequencies termFrequencies1;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolStripMenuItem unselectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invertSelectedToolStripMenuItem;
        private System.Windows.Forms.Button generateButton;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem copyRowDataToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteSelectedDocumentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem checkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator otherCheckboxOptionsToolStripSeparator;
        private System.Windows.Forms.DataGridViewCheckBoxColumn SelectDocument;
        private System.Windows.Forms.DataGridViewTextBoxColumn Documents;
        private System.Windows.Forms.Button viewFrequenciesResultsButton;
        private System.Windows.Forms.ToolStripMenuItem addFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addFolderIncludingSubfoldersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addFolderWithoutSubfoldersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addDocumentToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        internal wyDay.Controls.SplitButton addFolderSplitButton;
        private System.Windows.Forms.ContextMenuStrip addFolderContextMenuStrip;
        private System.Windows.Forms.Button addDocumentButton;
        private System.Windows.Forms.ToolStripMenuItem addFolderIncludingSubfoldersToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem addFolderWithoutSubfoldersToolStripMenuItem1;
    }
}
