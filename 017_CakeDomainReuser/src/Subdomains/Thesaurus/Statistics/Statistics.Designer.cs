namespace Cake.DomainReuser.Subdomains.Thesaurus.Statistics
{
    partial class Statistics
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Statistics));
            this.statisticsGroupBox = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.numberSuggestionRelationships = new System.Windows.Forms.Label();
            this.labelNumberSuggestionsRelationships = new System.Windows.Forms.Label();
            this.numberSuggestionsTerms = new System.Windows.Forms.Label();
            this.labelNumberSuggestionsTerms = new System.Windows.Forms.Label();
            this.totalConceptosLabel = new System.Windows.Forms.Label();
            this.numberAverangeSynonymsForTerm = new System.Windows.Forms.Label();
            this.numberAverangeRelationshipsForTerm = new System.Windows.Forms.Label();
            this.textTotalConceptosLabel = new System.Windows.Forms.Label();
            this.labelAverangeSynonymsForTerm = new System.Windows.Forms.Label();
            this.labelAverangeRelationshipsForTerm = new System.Windows.Forms.Label();
            this.labelNumberTopTerms = new System.Windows.Forms.Label();
            this.numberTopTerms = new System.Windows.Forms.Label();
            this.numberChildren = new System.Windows.Forms.Label();
            this.labelNumberChildren = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.statisticsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // statisticsGroupBox
            // 
            resources.ApplyResources(this.statisticsGroupBox, "statisticsGroupBox");
            this.statisticsGroupBox.Controls.Add(this.panel2);
            this.statisticsGroupBox.Controls.Add(this.panel1);
            this.statisticsGroupBox.Controls.Add(this.numberSuggestionRelationships);
            this.statisticsGroupBox.Controls.Add(this.labelNumberSuggestionsRelationships);
            this.statisticsGroupBox.Controls.Add(this.numberSuggestionsTerms);
            this.statisticsGroupBox.Controls.Add(this.labelNumberSuggestionsTerms);
            this.statisticsGroupBox.Controls.Add(this.totalConceptosLabel);
            this.statisticsGroupBox.Controls.Add(this.numberAverangeSynonymsForTerm);
            this.statisticsGroupBox.Controls.Add(this.numberAverangeRelationshipsForTerm);
            this.statisticsGroupBox.Controls.Add(this.textTotalConceptosLabel);
            this.statisticsGroupBox.Controls.Add(this.labelAverangeSynonymsForTerm);
            this.statisticsGroupBox.Controls.Add(this.labelAverangeRelationshipsForTerm);
            this.statisticsGroupBox.Controls.Add(this.labelNumberTopTerms);
            this.statisticsGroupBox.Controls.Add(this.numberTopTerms);
            this.statisticsGroupBox.Controls.Add(this.numberChildren);
            this.statisticsGroupBox.Controls.Add(this.labelNumberChildren);
            this.errorProvider1.SetError(this.statisticsGroupBox, resources.GetString("statisticsGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.statisticsGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("statisticsGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.statisticsGroupBox, ((int)(resources.GetObject("statisticsGroupBox.IconPadding"))));
            this.statisticsGroupBox.Name = "statisticsGroupBox";
            this.statisticsGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.statisticsGroupBox, resources.GetString("statisticsGroupBox.ToolTip"));
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider1.SetError(this.panel2, resources.GetString("panel2.Error"));
            this.errorProvider1.SetIconAlignment(this.panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panel2, ((int)(resources.GetObject("panel2.IconPadding"))));
            this.panel2.Name = "panel2";
            this.toolTip1.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider1.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.errorProvider1.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // numberSuggestionRelationships
            // 
            resources.ApplyResources(this.numberSuggestionRelationships, "numberSuggestionRelationships");
            this.errorProvider1.SetError(this.numberSuggestionRelationships, resources.GetString("numberSuggestionRelationships.Error"));
            this.errorProvider1.SetIconAlignment(this.numberSuggestionRelationships, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numberSuggestionRelationships.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.numberSuggestionRelationships, ((int)(resources.GetObject("numberSuggestionRelationships.IconPadding"))));
            this.numberSuggestionRelationships.Name = "numberSuggestionRelationships";
            this.toolTip1.SetToolTip(this.numberSuggestionRelationships, resources.GetString("numberSuggestionRelationships.ToolTip"));
            // 
            // labelNumberSuggestionsRelationships
            // 
            resources.ApplyResources(this.labelNumberSuggestionsRelationships, "labelNumberSuggestionsRelationships");
            this.errorProvider1.SetError(this.labelNumberSuggestionsRelationships, resources.GetString("labelNumberSuggestionsRelationships.Error"));
            this.errorProvider1.SetIconAlignment(this.labelNumberSuggestionsRelationships, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelNumberSuggestionsRelationships.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelNumberSuggestionsRelationships, ((int)(resources.GetObject("labelNumberSuggestionsRelationships.IconPadding"))));
            this.labelNumberSuggestionsRelationships.Name = "labelNumberSuggestionsRelationships";
            this.toolTip1.SetToolTip(this.labelNumberSuggestionsRelationships, resources.GetString("labelNumberSuggestionsRelationships.ToolTip"));
            // 
            // numberSuggestionsTerms
            // 
            resources.ApplyResources(this.numberSuggestionsTerms, "numberSuggestionsTerms");
            this.errorProvider1.SetError(this.numberSuggestionsTerms, resources.GetString("numberSuggestionsTerms.Error"));
            this.errorProvider1.SetIconAlignment(this.numberSuggestionsTerms, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numberSuggestionsTerms.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.numberSuggestionsTerms, ((int)(resources.GetObject("numberSuggestionsTerms.IconPadding"))));
            this.numberSuggestionsTerms.Name = "numberSuggestionsTerms";
            this.toolTip1.SetToolTip(this.numberSuggestionsTerms, resources.GetString("numberSuggestionsTerms.ToolTip"));
            // 
            // labelNumberSuggestionsTerms
            // 
            resources.ApplyResources(this.labelNumberSuggestionsTerms, "labelNumberSuggestionsTerms");
            this.errorProvider1.SetError(this.labelNumberSuggestionsTerms, resources.GetString("labelNumberSuggestionsTerms.Error"));
            this.errorProvider1.SetIconAlignment(this.labelNumberSuggestionsTerms, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelNumberSuggestionsTerms.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelNumberSuggestionsTerms, ((int)(resources.GetObject("labelNumberSuggestionsTerms.IconPadding"))));
            this.labelNumberSuggestionsTerms.Name = "labelNumberSuggestionsTerms";
            this.toolTip1.SetToolTip(this.labelNumberSuggestionsTerms, resources.GetString("labelNumberSuggestionsTerms.ToolTip"));
            // 
            // totalConceptosLabel
            // 
            resources.ApplyResources(this.totalConceptosLabel, "totalConceptosLabel");
            this.errorProvider1.SetError(this.totalConceptosLabel, resources.GetString("totalConceptosLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.totalConceptosLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("totalConceptosLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.totalConceptosLabel, ((int)(resources.GetObject("totalConceptosLabel.IconPadding"))));
            this.totalConceptosLabel.Name = "totalConceptosLabel";
            this.toolTip1.SetToolTip(this.totalConceptosLabel, resources.GetString("totalConceptosLabel.ToolTip"));
            // 
            // numberAverangeSynonymsForTerm
            // 
            resources.ApplyResources(this.numberAverangeSynonymsForTerm, "numberAverangeSynonymsForTerm");
            this.errorProvider1.SetError(this.numberAverangeSynonymsForTerm, resources.GetString("numberAverangeSynonymsForTerm.Error"));
            this.errorProvider1.SetIconAlignment(this.numberAverangeSynonymsForTerm, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numberAverangeSynonymsForTerm.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.numberAverangeSynonymsForTerm, ((int)(resources.GetObject("numberAverangeSynonymsForTerm.IconPadding"))));
            this.numberAverangeSynonymsForTerm.Name = "numberAverangeSynonymsForTerm";
            this.toolTip1.SetToolTip(this.numberAverangeSynonymsForTerm, resources.GetString("numberAverangeSynonymsForTerm.ToolTip"));
            // 
            // numberAverangeRelationshipsForTerm
            // 
            resources.ApplyResources(this.numberAverangeRelationshipsForTerm, "numberAverangeRelationshipsForTerm");
            this.errorProvider1.SetError(this.numberAverangeRelationshipsForTerm, resources.GetString("numberAverangeRelationshipsForTerm.Error"));
            this.errorProvider1.SetIconAlignment(this.numberAverangeRelationshipsForTerm, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numberAverangeRelationshipsForTerm.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.numberAverangeRelationshipsForTerm, ((int)(resources.GetObject("numberAverangeRelationshipsForTerm.IconPadding"))));
            this.numberAverangeRelationshipsForTerm.Name = "numberAverangeRelationshipsForTerm";
            this.toolTip1.SetToolTip(this.numberAverangeRelationshipsForTerm, resources.GetString("numberAverangeRelationshipsForTerm.ToolTip"));
            // 
            // textTotalConceptosLabel
            // 
            resources.ApplyResources(this.textTotalConceptosLabel, "textTotalConceptosLabel");
            this.errorProvider1.SetError(this.textTotalConceptosLabel, resources.GetString("textTotalConceptosLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.textTotalConceptosLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textTotalConceptosLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textTotalConceptosLabel, ((int)(resources.GetObject("textTotalConceptosLabel.IconPadding"))));
            this.textTotalConceptosLabel.Name = "textTotalConceptosLabel";
            this.toolTip1.SetToolTip(this.textTotalConceptosLabel, resources.GetString("textTotalConceptosLabel.ToolTip"));
            // 
            // labelAverangeSynonymsForTerm
            // 
            resources.ApplyResources(this.labelAverangeSynonymsForTerm, "labelAverangeSynonymsForTerm");
            this.errorProvider1.SetError(this.labelAverangeSynonymsForTerm, resources.GetString("labelAverangeSynonymsForTerm.Error"));
            this.errorProvider1.SetIconAlignment(this.labelAverangeSynonymsForTerm, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelAverangeSynonymsForTerm.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelAverangeSynonymsForTerm, ((int)(resources.GetObject("labelAverangeSynonymsForTerm.IconPadding"))));
            this.labelAverangeSynonymsForTerm.Name = "labelAverangeSynonymsForTerm";
            this.toolTip1.SetToolTip(this.labelAverangeSynonymsForTerm, resources.GetString("labelAverangeSynonymsForTerm.ToolTip"));
            // 
            // labelAverangeRelationshipsForTerm
            // 
            resources.ApplyResources(this.labelAverangeRelationshipsForTerm, "labelAverangeRelationshipsForTerm");
            this.errorProvider1.SetError(this.labelAverangeRelationshipsForTerm, resources.GetString("labelAverangeRelationshipsForTerm.Error"));
            this.errorProvider1.SetIconAlignment(this.labelAverangeRelationshipsForTerm, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelAverangeRelationshipsForTerm.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelAverangeRelationshipsForTerm, ((int)(resources.GetObject("labelAverangeRelationshipsForTerm.IconPadding"))));
            this.labelAverangeRelationshipsForTerm.Name = "labelAverangeRelationshipsForTerm";
            this.toolTip1.SetToolTip(this.labelAverangeRelationshipsForTerm, resources.GetString("labelAverangeRelationshipsForTerm.ToolTip"));
            // 
            // labelNumberTopTerms
            // 
            resources.ApplyResources(this.labelNumberTopTerms, "labelNumberTopTerms");
            this.errorProvider1.SetError(this.labelNumberTopTerms, resources.GetString("labelNumberTopTerms.Error"));
            this.errorProvider1.SetIconAlignment(this.labelNumberTopTerms, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelNumberTopTerms.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelNumberTopTerms, ((int)(resources.GetObject("labelNumberTopTerms.IconPadding"))));
            this.labelNumberTopTerms.Name = "labelNumberTopTerms";
            this.toolTip1.SetToolTip(this.labelNumberTopTerms, resources.GetString("labelNumberTopTerms.ToolTip"));
            // 
            // numberTopTerms
            // 
            resources.ApplyResources(this.numberTopTerms, "numberTopTerms");
            this.errorProvider1.SetError(this.numberTopTerms, resources.GetString("numberTopTerms.Error"));
            this.errorProvider1.SetIconAlignment(this.numberTopTerms, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numberTopTerms.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.numberTopTerms, ((int)(resources.GetObject("numberTopTerms.IconPadding"))));
            this.numberTopTerms.Name = "numberTopTerms";
            this.toolTip1.SetToolTip(this.numberTopTerms, resources.GetString("numberTopTerms.ToolTip"));
            // 
            // numberChildren
            // 
            resources.ApplyResources(this.numberChildren, "numberChildren");
            this.errorProvider1.SetError(this.numberChildren, resources.GetString("numberChildren.Error"));
            this.errorProvider1.SetIconAlignment(this.numberChildren, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numberChildren.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.numberChildren, ((int)(resources.GetObject("numberChildren.IconPadding"))));
            this.numberChildren.Name = "numberChildren";
            this.toolTip1.SetToolTip(this.numberChildren, resources.GetString("numberChildren.ToolTip"));
            // 
            // labelNumberChildren
            // 
            resources.ApplyResources(this.labelNumberChildren, "labelNumberChildren");
            this.errorProvider1.SetError(this.labelNumberChildren, resources.GetString("labelNumberChildren.Error"));
            this.errorProvider1.SetIconAlignment(this.labelNumberChildren, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelNumberChildren.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelNumberChildren, ((int)(resources.GetObject("labelNumberChildren.IconPadding"))));
            this.labelNumberChildren.Name = "labelNumberChildren";
            this.toolTip1.SetToolTip(this.labelNumberChildren, resources.GetString("labelNumberChildren.ToolTip"));
            // 
            // Statistics
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statisticsGroupBox);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.MinimumSize = new System.Drawing.Size(368, 318);
            this.Name = "Statistics";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.statisticsGroupBox.ResumeLayout(false);
            this.statisticsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox statisticsGroupBox;
        private System.Windows.Forms.Label numberChildren;
        private System.Windows.Forms.Label labelNumberChildren;
        private System.Windows.Forms.Label totalConceptosLabel;
        private System.Windows.Forms.Label numberAverangeSynonymsForTerm;
        private System.Windows.Forms.Label numberAverangeRelationshipsForTerm;
        private System.Windows.Forms.Label textTotalConceptosLabel;
        private System.Windows.Forms.Label labelAverangeSynonymsForTerm;
        private System.Windows.Forms.Label labelAverangeRelationshipsForTerm;
        private System.Windows.Forms.Label labelNumberTopTerms;
        private System.Windows.Forms.Label numberTopTerms;
        private System.Windows.Forms.Label numberSuggestionsTerms;
        private System.Windows.Forms.Label labelNumberSuggestionsTerms;
        private System.Windows.Forms.Label numberSuggestionRelationships;
        private System.Windows.Forms.Label labelNumberSuggestionsRelationships;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
    }
}
