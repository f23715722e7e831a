namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Relationships
{
    partial class Relationships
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Relationships));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer treeListViewItemCollectionComparer1 = new System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer();
            this.relationshipsGroupBox = new System.Windows.Forms.GroupBox();
            this.relationshipTabControl = new System.Windows.Forms.TabControl();
            this.allRelationshipsTabPage = new System.Windows.Forms.TabPage();
            this.relationshipsDataGridView = new System.Windows.Forms.DataGridView();
            this.imageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.relationshipTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.relationshipsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addRelationshipToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRelationshipToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showTheOtherParticipantToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.copyRowDataToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshRelationshipsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.categoryTabPage = new System.Windows.Forms.TabPage();
            this.showAllRelationshipsTypesCheckBox = new System.Windows.Forms.CheckBox();
            this.relationshipsTreeListView = new System.Windows.Forms.TreeListView();
            this.relationshipsColumn = new System.Windows.Forms.ColumnHeader();
            this.categoriesImageList = new System.Windows.Forms.ImageList(this.components);
            this.graphicalTabPage = new System.Windows.Forms.TabPage();
            this.ucThesaurusDiagram1 = new global::Cake.ThesaurusManager.ucThesaurusDiagram();
            this.suggestionstabPage = new System.Windows.Forms.TabPage();
            this.RelationshipSuggestionsElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.RelationshipSuggestionsDatagrid = new global::Cake.DomainReuser.Subdomains.Thesaurus.Suggestions.SuggestionsDatagrid();
            this.indexerSuggestionsTagPage = new System.Windows.Forms.TabPage();
            this.relationshipSuggestionsByTerm1 = new RelationshipSuggestionsByTerm();
            this.showSuggestionsInThesaurusCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.relationshipsGroupBox.SuspendLayout();
            this.relationshipTabControl.SuspendLayout();
            this.allRelationshipsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.relationshipsDataGridView)).BeginInit();
            this.relationshipsContextMenuStrip.SuspendLayout();
            this.categoryTabPage.SuspendLayout();
            this.graphicalTabPage.SuspendLayout();
            this.suggestionstabPage.SuspendLayout();
            this.indexerSuggestionsTagPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // relationshipsGroupBox
            // 
            resources.ApplyResources(this.relationshipsGroupBox, "relationshipsGroupBox");
            this.relationshipsGroupBox.Controls.Add(this.relationshipTabControl);
            this.errorProvider1.SetError(this.relationshipsGroupBox, resources.GetString("relationshipsGroupBox.Error"));
            this.relationshipsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.relationshipsGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("relationshipsGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.relationshipsGroupBox, ((int)(resources.GetObject("relationshipsGroupBox.IconPadding"))));
            this.relationshipsGroupBox.Name = "relationshipsGroupBox";
            this.relationshipsGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.relationshipsGroupBox, resources.GetString("relationshipsGroupBox.ToolTip"));
            // 
            // relationshipTabControl
            // 
            resources.ApplyResources(this.relationshipTabControl, "relationshipTabControl");
            this.relationshipTabControl.Controls.Add(this.allRelationshipsTabPage);
            this.relationshipTabControl.Controls.Add(this.categoryTabPage);
            this.relationshipTabControl.Controls.Add(this.graphicalTabPage);
            this.relationshipTabControl.Controls.Add(this.suggestionstabPage);
            this.relationshipTabControl.Controls.Add(this.indexerSuggestionsTagPage);
            this.errorProvider1.SetError(this.relationshipTabControl, resources.GetString("relationshipTabControl.Error"));
            this.errorProvider1.SetIconAlignment(this.relationshipTabControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("relationshipTabControl.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.relationshipTabControl, ((int)(resources.GetObject("relationshipTabControl.IconPadding"))));
            this.relationshipTabControl.Name = "relationshipTabControl";
            this.relationshipTabControl.SelectedIndex = 0;
            this.toolTip1.SetToolTip(this.relationshipTabControl, resources.GetString("relationshipTabControl.ToolTip"));
            this.relationshipTabControl.SelectedIndexChanged += new System.EventHandler(this.relationshipTabControl_SelectedIndexChanged);
            // 
            // allRelationshipsTabPage
            // 
            resources.ApplyResources(this.allRelationshipsTabPage, "allRelationshipsTabPage");
            this.allRelationshipsTabPage.Controls.Add(this.relationshipsDataGridView);
            this.errorProvider1.SetError(this.allRelationshipsTabPage, resources.GetString("allRelationshipsTabPage.Error"));
            this.errorProvider1.SetIconAlignment(this.allRelationshipsTabPage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("allRelationshipsTabPage.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.allRelationshipsTabPage, ((int)(resources.GetObject("allRelationshipsTabPage.IconPadding"))));
            this.allRelationshipsTabPage.Name = "allRelationshipsTabPage";
            this.toolTip1.SetToolTip(this.allRelationshipsTabPage, resources.GetString("allRelationshipsTabPage.ToolTip"));
            this.allRelationshipsTabPage.UseVisualStyleBackColor = true;
            // 
            // relationshipsDataGridView
            // 
            resources.ApplyResources(this.relationshipsDataGridView, "relationshipsDataGridView");
            this.relationshipsDataGridView.AllowUserToAddRows = false;
            this.relationshipsDataGridView.AllowUserToDeleteRows = false;
            this.relationshipsDataGridView.AllowUserToOrderColumns = true;
            this.relationshipsDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.relationshipsDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.relationshipsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.relationshipsDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.relationshipsDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.relationshipsDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.relationshipsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.relationshipsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.relationshipsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.imageColumn,
            this.relationshipTypeColumn,
            this.memberColumn});
            this.relationshipsDataGridView.ContextMenuStrip = this.relationshipsContextMenuStrip;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.relationshipsDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.relationshipsDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.errorProvider1.SetError(this.relationshipsDataGridView, resources.GetString("relationshipsDataGridView.Error"));
            this.errorProvider1.SetIconAlignment(this.relationshipsDataGridView, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("relationshipsDataGridView.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.relationshipsDataGridView, ((int)(resources.GetObject("relationshipsDataGridView.IconPadding"))));
            this.relationshipsDataGridView.Name = "relationshipsDataGridView";
            this.relationshipsDataGridView.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.relationshipsDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.relationshipsDataGridView.RowHeadersVisible = false;
            this.relationshipsDataGridView.RowTemplate.Height = 18;
            this.relationshipsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.relationshipsDataGridView.ShowCellErrors = false;
            this.relationshipsDataGridView.ShowEditingIcon = false;
            this.relationshipsDataGridView.ShowRowErrors = false;
            this.toolTip1.SetToolTip(this.relationshipsDataGridView, resources.GetString("relationshipsDataGridView.ToolTip"));
            this.relationshipsDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.suggestionsDataGridView_CellDoubleClick);
            this.relationshipsDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.relationshipsDataGridView_CellMouseDown);
            this.relationshipsDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.relationshipsDataGridView_ColumnHeaderMouseClick);
            this.relationshipsDataGridView.DragDrop += new System.Windows.Forms.DragEventHandler(this.relationshipsDataGridView_DragDrop);
            this.relationshipsDataGridView.DragOver += new System.Windows.Forms.DragEventHandler(this.relationshipsDataGridView_DragOver);
            // 
            // imageColumn
            // 
            this.imageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.imageColumn.FillWeight = 1F;
            resources.ApplyResources(this.imageColumn, "imageColumn");
            this.imageColumn.Image = ((System.Drawing.Image)(resources.GetObject("imageColumn.Image")));
            this.imageColumn.Name = "imageColumn";
            this.imageColumn.ReadOnly = true;
            // 
            // relationshipTypeColumn
            // 
            this.relationshipTypeColumn.DataPropertyName = "TypeName";
            resources.ApplyResources(this.relationshipTypeColumn, "relationshipTypeColumn");
            this.relationshipTypeColumn.Name = "relationshipTypeColumn";
            this.relationshipTypeColumn.ReadOnly = true;
            // 
            // memberColumn
            // 
            this.memberColumn.DataPropertyName = "Member";
            resources.ApplyResources(this.memberColumn, "memberColumn");
            this.memberColumn.Name = "memberColumn";
            this.memberColumn.ReadOnly = true;
            // 
            // relationshipsContextMenuStrip
            // 
            resources.ApplyResources(this.relationshipsContextMenuStrip, "relationshipsContextMenuStrip");
            this.errorProvider1.SetError(this.relationshipsContextMenuStrip, resources.GetString("relationshipsContextMenuStrip.Error"));
            this.errorProvider1.SetIconAlignment(this.relationshipsContextMenuStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("relationshipsContextMenuStrip.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.relationshipsContextMenuStrip, ((int)(resources.GetObject("relationshipsContextMenuStrip.IconPadding"))));
            this.relationshipsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addRelationshipToolStripMenuItem,
            this.deleteRelationshipToolStripMenuItem,
            this.showTheOtherParticipantToolStripMenuItem,
            this.toolStripMenuItem6,
            this.selectAllToolStripMenuItem,
            this.unselectAllToolStripMenuItem,
            this.toolStripMenuItem7,
            this.copyRowDataToClipboardToolStripMenuItem,
            this.toolStripSeparator1,
            this.refreshRelationshipsToolStripMenuItem});
            this.relationshipsContextMenuStrip.Name = "relationshipsContextMenuStrip";
            this.toolTip1.SetToolTip(this.relationshipsContextMenuStrip, resources.GetString("relationshipsContextMenuStrip.ToolTip"));
            this.relationshipsContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.relationshipsContextMenuStrip_Opening);
            // 
            // addRelationshipToolStripMenuItem
            // 
            resources.ApplyResources(this.addRelationshipToolStripMenuItem, "addRelationshipToolStripMenuItem");
            this.addRelationshipToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Add;
            this.addRelationshipToolStripMenuItem.Name = "addRelationshipToolStripMenuItem";
            this.addRelationshipToolStripMenuItem.Click += new System.EventHandler(this.addRelationshipToolStripMenuItem_Click);
            // 
            // deleteRelationshipToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteRelationshipToolStripMenuItem, "deleteRelationshipToolStripMenuItem");
            this.deleteRelationshipToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Delete;
            this.deleteRelationshipToolStripMenuItem.Name = "deleteRelationshipToolStripMenuItem";
            this.deleteRelationshipToolStripMenuItem.Click += new System.EventHandler(this.deleteRelationshipToolStripMenuItem_Click);
            // 
            // showTheOtherParticipantToolStripMenuItem
            // 
            resources.ApplyResources(this.showTheOtherParticipantToolStripMenuItem, "showTheOtherParticipantToolStripMenuItem");
            this.showTheOtherParticipantToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Show;
            this.showTheOtherParticipantToolStripMenuItem.Name = "showTheOtherParticipantToolStripMenuItem";
            this.showTheOtherParticipantToolStripMenuItem.Click += new System.EventHandler(this.showTheOtherParticipantToolStripMenuItem_Click);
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
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // refreshRelationshipsToolStripMenuItem
            // 
            resources.ApplyResources(this.refreshRelationshipsToolStripMenuItem, "refreshRelationshipsToolStripMenuItem");
            this.refreshRelationshipsToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Refresh;
            this.refreshRelationshipsToolStripMenuItem.Name = "refreshRelationshipsToolStripMenuItem";
            this.refreshRelationshipsToolStripMenuItem.Click += new System.EventHandler(this.refreshRelationshipsToolStripMenuItem_Click);
            // 
            // categoryTabPage
            // 
            resources.ApplyResources(this.categoryTabPage, "categoryTabPage");
            this.categoryTabPage.Controls.Add(this.showAllRelationshipsTypesCheckBox);
            this.categoryTabPage.Controls.Add(this.relationshipsTreeListView);
            this.errorProvider1.SetError(this.categoryTabPage, resources.GetString("categoryTabPage.Error"));
            this.errorProvider1.SetIconAlignment(this.categoryTabPage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("categoryTabPage.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.categoryTabPage, ((int)(resources.GetObject("categoryTabPage.IconPadding"))));
            this.categoryTabPage.Name = "categoryTabPage";
            this.toolTip1.SetToolTip(this.categoryTabPage, resources.GetString("categoryTabPage.ToolTip"));
            this.categoryTabPage.UseVisualStyleBackColor = true;
            // 
            // showAllRelationshipsTypesCheckBox
            // 
            resources.ApplyResources(this.showAllRelationshipsTypesCheckBox, "showAllRelationshipsTypesCheckBox");
            this.errorProvider1.SetError(this.showAllRelationshipsTypesCheckBox, resources.GetString("showAllRelationshipsTypesCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.showAllRelationshipsTypesCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("showAllRelationshipsTypesCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.showAllRelationshipsTypesCheckBox, ((int)(resources.GetObject("showAllRelationshipsTypesCheckBox.IconPadding"))));
            this.showAllRelationshipsTypesCheckBox.Name = "showAllRelationshipsTypesCheckBox";
            this.toolTip1.SetToolTip(this.showAllRelationshipsTypesCheckBox, resources.GetString("showAllRelationshipsTypesCheckBox.ToolTip"));
            this.showAllRelationshipsTypesCheckBox.UseVisualStyleBackColor = true;
            this.showAllRelationshipsTypesCheckBox.CheckedChanged += new System.EventHandler(this.showAllRelationshipsTypesCheckBox_CheckedChanged);
            // 
            // relationshipsTreeListView
            // 
            resources.ApplyResources(this.relationshipsTreeListView, "relationshipsTreeListView");
            this.relationshipsTreeListView.AllowDrop = true;
            this.relationshipsTreeListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.relationshipsColumn});
            treeListViewItemCollectionComparer1.Column = 0;
            treeListViewItemCollectionComparer1.SortOrder = System.Windows.Forms.SortOrder.None;
            this.relationshipsTreeListView.Comparer = treeListViewItemCollectionComparer1;
            this.errorProvider1.SetError(this.relationshipsTreeListView, resources.GetString("relationshipsTreeListView.Error"));
            this.relationshipsTreeListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.errorProvider1.SetIconAlignment(this.relationshipsTreeListView, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("relationshipsTreeListView.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.relationshipsTreeListView, ((int)(resources.GetObject("relationshipsTreeListView.IconPadding"))));
            this.relationshipsTreeListView.MultiSelect = false;
            this.relationshipsTreeListView.Name = "relationshipsTreeListView";
            this.relationshipsTreeListView.SmallImageList = this.categoriesImageList;
            this.relationshipsTreeListView.Sorting = System.Windows.Forms.SortOrder.None;
            this.toolTip1.SetToolTip(this.relationshipsTreeListView, resources.GetString("relationshipsTreeListView.ToolTip"));
            this.relationshipsTreeListView.UseCompatibleStateImageBehavior = false;
            this.relationshipsTreeListView.Click += new System.EventHandler(this.relationshipsTreeListView_Click);
            this.relationshipsTreeListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.relationshipsTreeListView_DragDrop);
            this.relationshipsTreeListView.DragOver += new System.Windows.Forms.DragEventHandler(this.relationshipsTreeListView_DragOver);
            this.relationshipsTreeListView.DoubleClick += new System.EventHandler(this.relationshipsTreeListView_DoubleClick);
            // 
            // relationshipsColumn
            // 
            resources.ApplyResources(this.relationshipsColumn, "relationshipsColumn");
            // 
            // categoriesImageList
            // 
            this.categoriesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("categoriesImageList.ImageStream")));
            this.categoriesImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.categoriesImageList.Images.SetKeyName(0, "Relationship.ico");
            this.categoriesImageList.Images.SetKeyName(1, "Term.ico");
            // 
            // graphicalTabPage
            // 
            resources.ApplyResources(this.graphicalTabPage, "graphicalTabPage");
            this.graphicalTabPage.Controls.Add(this.ucThesaurusDiagram1);
            this.errorProvider1.SetError(this.graphicalTabPage, resources.GetString("graphicalTabPage.Error"));
            this.errorProvider1.SetIconAlignment(this.graphicalTabPage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("graphicalTabPage.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.graphicalTabPage, ((int)(resources.GetObject("graphicalTabPage.IconPadding"))));
            this.graphicalTabPage.Name = "graphicalTabPage";
            this.toolTip1.SetToolTip(this.graphicalTabPage, resources.GetString("graphicalTabPage.ToolTip"));
            this.graphicalTabPage.UseVisualStyleBackColor = true;
            // 
            // ucThesaurusDiagram1
            // 
            resources.ApplyResources(this.ucThesaurusDiagram1, "ucThesaurusDiagram1");
            this.errorProvider1.SetError(this.ucThesaurusDiagram1, resources.GetString("ucThesaurusDiagram1.Error"));
            this.errorProvider1.SetIconAlignment(this.ucThesaurusDiagram1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucThesaurusDiagram1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.ucThesaurusDiagram1, ((int)(resources.GetObject("ucThesaurusDiagram1.IconPadding"))));
            this.ucThesaurusDiagram1.Name = "ucThesaurusDiagram1";
            this.ucThesaurusDiagram1.ShowLegend = false;
            this.toolTip1.SetToolTip(this.ucThesaurusDiagram1, resources.GetString("ucThesaurusDiagram1.ToolTip"));
            // 
            // suggestionstabPage
            // 
            resources.ApplyResources(this.suggestionstabPage, "suggestionstabPage");
            this.suggestionstabPage.Controls.Add(this.RelationshipSuggestionsElementHost);
            this.errorProvider1.SetError(this.suggestionstabPage, resources.GetString("suggestionstabPage.Error"));
            this.errorProvider1.SetIconAlignment(this.suggestionstabPage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("suggestionstabPage.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.suggestionstabPage, ((int)(resources.GetObject("suggestionstabPage.IconPadding"))));
            this.suggestionstabPage.Name = "suggestionstabPage";
            this.toolTip1.SetToolTip(this.suggestionstabPage, resources.GetString("suggestionstabPage.ToolTip"));
            this.suggestionstabPage.UseVisualStyleBackColor = true;
            // 
            // RelationshipSuggestionsElementHost
            // 
            resources.ApplyResources(this.RelationshipSuggestionsElementHost, "RelationshipSuggestionsElementHost");
            this.errorProvider1.SetError(this.RelationshipSuggestionsElementHost, resources.GetString("RelationshipSuggestionsElementHost.Error"));
            this.errorProvider1.SetIconAlignment(this.RelationshipSuggestionsElementHost, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("RelationshipSuggestionsElementHost.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.RelationshipSuggestionsElementHost, ((int)(resources.GetObject("RelationshipSuggestionsElementHost.IconPadding"))));
            this.RelationshipSuggestionsElementHost.Name = "RelationshipSuggestionsElementHost";
            this.toolTip1.SetToolTip(this.RelationshipSuggestionsElementHost, resources.GetString("RelationshipSuggestionsElementHost.ToolTip"));
            this.RelationshipSuggestionsElementHost.Child = this.RelationshipSuggestionsDatagrid;
            // 
            // indexerSuggestionsTagPage
            // 
            resources.ApplyResources(this.indexerSuggestionsTagPage, "indexerSuggestionsTagPage");
            this.indexerSuggestionsTagPage.Controls.Add(this.relationshipSuggestionsByTerm1);
            this.indexerSuggestionsTagPage.Controls.Add(this.showSuggestionsInThesaurusCheckBox);
            this.errorProvider1.SetError(this.indexerSuggestionsTagPage, resources.GetString("indexerSuggestionsTagPage.Error"));
            this.errorProvider1.SetIconAlignment(this.indexerSuggestionsTagPage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("indexerSuggestionsTagPage.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.indexerSuggestionsTagPage, ((int)(resources.GetObject("indexerSuggestionsTagPage.IconPadding"))));
            this.indexerSuggestionsTagPage.Name = "indexerSuggestionsTagPage";
            this.toolTip1.SetToolTip(this.indexerSuggestionsTagPage, resources.GetString("indexerSuggestionsTagPage.ToolTip"));
            this.indexerSuggestionsTagPage.UseVisualStyleBackColor = true;
            // 
            // relationshipSuggestionsByTerm1
            // 
            resources.ApplyResources(this.relationshipSuggestionsByTerm1, "relationshipSuggestionsByTerm1");
            this.errorProvider1.SetError(this.relationshipSuggestionsByTerm1, resources.GetString("relationshipSuggestionsByTerm1.Error"));
            this.errorProvider1.SetIconAlignment(this.relationshipSuggestionsByTerm1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("relationshipSuggestionsByTerm1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.relationshipSuggestionsByTerm1, ((int)(resources.GetObject("relationshipSuggestionsByTerm1.IconPadding"))));
            this.relationshipSuggestionsByTerm1.Name = "relationshipSuggestionsByTerm1";
            this.toolTip1.SetToolTip(this.relationshipSuggestionsByTerm1, resources.GetString("relationshipSuggestionsByTerm1.ToolTip"));
            // 
            // showSuggestionsInThesaurusCheckBox
            // 
            resources.ApplyResources(this.showSuggestionsInThesaurusCheckBox, "showSuggestionsInThesaurusCheckBox");
            this.errorProvider1.SetError(this.showSuggestionsInThesaurusCheckBox, resources.GetString("showSuggestionsInThesaurusCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.showSuggestionsInThesaurusCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("showSuggestionsInThesaurusCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.showSuggestionsInThesaurusCheckBox, ((int)(resources.GetObject("showSuggestionsInThesaurusCheckBox.IconPadding"))));
            this.showSuggestionsInThesaurusCheckBox.Name = "showSuggestionsInThesaurusCheckBox";
            this.toolTip1.SetToolTip(this.showSuggestionsInThesaurusCheckBox, resources.GetString("showSuggestionsInThesaurusCheckBox.ToolTip"));
            this.showSuggestionsInThesaurusCheckBox.UseVisualStyleBackColor = true;
            this.showSuggestionsInThesaurusCheckBox.CheckedChanged += new System.EventHandler(this.showSuggestionsInThesaurusCheckBox_CheckedChanged);
            // 
            // Relationships
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.relationshipsGroupBox);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.MinimumSize = new System.Drawing.Size(324, 338);
            this.Name = "Relationships";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.Relationships_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.relationshipsGroupBox.ResumeLayout(false);
            this.relationshipTabControl.ResumeLayout(false);
            this.allRelationshipsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.relationshipsDataGridView)).EndInit();
            this.relationshipsContextMenuStrip.ResumeLayout(false);
            this.categoryTabPage.ResumeLayout(false);
            this.categoryTabPage.PerformLayout();
            this.graphicalTabPage.ResumeLayout(false);
            this.suggestionstabPage.ResumeLayout(false);
            this.indexerSuggestionsTagPage.ResumeLayout(false);
            this.indexerSuggestionsTagPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox relationshipsGroupBox;
        private System.Windows.Forms.TabControl relationshipTabControl;
        private System.Windows.Forms.TabPage allRelationshipsTabPage;
        private System.Windows.Forms.TabPage categoryTabPage;
        private System.Windows.Forms.TabPage suggestionstabPage;
        private System.Windows.Forms.TabPage graphicalTabPage;
        private System.Windows.Forms.TreeListView relationshipsTreeListView;
        private System.Windows.Forms.ColumnHeader relationshipsColumn;
        private global::Cake.ThesaurusManager.ucThesaurusDiagram ucThesaurusDiagram1;
        private System.Windows.Forms.ImageList categoriesImageList;
        private System.Windows.Forms.ContextMenuStrip relationshipsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addRelationshipToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteRelationshipToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showTheOtherParticipantToolStripMenuItem;
        private System.Windows.Forms.CheckBox showAllRelationshipsTypesCheckBox;
        private System.Windows.Forms.TabPage indexerSuggestionsTagPage;
        private System.Windows.Forms.DataGridView relationshipsDataGridView;
        private RelationshipSuggestionsByTerm relationshipSuggestionsByTerm1;
        private System.Windows.Forms.CheckBox showSuggestionsInThesaurusCheckBox;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unselectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem copyRowDataToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem refreshRelationshipsToolStripMenuItem;
        private System.Windows.Forms.Integration.ElementHost RelationshipSuggestionsElementHost;
        private global::Cake.DomainReuser.Subdomains.Thesaurus.Suggestions.SuggestionsDatagrid RelationshipSuggestionsDatagrid;
        private System.Windows.Forms.DataGridViewImageColumn imageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn relationshipTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn memberColumn;
    }
}
