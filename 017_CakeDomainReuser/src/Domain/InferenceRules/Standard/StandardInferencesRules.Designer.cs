namespace Cake.DomainReuser.Domain.InferenceRules.Standard
{
    public class StandardInferencesRules : InferenceRules
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Collections.Generic.HashSet<Cake.Engine.Pattern> SelectPatterns { get { return SelectedPatterns; } }

        public StandardInferencesRules()
        {
            InitializeComponent();
        }

        public bool Init(DomainReuser.BLL.DataStore dataStore, FluentRibbonKnowledgeMANAGERMenu fluentMenuControl, Cake.Engine.Pattern selectedPattern, bool onlyWizard, bool onlyRelationshipFormalizationsAndOtherInfo, bool onlyMetapropertiesFormalizationsAndOtherInfo)
        {
            return this.Init(dataStore, fluentMenuControl, selectedPattern, false, onlyWizard, onlyRelationshipFormalizationsAndOtherInfo, onlyMetapropertiesFormalizationsAndOtherInfo, false, null);
        }
        public bool Init(DomainReuser.BLL.DataStore dataStore, FluentRibbonKnowledgeMANAGERMenu fluentMenuControl, Cake.Engine.Pattern selectedPattern, bool onlyWizard, bool onlyRelationshipFormalizationsAndOtherInfo, bool onlyMetapropertiesFormalizationsAndOtherInfo, bool selector, System.Collections.Generic.HashSet<Cake.Engine.Pattern> selectedPatterns)
        {
            bool ok = this.Init(dataStore, fluentMenuControl, selectedPattern, false, onlyWizard, onlyRelationshipFormalizationsAndOtherInfo, onlyMetapropertiesFormalizationsAndOtherInfo, selector, selectedPatterns);

            return ok;
        }

        public override void Refresh()
        {
            base.Refresh();
        }

        public void Refresh(Cake.Engine.Pattern pattern)
        {
            base.Refresh();

            this.OnUpdateObservableCollectionAfterAddingANewPattern(pattern);
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandardInferencesRules));
            this.inferenceRulesFiltersGroupBox.SuspendLayout();
            this.retrictionFilterGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // inferenceRulesFiltersGroupBox
            // 
            this.errorProvider1.SetIconAlignment(this.inferenceRulesFiltersGroupBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // enabledLabel
            // 
            this.errorProvider1.SetIconAlignment(this.enabledLabel, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // enabledCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.enabledCheckBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // descriptionTextBox
            // 
            this.errorProvider1.SetIconAlignment(this.descriptionTextBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // lookUpButton
            // 
            this.errorProvider1.SetIconAlignment(this.lookUpButton, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // descriptionLabel
            // 
            this.errorProvider1.SetIconAlignment(this.descriptionLabel, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // usedAsSubpatternLabel
            // 
            this.errorProvider1.SetIconAlignment(this.usedAsSubpatternLabel, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // usedAsSubPatternCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.usedAsSubPatternCheckBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // indexableFilterLabel
            // 
            this.errorProvider1.SetIconAlignment(this.indexableFilterLabel, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // indexableCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.indexableCheckBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // flagLabel
            // 
            this.errorProvider1.SetIconAlignment(this.flagLabel, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // flagCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.flagCheckBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // summaryLabel
            // 
            this.errorProvider1.SetIconAlignment(this.summaryLabel, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // summaryCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.summaryCheckBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // textRestrictionTextBox
            // 
            this.errorProvider1.SetIconAlignment(this.textRestrictionTextBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // retrictionFilterGroupBox
            // 
            this.errorProvider1.SetIconAlignment(this.retrictionFilterGroupBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // selectInferenceRuleButton
            // 
            this.errorProvider1.SetIconAlignment(this.selectInferenceRuleButton, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.selectInferenceRuleButton.Image = ((System.Drawing.Image)(resources.GetObject("selectInferenceRuleButton.Image")));
            this.selectInferenceRuleButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cancelInferenceRuleButton
            // 
            this.errorProvider1.SetIconAlignment(this.cancelInferenceRuleButton, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.cancelInferenceRuleButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelInferenceRuleButton.Image")));
            // 
            // inferenceRuleRestrictionTextBox
            // 
            this.errorProvider1.SetIconAlignment(this.inferenceRuleRestrictionTextBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // inferenceRuleRestrictionCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.inferenceRuleRestrictionCheckBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // selectSemanticButton
            // 
            this.errorProvider1.SetIconAlignment(this.selectSemanticButton, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.selectSemanticButton.Image = global::Cake.DomainReuser.Properties.Resources.search;
            this.selectSemanticButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cancelSemanticButton
            // 
            this.errorProvider1.SetIconAlignment(this.cancelSemanticButton, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.cancelSemanticButton.Image = global::Cake.DomainReuser.Properties.Resources.delete_16;
            // 
            // semanticRestrictionTextBox
            // 
            this.errorProvider1.SetIconAlignment(this.semanticRestrictionTextBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // semanticRestrictionCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.semanticRestrictionCheckBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // sematicAndTermTagRestrictionCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.sematicAndTermTagRestrictionCheckBox, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            // 
            // textRestrictionCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.textRestrictionCheckBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // selectTermTagButton
            // 
            this.errorProvider1.SetIconAlignment(this.selectTermTagButton, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.selectTermTagButton.Image = ((System.Drawing.Image)(resources.GetObject("selectTermTagButton.Image")));
            this.selectTermTagButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cancelTermTagButton
            // 
            this.errorProvider1.SetIconAlignment(this.cancelTermTagButton, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.cancelTermTagButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelTermTagButton.Image")));
            // 
            // termTagRestrictionTextBox
            // 
            this.errorProvider1.SetIconAlignment(this.termTagRestrictionTextBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // termTagRestrictionCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.termTagRestrictionCheckBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // selectTermButton
            // 
            this.errorProvider1.SetIconAlignment(this.selectTermButton, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.selectTermButton.Image = ((System.Drawing.Image)(resources.GetObject("selectTermButton.Image")));
            this.selectTermButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cancelTermButton
            // 
            this.errorProvider1.SetIconAlignment(this.cancelTermButton, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.cancelTermButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelTermButton.Image")));
            // 
            // termRestrictionTextBox
            // 
            this.errorProvider1.SetIconAlignment(this.termRestrictionTextBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // termRestrictionCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.termRestrictionCheckBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // hasRshpsLabel
            // 
            this.errorProvider1.SetIconAlignment(this.hasRshpsLabel, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // hasRshpsCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.hasRshpsCheckBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // hasExamplesLabel
            // 
            this.errorProvider1.SetIconAlignment(this.hasExamplesLabel, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // hasExamplesCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.hasExamplesCheckBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // patternExampleLabel
            // 
            this.errorProvider1.SetIconAlignment(this.patternExampleLabel, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // selectPatternGroupButton
            // 
            this.errorProvider1.SetIconAlignment(this.selectPatternGroupButton, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.selectPatternGroupButton.Image = ((System.Drawing.Image)(resources.GetObject("selectPatternGroupButton.Image")));
            this.selectPatternGroupButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cancelPatternGroupButton
            // 
            this.errorProvider1.SetIconAlignment(this.cancelPatternGroupButton, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.cancelPatternGroupButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelPatternGroupButton.Image")));
            // 
            // patternGroupTextBox
            // 
            this.errorProvider1.SetIconAlignment(this.patternGroupTextBox, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            // 
            // StandardInferencesRules
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.errorProvider1.SetIconAlignment(this, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.Name = "StandardInferencesRules";
            this.inferenceRulesFiltersGroupBox.ResumeLayout(false);
            this.inferenceRulesFiltersGroupBox.PerformLayout();
            this.retrictionFilterGroupBox.ResumeLayout(false);
            this.retrictionFilterGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
