namespace Cake.DomainReuser.Domain.InferenceRules.Complex
{
    public class ComplexInferencesRules : InferenceRules
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public KnowledgeManager.PL.Patterns.PatternsDatagrid hostedComponent1;

        public ComplexInferencesRules()
        {
            InitializeComponent();

            this.usedAsSubPatternCheckBox.Location = new System.Drawing.Point(this.usedAsSubpatternLabel.Location.X + this.usedAsSubpatternLabel.Width + 6, this.usedAsSubPatternCheckBox.Location.Y);
            this.flagCheckBox.Location = new System.Drawing.Point(this.flagLabel.Location.X + this.flagLabel.Width, this.flagCheckBox.Location.Y);
        }

        public bool Init(DomainReuser.BLL.DataStore dataStore, Cake.Engine.Pattern selectedPattern, bool onlyWizard, bool onlyRelationshipFormalizationsAndOtherInfo, bool onlyMetapropertiesFormalizationsAndOtherInfo)
        {
            return this.Init(dataStore, null, selectedPattern, true, onlyWizard, onlyRelationshipFormalizationsAndOtherInfo, onlyMetapropertiesFormalizationsAndOtherInfo, false, null);
        }
        public bool Init(DomainReuser.BLL.DataStore dataStore, Cake.Engine.Pattern selectedPattern, bool onlyWizard, bool onlyRelationshipFormalizationsAndOtherInfo, bool onlyMetapropertiesFormalizationsAndOtherInfo, bool selector, System.Collections.Generic.HashSet<Cake.Engine.Pattern> selectedPatterns)
        {
            bool ok = this.Init(dataStore, null, selectedPattern, true, onlyWizard, onlyRelationshipFormalizationsAndOtherInfo, onlyMetapropertiesFormalizationsAndOtherInfo, selector, selectedPatterns);

            return ok;
        }

        override protected DomainReuser.BLL.PatternsDataSet.PatternDataTable GetPatternsForDataGridView()
        {
            return dataStore.Patterns.GetComplexPatternsForDataGridView();
        }
        override protected DomainReuser.BLL.PatternsDataSet.PatternDataTable GetPatternsForDataGridView(string description, Cake.Engine.Pattern_Group patternGroup, string textRestriction, Cake.Engine.Term termRestriction, Cake.Engine.Term_Tag termTagRestriction, Cake.Engine.SemanticItem semanticRestriction, bool onlySemanticAndTermTagRestrictions, Cake.Engine.Pattern inferenceRuleRestriction, bool? enabled, bool? indexable, bool? notUsedAsSubPattern, bool? flag, bool? summary, int? greaterThan, int? lowerThan, int? equalsTo, bool? hasRshps, bool? hasExamples)
        {
            return dataStore.Patterns.GetComplexPatternsForDataGridView(description, patternGroup, enabled, indexable, notUsedAsSubPattern, flag, summary, greaterThan, lowerThan, equalsTo);
        }

        public override void Refresh()
        {
            base.Refresh();
        }

        public void Refresh(Cake.Engine.Pattern pattern)
        {
            base.Refresh();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComplexInferencesRules));
            this.hostedComponent1 = this.PatternsDataGrid;
            this.inferenceRulesFiltersGroupBox.SuspendLayout();
            this.retrictionFilterGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // inferenceRulesFiltersGroupBox
            // 
            this.errorProvider1.SetIconAlignment(this.inferenceRulesFiltersGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("inferenceRulesFiltersGroupBox.IconAlignment"))));
            resources.ApplyResources(this.inferenceRulesFiltersGroupBox, "inferenceRulesFiltersGroupBox");
            // 
            // enabledLabel
            // 
            this.errorProvider1.SetIconAlignment(this.enabledLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("enabledLabel.IconAlignment"))));
            resources.ApplyResources(this.enabledLabel, "enabledLabel");
            // 
            // enabledCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.enabledCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("enabledCheckBox.IconAlignment"))));
            resources.ApplyResources(this.enabledCheckBox, "enabledCheckBox");
            // 
            // descriptionTextBox
            // 
            this.errorProvider1.SetIconAlignment(this.descriptionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("descriptionTextBox.IconAlignment"))));
            resources.ApplyResources(this.descriptionTextBox, "descriptionTextBox");
            // 
            // lookUpButton
            // 
            this.errorProvider1.SetIconAlignment(this.lookUpButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lookUpButton.IconAlignment"))));
            resources.ApplyResources(this.lookUpButton, "lookUpButton");
            // 
            // descriptionLabel
            // 
            this.errorProvider1.SetIconAlignment(this.descriptionLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("descriptionLabel.IconAlignment"))));
            // 
            // usedAsSubpatternLabel
            // 
            this.errorProvider1.SetIconAlignment(this.usedAsSubpatternLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("usedAsSubpatternLabel.IconAlignment"))));
            resources.ApplyResources(this.usedAsSubpatternLabel, "usedAsSubpatternLabel");
            // 
            // usedAsSubPatternCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.usedAsSubPatternCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("usedAsSubPatternCheckBox.IconAlignment"))));
            resources.ApplyResources(this.usedAsSubPatternCheckBox, "usedAsSubPatternCheckBox");
            // 
            // indexableFilterLabel
            // 
            this.errorProvider1.SetIconAlignment(this.indexableFilterLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("indexableFilterLabel.IconAlignment"))));
            resources.ApplyResources(this.indexableFilterLabel, "indexableFilterLabel");
            // 
            // indexableCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.indexableCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("indexableCheckBox.IconAlignment"))));
            resources.ApplyResources(this.indexableCheckBox, "indexableCheckBox");
            // 
            // flagLabel
            // 
            this.errorProvider1.SetIconAlignment(this.flagLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("flagLabel.IconAlignment"))));
            resources.ApplyResources(this.flagLabel, "flagLabel");
            // 
            // flagCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.flagCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("flagCheckBox.IconAlignment"))));
            resources.ApplyResources(this.flagCheckBox, "flagCheckBox");
            // 
            // summaryLabel
            // 
            this.errorProvider1.SetIconAlignment(this.summaryLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("summaryLabel.IconAlignment"))));
            resources.ApplyResources(this.summaryLabel, "summaryLabel");
            // 
            // summaryCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.summaryCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("summaryCheckBox.IconAlignment"))));
            resources.ApplyResources(this.summaryCheckBox, "summaryCheckBox");
            // 
            // textRestrictionTextBox
            // 
            this.errorProvider1.SetIconAlignment(this.textRestrictionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textRestrictionTextBox.IconAlignment"))));
            // 
            // retrictionFilterGroupBox
            // 
            this.errorProvider1.SetIconAlignment(this.retrictionFilterGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("retrictionFilterGroupBox.IconAlignment"))));
            resources.ApplyResources(this.retrictionFilterGroupBox, "retrictionFilterGroupBox");
            // 
            // selectInferenceRuleButton
            // 
            this.errorProvider1.SetIconAlignment(this.selectInferenceRuleButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectInferenceRuleButton.IconAlignment"))));
            resources.ApplyResources(this.selectInferenceRuleButton, "selectInferenceRuleButton");
            // 
            // cancelInferenceRuleButton
            // 
            this.errorProvider1.SetIconAlignment(this.cancelInferenceRuleButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelInferenceRuleButton.IconAlignment"))));
            resources.ApplyResources(this.cancelInferenceRuleButton, "cancelInferenceRuleButton");
            // 
            // inferenceRuleRestrictionTextBox
            // 
            this.errorProvider1.SetIconAlignment(this.inferenceRuleRestrictionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("inferenceRuleRestrictionTextBox.IconAlignment"))));
            resources.ApplyResources(this.inferenceRuleRestrictionTextBox, "inferenceRuleRestrictionTextBox");
            // 
            // inferenceRuleRestrictionCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.inferenceRuleRestrictionCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("inferenceRuleRestrictionCheckBox.IconAlignment"))));
            // 
            // selectSemanticButton
            // 
            this.errorProvider1.SetIconAlignment(this.selectSemanticButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectSemanticButton.IconAlignment"))));
            // 
            // cancelSemanticButton
            // 
            this.errorProvider1.SetIconAlignment(this.cancelSemanticButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelSemanticButton.IconAlignment"))));
            // 
            // semanticRestrictionTextBox
            // 
            this.errorProvider1.SetIconAlignment(this.semanticRestrictionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("semanticRestrictionTextBox.IconAlignment"))));
            // 
            // semanticRestrictionCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.semanticRestrictionCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("semanticRestrictionCheckBox.IconAlignment"))));
            // 
            // sematicAndTermTagRestrictionCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.sematicAndTermTagRestrictionCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("sematicAndTermTagRestrictionCheckBox.IconAlignment"))));
            // 
            // textRestrictionCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.textRestrictionCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textRestrictionCheckBox.IconAlignment"))));
            // 
            // selectTermTagButton
            // 
            this.errorProvider1.SetIconAlignment(this.selectTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectTermTagButton.IconAlignment"))));
            resources.ApplyResources(this.selectTermTagButton, "selectTermTagButton");
            // 
            // cancelTermTagButton
            // 
            this.errorProvider1.SetIconAlignment(this.cancelTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelTermTagButton.IconAlignment"))));
            resources.ApplyResources(this.cancelTermTagButton, "cancelTermTagButton");
            // 
            // termTagRestrictionTextBox
            // 
            this.errorProvider1.SetIconAlignment(this.termTagRestrictionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagRestrictionTextBox.IconAlignment"))));
            resources.ApplyResources(this.termTagRestrictionTextBox, "termTagRestrictionTextBox");
            // 
            // termTagRestrictionCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.termTagRestrictionCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagRestrictionCheckBox.IconAlignment"))));
            // 
            // selectTermButton
            // 
            this.errorProvider1.SetIconAlignment(this.selectTermButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectTermButton.IconAlignment"))));
            resources.ApplyResources(this.selectTermButton, "selectTermButton");
            // 
            // cancelTermButton
            // 
            this.errorProvider1.SetIconAlignment(this.cancelTermButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelTermButton.IconAlignment"))));
            resources.ApplyResources(this.cancelTermButton, "cancelTermButton");
            // 
            // termRestrictionTextBox
            // 
            this.errorProvider1.SetIconAlignment(this.termRestrictionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termRestrictionTextBox.IconAlignment"))));
            resources.ApplyResources(this.termRestrictionTextBox, "termRestrictionTextBox");
            // 
            // termRestrictionCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.termRestrictionCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termRestrictionCheckBox.IconAlignment"))));
            // 
            // hasRshpsLabel
            // 
            this.errorProvider1.SetIconAlignment(this.hasRshpsLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("hasRshpsLabel.IconAlignment"))));
            resources.ApplyResources(this.hasRshpsLabel, "hasRshpsLabel");
            // 
            // hasRshpsCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.hasRshpsCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("hasRshpsCheckBox.IconAlignment"))));
            resources.ApplyResources(this.hasRshpsCheckBox, "hasRshpsCheckBox");
            // 
            // hasExamplesLabel
            // 
            this.errorProvider1.SetIconAlignment(this.hasExamplesLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("hasExamplesLabel.IconAlignment"))));
            resources.ApplyResources(this.hasExamplesLabel, "hasExamplesLabel");
            // 
            // hasExamplesCheckBox
            // 
            this.errorProvider1.SetIconAlignment(this.hasExamplesCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("hasExamplesCheckBox.IconAlignment"))));
            resources.ApplyResources(this.hasExamplesCheckBox, "hasExamplesCheckBox");
            // 
            // patternExampleLabel
            // 
            this.errorProvider1.SetIconAlignment(this.patternExampleLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("patternExampleLabel.IconAlignment"))));
            // 
            // selectPatternGroupButton
            // 
            this.errorProvider1.SetIconAlignment(this.selectPatternGroupButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectPatternGroupButton.IconAlignment"))));
            resources.ApplyResources(this.selectPatternGroupButton, "selectPatternGroupButton");
            // 
            // cancelPatternGroupButton
            // 
            this.errorProvider1.SetIconAlignment(this.cancelPatternGroupButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelPatternGroupButton.IconAlignment"))));
            resources.ApplyResources(this.cancelPatternGroupButton, "cancelPatternGroupButton");
            // 
            // patternGroupTextBox
            // 
            this.errorProvider1.SetIconAlignment(this.patternGroupTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("patternGroupTextBox.IconAlignment"))));
            resources.ApplyResources(this.patternGroupTextBox, "patternGroupTextBox");
            // 
            // ElementHost
            // 
            resources.ApplyResources(this.ElementHost, "ElementHost");
            this.ElementHost.Child = this.hostedComponent1;
            // 
            // ComplexInferencesRules
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.Name = "ComplexInferencesRules";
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
