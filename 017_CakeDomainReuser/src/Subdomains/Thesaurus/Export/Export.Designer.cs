namespace Cake.DomainReuser.Subdomains.Thesaurus.Export
{
    partial class Export
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SaveFileDialog saveFileDialogHtml;
        private System.Windows.Forms.ComboBox topTermComboBox;
        private System.Windows.Forms.Label topTermLabel;
        private System.Windows.Forms.GroupBox reportFormatGroupBox;
        private System.Windows.Forms.Button exportButtonClick;
        private System.Windows.Forms.RadioButton OWLRadioButton;
        private System.Windows.Forms.RadioButton glossaryRadioButton;
        private System.Windows.Forms.RadioButton summarizedGlossaryRadioButton;
        private System.Windows.Forms.RadioButton kwicRadioButton;
        private System.Windows.Forms.RadioButton statisticsRadioButton;
        private System.Windows.Forms.RadioButton kwocRadioButton;
        private System.Windows.Forms.RadioButton indexedHierarchyRadioButton;
        private System.Windows.Forms.RadioButton hierarchyRadioButton;
        private System.Windows.Forms.RadioButton alphabeticalHyperlinkedRadioButton;
        private System.Windows.Forms.RadioButton alphabeticalRadioButton;
        private System.Windows.Forms.SaveFileDialog saveFileDialogHierarchy;
        private System.Windows.Forms.SaveFileDialog saveFileDialogIndexedHierarchy;
        private System.Windows.Forms.SaveFileDialog saveFileDialogAlphabetical;
        private System.Windows.Forms.SaveFileDialog saveFileDialogKwoc;
        private System.Windows.Forms.SaveFileDialog saveFileDialogStatistic;
        private System.Windows.Forms.SaveFileDialog saveFileDialogKwic;
        private System.Windows.Forms.SaveFileDialog saveFileDialogGlossary;
        private System.Windows.Forms.SaveFileDialog saveFileDialogSummarizedGlossary;
        private System.Windows.Forms.SaveFileDialog saveFileDialogOwl;
        private System.Windows.Forms.RadioButton skosRadioButton;
        private System.Windows.Forms.SaveFileDialog saveFileDialogSkosRdfXml;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox infoPictureBox;
        private System.Windows.Forms.PictureBox infoAlphabeticalPictureBox;
        private System.Windows.Forms.PictureBox infoSkosRdfPictureBox;
        private System.Windows.Forms.PictureBox infoAlphabeticalHyperlinkPictureBox;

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
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Export));
            topTermComboBox = new System.Windows.Forms.ComboBox();
            topTermLabel = new System.Windows.Forms.Label();
            reportFormatGroupBox = new System.Windows.Forms.GroupBox();
            infoSkosRdfPictureBox = new System.Windows.Forms.PictureBox();
            infoAlphabeticalHyperlinkPictureBox = new System.Windows.Forms.PictureBox();
            infoAlphabeticalPictureBox = new System.Windows.Forms.PictureBox();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            infoPictureBox = new System.Windows.Forms.PictureBox();
            skosRadioButton = new System.Windows.Forms.RadioButton();
            OWLRadioButton = new System.Windows.Forms.RadioButton();
            glossaryRadioButton = new System.Windows.Forms.RadioButton();
            summarizedGlossaryRadioButton = new System.Windows.Forms.RadioButton();
            kwicRadioButton = new System.Windows.Forms.RadioButton();
            statisticsRadioButton = new System.Windows.Forms.RadioButton();
            kwocRadioButton = new System.Windows.Forms.RadioButton();
            indexedHierarchyRadioButton = new System.Windows.Forms.RadioButton();
            hierarchyRadioButton = new System.Windows.Forms.RadioButton();
            alphabeticalHyperlinkedRadioButton = new System.Windows.Forms.RadioButton();
            alphabeticalRadioButton = new System.Windows.Forms.RadioButton();
            exportButtonClick = new System.Windows.Forms.Button();
            saveFileDialogHtml = new System.Windows.Forms.SaveFileDialog();
            saveFileDialogHierarchy = new System.Windows.Forms.SaveFileDialog();
            saveFileDialogIndexedHierarchy = new System.Windows.Forms.SaveFileDialog();
            saveFileDialogAlphabetical = new System.Windows.Forms.SaveFileDialog();
            saveFileDialogKwoc = new System.Windows.Forms.SaveFileDialog();
            saveFileDialogStatistic = new System.Windows.Forms.SaveFileDialog();
            saveFileDialogKwic = new System.Windows.Forms.SaveFileDialog();
            saveFileDialogGlossary = new System.Windows.Forms.SaveFileDialog();
            saveFileDialogSummarizedGlossary = new System.Windows.Forms.SaveFileDialog();
            saveFileDialogOwl = new System.Windows.Forms.SaveFileDialog();
            saveFileDialogSkosRdfXml = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(errorProvider1)).BeginInit();
            reportFormatGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(infoSkosRdfPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(infoAlphabeticalHyperlinkPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(infoAlphabeticalPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(infoPictureBox)).BeginInit();
            SuspendLayout();
            // 
            // topTermComboBox
            // 
            componentResourceManager.ApplyResources(topTermComboBox, "topTermComboBox");
            topTermComboBox.DisplayMember = "RootTermName";
            topTermComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            topTermComboBox.Name = "topTermComboBox";
            topTermComboBox.ValueMember = "RootTerm";
            topTermComboBox.SelectedIndexChanged += topTermComboBox_SelectedIndexChanged;
            // 
            // topTermLabel
            // 
            componentResourceManager.ApplyResources(topTermLabel, "topTermLabel");
            topTermLabel.Name = "topTermLabel";
            // 
            // reportFormatGroupBox
            // 
            componentResourceManager.ApplyResources(reportFormatGroupBox, "reportFormatGroupBox");
            reportFormatGroupBox.Controls.Add(infoSkosRdfPictureBox);
            reportFormatGroupBox.Controls.Add(infoAlphabeticalHyperlinkPictureBox);
            reportFormatGroupBox.Controls.Add(infoAlphabeticalPictureBox);
            reportFormatGroupBox.Controls.Add(pictureBox1);
            reportFormatGroupBox.Controls.Add(infoPictureBox);
            reportFormatGroupBox.Controls.Add(skosRadioButton);
            reportFormatGroupBox.Controls.Add(OWLRadioButton);
            reportFormatGroupBox.Controls.Add(glossaryRadioButton);
            reportFormatGroupBox.Controls.Add(summarizedGlossaryRadioButton);
            reportFormatGroupBox.Controls.Add(kwicRadioButton);
            reportFormatGroupBox.Controls.Add(statisticsRadioButton);
            reportFormatGroupBox.Controls.Add(kwocRadioButton);
            reportFormatGroupBox.Controls.Add(indexedHierarchyRadioButton);
            reportFormatGroupBox.Controls.Add(hierarchyRadioButton);
            reportFormatGroupBox.Controls.Add(alphabeticalHyperlinkedRadioButton);
            reportFormatGroupBox.Controls.Add(alphabeticalRadioButton);
            reportFormatGroupBox.Name = "reportFormatGroupBox";
            reportFormatGroupBox.TabStop = false;
            // 
            // infoSkosRdfPictureBox
            // 
            infoSkosRdfPictureBox.Image = Cake.DomainReuser.Properties.Resources.Info_16x16;
            componentResourceManager.ApplyResources(infoSkosRdfPictureBox, "infoSkosRdfPictureBox");
            infoSkosRdfPictureBox.Name = "infoSkosRdfPictureBox";
            infoSkosRdfPictureBox.TabStop = false;
            toolTip1.SetToolTip(infoSkosRdfPictureBox, componentResourceManager.GetString("infoSkosRdfPictureBox.ToolTip"));
            // 
            // infoAlphabeticalHyperlinkPictureBox
            // 
            infoAlphabeticalHyperlinkPictureBox.Image = Cake.DomainReuser.Properties.Resources.Info_16x16;
            componentResourceManager.ApplyResources(infoAlphabeticalHyperlinkPictureBox, "infoAlphabeticalHyperlinkPictureBox");
            infoAlphabeticalHyperlinkPictureBox.Name = "infoAlphabeticalHyperlinkPictureBox";
            infoAlphabeticalHyperlinkPictureBox.TabStop = false;
            toolTip1.SetToolTip(infoAlphabeticalHyperlinkPictureBox, componentResourceManager.GetString("infoAlphabeticalHyperlinkPictureBox.ToolTip"));
            // 
            // infoAlphabeticalPictureBox
            // 
            infoAlphabeticalPictureBox.Image = Cake.DomainReuser.Properties.Resources.Info_16x16;
            componentResourceManager.ApplyResources(infoAlphabeticalPictureBox, "infoAlphabeticalPictureBox");
            infoAlphabeticalPictureBox.Name = "infoAlphabeticalPictureBox";
            infoAlphabeticalPictureBox.TabStop = false;
            toolTip1.SetToolTip(infoAlphabeticalPictureBox, componentResourceManager.GetString("infoAlphabeticalPictureBox.ToolTip"));
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Cake.DomainReuser.Properties.Resources.Info_16x16;
            componentResourceManager.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            toolTip1.SetToolTip(pictureBox1, componentResourceManager.GetString("pictureBox1.ToolTip"));
            // 
            // infoPictureBox
            // 
            infoPictureBox.Image = Cake.DomainReuser.Properties.Resources.Info_16x16;
            componentResourceManager.ApplyResources(infoPictureBox, "infoPictureBox");
            infoPictureBox.Name = "infoPictureBox";
            infoPictureBox.TabStop = false;
            toolTip1.SetToolTip(infoPictureBox, componentResourceManager.GetString("infoPictureBox.ToolTip"));
            // 
            // skosRadioButton
            // 
            componentResourceManager.ApplyResources(skosRadioButton, "skosRadioButton");
            skosRadioButton.Name = "skosRadioButton";
            // 
            // OWLRadioButton
            // 
            componentResourceManager.ApplyResources(OWLRadioButton, "OWLRadioButton");
            OWLRadioButton.Name = "OWLRadioButton";
            // 
            // glossaryRadioButton
            // 
            componentResourceManager.ApplyResources(glossaryRadioButton, "glossaryRadioButton");
            glossaryRadioButton.Name = "glossaryRadioButton";
            // 
            // summarizedGlossaryRadioButton
            // 
            componentResourceManager.ApplyResources(summarizedGlossaryRadioButton, "summarizedGlossaryRadioButton");
            summarizedGlossaryRadioButton.Name = "summarizedGlossaryRadioButton";
            // 
            // kwicRadioButton
            // 
            componentResourceManager.ApplyResources(kwicRadioButton, "kwicRadioButton");
            kwicRadioButton.Name = "kwicRadioButton";
            // 
            // statisticsRadioButton
            // 
            componentResourceManager.ApplyResources(statisticsRadioButton, "statisticsRadioButton");
            statisticsRadioButton.Name = "statisticsRadioButton";
            // 
            // kwocRadioButton
            // 
            componentResourceManager.ApplyResources(kwocRadioButton, "kwocRadioButton");
            kwocRadioButton.Name = "kwocRadioButton";
            // 
            // indexedHierarchyRadioButton
            // 
            componentResourceManager.ApplyResources(indexedHierarchyRadioButton, "indexedHierarchyRadioButton");
            indexedHierarchyRadioButton.Name = "indexedHierarchyRadioButton";
            // 
            // hierarchyRadioButton
            // 
            componentResourceManager.ApplyResources(hierarchyRadioButton, "hierarchyRadioButton");
            hierarchyRadioButton.Name = "hierarchyRadioButton";
            // 
            // alphabeticalHyperlinkedRadioButton
            // 
            componentResourceManager.ApplyResources(alphabeticalHyperlinkedRadioButton, "alphabeticalHyperlinkedRadioButton");
            alphabeticalHyperlinkedRadioButton.Name = "alphabeticalHyperlinkedRadioButton";
            // 
            // alphabeticalRadioButton
            // 
            componentResourceManager.ApplyResources(alphabeticalRadioButton, "alphabeticalRadioButton");
            alphabeticalRadioButton.Name = "alphabeticalRadioButton";
            // 
            // exportButtonClick
            // 
            componentResourceManager.ApplyResources(exportButtonClick, "exportButtonClick");
            exportButtonClick.Name = "exportButtonClick";
            exportButtonClick.Click += btnOk_Click;
            // 
            // saveFileDialogHtml
            // 
            componentResourceManager.ApplyResources(saveFileDialogHtml, "saveFileDialogHtml");
            // 
            // saveFileDialogHierarchy
            // 
            componentResourceManager.ApplyResources(saveFileDialogHierarchy, "saveFileDialogHierarchy");
            // 
            // saveFileDialogIndexedHierarchy
            // 
            componentResourceManager.ApplyResources(saveFileDialogIndexedHierarchy, "saveFileDialogIndexedHierarchy");
            // 
            // saveFileDialogAlphabetical
            // 
            componentResourceManager.ApplyResources(saveFileDialogAlphabetical, "saveFileDialogAlphabetical");
            // 
            // saveFileDialogKwoc
            // 
            componentResourceManager.ApplyResources(saveFileDialogKwoc, "saveFileDialogKwoc");
            // 
            // saveFileDialogStatistic
            // 
            componentResourceManager.ApplyResources(saveFileDialogStatistic, "saveFileDialogStatistic");
            // 
            // saveFileDialogKwic
            // 
            componentResourceManager.ApplyResources(saveFileDialogKwic, "saveFileDialogKwic");
            // 
            // saveFileDialogGlossary
            // 
            componentResourceManager.ApplyResources(saveFileDialogGlossary, "saveFileDialogGlossary");
            // 
            // saveFileDialogSummarizedGlossary
            // 
            componentResourceManager.ApplyResources(saveFileDialogSummarizedGlossary, "saveFileDialogSummarizedGlossary");
            // 
            // saveFileDialogOwl
            // 
            componentResourceManager.ApplyResources(saveFileDialogOwl, "saveFileDialogOwl");
            // 
            // saveFileDialogSkosRdfXml
            // 
            componentResourceManager.ApplyResources(saveFileDialogSkosRdfXml, "saveFileDialogSkosRdfXml");
            // 
            // Export
            // 
            componentResourceManager.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(topTermComboBox);
            Controls.Add(topTermLabel);
            Controls.Add(reportFormatGroupBox);
            Controls.Add(exportButtonClick);
            Name = "Export";
            ((System.ComponentModel.ISupportInitialize)(errorProvider1)).EndInit();
            reportFormatGroupBox.ResumeLayout(false);
            reportFormatGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(infoSkosRdfPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(infoAlphabeticalHyperlinkPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(infoAlphabeticalPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(infoPictureBox)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
