using System.ComponentModel;
using System.Windows.Forms;
using KnowledgeManager.PL.Properties;
using System.Drawing;

namespace KnowledgeManager.PL.Terminology
{
    /// <summary>
    /// Controls to find a term and to edit the term data.
    /// </summary>
    partial class TermEditionUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The languages combo box
        /// </summary>
        protected ComboBox languageComboBox;

        /// <summary>
        /// The language label
        /// </summary>
        protected Label languageLabel;

        /// <summary>
        /// The relationship type text box
        /// </summary>
        protected TextBox relationshipTypeTextBox;

        /// <summary>
        /// The Select term tag button
        /// </summary>
        protected Button selectTermTagButton;
        /// <summary>
        /// The cancel term tag button
        /// </summary>
        protected Button cancelTermTagButton;
        /// <summary>
        /// The term tag text box
        /// </summary>
        protected TextBox termTagTextBox;
        /// <summary>
        /// The grammatical type label
        /// </summary>
        protected Label grammaticalLabel;
        /// <summary>
        /// The term type label
        /// </summary>
        protected Label termTagLabel;

        /// <summary>
        /// The number combo box
        /// </summary>
        protected ComboBox numberComboBox;
        /// <summary>
        /// The number label
        /// </summary>
        protected Label numberLabel;

        /// <summary>
        /// The gender combo box
        /// </summary>
        protected ComboBox genderComboBox;

        /// <summary>
        /// The gender label
        /// </summary>
        protected Label genderLabel;

        /// <summary>
        /// The changes gender check box
        /// </summary>
        protected CheckBox changesGenderCheckBox;

        /// <summary>
        /// The changes number check box
        /// </summary>
        protected CheckBox changesNumberCheckBox;

        /// <summary>
        /// The DF numeric up down
        /// </summary>
        protected NumericUpDown DFNumericUpDown;
        /// <summary>
        /// The df label
        /// </summary>
        protected Label DFLabel;

        /// <summary>
        /// The app base corpus numeric up down
        /// </summary>
        protected NumericUpDown appBaseCorpusNumericUpDown;
        /// <summary>
        /// The app BASE corpus label
        /// </summary>
        protected Label appBaseCorpusLabel;
        /// <summary>
        /// The TF numeric up down
        /// </summary>
        protected NumericUpDown TFNumericUpDown;
        /// <summary>
        /// The tfx DF numeric up down
        /// </summary>
        protected NumericUpDown TFxDFNumericUpDown;
        /// <summary>
        /// The TF label
        /// </summary>
        protected Label TFLabel;
        /// <summary>
        /// The tfx DF label
        /// </summary>
        protected Label TFxDFLabel;

        /// <summary>
        /// The scope note text box
        /// </summary>
        protected TextBox scopeNoteTextBox;
        /// <summary>
        /// The history note text box
        /// </summary>
        protected TextBox historyNoteTextBox;
        /// <summary>
        /// The sources text box
        /// </summary>
        protected TextBox sourcesTextBox;
        /// <summary>
        /// The classification code text box
        /// </summary>
        protected TextBox classificationCodeTextBox;

        /// <summary>
        /// The scope note label
        /// </summary>
        protected Label scopeNoteLabel;
        /// <summary>
        /// The history note label
        /// </summary>
        protected Label historyNoteLabel;
        /// <summary>
        /// The sources label
        /// </summary>
        protected Label sourcesLabel;
        /// <summary>
        /// The classification code label
        /// </summary>
        protected Label classificationCodeLabel;

        /// <summary>
        /// The synchronizes check box
        /// </summary>
        protected CheckBox synchronizesCheckBox;
        /// <summary>
        /// The flag1 check box
        /// </summary>
        protected CheckBox flag1CheckBox;
        /// <summary>
        /// The flag2 check box
        /// </summary>
        protected CheckBox flag2CheckBox;
        /// <summary>
        /// The flag3 check box
        /// </summary>
        protected CheckBox flag3CheckBox;
        /// <summary>
        /// The revised check box
        /// </summary>
        protected CheckBox revisedCheckBox;
        /// <summary>
        /// The Select relationship type button
        /// </summary>
        protected Button selectRelationshipTypeButton;
        /// <summary>
        /// The cancel relationship type button
        /// </summary>
        protected Button cancelRelationshipTypeButton;

        /// <summary>
        /// The clusters label
        /// </summary>
        protected Label clustersLabel;
        /// <summary>
        /// The element host1
        /// </summary>
        protected System.Windows.Forms.Integration.ElementHost elementHost1;
        /// <summary>
        /// The term clusters datagrid1
        /// </summary>
        protected TermClustersDatagrid termClustersDatagrid1;
        /// <summary>
        /// The syntactic semantic group box
        /// </summary>
        protected GroupBox syntacticSemanticGroupBox;
        /// <summary>
        /// The statistics group box
        /// </summary>
        protected GroupBox statisticsGroupBox;
        /// <summary>
        /// The management group box
        /// </summary>
        protected GroupBox managementGroupBox;
        /// <summary>
        /// The document information group box
        /// </summary>
        protected GroupBox documentInformationGroupBox;
        /// <summary>
        /// The tab control1
        /// </summary>
        protected TabControl tabControl1;
        /// <summary>
        /// The tab page1
        /// </summary>
        protected TabPage tabPage1;
        /// <summary>
        /// The tab page2
        /// </summary>
        protected TabPage tabPage2;
        /// <summary>
        /// The relationships data grid view
        /// </summary>
        protected DataGridView relationshipsDataGridView;
        /// <summary>
        /// The relationships counter number label
        /// </summary>
        private Label relationshipsCounterNumberLabel;
        /// <summary>
        /// The relationship counter label
        /// </summary>
        private Label relationshipCounterLabel;
        /// <summary>
        /// The image column
        /// </summary>
        private DataGridViewImageColumn imageColumn;
        /// <summary>
        /// The relationship type column
        /// </summary>
        private DataGridViewTextBoxColumn relationshipTypeColumn;
        /// <summary>
        /// The member column
        /// </summary>
        private DataGridViewTextBoxColumn memberColumn;
        /// <summary>
        /// The SCM relationships context menu strip
        /// </summary>
        private ContextMenuStrip SCMRelationshipsContextMenuStrip;

        /// <summary>
        /// The select all tool strip menu item
        /// </summary>
        private ToolStripMenuItem selectAllToolStripMenuItem;
        /// <summary>
        /// The unselect all tool strip menu item
        /// </summary>
        private ToolStripMenuItem unselectAllToolStripMenuItem;
        /// <summary>
        /// The tool strip separator1
        /// </summary>
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// The copy row data to clipboard tool strip menu item
        /// </summary>
        private ToolStripMenuItem copyRowDataToClipboardToolStripMenuItem;


        /// <summary>
        /// Cleans up any resources being used.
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TermEditionUserControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.languageComboBox = new System.Windows.Forms.ComboBox();
            this.languageLabel = new System.Windows.Forms.Label();
            this.relationshipTypeTextBox = new System.Windows.Forms.TextBox();
            this.selectTermTagButton = new System.Windows.Forms.Button();
            this.cancelTermTagButton = new System.Windows.Forms.Button();
            this.termTagTextBox = new System.Windows.Forms.TextBox();
            this.grammaticalLabel = new System.Windows.Forms.Label();
            this.termTagLabel = new System.Windows.Forms.Label();
            this.numberComboBox = new System.Windows.Forms.ComboBox();
            this.numberLabel = new System.Windows.Forms.Label();
            this.genderComboBox = new System.Windows.Forms.ComboBox();
            this.genderLabel = new System.Windows.Forms.Label();
            this.changesGenderCheckBox = new System.Windows.Forms.CheckBox();
            this.changesNumberCheckBox = new System.Windows.Forms.CheckBox();
            this.DFNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.appBaseCorpusNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.DFLabel = new System.Windows.Forms.Label();
            this.appBaseCorpusLabel = new System.Windows.Forms.Label();
            this.TFNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.TFxDFNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.TFLabel = new System.Windows.Forms.Label();
            this.TFxDFLabel = new System.Windows.Forms.Label();
            this.scopeNoteTextBox = new System.Windows.Forms.TextBox();
            this.historyNoteTextBox = new System.Windows.Forms.TextBox();
            this.sourcesTextBox = new System.Windows.Forms.TextBox();
            this.classificationCodeTextBox = new System.Windows.Forms.TextBox();
            this.scopeNoteLabel = new System.Windows.Forms.Label();
            this.historyNoteLabel = new System.Windows.Forms.Label();
            this.sourcesLabel = new System.Windows.Forms.Label();
            this.classificationCodeLabel = new System.Windows.Forms.Label();
            this.synchronizesCheckBox = new System.Windows.Forms.CheckBox();
            this.flag1CheckBox = new System.Windows.Forms.CheckBox();
            this.flag2CheckBox = new System.Windows.Forms.CheckBox();
            this.flag3CheckBox = new System.Windows.Forms.CheckBox();
            this.revisedCheckBox = new System.Windows.Forms.CheckBox();
            this.selectRelationshipTypeButton = new System.Windows.Forms.Button();
            this.cancelRelationshipTypeButton = new System.Windows.Forms.Button();
            this.clustersLabel = new System.Windows.Forms.Label();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.termClustersDatagrid1 = new TermClustersDatagrid();
            this.syntacticSemanticGroupBox = new System.Windows.Forms.GroupBox();
            this.statisticsGroupBox = new System.Windows.Forms.GroupBox();
            this.managementGroupBox = new System.Windows.Forms.GroupBox();
            this.documentInformationGroupBox = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.relationshipsCounterNumberLabel = new System.Windows.Forms.Label();
            this.relationshipCounterLabel = new System.Windows.Forms.Label();
            this.relationshipsDataGridView = new System.Windows.Forms.DataGridView();
            this.imageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.relationshipTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SCMRelationshipsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.copyRowDataToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DFNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appBaseCorpusNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TFNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TFxDFNumericUpDown)).BeginInit();
            this.syntacticSemanticGroupBox.SuspendLayout();
            this.statisticsGroupBox.SuspendLayout();
            this.managementGroupBox.SuspendLayout();
            this.documentInformationGroupBox.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.relationshipsDataGridView)).BeginInit();
            this.SCMRelationshipsContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // languageComboBox
            // 
            resources.ApplyResources(this.languageComboBox, "languageComboBox");
            this.languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.languageComboBox, resources.GetString("languageComboBox.Error"));
            this.languageComboBox.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.languageComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("languageComboBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.languageComboBox, ((int)(resources.GetObject("languageComboBox.IconPadding"))));
            this.languageComboBox.Name = "languageComboBox";
            this.toolTip1.SetToolTip(this.languageComboBox, resources.GetString("languageComboBox.ToolTip"));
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
            // relationshipTypeTextBox
            // 
            resources.ApplyResources(this.relationshipTypeTextBox, "relationshipTypeTextBox");
            this.relationshipTypeTextBox.BackColor = global::KnowledgeManager.PL.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.relationshipTypeTextBox, resources.GetString("relationshipTypeTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.relationshipTypeTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("relationshipTypeTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.relationshipTypeTextBox, ((int)(resources.GetObject("relationshipTypeTextBox.IconPadding"))));
            this.relationshipTypeTextBox.Name = "relationshipTypeTextBox";
            this.relationshipTypeTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.relationshipTypeTextBox, resources.GetString("relationshipTypeTextBox.ToolTip"));
            this.relationshipTypeTextBox.Click += new System.EventHandler(this.semanticTextBox_Click);
            this.relationshipTypeTextBox.Enter += new System.EventHandler(this.semanticTextBox_Enter);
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
            // termTagTextBox
            // 
            resources.ApplyResources(this.termTagTextBox, "termTagTextBox");
            this.termTagTextBox.BackColor = global::KnowledgeManager.PL.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.termTagTextBox, resources.GetString("termTagTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.termTagTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termTagTextBox, ((int)(resources.GetObject("termTagTextBox.IconPadding"))));
            this.termTagTextBox.Name = "termTagTextBox";
            this.termTagTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.termTagTextBox, resources.GetString("termTagTextBox.ToolTip"));
            this.termTagTextBox.Click += new System.EventHandler(this.termTagTextBox_Click);
            this.termTagTextBox.Enter += new System.EventHandler(this.termTagTextBox_Enter);
            // 
            // grammaticalLabel
            // 
            resources.ApplyResources(this.grammaticalLabel, "grammaticalLabel");
            this.errorProvider1.SetError(this.grammaticalLabel, resources.GetString("grammaticalLabel.Error"));
            this.grammaticalLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.grammaticalLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grammaticalLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.grammaticalLabel, ((int)(resources.GetObject("grammaticalLabel.IconPadding"))));
            this.grammaticalLabel.Name = "grammaticalLabel";
            this.toolTip1.SetToolTip(this.grammaticalLabel, resources.GetString("grammaticalLabel.ToolTip"));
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
            // numberComboBox
            // 
            resources.ApplyResources(this.numberComboBox, "numberComboBox");
            this.numberComboBox.DisplayMember = "IdSourceNumber";
            this.numberComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.numberComboBox, resources.GetString("numberComboBox.Error"));
            this.numberComboBox.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.numberComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numberComboBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.numberComboBox, ((int)(resources.GetObject("numberComboBox.IconPadding"))));
            this.numberComboBox.Name = "numberComboBox";
            this.toolTip1.SetToolTip(this.numberComboBox, resources.GetString("numberComboBox.ToolTip"));
            this.numberComboBox.ValueMember = "SourceNumber";
            // 
            // numberLabel
            // 
            resources.ApplyResources(this.numberLabel, "numberLabel");
            this.errorProvider1.SetError(this.numberLabel, resources.GetString("numberLabel.Error"));
            this.numberLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.numberLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numberLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.numberLabel, ((int)(resources.GetObject("numberLabel.IconPadding"))));
            this.numberLabel.Name = "numberLabel";
            this.toolTip1.SetToolTip(this.numberLabel, resources.GetString("numberLabel.ToolTip"));
            // 
            // genderComboBox
            // 
            resources.ApplyResources(this.genderComboBox, "genderComboBox");
            this.genderComboBox.DisplayMember = "IdSourceNumber";
            this.genderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.genderComboBox, resources.GetString("genderComboBox.Error"));
            this.genderComboBox.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.genderComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("genderComboBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.genderComboBox, ((int)(resources.GetObject("genderComboBox.IconPadding"))));
            this.genderComboBox.Name = "genderComboBox";
            this.toolTip1.SetToolTip(this.genderComboBox, resources.GetString("genderComboBox.ToolTip"));
            this.genderComboBox.ValueMember = "SourceNumber";
            // 
            // genderLabel
            // 
            resources.ApplyResources(this.genderLabel, "genderLabel");
            this.errorProvider1.SetError(this.genderLabel, resources.GetString("genderLabel.Error"));
            this.genderLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.genderLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("genderLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.genderLabel, ((int)(resources.GetObject("genderLabel.IconPadding"))));
            this.genderLabel.Name = "genderLabel";
            this.toolTip1.SetToolTip(this.genderLabel, resources.GetString("genderLabel.ToolTip"));
            // 
            // changesGenderCheckBox
            // 
            resources.ApplyResources(this.changesGenderCheckBox, "changesGenderCheckBox");
            this.changesGenderCheckBox.Checked = true;
            this.changesGenderCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.errorProvider1.SetError(this.changesGenderCheckBox, resources.GetString("changesGenderCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.changesGenderCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("changesGenderCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.changesGenderCheckBox, ((int)(resources.GetObject("changesGenderCheckBox.IconPadding"))));
            this.changesGenderCheckBox.Name = "changesGenderCheckBox";
            this.toolTip1.SetToolTip(this.changesGenderCheckBox, resources.GetString("changesGenderCheckBox.ToolTip"));
            this.changesGenderCheckBox.UseVisualStyleBackColor = true;
            // 
            // changesNumberCheckBox
            // 
            resources.ApplyResources(this.changesNumberCheckBox, "changesNumberCheckBox");
            this.changesNumberCheckBox.Checked = true;
            this.changesNumberCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.errorProvider1.SetError(this.changesNumberCheckBox, resources.GetString("changesNumberCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.changesNumberCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("changesNumberCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.changesNumberCheckBox, ((int)(resources.GetObject("changesNumberCheckBox.IconPadding"))));
            this.changesNumberCheckBox.Name = "changesNumberCheckBox";
            this.toolTip1.SetToolTip(this.changesNumberCheckBox, resources.GetString("changesNumberCheckBox.ToolTip"));
            this.changesNumberCheckBox.UseVisualStyleBackColor = true;
            // 
            // DFNumericUpDown
            // 
            resources.ApplyResources(this.DFNumericUpDown, "DFNumericUpDown");
            this.DFNumericUpDown.DecimalPlaces = 6;
            this.errorProvider1.SetError(this.DFNumericUpDown, resources.GetString("DFNumericUpDown.Error"));
            this.errorProvider1.SetIconAlignment(this.DFNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("DFNumericUpDown.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.DFNumericUpDown, ((int)(resources.GetObject("DFNumericUpDown.IconPadding"))));
            this.DFNumericUpDown.Increment = new decimal(new int[] {
            0,
            0,
            0,
            393216});
            this.DFNumericUpDown.Name = "DFNumericUpDown";
            this.DFNumericUpDown.ReadOnly = true;
            this.toolTip1.SetToolTip(this.DFNumericUpDown, resources.GetString("DFNumericUpDown.ToolTip"));
            // 
            // appBaseCorpusNumericUpDown
            // 
            resources.ApplyResources(this.appBaseCorpusNumericUpDown, "appBaseCorpusNumericUpDown");
            this.errorProvider1.SetError(this.appBaseCorpusNumericUpDown, resources.GetString("appBaseCorpusNumericUpDown.Error"));
            this.errorProvider1.SetIconAlignment(this.appBaseCorpusNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("appBaseCorpusNumericUpDown.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.appBaseCorpusNumericUpDown, ((int)(resources.GetObject("appBaseCorpusNumericUpDown.IconPadding"))));
            this.appBaseCorpusNumericUpDown.Name = "appBaseCorpusNumericUpDown";
            this.toolTip1.SetToolTip(this.appBaseCorpusNumericUpDown, resources.GetString("appBaseCorpusNumericUpDown.ToolTip"));
            // 
            // DFLabel
            // 
            resources.ApplyResources(this.DFLabel, "DFLabel");
            this.errorProvider1.SetError(this.DFLabel, resources.GetString("DFLabel.Error"));
            this.DFLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.DFLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("DFLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.DFLabel, ((int)(resources.GetObject("DFLabel.IconPadding"))));
            this.DFLabel.Name = "DFLabel";
            this.toolTip1.SetToolTip(this.DFLabel, resources.GetString("DFLabel.ToolTip"));
            // 
            // appBaseCorpusLabel
            // 
            resources.ApplyResources(this.appBaseCorpusLabel, "appBaseCorpusLabel");
            this.errorProvider1.SetError(this.appBaseCorpusLabel, resources.GetString("appBaseCorpusLabel.Error"));
            this.appBaseCorpusLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.appBaseCorpusLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("appBaseCorpusLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.appBaseCorpusLabel, ((int)(resources.GetObject("appBaseCorpusLabel.IconPadding"))));
            this.appBaseCorpusLabel.Name = "appBaseCorpusLabel";
            this.toolTip1.SetToolTip(this.appBaseCorpusLabel, resources.GetString("appBaseCorpusLabel.ToolTip"));
            // 
            // TFNumericUpDown
            // 
            resources.ApplyResources(this.TFNumericUpDown, "TFNumericUpDown");
            this.TFNumericUpDown.DecimalPlaces = 6;
            this.errorProvider1.SetError(this.TFNumericUpDown, resources.GetString("TFNumericUpDown.Error"));
            this.errorProvider1.SetIconAlignment(this.TFNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("TFNumericUpDown.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.TFNumericUpDown, ((int)(resources.GetObject("TFNumericUpDown.IconPadding"))));
            this.TFNumericUpDown.Increment = new decimal(new int[] {
            0,
            0,
            0,
            393216});
            this.TFNumericUpDown.Name = "TFNumericUpDown";
            this.TFNumericUpDown.ReadOnly = true;
            this.toolTip1.SetToolTip(this.TFNumericUpDown, resources.GetString("TFNumericUpDown.ToolTip"));
            // 
            // TFxDFNumericUpDown
            // 
            resources.ApplyResources(this.TFxDFNumericUpDown, "TFxDFNumericUpDown");
            this.TFxDFNumericUpDown.DecimalPlaces = 6;
            this.errorProvider1.SetError(this.TFxDFNumericUpDown, resources.GetString("TFxDFNumericUpDown.Error"));
            this.errorProvider1.SetIconAlignment(this.TFxDFNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("TFxDFNumericUpDown.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.TFxDFNumericUpDown, ((int)(resources.GetObject("TFxDFNumericUpDown.IconPadding"))));
            this.TFxDFNumericUpDown.Increment = new decimal(new int[] {
            0,
            0,
            0,
            393216});
            this.TFxDFNumericUpDown.Name = "TFxDFNumericUpDown";
            this.TFxDFNumericUpDown.ReadOnly = true;
            this.toolTip1.SetToolTip(this.TFxDFNumericUpDown, resources.GetString("TFxDFNumericUpDown.ToolTip"));
            // 
            // TFLabel
            // 
            resources.ApplyResources(this.TFLabel, "TFLabel");
            this.errorProvider1.SetError(this.TFLabel, resources.GetString("TFLabel.Error"));
            this.TFLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.TFLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("TFLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.TFLabel, ((int)(resources.GetObject("TFLabel.IconPadding"))));
            this.TFLabel.Name = "TFLabel";
            this.toolTip1.SetToolTip(this.TFLabel, resources.GetString("TFLabel.ToolTip"));
            // 
            // TFxDFLabel
            // 
            resources.ApplyResources(this.TFxDFLabel, "TFxDFLabel");
            this.errorProvider1.SetError(this.TFxDFLabel, resources.GetString("TFxDFLabel.Error"));
            this.TFxDFLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.TFxDFLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("TFxDFLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.TFxDFLabel, ((int)(resources.GetObject("TFxDFLabel.IconPadding"))));
            this.TFxDFLabel.Name = "TFxDFLabel";
            this.toolTip1.SetToolTip(this.TFxDFLabel, resources.GetString("TFxDFLabel.ToolTip"));
            // 
            // scopeNoteTextBox
            // 
            this.scopeNoteTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.scopeNoteTextBox, "scopeNoteTextBox");
            this.errorProvider1.SetError(this.scopeNoteTextBox, resources.GetString("scopeNoteTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.scopeNoteTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("scopeNoteTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.scopeNoteTextBox, ((int)(resources.GetObject("scopeNoteTextBox.IconPadding"))));
            this.scopeNoteTextBox.Name = "scopeNoteTextBox";
            this.toolTip1.SetToolTip(this.scopeNoteTextBox, resources.GetString("scopeNoteTextBox.ToolTip"));
            // 
            // historyNoteTextBox
            // 
            this.historyNoteTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.historyNoteTextBox, "historyNoteTextBox");
            this.errorProvider1.SetError(this.historyNoteTextBox, resources.GetString("historyNoteTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.historyNoteTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("historyNoteTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.historyNoteTextBox, ((int)(resources.GetObject("historyNoteTextBox.IconPadding"))));
            this.historyNoteTextBox.Name = "historyNoteTextBox";
            this.toolTip1.SetToolTip(this.historyNoteTextBox, resources.GetString("historyNoteTextBox.ToolTip"));
            // 
            // sourcesTextBox
            // 
            this.sourcesTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.sourcesTextBox, "sourcesTextBox");
            this.errorProvider1.SetError(this.sourcesTextBox, resources.GetString("sourcesTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.sourcesTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("sourcesTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.sourcesTextBox, ((int)(resources.GetObject("sourcesTextBox.IconPadding"))));
            this.sourcesTextBox.Name = "sourcesTextBox";
            this.toolTip1.SetToolTip(this.sourcesTextBox, resources.GetString("sourcesTextBox.ToolTip"));
            // 
            // classificationCodeTextBox
            // 
            resources.ApplyResources(this.classificationCodeTextBox, "classificationCodeTextBox");
            this.errorProvider1.SetError(this.classificationCodeTextBox, resources.GetString("classificationCodeTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.classificationCodeTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("classificationCodeTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.classificationCodeTextBox, ((int)(resources.GetObject("classificationCodeTextBox.IconPadding"))));
            this.classificationCodeTextBox.Name = "classificationCodeTextBox";
            this.toolTip1.SetToolTip(this.classificationCodeTextBox, resources.GetString("classificationCodeTextBox.ToolTip"));
            // 
            // scopeNoteLabel
            // 
            resources.ApplyResources(this.scopeNoteLabel, "scopeNoteLabel");
            this.errorProvider1.SetError(this.scopeNoteLabel, resources.GetString("scopeNoteLabel.Error"));
            this.scopeNoteLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.scopeNoteLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("scopeNoteLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.scopeNoteLabel, ((int)(resources.GetObject("scopeNoteLabel.IconPadding"))));
            this.scopeNoteLabel.Name = "scopeNoteLabel";
            this.toolTip1.SetToolTip(this.scopeNoteLabel, resources.GetString("scopeNoteLabel.ToolTip"));
            // 
            // historyNoteLabel
            // 
            resources.ApplyResources(this.historyNoteLabel, "historyNoteLabel");
            this.errorProvider1.SetError(this.historyNoteLabel, resources.GetString("historyNoteLabel.Error"));
            this.historyNoteLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.historyNoteLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("historyNoteLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.historyNoteLabel, ((int)(resources.GetObject("historyNoteLabel.IconPadding"))));
            this.historyNoteLabel.Name = "historyNoteLabel";
            this.toolTip1.SetToolTip(this.historyNoteLabel, resources.GetString("historyNoteLabel.ToolTip"));
            // 
            // sourcesLabel
            // 
            resources.ApplyResources(this.sourcesLabel, "sourcesLabel");
            this.errorProvider1.SetError(this.sourcesLabel, resources.GetString("sourcesLabel.Error"));
            this.sourcesLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.sourcesLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("sourcesLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.sourcesLabel, ((int)(resources.GetObject("sourcesLabel.IconPadding"))));
            this.sourcesLabel.Name = "sourcesLabel";
            this.toolTip1.SetToolTip(this.sourcesLabel, resources.GetString("sourcesLabel.ToolTip"));
            // 
            // classificationCodeLabel
            // 
            resources.ApplyResources(this.classificationCodeLabel, "classificationCodeLabel");
            this.errorProvider1.SetError(this.classificationCodeLabel, resources.GetString("classificationCodeLabel.Error"));
            this.classificationCodeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.classificationCodeLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("classificationCodeLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.classificationCodeLabel, ((int)(resources.GetObject("classificationCodeLabel.IconPadding"))));
            this.classificationCodeLabel.Name = "classificationCodeLabel";
            this.toolTip1.SetToolTip(this.classificationCodeLabel, resources.GetString("classificationCodeLabel.ToolTip"));
            // 
            // synchronizesCheckBox
            // 
            resources.ApplyResources(this.synchronizesCheckBox, "synchronizesCheckBox");
            this.synchronizesCheckBox.Checked = true;
            this.synchronizesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.errorProvider1.SetError(this.synchronizesCheckBox, resources.GetString("synchronizesCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.synchronizesCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("synchronizesCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.synchronizesCheckBox, ((int)(resources.GetObject("synchronizesCheckBox.IconPadding"))));
            this.synchronizesCheckBox.Name = "synchronizesCheckBox";
            this.toolTip1.SetToolTip(this.synchronizesCheckBox, resources.GetString("synchronizesCheckBox.ToolTip"));
            this.synchronizesCheckBox.UseVisualStyleBackColor = true;
            // 
            // flag1CheckBox
            // 
            resources.ApplyResources(this.flag1CheckBox, "flag1CheckBox");
            this.errorProvider1.SetError(this.flag1CheckBox, resources.GetString("flag1CheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.flag1CheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("flag1CheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.flag1CheckBox, ((int)(resources.GetObject("flag1CheckBox.IconPadding"))));
            this.flag1CheckBox.Name = "flag1CheckBox";
            this.toolTip1.SetToolTip(this.flag1CheckBox, resources.GetString("flag1CheckBox.ToolTip"));
            this.flag1CheckBox.UseVisualStyleBackColor = true;
            // 
            // flag2CheckBox
            // 
            resources.ApplyResources(this.flag2CheckBox, "flag2CheckBox");
            this.errorProvider1.SetError(this.flag2CheckBox, resources.GetString("flag2CheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.flag2CheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("flag2CheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.flag2CheckBox, ((int)(resources.GetObject("flag2CheckBox.IconPadding"))));
            this.flag2CheckBox.Name = "flag2CheckBox";
            this.toolTip1.SetToolTip(this.flag2CheckBox, resources.GetString("flag2CheckBox.ToolTip"));
            this.flag2CheckBox.UseVisualStyleBackColor = true;
            // 
            // flag3CheckBox
            // 
            resources.ApplyResources(this.flag3CheckBox, "flag3CheckBox");
            this.errorProvider1.SetError(this.flag3CheckBox, resources.GetString("flag3CheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.flag3CheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("flag3CheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.flag3CheckBox, ((int)(resources.GetObject("flag3CheckBox.IconPadding"))));
            this.flag3CheckBox.Name = "flag3CheckBox";
            this.toolTip1.SetToolTip(this.flag3CheckBox, resources.GetString("flag3CheckBox.ToolTip"));
            this.flag3CheckBox.UseVisualStyleBackColor = true;
            // 
            // revisedCheckBox
            // 
            resources.ApplyResources(this.revisedCheckBox, "revisedCheckBox");
            this.errorProvider1.SetError(this.revisedCheckBox, resources.GetString("revisedCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.revisedCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("revisedCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.revisedCheckBox, ((int)(resources.GetObject("revisedCheckBox.IconPadding"))));
            this.revisedCheckBox.Name = "revisedCheckBox";
            this.toolTip1.SetToolTip(this.revisedCheckBox, resources.GetString("revisedCheckBox.ToolTip"));
            this.revisedCheckBox.UseVisualStyleBackColor = true;
            // 
            // selectRelationshipTypeButton
            // 
            resources.ApplyResources(this.selectRelationshipTypeButton, "selectRelationshipTypeButton");
            this.errorProvider1.SetError(this.selectRelationshipTypeButton, resources.GetString("selectRelationshipTypeButton.Error"));
            this.errorProvider1.SetIconAlignment(this.selectRelationshipTypeButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectRelationshipTypeButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.selectRelationshipTypeButton, ((int)(resources.GetObject("selectRelationshipTypeButton.IconPadding"))));
            this.selectRelationshipTypeButton.Name = "selectRelationshipTypeButton";
            this.toolTip1.SetToolTip(this.selectRelationshipTypeButton, resources.GetString("selectRelationshipTypeButton.ToolTip"));
            this.selectRelationshipTypeButton.UseVisualStyleBackColor = true;
            this.selectRelationshipTypeButton.Click += new System.EventHandler(this.selectRelationshipTypeButton_Click);
            // 
            // cancelRelationshipTypeButton
            // 
            resources.ApplyResources(this.cancelRelationshipTypeButton, "cancelRelationshipTypeButton");
            this.errorProvider1.SetError(this.cancelRelationshipTypeButton, resources.GetString("cancelRelationshipTypeButton.Error"));
            this.errorProvider1.SetIconAlignment(this.cancelRelationshipTypeButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelRelationshipTypeButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cancelRelationshipTypeButton, ((int)(resources.GetObject("cancelRelationshipTypeButton.IconPadding"))));
            this.cancelRelationshipTypeButton.Name = "cancelRelationshipTypeButton";
            this.toolTip1.SetToolTip(this.cancelRelationshipTypeButton, resources.GetString("cancelRelationshipTypeButton.ToolTip"));
            this.cancelRelationshipTypeButton.UseVisualStyleBackColor = true;
            this.cancelRelationshipTypeButton.Click += new System.EventHandler(this.cancelRelationshipTypeButton_Click);
            // 
            // clustersLabel
            // 
            resources.ApplyResources(this.clustersLabel, "clustersLabel");
            this.errorProvider1.SetError(this.clustersLabel, resources.GetString("clustersLabel.Error"));
            this.clustersLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.clustersLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("clustersLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.clustersLabel, ((int)(resources.GetObject("clustersLabel.IconPadding"))));
            this.clustersLabel.Name = "clustersLabel";
            this.toolTip1.SetToolTip(this.clustersLabel, resources.GetString("clustersLabel.ToolTip"));
            // 
            // elementHost1
            // 
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.errorProvider1.SetError(this.elementHost1, resources.GetString("elementHost1.Error"));
            this.elementHost1.ForeColor = System.Drawing.Color.Transparent;
            this.errorProvider1.SetIconAlignment(this.elementHost1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("elementHost1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.elementHost1, ((int)(resources.GetObject("elementHost1.IconPadding"))));
            this.elementHost1.Name = "elementHost1";
            this.toolTip1.SetToolTip(this.elementHost1, resources.GetString("elementHost1.ToolTip"));
            this.elementHost1.Child = this.termClustersDatagrid1;
            // 
            // syntacticSemanticGroupBox
            // 
            resources.ApplyResources(this.syntacticSemanticGroupBox, "syntacticSemanticGroupBox");
            this.syntacticSemanticGroupBox.Controls.Add(this.changesNumberCheckBox);
            this.syntacticSemanticGroupBox.Controls.Add(this.elementHost1);
            this.syntacticSemanticGroupBox.Controls.Add(this.termTagLabel);
            this.syntacticSemanticGroupBox.Controls.Add(this.clustersLabel);
            this.syntacticSemanticGroupBox.Controls.Add(this.grammaticalLabel);
            this.syntacticSemanticGroupBox.Controls.Add(this.selectRelationshipTypeButton);
            this.syntacticSemanticGroupBox.Controls.Add(this.termTagTextBox);
            this.syntacticSemanticGroupBox.Controls.Add(this.cancelRelationshipTypeButton);
            this.syntacticSemanticGroupBox.Controls.Add(this.cancelTermTagButton);
            this.syntacticSemanticGroupBox.Controls.Add(this.selectTermTagButton);
            this.syntacticSemanticGroupBox.Controls.Add(this.relationshipTypeTextBox);
            this.syntacticSemanticGroupBox.Controls.Add(this.languageLabel);
            this.syntacticSemanticGroupBox.Controls.Add(this.languageComboBox);
            this.syntacticSemanticGroupBox.Controls.Add(this.numberLabel);
            this.syntacticSemanticGroupBox.Controls.Add(this.numberComboBox);
            this.syntacticSemanticGroupBox.Controls.Add(this.genderLabel);
            this.syntacticSemanticGroupBox.Controls.Add(this.genderComboBox);
            this.syntacticSemanticGroupBox.Controls.Add(this.changesGenderCheckBox);
            this.errorProvider1.SetError(this.syntacticSemanticGroupBox, resources.GetString("syntacticSemanticGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.syntacticSemanticGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("syntacticSemanticGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.syntacticSemanticGroupBox, ((int)(resources.GetObject("syntacticSemanticGroupBox.IconPadding"))));
            this.syntacticSemanticGroupBox.Name = "syntacticSemanticGroupBox";
            this.syntacticSemanticGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.syntacticSemanticGroupBox, resources.GetString("syntacticSemanticGroupBox.ToolTip"));
            // 
            // statisticsGroupBox
            // 
            resources.ApplyResources(this.statisticsGroupBox, "statisticsGroupBox");
            this.statisticsGroupBox.Controls.Add(this.TFxDFNumericUpDown);
            this.statisticsGroupBox.Controls.Add(this.DFLabel);
            this.statisticsGroupBox.Controls.Add(this.appBaseCorpusNumericUpDown);
            this.statisticsGroupBox.Controls.Add(this.DFNumericUpDown);
            this.statisticsGroupBox.Controls.Add(this.TFxDFLabel);
            this.statisticsGroupBox.Controls.Add(this.TFLabel);
            this.statisticsGroupBox.Controls.Add(this.TFNumericUpDown);
            this.statisticsGroupBox.Controls.Add(this.appBaseCorpusLabel);
            this.errorProvider1.SetError(this.statisticsGroupBox, resources.GetString("statisticsGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.statisticsGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("statisticsGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.statisticsGroupBox, ((int)(resources.GetObject("statisticsGroupBox.IconPadding"))));
            this.statisticsGroupBox.Name = "statisticsGroupBox";
            this.statisticsGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.statisticsGroupBox, resources.GetString("statisticsGroupBox.ToolTip"));
            // 
            // managementGroupBox
            // 
            resources.ApplyResources(this.managementGroupBox, "managementGroupBox");
            this.managementGroupBox.Controls.Add(this.revisedCheckBox);
            this.managementGroupBox.Controls.Add(this.flag1CheckBox);
            this.managementGroupBox.Controls.Add(this.flag2CheckBox);
            this.managementGroupBox.Controls.Add(this.flag3CheckBox);
            this.managementGroupBox.Controls.Add(this.synchronizesCheckBox);
            this.errorProvider1.SetError(this.managementGroupBox, resources.GetString("managementGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.managementGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("managementGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.managementGroupBox, ((int)(resources.GetObject("managementGroupBox.IconPadding"))));
            this.managementGroupBox.Name = "managementGroupBox";
            this.managementGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.managementGroupBox, resources.GetString("managementGroupBox.ToolTip"));
            // 
            // documentInformationGroupBox
            // 
            resources.ApplyResources(this.documentInformationGroupBox, "documentInformationGroupBox");
            this.documentInformationGroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.documentInformationGroupBox.Controls.Add(this.scopeNoteTextBox);
            this.documentInformationGroupBox.Controls.Add(this.scopeNoteLabel);
            this.documentInformationGroupBox.Controls.Add(this.classificationCodeLabel);
            this.documentInformationGroupBox.Controls.Add(this.classificationCodeTextBox);
            this.documentInformationGroupBox.Controls.Add(this.sourcesLabel);
            this.documentInformationGroupBox.Controls.Add(this.historyNoteTextBox);
            this.documentInformationGroupBox.Controls.Add(this.historyNoteLabel);
            this.documentInformationGroupBox.Controls.Add(this.sourcesTextBox);
            this.errorProvider1.SetError(this.documentInformationGroupBox, resources.GetString("documentInformationGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.documentInformationGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("documentInformationGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.documentInformationGroupBox, ((int)(resources.GetObject("documentInformationGroupBox.IconPadding"))));
            this.documentInformationGroupBox.Name = "documentInformationGroupBox";
            this.documentInformationGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.documentInformationGroupBox, resources.GetString("documentInformationGroupBox.ToolTip"));
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.errorProvider1.SetError(this.tabControl1, resources.GetString("tabControl1.Error"));
            this.errorProvider1.SetIconAlignment(this.tabControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControl1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.tabControl1, ((int)(resources.GetObject("tabControl1.IconPadding"))));
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.toolTip1.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.Add(this.documentInformationGroupBox);
            this.errorProvider1.SetError(this.tabPage1, resources.GetString("tabPage1.Error"));
            this.errorProvider1.SetIconAlignment(this.tabPage1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.tabPage1, ((int)(resources.GetObject("tabPage1.IconPadding"))));
            this.tabPage1.Name = "tabPage1";
            this.toolTip1.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip"));
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.BackColor = System.Drawing.Color.Transparent;
            this.tabPage2.Controls.Add(this.relationshipsCounterNumberLabel);
            this.tabPage2.Controls.Add(this.relationshipCounterLabel);
            this.tabPage2.Controls.Add(this.relationshipsDataGridView);
            this.errorProvider1.SetError(this.tabPage2, resources.GetString("tabPage2.Error"));
            this.errorProvider1.SetIconAlignment(this.tabPage2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.tabPage2, ((int)(resources.GetObject("tabPage2.IconPadding"))));
            this.tabPage2.Name = "tabPage2";
            this.toolTip1.SetToolTip(this.tabPage2, resources.GetString("tabPage2.ToolTip"));
            // 
            // relationshipsCounterNumberLabel
            // 
            resources.ApplyResources(this.relationshipsCounterNumberLabel, "relationshipsCounterNumberLabel");
            this.errorProvider1.SetError(this.relationshipsCounterNumberLabel, resources.GetString("relationshipsCounterNumberLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.relationshipsCounterNumberLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("relationshipsCounterNumberLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.relationshipsCounterNumberLabel, ((int)(resources.GetObject("relationshipsCounterNumberLabel.IconPadding"))));
            this.relationshipsCounterNumberLabel.Name = "relationshipsCounterNumberLabel";
            this.toolTip1.SetToolTip(this.relationshipsCounterNumberLabel, resources.GetString("relationshipsCounterNumberLabel.ToolTip"));
            // 
            // relationshipCounterLabel
            // 
            resources.ApplyResources(this.relationshipCounterLabel, "relationshipCounterLabel");
            this.errorProvider1.SetError(this.relationshipCounterLabel, resources.GetString("relationshipCounterLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.relationshipCounterLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("relationshipCounterLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.relationshipCounterLabel, ((int)(resources.GetObject("relationshipCounterLabel.IconPadding"))));
            this.relationshipCounterLabel.Name = "relationshipCounterLabel";
            this.toolTip1.SetToolTip(this.relationshipCounterLabel, resources.GetString("relationshipCounterLabel.ToolTip"));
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
            this.relationshipsDataGridView.ContextMenuStrip = this.SCMRelationshipsContextMenuStrip;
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
            this.relationshipsDataGridView.VirtualMode = true;
            this.relationshipsDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.relationshipsDataGridView_CellMouseDown);
            this.relationshipsDataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.relationshipsDataGridView_CellValueNeeded);
            this.relationshipsDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.relationshipsDataGridView_ColumnHeaderMouseClick);
            // 
            // imageColumn
            // 
            this.imageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.imageColumn.FillWeight = 1F;
            resources.ApplyResources(this.imageColumn, "imageColumn");
            this.imageColumn.Image = ((System.Drawing.Image)(resources.GetObject("imageColumn.Image")));
            this.imageColumn.Name = "imageColumn";
            this.imageColumn.ReadOnly = true;
            this.imageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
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
            // SCMRelationshipsContextMenuStrip
            // 
            resources.ApplyResources(this.SCMRelationshipsContextMenuStrip, "SCMRelationshipsContextMenuStrip");
            this.errorProvider1.SetError(this.SCMRelationshipsContextMenuStrip, resources.GetString("SCMRelationshipsContextMenuStrip.Error"));
            this.errorProvider1.SetIconAlignment(this.SCMRelationshipsContextMenuStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("SCMRelationshipsContextMenuStrip.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.SCMRelationshipsContextMenuStrip, ((int)(resources.GetObject("SCMRelationshipsContextMenuStrip.IconPadding"))));
            this.SCMRelationshipsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectAllToolStripMenuItem,
            this.unselectAllToolStripMenuItem,
            this.toolStripSeparator1,
            this.copyRowDataToClipboardToolStripMenuItem});
            this.SCMRelationshipsContextMenuStrip.Name = "contextMenuStrip1";
            this.toolTip1.SetToolTip(this.SCMRelationshipsContextMenuStrip, resources.GetString("SCMRelationshipsContextMenuStrip.ToolTip"));
            // 
            // selectAllToolStripMenuItem
            // 
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Image = global::KnowledgeManager.PL.Properties.Resources.select_all32;
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // unselectAllToolStripMenuItem
            // 
            resources.ApplyResources(this.unselectAllToolStripMenuItem, "unselectAllToolStripMenuItem");
            this.unselectAllToolStripMenuItem.Image = global::KnowledgeManager.PL.Properties.Resources.unselect_all32;
            this.unselectAllToolStripMenuItem.Name = "unselectAllToolStripMenuItem";
            this.unselectAllToolStripMenuItem.Click += new System.EventHandler(this.unselectAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // copyRowDataToClipboardToolStripMenuItem
            // 
            resources.ApplyResources(this.copyRowDataToClipboardToolStripMenuItem, "copyRowDataToClipboardToolStripMenuItem");
            this.copyRowDataToClipboardToolStripMenuItem.Image = global::KnowledgeManager.PL.Properties.Resources.CopyImage;
            this.copyRowDataToClipboardToolStripMenuItem.Name = "copyRowDataToClipboardToolStripMenuItem";
            this.copyRowDataToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyRowDataToClipboardToolStripMenuItem_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.managementGroupBox);
            this.Controls.Add(this.statisticsGroupBox);
            this.Controls.Add(this.syntacticSemanticGroupBox);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "TermEditionUserControl";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DFNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appBaseCorpusNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TFNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TFxDFNumericUpDown)).EndInit();
            this.syntacticSemanticGroupBox.ResumeLayout(false);
            this.syntacticSemanticGroupBox.PerformLayout();
            this.statisticsGroupBox.ResumeLayout(false);
            this.statisticsGroupBox.PerformLayout();
            this.managementGroupBox.ResumeLayout(false);
            this.managementGroupBox.PerformLayout();
            this.documentInformationGroupBox.ResumeLayout(false);
            this.documentInformationGroupBox.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.relationshipsDataGridView)).EndInit();
            this.SCMRelationshipsContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
