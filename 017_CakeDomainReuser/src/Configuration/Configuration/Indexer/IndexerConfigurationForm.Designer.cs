namespace Cake.DomainReuser.Configuration.Configuration.Indexer
{
    public partial class IndexerConfigurationForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Metodo para admitir el Diseñador. No se puede modificar
        /// el contenido del metodo con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndexerConfigurationForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            this.postProcess_InferenceRuleGroupsSplitContainer = new System.Windows.Forms.SplitContainer();
            this.postProcess_InferenceRuleGroupPropertyDataGridView = new System.Windows.Forms.DataGridView();
            this.configurationOptionNameTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.postProcess_InferenceRuleGroupsDataGridView = new System.Windows.Forms.DataGridView();
            this.boilerPlateGroupImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.inferenceRuleGroupIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.inferenceRuleNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.inferenceRuleGroupsMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewInferenceRuleGroupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteInferenceRuleGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.copyRowDataToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.phraseIdentificationTabPage = new System.Windows.Forms.TabPage();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ignoreStopwordsHelpLabel = new System.Windows.Forms.Label();
            this.ignoreStopwordsCheckBox = new System.Windows.Forms.CheckBox();
            this.termTagTermTagCancelTermTagButton = new System.Windows.Forms.Button();
            this.termTagTermTagSelectTermTagButton = new System.Windows.Forms.Button();
            this.ofPrepositionTermTagTextBox = new System.Windows.Forms.TextBox();
            this.termTagTitleLabel = new System.Windows.Forms.Label();
            this.indexerConfigurationTabControl = new System.Windows.Forms.TabControl();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.maxFileSizeForLoggingNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxFileSizeForLoggingLabel = new System.Windows.Forms.Label();
            this.logTypeLabel = new System.Windows.Forms.Label();
            this.logTypeComboBox = new System.Windows.Forms.ComboBox();
            this.maxWordLengthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxWordLengthLabel = new System.Windows.Forms.Label();
            this.tokenizationTabPage = new System.Windows.Forms.TabPage();
            this.automaticSuggestionGenerationGroupBox = new System.Windows.Forms.GroupBox();
            this.automaticGenerateSuggestionsFromIdentificationRulesCheckBox = new System.Windows.Forms.CheckBox();
            this.enableDetectionOfCompoundTermsInASingleWordClustercheckBox = new System.Windows.Forms.CheckBox();
            this.tokenizationGroupBox = new System.Windows.Forms.GroupBox();
            this.numAffixesToRemoveFromCompoundTermsLabel = new System.Windows.Forms.Label();
            this.validAffixesInACompoundTermsInASingleWordClusterLabel = new System.Windows.Forms.Label();
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.validIntermediateAffixesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addAffixToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editAffixToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAffixToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.validIntermediateAffixToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllRowsAffixesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllRowsAffixesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.validIntermediateAffixToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.copySelectedRowsAffixesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.validIntermediateAffixToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshAffixesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelClusterButton = new System.Windows.Forms.Button();
            this.selectClustersButton = new System.Windows.Forms.Button();
            this.compoundTermsInASingleWordClusterTextBox = new System.Windows.Forms.TextBox();
            this.compoundTermsInASingleWordClusterLabel = new System.Windows.Forms.Label();
            this.misspellingGroupBox = new System.Windows.Forms.GroupBox();
            this.misspellingSeparatorsResetButton = new System.Windows.Forms.Button();
            this.misspellingSeparatorsTextBox = new System.Windows.Forms.TextBox();
            this.runMisSpellingIterativelyCheckBox = new System.Windows.Forms.CheckBox();
            this.misspellingSeparatorsLabel = new System.Windows.Forms.Label();
            this.preTokenizationGroupBox = new System.Windows.Forms.GroupBox();
            this.symbolsBeforeERResetButton = new System.Windows.Forms.Button();
            this.symbolsBeforeERTextBox = new System.Windows.Forms.TextBox();
            this.separatorsBeforeEntitiesRecognitionLabel = new System.Windows.Forms.Label();
            this.runPreProcessRegExpIterativelyCheckBox = new System.Windows.Forms.CheckBox();
            this.normalizationTabPage = new System.Windows.Forms.TabPage();
            this.removeAccentsCheckBox = new System.Windows.Forms.CheckBox();
            this.linkPrefixesOutputWithSufixesInputCheckBox = new System.Windows.Forms.CheckBox();
            this.spellCheckerGroupBox = new System.Windows.Forms.GroupBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.runBeforeNormalizationCheckBox = new System.Windows.Forms.CheckBox();
            this.cancelFileButton = new System.Windows.Forms.Button();
            this.selectFileButton = new System.Windows.Forms.Button();
            this.minimunWFSNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxDistanceBetweenWordsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.minimumLengthSimilarityNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.minimumPercentageGramsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.runAfterClarificationCheckBox = new System.Windows.Forms.CheckBox();
            this.nGramNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.dictionaryPathTextBox = new System.Windows.Forms.TextBox();
            this.dictionaryPathLabel = new System.Windows.Forms.Label();
            this.minimunWFSLabel = new System.Windows.Forms.Label();
            this.minimumPercentageGramsLabel = new System.Windows.Forms.Label();
            this.minimumLengthSimilarityLabel = new System.Windows.Forms.Label();
            this.maxDistanceBetweenWordsLabel = new System.Windows.Forms.Label();
            this.nGramLabel = new System.Windows.Forms.Label();
            this.minWordLengthToApplyNormalizationNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.minWordLengthToApplyNormalizationLabel = new System.Windows.Forms.Label();
            this.useNounNormalizationRulesForAdjectivesCheckBox = new System.Windows.Forms.CheckBox();
            this.normalizeAgainstPreviousUnclassifiedTermsCheckBox = new System.Windows.Forms.CheckBox();
            this.normalization_TypeOfSearchLabel = new System.Windows.Forms.Label();
            this.typeOfSearchComboBox = new System.Windows.Forms.ComboBox();
            this.dontNormalizeIfInputIsInVobabularyCheckBox = new System.Windows.Forms.CheckBox();
            this.acceptOnlyCandidatesThatExistInBDCheckBox = new System.Windows.Forms.CheckBox();
            this.runPrefixesCheckBox = new System.Windows.Forms.CheckBox();
            this.runNormalizerPostProcessCheckBox = new System.Windows.Forms.CheckBox();
            this.clarificationTabPage = new System.Windows.Forms.TabPage();
            this.launchAllRulesThatGenerateUnclassifiedTermsLabel = new System.Windows.Forms.Label();
            this.launchAllRulesThatGenerateUnclassifiedTermsCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.disambiguationNoteLabel = new System.Windows.Forms.Label();
            this.testButton = new System.Windows.Forms.Button();
            this.useSemanticDisambiguationLabel = new System.Windows.Forms.Label();
            this.methodNameTextBox = new System.Windows.Forms.TextBox();
            this.useSemanticDisambiguationCheckBox = new System.Windows.Forms.CheckBox();
            this.methodNameLabel = new System.Windows.Forms.Label();
            this.classNameTextBox = new System.Windows.Forms.TextBox();
            this.classNameLabel = new System.Windows.Forms.Label();
            this.assemblyNameTextBox = new System.Windows.Forms.TextBox();
            this.assemblyNameLabel = new System.Windows.Forms.Label();
            this.wordsToNumbersTabPage = new System.Windows.Forms.TabPage();
            this.wordToNumbersModuleEnabledAfterPhraseIdentificatorCheckBox = new System.Windows.Forms.CheckBox();
            this.wordsToNumbersTextLabel = new System.Windows.Forms.Label();
            this.wordsToNumbersCreateAbcsButton = new System.Windows.Forms.Button();
            this.wordsToNumbersInformationLabel = new System.Windows.Forms.Label();
            this.wordToNumbersModuleEnabledBeforePhraseIdentificatorCheckBox = new System.Windows.Forms.CheckBox();
            this.patternsIdentificationTabPage = new System.Windows.Forms.TabPage();
            this.noPatternsIdentificationOptionsLabel = new System.Windows.Forms.Label();
            this.formalizationTabPage = new System.Windows.Forms.TabPage();
            this.generateOccurrencesForCompoundTermsCheckbox = new System.Windows.Forms.CheckBox();
            this.termRelTypeVsPatternRelTypeCheckBox = new System.Windows.Forms.CheckBox();
            this.generateMetasCheckBox = new System.Windows.Forms.CheckBox();
            this.generateOccurrencesCheckBox = new System.Windows.Forms.CheckBox();
            this.generateRshpCheckBox = new System.Windows.Forms.CheckBox();
            this.enableComplexPatternsAtDocumentLevelCheckBox = new System.Windows.Forms.CheckBox();
            this.enableComplexPatternsAtParagraphLevelCheckBox = new System.Windows.Forms.CheckBox();
            this.onlyRSHPsForComplexPatternsCheckbox = new System.Windows.Forms.CheckBox();
            this.formalizationValidTermTagsGroupBox = new System.Windows.Forms.GroupBox();
            this.infoPictureBox = new System.Windows.Forms.PictureBox();
            this.noteLabel = new System.Windows.Forms.Label();
            this.formalizationNumValidTermTagsLabel = new System.Windows.Forms.Label();
            this.termTagsDataGridView = new System.Windows.Forms.DataGridView();
            this.formalizationAcceptedTermTagsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formalizationToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.resetTermTagsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formalizationToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllTermTagsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.useGenericDatesInsteadOfDatesCheckBox = new System.Windows.Forms.CheckBox();
            this.ClassifiableTagslabel = new System.Windows.Forms.Label();
            this.useGenericNumbersInsteadOfNumbersCheckBox = new System.Windows.Forms.CheckBox();
            this.generateRSHPsBetweenSameSideCheckBox = new System.Windows.Forms.CheckBox();
            this.formalizationGenerateUnclassifiedTermsCheckBox = new System.Windows.Forms.CheckBox();
            this.postProcessInferenceRuleGroupsTabPage = new System.Windows.Forms.TabPage();
            this.postProcess_EnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.postProcess_InferenceRuleGroupsGroupBox = new System.Windows.Forms.GroupBox();
            this.postProcessSemanticsTabPage = new System.Windows.Forms.TabPage();
            this.postProcess_Semantics_TiposDeDelitoJCUserControl = new Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter();
            this.postProcess_Semantics_CostasJCUserControl = new Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter();
            this.postProcess_Semantics_ResponsabilidadCivilTiposDeResponsablesJCUserControl = new Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter();
            this.postProcess_Semantics_CircunstanciasModificativasJCUserControl = new Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter();
            this.postProcess_Semantics_TiposDeFaltaJCUserControl = new Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter();
            this.postProcess_Semantics_AutoriaJCUserControl = new Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter();
            this.postProcess_Semantics_PrivacionDeLibertadJCUserControl = new Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter();
            this.postProcess_Semantics_SentidoDelFalloJCUserControl = new Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter();
            this.postProcess_Semantics_AcusadoJCUserControl = new Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter();
            this.postProcessMetaPropertiesTabPage = new System.Windows.Forms.TabPage();
            this.metapropertiesConfigurationGroupBox = new System.Windows.Forms.GroupBox();
            this.metapropertiesPostprocessNumberLabel = new System.Windows.Forms.Label();
            this.postProcess_MetapropertiesDataGridView = new System.Windows.Forms.DataGridView();
            this.termImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.attributeMetaNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.attributeMetaValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.metapropertiesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editAttributeMetaValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.metapropertiesToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.metapropertiesToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.copySelectedRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.metapropertiesToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshMetapropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.classicRetrievalTabPage = new System.Windows.Forms.TabPage();
            this.retrievalConfiguration1 = new Cake.DomainReuser.Configuration.Configuration.Retrieval.RetrievalConfiguration();
            this.topologicRetrievalTabPage = new System.Windows.Forms.TabPage();
            this.indexerConfigurationTabPagesImageList = new System.Windows.Forms.ImageList(this.components);
            this.identifierLabel = new System.Windows.Forms.Label();
            this.identifierTextBox = new System.Windows.Forms.TextBox();
            this.identificationGroupBox = new System.Windows.Forms.GroupBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.gbSemantics = new System.Windows.Forms.TextBox();
            this.indexingPhaseParametersGroupBox = new System.Windows.Forms.GroupBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.termTagImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.termTagColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.postProcess_InferenceRuleGroupsSplitContainer)).BeginInit();
            this.postProcess_InferenceRuleGroupsSplitContainer.Panel1.SuspendLayout();
            this.postProcess_InferenceRuleGroupsSplitContainer.Panel2.SuspendLayout();
            this.postProcess_InferenceRuleGroupsSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.postProcess_InferenceRuleGroupPropertyDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.postProcess_InferenceRuleGroupsDataGridView)).BeginInit();
            this.inferenceRuleGroupsMenuStrip.SuspendLayout();
            this.phraseIdentificationTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.indexerConfigurationTabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxFileSizeForLoggingNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxWordLengthNumericUpDown)).BeginInit();
            this.tokenizationTabPage.SuspendLayout();
            this.automaticSuggestionGenerationGroupBox.SuspendLayout();
            this.tokenizationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.validAffixesInACompoundTermsInASingleWordClusterDataGridView)).BeginInit();
            this.validIntermediateAffixesContextMenuStrip.SuspendLayout();
            this.misspellingGroupBox.SuspendLayout();
            this.preTokenizationGroupBox.SuspendLayout();
            this.normalizationTabPage.SuspendLayout();
            this.spellCheckerGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minimunWFSNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDistanceBetweenWordsNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minimumLengthSimilarityNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minimumPercentageGramsNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nGramNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minWordLengthToApplyNormalizationNumericUpDown)).BeginInit();
            this.clarificationTabPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.wordsToNumbersTabPage.SuspendLayout();
            this.patternsIdentificationTabPage.SuspendLayout();
            this.formalizationTabPage.SuspendLayout();
            this.formalizationValidTermTagsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.termTagsDataGridView)).BeginInit();
            this.formalizationAcceptedTermTagsContextMenuStrip.SuspendLayout();
            this.postProcessInferenceRuleGroupsTabPage.SuspendLayout();
            this.postProcess_InferenceRuleGroupsGroupBox.SuspendLayout();
            this.postProcessSemanticsTabPage.SuspendLayout();
            this.postProcessMetaPropertiesTabPage.SuspendLayout();
            this.metapropertiesConfigurationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.postProcess_MetapropertiesDataGridView)).BeginInit();
            this.metapropertiesContextMenuStrip.SuspendLayout();
            this.classicRetrievalTabPage.SuspendLayout();
            this.identificationGroupBox.SuspendLayout();
            this.indexingPhaseParametersGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // postProcess_InferenceRuleGroupsSplitContainer
            // 
            resources.ApplyResources(this.postProcess_InferenceRuleGroupsSplitContainer, "postProcess_InferenceRuleGroupsSplitContainer");
            this.postProcess_InferenceRuleGroupsSplitContainer.Name = "postProcess_InferenceRuleGroupsSplitContainer";
            // 
            // postProcess_InferenceRuleGroupsSplitContainer.Panel1
            // 
            this.postProcess_InferenceRuleGroupsSplitContainer.Panel1.Controls.Add(this.postProcess_InferenceRuleGroupPropertyDataGridView);
            // 
            // postProcess_InferenceRuleGroupsSplitContainer.Panel2
            // 
            this.postProcess_InferenceRuleGroupsSplitContainer.Panel2.Controls.Add(this.postProcess_InferenceRuleGroupsDataGridView);
            // 
            // postProcess_InferenceRuleGroupPropertyDataGridView
            // 
            this.postProcess_InferenceRuleGroupPropertyDataGridView.AllowUserToAddRows = false;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.AllowUserToDeleteRows = false;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.AllowUserToOrderColumns = true;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.configurationOptionNameTextBoxColumn});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.postProcess_InferenceRuleGroupPropertyDataGridView, "postProcess_InferenceRuleGroupPropertyDataGridView");
            this.postProcess_InferenceRuleGroupPropertyDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.Name = "postProcess_InferenceRuleGroupPropertyDataGridView";
            this.postProcess_InferenceRuleGroupPropertyDataGridView.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.RowHeadersVisible = false;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.RowTemplate.Height = 18;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.ShowCellErrors = false;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.ShowEditingIcon = false;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.ShowRowErrors = false;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.VirtualMode = true;
            this.postProcess_InferenceRuleGroupPropertyDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.postProcess_InferenceRuleGroupPropertyDataGridView_CellMouseDown);
            this.postProcess_InferenceRuleGroupPropertyDataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.postProcess_InferenceRuleGroupPropertyDataGridView_CellValueNeeded);
            this.postProcess_InferenceRuleGroupPropertyDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.postProcess_InferenceRuleGroupPropertyDataGridView_ColumnHeaderMouseClick);
            this.postProcess_InferenceRuleGroupPropertyDataGridView.SelectionChanged += new System.EventHandler(this.postProcess_InferenceRuleGroupPropertyDataGridView_SelectionChanged);
            this.postProcess_InferenceRuleGroupPropertyDataGridView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.postProcess_InferenceRuleGroupPropertyDataGridView_KeyPress);
            // 
            // configurationOptionNameTextBoxColumn
            // 
            this.configurationOptionNameTextBoxColumn.DataPropertyName = "PropertyName";
            resources.ApplyResources(this.configurationOptionNameTextBoxColumn, "configurationOptionNameTextBoxColumn");
            this.configurationOptionNameTextBoxColumn.Name = "configurationOptionNameTextBoxColumn";
            this.configurationOptionNameTextBoxColumn.ReadOnly = true;
            // 
            // postProcess_InferenceRuleGroupsDataGridView
            // 
            this.postProcess_InferenceRuleGroupsDataGridView.AllowUserToAddRows = false;
            this.postProcess_InferenceRuleGroupsDataGridView.AllowUserToDeleteRows = false;
            this.postProcess_InferenceRuleGroupsDataGridView.AllowUserToOrderColumns = true;
            this.postProcess_InferenceRuleGroupsDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            this.postProcess_InferenceRuleGroupsDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.postProcess_InferenceRuleGroupsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.postProcess_InferenceRuleGroupsDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.postProcess_InferenceRuleGroupsDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.postProcess_InferenceRuleGroupsDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.postProcess_InferenceRuleGroupsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.postProcess_InferenceRuleGroupsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.postProcess_InferenceRuleGroupsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.boilerPlateGroupImageColumn,
            this.inferenceRuleGroupIdColumn,
            this.inferenceRuleNameColumn});
            this.postProcess_InferenceRuleGroupsDataGridView.ContextMenuStrip = this.inferenceRuleGroupsMenuStrip;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.postProcess_InferenceRuleGroupsDataGridView.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.postProcess_InferenceRuleGroupsDataGridView, "postProcess_InferenceRuleGroupsDataGridView");
            this.postProcess_InferenceRuleGroupsDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.postProcess_InferenceRuleGroupsDataGridView.Name = "postProcess_InferenceRuleGroupsDataGridView";
            this.postProcess_InferenceRuleGroupsDataGridView.ReadOnly = true;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.postProcess_InferenceRuleGroupsDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.postProcess_InferenceRuleGroupsDataGridView.RowHeadersVisible = false;
            this.postProcess_InferenceRuleGroupsDataGridView.RowTemplate.Height = 18;
            this.postProcess_InferenceRuleGroupsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.postProcess_InferenceRuleGroupsDataGridView.ShowCellErrors = false;
            this.postProcess_InferenceRuleGroupsDataGridView.ShowEditingIcon = false;
            this.postProcess_InferenceRuleGroupsDataGridView.ShowRowErrors = false;
            this.postProcess_InferenceRuleGroupsDataGridView.VirtualMode = true;
            this.postProcess_InferenceRuleGroupsDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.postProcess_InferenceRuleGroupsDataGridView_CellMouseDown);
            this.postProcess_InferenceRuleGroupsDataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.postProcess_InferenceRuleGroupsDataGridView_CellValueNeeded);
            this.postProcess_InferenceRuleGroupsDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.postProcess_InferenceRuleGroupsDataGridView_ColumnHeaderMouseClick);
            this.postProcess_InferenceRuleGroupsDataGridView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.postProcess_InferenceRuleGroupsDataGridView_KeyPress);
            // 
            // boilerPlateGroupImageColumn
            // 
            this.boilerPlateGroupImageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.boilerPlateGroupImageColumn.Image = global::Cake.DomainReuser.Properties.Resources.PatternGroup24;
            resources.ApplyResources(this.boilerPlateGroupImageColumn, "boilerPlateGroupImageColumn");
            this.boilerPlateGroupImageColumn.Name = "boilerPlateGroupImageColumn";
            this.boilerPlateGroupImageColumn.ReadOnly = true;
            // 
            // inferenceRuleGroupIdColumn
            // 
            this.inferenceRuleGroupIdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.inferenceRuleGroupIdColumn.DataPropertyName = "Id";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.inferenceRuleGroupIdColumn.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.inferenceRuleGroupIdColumn, "inferenceRuleGroupIdColumn");
            this.inferenceRuleGroupIdColumn.Name = "inferenceRuleGroupIdColumn";
            this.inferenceRuleGroupIdColumn.ReadOnly = true;
            // 
            // inferenceRuleNameColumn
            // 
            this.inferenceRuleNameColumn.DataPropertyName = "Name";
            resources.ApplyResources(this.inferenceRuleNameColumn, "inferenceRuleNameColumn");
            this.inferenceRuleNameColumn.Name = "inferenceRuleNameColumn";
            this.inferenceRuleNameColumn.ReadOnly = true;
            // 
            // inferenceRuleGroupsMenuStrip
            // 
            this.inferenceRuleGroupsMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewInferenceRuleGroupsToolStripMenuItem,
            this.deleteInferenceRuleGroupToolStripMenuItem,
            this.toolStripMenuItem6,
            this.selectAllToolStripMenuItem,
            this.unselectAllToolStripMenuItem,
            this.toolStripMenuItem7,
            this.copyRowDataToClipboardToolStripMenuItem,
            this.toolStripSeparator1,
            this.refreshToolStripMenuItem});
            this.inferenceRuleGroupsMenuStrip.Name = "inferenceRuleGroupsMenuStrip";
            resources.ApplyResources(this.inferenceRuleGroupsMenuStrip, "inferenceRuleGroupsMenuStrip");
            // 
            // addNewInferenceRuleGroupsToolStripMenuItem
            // 
            this.addNewInferenceRuleGroupsToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Add;
            this.addNewInferenceRuleGroupsToolStripMenuItem.Name = "addNewInferenceRuleGroupsToolStripMenuItem";
            resources.ApplyResources(this.addNewInferenceRuleGroupsToolStripMenuItem, "addNewInferenceRuleGroupsToolStripMenuItem");
            this.addNewInferenceRuleGroupsToolStripMenuItem.Click += new System.EventHandler(this.addNewInferenceRuleGroupsToolStripMenuItem_Click);
            // 
            // deleteInferenceRuleGroupToolStripMenuItem
            // 
            this.deleteInferenceRuleGroupToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Delete;
            this.deleteInferenceRuleGroupToolStripMenuItem.Name = "deleteInferenceRuleGroupToolStripMenuItem";
            resources.ApplyResources(this.deleteInferenceRuleGroupToolStripMenuItem, "deleteInferenceRuleGroupToolStripMenuItem");
            this.deleteInferenceRuleGroupToolStripMenuItem.Click += new System.EventHandler(this.deleteInferenceRuleGroupToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.select_all32;
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // unselectAllToolStripMenuItem
            // 
            this.unselectAllToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.unselect_all32;
            this.unselectAllToolStripMenuItem.Name = "unselectAllToolStripMenuItem";
            resources.ApplyResources(this.unselectAllToolStripMenuItem, "unselectAllToolStripMenuItem");
            this.unselectAllToolStripMenuItem.Click += new System.EventHandler(this.unselectAllToolStripMenuItem_Click);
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
            // phraseIdentificationTabPage
            // 
            this.phraseIdentificationTabPage.Controls.Add(this.pictureBox2);
            this.phraseIdentificationTabPage.Controls.Add(this.ignoreStopwordsHelpLabel);
            this.phraseIdentificationTabPage.Controls.Add(this.ignoreStopwordsCheckBox);
            this.phraseIdentificationTabPage.Controls.Add(this.termTagTermTagCancelTermTagButton);
            this.phraseIdentificationTabPage.Controls.Add(this.termTagTermTagSelectTermTagButton);
            this.phraseIdentificationTabPage.Controls.Add(this.ofPrepositionTermTagTextBox);
            this.phraseIdentificationTabPage.Controls.Add(this.termTagTitleLabel);
            resources.ApplyResources(this.phraseIdentificationTabPage, "phraseIdentificationTabPage");
            this.phraseIdentificationTabPage.Name = "phraseIdentificationTabPage";
            this.phraseIdentificationTabPage.UseVisualStyleBackColor = true;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Cake.DomainReuser.Properties.Resources.Info_16x16;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // ignoreStopwordsHelpLabel
            // 
            resources.ApplyResources(this.ignoreStopwordsHelpLabel, "ignoreStopwordsHelpLabel");
            this.ignoreStopwordsHelpLabel.ForeColor = System.Drawing.Color.RoyalBlue;
            this.ignoreStopwordsHelpLabel.Name = "ignoreStopwordsHelpLabel";
            // 
            // ignoreStopwordsCheckBox
            // 
            resources.ApplyResources(this.ignoreStopwordsCheckBox, "ignoreStopwordsCheckBox");
            this.ignoreStopwordsCheckBox.Name = "ignoreStopwordsCheckBox";
            this.ignoreStopwordsCheckBox.UseVisualStyleBackColor = true;
            // 
            // termTagTermTagCancelTermTagButton
            // 
            resources.ApplyResources(this.termTagTermTagCancelTermTagButton, "termTagTermTagCancelTermTagButton");
            errorProvider1.SetIconAlignment(this.termTagTermTagCancelTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagTermTagCancelTermTagButton.IconAlignment"))));
            this.termTagTermTagCancelTermTagButton.Image = global::Cake.DomainReuser.Properties.Resources.delete_16;
            this.termTagTermTagCancelTermTagButton.Name = "termTagTermTagCancelTermTagButton";
            this.termTagTermTagCancelTermTagButton.UseVisualStyleBackColor = true;
            this.termTagTermTagCancelTermTagButton.Click += new System.EventHandler(this.termTagTermTagCancelTermTagButton_Click);
            // 
            // termTagTermTagSelectTermTagButton
            // 
            resources.ApplyResources(this.termTagTermTagSelectTermTagButton, "termTagTermTagSelectTermTagButton");
            errorProvider1.SetIconAlignment(this.termTagTermTagSelectTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagTermTagSelectTermTagButton.IconAlignment"))));
            this.termTagTermTagSelectTermTagButton.Image = global::Cake.DomainReuser.Properties.Resources.search;
            this.termTagTermTagSelectTermTagButton.Name = "termTagTermTagSelectTermTagButton";
            this.termTagTermTagSelectTermTagButton.UseVisualStyleBackColor = true;
            this.termTagTermTagSelectTermTagButton.Click += new System.EventHandler(this.termTagTermTagSelectTermTagButton_Click);
            // 
            // ofPrepositionTermTagTextBox
            // 
            resources.ApplyResources(this.ofPrepositionTermTagTextBox, "ofPrepositionTermTagTextBox");
            this.ofPrepositionTermTagTextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            errorProvider1.SetError(this.ofPrepositionTermTagTextBox, resources.GetString("ofPrepositionTermTagTextBox.Error"));
            errorProvider1.SetIconPadding(this.ofPrepositionTermTagTextBox, ((int)(resources.GetObject("ofPrepositionTermTagTextBox.IconPadding"))));
            this.ofPrepositionTermTagTextBox.Name = "ofPrepositionTermTagTextBox";
            this.ofPrepositionTermTagTextBox.ReadOnly = true;
            this.ofPrepositionTermTagTextBox.Click += new System.EventHandler(this.ofPrepositionTermTagTextBox_Click);
            this.ofPrepositionTermTagTextBox.Enter += new System.EventHandler(this.ofPrepositionTermTagTextBox_Enter);
            this.ofPrepositionTermTagTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.ofPrepositionTermTagTextBox_Validating);
            // 
            // termTagTitleLabel
            // 
            resources.ApplyResources(this.termTagTitleLabel, "termTagTitleLabel");
            this.termTagTitleLabel.Name = "termTagTitleLabel";
            // 
            // indexerConfigurationTabControl
            // 
            resources.ApplyResources(this.indexerConfigurationTabControl, "indexerConfigurationTabControl");
            this.indexerConfigurationTabControl.Controls.Add(this.generalTabPage);
            this.indexerConfigurationTabControl.Controls.Add(this.tokenizationTabPage);
            this.indexerConfigurationTabControl.Controls.Add(this.normalizationTabPage);
            this.indexerConfigurationTabControl.Controls.Add(this.clarificationTabPage);
            this.indexerConfigurationTabControl.Controls.Add(this.wordsToNumbersTabPage);
            this.indexerConfigurationTabControl.Controls.Add(this.phraseIdentificationTabPage);
            this.indexerConfigurationTabControl.Controls.Add(this.patternsIdentificationTabPage);
            this.indexerConfigurationTabControl.Controls.Add(this.formalizationTabPage);
            this.indexerConfigurationTabControl.Controls.Add(this.postProcessInferenceRuleGroupsTabPage);
            this.indexerConfigurationTabControl.Controls.Add(this.postProcessSemanticsTabPage);
            this.indexerConfigurationTabControl.Controls.Add(this.postProcessMetaPropertiesTabPage);
            this.indexerConfigurationTabControl.Controls.Add(this.classicRetrievalTabPage);
            this.indexerConfigurationTabControl.Controls.Add(this.topologicRetrievalTabPage);
            this.indexerConfigurationTabControl.ImageList = this.indexerConfigurationTabPagesImageList;
            this.indexerConfigurationTabControl.Name = "indexerConfigurationTabControl";
            this.indexerConfigurationTabControl.SelectedIndex = 0;
            // 
            // generalTabPage
            // 
            this.generalTabPage.Controls.Add(this.maxFileSizeForLoggingNumericUpDown);
            this.generalTabPage.Controls.Add(this.maxFileSizeForLoggingLabel);
            this.generalTabPage.Controls.Add(this.logTypeLabel);
            this.generalTabPage.Controls.Add(this.logTypeComboBox);
            this.generalTabPage.Controls.Add(this.maxWordLengthNumericUpDown);
            this.generalTabPage.Controls.Add(this.maxWordLengthLabel);
            resources.ApplyResources(this.generalTabPage, "generalTabPage");
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.UseVisualStyleBackColor = true;
            // 
            // maxFileSizeForLoggingNumericUpDown
            // 
            resources.ApplyResources(this.maxFileSizeForLoggingNumericUpDown, "maxFileSizeForLoggingNumericUpDown");
            this.maxFileSizeForLoggingNumericUpDown.Name = "maxFileSizeForLoggingNumericUpDown";
            // 
            // maxFileSizeForLoggingLabel
            // 
            resources.ApplyResources(this.maxFileSizeForLoggingLabel, "maxFileSizeForLoggingLabel");
            this.maxFileSizeForLoggingLabel.Name = "maxFileSizeForLoggingLabel";
            // 
            // logTypeLabel
            // 
            resources.ApplyResources(this.logTypeLabel, "logTypeLabel");
            this.logTypeLabel.Name = "logTypeLabel";
            // 
            // logTypeComboBox
            // 
            this.logTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.logTypeComboBox.FormattingEnabled = true;
            this.logTypeComboBox.Items.AddRange(new object[] {
            resources.GetString("logTypeComboBox.Items"),
            resources.GetString("logTypeComboBox.Items1")});
            resources.ApplyResources(this.logTypeComboBox, "logTypeComboBox");
            this.logTypeComboBox.Name = "logTypeComboBox";
            // 
            // maxWordLengthNumericUpDown
            // 
            resources.ApplyResources(this.maxWordLengthNumericUpDown, "maxWordLengthNumericUpDown");
            this.maxWordLengthNumericUpDown.Name = "maxWordLengthNumericUpDown";
            // 
            // maxWordLengthLabel
            // 
            resources.ApplyResources(this.maxWordLengthLabel, "maxWordLengthLabel");
            this.maxWordLengthLabel.Name = "maxWordLengthLabel";
            // 
            // tokenizationTabPage
            // 
            this.tokenizationTabPage.Controls.Add(this.automaticSuggestionGenerationGroupBox);
            this.tokenizationTabPage.Controls.Add(this.enableDetectionOfCompoundTermsInASingleWordClustercheckBox);
            this.tokenizationTabPage.Controls.Add(this.tokenizationGroupBox);
            this.tokenizationTabPage.Controls.Add(this.misspellingGroupBox);
            this.tokenizationTabPage.Controls.Add(this.preTokenizationGroupBox);
            resources.ApplyResources(this.tokenizationTabPage, "tokenizationTabPage");
            this.tokenizationTabPage.Name = "tokenizationTabPage";
            this.tokenizationTabPage.UseVisualStyleBackColor = true;
            // 
            // automaticSuggestionGenerationGroupBox
            // 
            resources.ApplyResources(this.automaticSuggestionGenerationGroupBox, "automaticSuggestionGenerationGroupBox");
            this.automaticSuggestionGenerationGroupBox.Controls.Add(this.automaticGenerateSuggestionsFromIdentificationRulesCheckBox);
            this.automaticSuggestionGenerationGroupBox.Name = "automaticSuggestionGenerationGroupBox";
            this.automaticSuggestionGenerationGroupBox.TabStop = false;
            // 
            // automaticGenerateSuggestionsFromIdentificationRulesCheckBox
            // 
            resources.ApplyResources(this.automaticGenerateSuggestionsFromIdentificationRulesCheckBox, "automaticGenerateSuggestionsFromIdentificationRulesCheckBox");
            this.automaticGenerateSuggestionsFromIdentificationRulesCheckBox.Name = "automaticGenerateSuggestionsFromIdentificationRulesCheckBox";
            this.automaticGenerateSuggestionsFromIdentificationRulesCheckBox.UseVisualStyleBackColor = true;
            // 
            // enableDetectionOfCompoundTermsInASingleWordClustercheckBox
            // 
            resources.ApplyResources(this.enableDetectionOfCompoundTermsInASingleWordClustercheckBox, "enableDetectionOfCompoundTermsInASingleWordClustercheckBox");
            this.enableDetectionOfCompoundTermsInASingleWordClustercheckBox.Name = "enableDetectionOfCompoundTermsInASingleWordClustercheckBox";
            this.enableDetectionOfCompoundTermsInASingleWordClustercheckBox.UseVisualStyleBackColor = true;
            this.enableDetectionOfCompoundTermsInASingleWordClustercheckBox.CheckedChanged += new System.EventHandler(this.enableDetectionOfCompoundTermsInASingleWordClustercheckBox_CheckedChanged);
            // 
            // tokenizationGroupBox
            // 
            resources.ApplyResources(this.tokenizationGroupBox, "tokenizationGroupBox");
            this.tokenizationGroupBox.Controls.Add(this.numAffixesToRemoveFromCompoundTermsLabel);
            this.tokenizationGroupBox.Controls.Add(this.validAffixesInACompoundTermsInASingleWordClusterLabel);
            this.tokenizationGroupBox.Controls.Add(this.validAffixesInACompoundTermsInASingleWordClusterDataGridView);
            this.tokenizationGroupBox.Controls.Add(this.cancelClusterButton);
            this.tokenizationGroupBox.Controls.Add(this.selectClustersButton);
            this.tokenizationGroupBox.Controls.Add(this.compoundTermsInASingleWordClusterTextBox);
            this.tokenizationGroupBox.Controls.Add(this.compoundTermsInASingleWordClusterLabel);
            this.tokenizationGroupBox.Name = "tokenizationGroupBox";
            this.tokenizationGroupBox.TabStop = false;
            // 
            // numAffixesToRemoveFromCompoundTermsLabel
            // 
            resources.ApplyResources(this.numAffixesToRemoveFromCompoundTermsLabel, "numAffixesToRemoveFromCompoundTermsLabel");
            this.numAffixesToRemoveFromCompoundTermsLabel.Name = "numAffixesToRemoveFromCompoundTermsLabel";
            // 
            // validAffixesInACompoundTermsInASingleWordClusterLabel
            // 
            resources.ApplyResources(this.validAffixesInACompoundTermsInASingleWordClusterLabel, "validAffixesInACompoundTermsInASingleWordClusterLabel");
            this.validAffixesInACompoundTermsInASingleWordClusterLabel.Name = "validAffixesInACompoundTermsInASingleWordClusterLabel";
            // 
            // validAffixesInACompoundTermsInASingleWordClusterDataGridView
            // 
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.AllowUserToAddRows = false;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.AllowUserToDeleteRows = false;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.AllowUserToOrderColumns = true;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.validAffixesInACompoundTermsInASingleWordClusterDataGridView, "validAffixesInACompoundTermsInASingleWordClusterDataGridView");
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1});
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.ContextMenuStrip = this.validIntermediateAffixesContextMenuStrip;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.DefaultCellStyle = dataGridViewCellStyle12;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.Name = "validAffixesInACompoundTermsInASingleWordClusterDataGridView";
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.ReadOnly = true;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.RowHeadersVisible = false;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.RowTemplate.Height = 18;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.ShowCellErrors = false;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.ShowEditingIcon = false;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.ShowRowErrors = false;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.VirtualMode = true;
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.validAffixesInACompoundTermsInASingleWordClusterDataGridView_CellValueNeeded);
            this.validAffixesInACompoundTermsInASingleWordClusterDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.validAffixesInACompoundTermsInASingleWordClusterDataGridView_ColumnHeaderMouseClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Affix";
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // validIntermediateAffixesContextMenuStrip
            // 
            this.validIntermediateAffixesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addAffixToolStripMenuItem,
            this.editAffixToolStripMenuItem,
            this.deleteAffixToolStripMenuItem,
            this.validIntermediateAffixToolStripSeparator1,
            this.selectAllRowsAffixesToolStripMenuItem,
            this.unselectAllRowsAffixesToolStripMenuItem,
            this.validIntermediateAffixToolStripSeparator2,
            this.copySelectedRowsAffixesToolStripMenuItem,
            this.validIntermediateAffixToolStripSeparator3,
            this.refreshAffixesToolStripMenuItem});
            this.validIntermediateAffixesContextMenuStrip.Name = "inferenceRuleGroupsMenuStrip";
            resources.ApplyResources(this.validIntermediateAffixesContextMenuStrip, "validIntermediateAffixesContextMenuStrip");
            // 
            // addAffixToolStripMenuItem
            // 
            this.addAffixToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Add;
            this.addAffixToolStripMenuItem.Name = "addAffixToolStripMenuItem";
            resources.ApplyResources(this.addAffixToolStripMenuItem, "addAffixToolStripMenuItem");
            this.addAffixToolStripMenuItem.Click += new System.EventHandler(this.addAffixToolStripMenuItem_Click);
            // 
            // editAffixToolStripMenuItem
            // 
            this.editAffixToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Edit;
            this.editAffixToolStripMenuItem.Name = "editAffixToolStripMenuItem";
            resources.ApplyResources(this.editAffixToolStripMenuItem, "editAffixToolStripMenuItem");
            this.editAffixToolStripMenuItem.Click += new System.EventHandler(this.editAffixToolStripMenuItem_Click);
            // 
            // deleteAffixToolStripMenuItem
            // 
            this.deleteAffixToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Delete;
            this.deleteAffixToolStripMenuItem.Name = "deleteAffixToolStripMenuItem";
            resources.ApplyResources(this.deleteAffixToolStripMenuItem, "deleteAffixToolStripMenuItem");
            this.deleteAffixToolStripMenuItem.Click += new System.EventHandler(this.deleteAffixToolStripMenuItem_Click);
            // 
            // validIntermediateAffixToolStripSeparator1
            // 
            this.validIntermediateAffixToolStripSeparator1.Name = "validIntermediateAffixToolStripSeparator1";
            resources.ApplyResources(this.validIntermediateAffixToolStripSeparator1, "validIntermediateAffixToolStripSeparator1");
            // 
            // selectAllRowsAffixesToolStripMenuItem
            // 
            this.selectAllRowsAffixesToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.select_all32;
            this.selectAllRowsAffixesToolStripMenuItem.Name = "selectAllRowsAffixesToolStripMenuItem";
            resources.ApplyResources(this.selectAllRowsAffixesToolStripMenuItem, "selectAllRowsAffixesToolStripMenuItem");
            this.selectAllRowsAffixesToolStripMenuItem.Click += new System.EventHandler(this.selectAllRowsAffixesToolStripMenuItem_Click);
            // 
            // unselectAllRowsAffixesToolStripMenuItem
            // 
            this.unselectAllRowsAffixesToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.unselect_all32;
            this.unselectAllRowsAffixesToolStripMenuItem.Name = "unselectAllRowsAffixesToolStripMenuItem";
            resources.ApplyResources(this.unselectAllRowsAffixesToolStripMenuItem, "unselectAllRowsAffixesToolStripMenuItem");
            this.unselectAllRowsAffixesToolStripMenuItem.Click += new System.EventHandler(this.unselectAllRowsAffixesToolStripMenuItem_Click);
            // 
            // validIntermediateAffixToolStripSeparator2
            // 
            this.validIntermediateAffixToolStripSeparator2.Name = "validIntermediateAffixToolStripSeparator2";
            resources.ApplyResources(this.validIntermediateAffixToolStripSeparator2, "validIntermediateAffixToolStripSeparator2");
            // 
            // copySelectedRowsAffixesToolStripMenuItem
            // 
            this.copySelectedRowsAffixesToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.CopyImage;
            this.copySelectedRowsAffixesToolStripMenuItem.Name = "copySelectedRowsAffixesToolStripMenuItem";
            resources.ApplyResources(this.copySelectedRowsAffixesToolStripMenuItem, "copySelectedRowsAffixesToolStripMenuItem");
            this.copySelectedRowsAffixesToolStripMenuItem.Click += new System.EventHandler(this.copySelectedRowsAffixesToolStripMenuItem_Click);
            // 
            // validIntermediateAffixToolStripSeparator3
            // 
            this.validIntermediateAffixToolStripSeparator3.Name = "validIntermediateAffixToolStripSeparator3";
            resources.ApplyResources(this.validIntermediateAffixToolStripSeparator3, "validIntermediateAffixToolStripSeparator3");
            // 
            // refreshAffixesToolStripMenuItem
            // 
            this.refreshAffixesToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Refresh;
            this.refreshAffixesToolStripMenuItem.Name = "refreshAffixesToolStripMenuItem";
            resources.ApplyResources(this.refreshAffixesToolStripMenuItem, "refreshAffixesToolStripMenuItem");
            this.refreshAffixesToolStripMenuItem.Click += new System.EventHandler(this.refreshAffixesToolStripMenuItem_Click);
            // 
            // cancelClusterButton
            // 
            resources.ApplyResources(this.cancelClusterButton, "cancelClusterButton");
            errorProvider1.SetIconAlignment(this.cancelClusterButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelClusterButton.IconAlignment"))));
            this.cancelClusterButton.Image = global::Cake.DomainReuser.Properties.Resources.delete_16;
            this.cancelClusterButton.Name = "cancelClusterButton";
            this.cancelClusterButton.UseVisualStyleBackColor = true;
            this.cancelClusterButton.Click += new System.EventHandler(this.cancelClusterButton_Click);
            // 
            // selectClustersButton
            // 
            resources.ApplyResources(this.selectClustersButton, "selectClustersButton");
            errorProvider1.SetIconAlignment(this.selectClustersButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectClustersButton.IconAlignment"))));
            this.selectClustersButton.Image = global::Cake.DomainReuser.Properties.Resources.search;
            this.selectClustersButton.Name = "selectClustersButton";
            this.selectClustersButton.UseVisualStyleBackColor = true;
            this.selectClustersButton.Click += new System.EventHandler(this.selectClustersButton_Click);
            // 
            // compoundTermsInASingleWordClusterTextBox
            // 
            resources.ApplyResources(this.compoundTermsInASingleWordClusterTextBox, "compoundTermsInASingleWordClusterTextBox");
            this.compoundTermsInASingleWordClusterTextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            errorProvider1.SetError(this.compoundTermsInASingleWordClusterTextBox, resources.GetString("compoundTermsInASingleWordClusterTextBox.Error"));
            errorProvider1.SetIconPadding(this.compoundTermsInASingleWordClusterTextBox, ((int)(resources.GetObject("compoundTermsInASingleWordClusterTextBox.IconPadding"))));
            this.compoundTermsInASingleWordClusterTextBox.Name = "compoundTermsInASingleWordClusterTextBox";
            this.compoundTermsInASingleWordClusterTextBox.ReadOnly = true;
            this.compoundTermsInASingleWordClusterTextBox.Click += new System.EventHandler(this.compoundTermsInASingleWordClusterTextBox_Click);
            this.compoundTermsInASingleWordClusterTextBox.Enter += new System.EventHandler(this.compoundTermsInASingleWordClusterTextBox_Enter);
            // 
            // compoundTermsInASingleWordClusterLabel
            // 
            resources.ApplyResources(this.compoundTermsInASingleWordClusterLabel, "compoundTermsInASingleWordClusterLabel");
            this.compoundTermsInASingleWordClusterLabel.Name = "compoundTermsInASingleWordClusterLabel";
            // 
            // misspellingGroupBox
            // 
            resources.ApplyResources(this.misspellingGroupBox, "misspellingGroupBox");
            this.misspellingGroupBox.Controls.Add(this.misspellingSeparatorsResetButton);
            this.misspellingGroupBox.Controls.Add(this.misspellingSeparatorsTextBox);
            this.misspellingGroupBox.Controls.Add(this.runMisSpellingIterativelyCheckBox);
            this.misspellingGroupBox.Controls.Add(this.misspellingSeparatorsLabel);
            this.misspellingGroupBox.Name = "misspellingGroupBox";
            this.misspellingGroupBox.TabStop = false;
            // 
            // misspellingSeparatorsResetButton
            // 
            resources.ApplyResources(this.misspellingSeparatorsResetButton, "misspellingSeparatorsResetButton");
            this.misspellingSeparatorsResetButton.Name = "misspellingSeparatorsResetButton";
            this.misspellingSeparatorsResetButton.UseVisualStyleBackColor = true;
            this.misspellingSeparatorsResetButton.Click += new System.EventHandler(this.misspellingSeparatorsResetButton_Click);
            // 
            // misspellingSeparatorsTextBox
            // 
            resources.ApplyResources(this.misspellingSeparatorsTextBox, "misspellingSeparatorsTextBox");
            this.misspellingSeparatorsTextBox.Name = "misspellingSeparatorsTextBox";
            // 
            // runMisSpellingIterativelyCheckBox
            // 
            resources.ApplyResources(this.runMisSpellingIterativelyCheckBox, "runMisSpellingIterativelyCheckBox");
            this.runMisSpellingIterativelyCheckBox.Name = "runMisSpellingIterativelyCheckBox";
            this.runMisSpellingIterativelyCheckBox.UseVisualStyleBackColor = true;
            // 
            // misspellingSeparatorsLabel
            // 
            resources.ApplyResources(this.misspellingSeparatorsLabel, "misspellingSeparatorsLabel");
            this.misspellingSeparatorsLabel.Name = "misspellingSeparatorsLabel";
            // 
            // preTokenizationGroupBox
            // 
            resources.ApplyResources(this.preTokenizationGroupBox, "preTokenizationGroupBox");
            this.preTokenizationGroupBox.Controls.Add(this.symbolsBeforeERResetButton);
            this.preTokenizationGroupBox.Controls.Add(this.symbolsBeforeERTextBox);
            this.preTokenizationGroupBox.Controls.Add(this.separatorsBeforeEntitiesRecognitionLabel);
            this.preTokenizationGroupBox.Controls.Add(this.runPreProcessRegExpIterativelyCheckBox);
            this.preTokenizationGroupBox.Name = "preTokenizationGroupBox";
            this.preTokenizationGroupBox.TabStop = false;
            // 
            // symbolsBeforeERResetButton
            // 
            resources.ApplyResources(this.symbolsBeforeERResetButton, "symbolsBeforeERResetButton");
            this.symbolsBeforeERResetButton.Name = "symbolsBeforeERResetButton";
            this.symbolsBeforeERResetButton.UseVisualStyleBackColor = true;
            this.symbolsBeforeERResetButton.Click += new System.EventHandler(this.symbolsBeforeERResetButton_Click);
            // 
            // symbolsBeforeERTextBox
            // 
            resources.ApplyResources(this.symbolsBeforeERTextBox, "symbolsBeforeERTextBox");
            this.symbolsBeforeERTextBox.Name = "symbolsBeforeERTextBox";
            // 
            // separatorsBeforeEntitiesRecognitionLabel
            // 
            resources.ApplyResources(this.separatorsBeforeEntitiesRecognitionLabel, "separatorsBeforeEntitiesRecognitionLabel");
            this.separatorsBeforeEntitiesRecognitionLabel.Name = "separatorsBeforeEntitiesRecognitionLabel";
            // 
            // runPreProcessRegExpIterativelyCheckBox
            // 
            resources.ApplyResources(this.runPreProcessRegExpIterativelyCheckBox, "runPreProcessRegExpIterativelyCheckBox");
            this.runPreProcessRegExpIterativelyCheckBox.Name = "runPreProcessRegExpIterativelyCheckBox";
            this.runPreProcessRegExpIterativelyCheckBox.UseVisualStyleBackColor = true;
            // 
            // normalizationTabPage
            // 
            this.normalizationTabPage.Controls.Add(this.removeAccentsCheckBox);
            this.normalizationTabPage.Controls.Add(this.linkPrefixesOutputWithSufixesInputCheckBox);
            this.normalizationTabPage.Controls.Add(this.spellCheckerGroupBox);
            this.normalizationTabPage.Controls.Add(this.minWordLengthToApplyNormalizationNumericUpDown);
            this.normalizationTabPage.Controls.Add(this.minWordLengthToApplyNormalizationLabel);
            this.normalizationTabPage.Controls.Add(this.useNounNormalizationRulesForAdjectivesCheckBox);
            this.normalizationTabPage.Controls.Add(this.normalizeAgainstPreviousUnclassifiedTermsCheckBox);
            this.normalizationTabPage.Controls.Add(this.normalization_TypeOfSearchLabel);
            this.normalizationTabPage.Controls.Add(this.typeOfSearchComboBox);
            this.normalizationTabPage.Controls.Add(this.dontNormalizeIfInputIsInVobabularyCheckBox);
            this.normalizationTabPage.Controls.Add(this.acceptOnlyCandidatesThatExistInBDCheckBox);
            this.normalizationTabPage.Controls.Add(this.runPrefixesCheckBox);
            this.normalizationTabPage.Controls.Add(this.runNormalizerPostProcessCheckBox);
            resources.ApplyResources(this.normalizationTabPage, "normalizationTabPage");
            this.normalizationTabPage.Name = "normalizationTabPage";
            this.normalizationTabPage.UseVisualStyleBackColor = true;
            // 
            // removeAccentsCheckBox
            // 
            resources.ApplyResources(this.removeAccentsCheckBox, "removeAccentsCheckBox");
            this.removeAccentsCheckBox.Name = "removeAccentsCheckBox";
            this.removeAccentsCheckBox.UseVisualStyleBackColor = true;
            // 
            // linkPrefixesOutputWithSufixesInputCheckBox
            // 
            resources.ApplyResources(this.linkPrefixesOutputWithSufixesInputCheckBox, "linkPrefixesOutputWithSufixesInputCheckBox");
            this.linkPrefixesOutputWithSufixesInputCheckBox.Name = "linkPrefixesOutputWithSufixesInputCheckBox";
            this.linkPrefixesOutputWithSufixesInputCheckBox.UseVisualStyleBackColor = true;
            // 
            // spellCheckerGroupBox
            // 
            resources.ApplyResources(this.spellCheckerGroupBox, "spellCheckerGroupBox");
            this.spellCheckerGroupBox.Controls.Add(this.pictureBox3);
            this.spellCheckerGroupBox.Controls.Add(this.label1);
            this.spellCheckerGroupBox.Controls.Add(this.runBeforeNormalizationCheckBox);
            this.spellCheckerGroupBox.Controls.Add(this.cancelFileButton);
            this.spellCheckerGroupBox.Controls.Add(this.selectFileButton);
            this.spellCheckerGroupBox.Controls.Add(this.minimunWFSNumericUpDown);
            this.spellCheckerGroupBox.Controls.Add(this.maxDistanceBetweenWordsNumericUpDown);
            this.spellCheckerGroupBox.Controls.Add(this.minimumLengthSimilarityNumericUpDown);
            this.spellCheckerGroupBox.Controls.Add(this.minimumPercentageGramsNumericUpDown);
            this.spellCheckerGroupBox.Controls.Add(this.runAfterClarificationCheckBox);
            this.spellCheckerGroupBox.Controls.Add(this.nGramNumericUpDown);
            this.spellCheckerGroupBox.Controls.Add(this.dictionaryPathTextBox);
            this.spellCheckerGroupBox.Controls.Add(this.dictionaryPathLabel);
            this.spellCheckerGroupBox.Controls.Add(this.minimunWFSLabel);
            this.spellCheckerGroupBox.Controls.Add(this.minimumPercentageGramsLabel);
            this.spellCheckerGroupBox.Controls.Add(this.minimumLengthSimilarityLabel);
            this.spellCheckerGroupBox.Controls.Add(this.maxDistanceBetweenWordsLabel);
            this.spellCheckerGroupBox.Controls.Add(this.nGramLabel);
            this.spellCheckerGroupBox.Name = "spellCheckerGroupBox";
            this.spellCheckerGroupBox.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::Cake.DomainReuser.Properties.Resources.Info_16x16;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.Name = "label1";
            // 
            // runBeforeNormalizationCheckBox
            // 
            resources.ApplyResources(this.runBeforeNormalizationCheckBox, "runBeforeNormalizationCheckBox");
            this.runBeforeNormalizationCheckBox.Name = "runBeforeNormalizationCheckBox";
            this.runBeforeNormalizationCheckBox.UseVisualStyleBackColor = true;
            this.runBeforeNormalizationCheckBox.CheckedChanged += new System.EventHandler(this.runBeforeNormalizationCheckBox_CheckedChanged);
            // 
            // cancelFileButton
            // 
            resources.ApplyResources(this.cancelFileButton, "cancelFileButton");
            this.cancelFileButton.Image = global::Cake.DomainReuser.Properties.Resources.delete_16;
            this.cancelFileButton.Name = "cancelFileButton";
            this.cancelFileButton.UseVisualStyleBackColor = true;
            this.cancelFileButton.Click += new System.EventHandler(this.cancelFileButton_Click);
            // 
            // selectFileButton
            // 
            resources.ApplyResources(this.selectFileButton, "selectFileButton");
            this.selectFileButton.Image = global::Cake.DomainReuser.Properties.Resources.search;
            this.selectFileButton.Name = "selectFileButton";
            this.selectFileButton.UseVisualStyleBackColor = true;
            this.selectFileButton.Click += new System.EventHandler(this.selectFileButton_Click);
            // 
            // minimunWFSNumericUpDown
            // 
            resources.ApplyResources(this.minimunWFSNumericUpDown, "minimunWFSNumericUpDown");
            this.minimunWFSNumericUpDown.Name = "minimunWFSNumericUpDown";
            this.minimunWFSNumericUpDown.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // maxDistanceBetweenWordsNumericUpDown
            // 
            resources.ApplyResources(this.maxDistanceBetweenWordsNumericUpDown, "maxDistanceBetweenWordsNumericUpDown");
            this.maxDistanceBetweenWordsNumericUpDown.Name = "maxDistanceBetweenWordsNumericUpDown";
            this.maxDistanceBetweenWordsNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // minimumLengthSimilarityNumericUpDown
            // 
            resources.ApplyResources(this.minimumLengthSimilarityNumericUpDown, "minimumLengthSimilarityNumericUpDown");
            this.minimumLengthSimilarityNumericUpDown.Name = "minimumLengthSimilarityNumericUpDown";
            this.minimumLengthSimilarityNumericUpDown.Value = new decimal(new int[] {
            80,
            0,
            0,
            0});
            // 
            // minimumPercentageGramsNumericUpDown
            // 
            resources.ApplyResources(this.minimumPercentageGramsNumericUpDown, "minimumPercentageGramsNumericUpDown");
            this.minimumPercentageGramsNumericUpDown.Name = "minimumPercentageGramsNumericUpDown";
            this.minimumPercentageGramsNumericUpDown.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // runAfterClarificationCheckBox
            // 
            resources.ApplyResources(this.runAfterClarificationCheckBox, "runAfterClarificationCheckBox");
            this.runAfterClarificationCheckBox.Name = "runAfterClarificationCheckBox";
            this.runAfterClarificationCheckBox.UseVisualStyleBackColor = true;
            this.runAfterClarificationCheckBox.CheckedChanged += new System.EventHandler(this.runAfterNormalizationCheckBox_CheckedChanged);
            // 
            // nGramNumericUpDown
            // 
            resources.ApplyResources(this.nGramNumericUpDown, "nGramNumericUpDown");
            this.nGramNumericUpDown.Name = "nGramNumericUpDown";
            this.nGramNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // dictionaryPathTextBox
            // 
            resources.ApplyResources(this.dictionaryPathTextBox, "dictionaryPathTextBox");
            this.dictionaryPathTextBox.Name = "dictionaryPathTextBox";
            // 
            // dictionaryPathLabel
            // 
            resources.ApplyResources(this.dictionaryPathLabel, "dictionaryPathLabel");
            this.dictionaryPathLabel.Name = "dictionaryPathLabel";
            // 
            // minimunWFSLabel
            // 
            resources.ApplyResources(this.minimunWFSLabel, "minimunWFSLabel");
            this.minimunWFSLabel.Name = "minimunWFSLabel";
            // 
            // minimumPercentageGramsLabel
            // 
            resources.ApplyResources(this.minimumPercentageGramsLabel, "minimumPercentageGramsLabel");
            this.minimumPercentageGramsLabel.Name = "minimumPercentageGramsLabel";
            // 
            // minimumLengthSimilarityLabel
            // 
            resources.ApplyResources(this.minimumLengthSimilarityLabel, "minimumLengthSimilarityLabel");
            this.minimumLengthSimilarityLabel.Name = "minimumLengthSimilarityLabel";
            // 
            // maxDistanceBetweenWordsLabel
            // 
            resources.ApplyResources(this.maxDistanceBetweenWordsLabel, "maxDistanceBetweenWordsLabel");
            this.maxDistanceBetweenWordsLabel.Name = "maxDistanceBetweenWordsLabel";
            // 
            // nGramLabel
            // 
            resources.ApplyResources(this.nGramLabel, "nGramLabel");
            this.nGramLabel.Name = "nGramLabel";
            // 
            // minWordLengthToApplyNormalizationNumericUpDown
            // 
            resources.ApplyResources(this.minWordLengthToApplyNormalizationNumericUpDown, "minWordLengthToApplyNormalizationNumericUpDown");
            this.minWordLengthToApplyNormalizationNumericUpDown.Name = "minWordLengthToApplyNormalizationNumericUpDown";
            this.minWordLengthToApplyNormalizationNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // minWordLengthToApplyNormalizationLabel
            // 
            resources.ApplyResources(this.minWordLengthToApplyNormalizationLabel, "minWordLengthToApplyNormalizationLabel");
            this.minWordLengthToApplyNormalizationLabel.Name = "minWordLengthToApplyNormalizationLabel";
            // 
            // useNounNormalizationRulesForAdjectivesCheckBox
            // 
            resources.ApplyResources(this.useNounNormalizationRulesForAdjectivesCheckBox, "useNounNormalizationRulesForAdjectivesCheckBox");
            this.useNounNormalizationRulesForAdjectivesCheckBox.Name = "useNounNormalizationRulesForAdjectivesCheckBox";
            this.useNounNormalizationRulesForAdjectivesCheckBox.UseVisualStyleBackColor = true;
            // 
            // normalizeAgainstPreviousUnclassifiedTermsCheckBox
            // 
            resources.ApplyResources(this.normalizeAgainstPreviousUnclassifiedTermsCheckBox, "normalizeAgainstPreviousUnclassifiedTermsCheckBox");
            this.normalizeAgainstPreviousUnclassifiedTermsCheckBox.Name = "normalizeAgainstPreviousUnclassifiedTermsCheckBox";
            this.normalizeAgainstPreviousUnclassifiedTermsCheckBox.UseVisualStyleBackColor = true;
            // 
            // normalization_TypeOfSearchLabel
            // 
            resources.ApplyResources(this.normalization_TypeOfSearchLabel, "normalization_TypeOfSearchLabel");
            this.normalization_TypeOfSearchLabel.Name = "normalization_TypeOfSearchLabel";
            // 
            // typeOfSearchComboBox
            // 
            this.typeOfSearchComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeOfSearchComboBox.FormattingEnabled = true;
            this.typeOfSearchComboBox.Items.AddRange(new object[] {
            resources.GetString("typeOfSearchComboBox.Items"),
            resources.GetString("typeOfSearchComboBox.Items1"),
            resources.GetString("typeOfSearchComboBox.Items2")});
            resources.ApplyResources(this.typeOfSearchComboBox, "typeOfSearchComboBox");
            this.typeOfSearchComboBox.Name = "typeOfSearchComboBox";
            // 
            // dontNormalizeIfInputIsInVobabularyCheckBox
            // 
            resources.ApplyResources(this.dontNormalizeIfInputIsInVobabularyCheckBox, "dontNormalizeIfInputIsInVobabularyCheckBox");
            this.dontNormalizeIfInputIsInVobabularyCheckBox.Name = "dontNormalizeIfInputIsInVobabularyCheckBox";
            this.dontNormalizeIfInputIsInVobabularyCheckBox.UseVisualStyleBackColor = true;
            // 
            // acceptOnlyCandidatesThatExistInBDCheckBox
            // 
            resources.ApplyResources(this.acceptOnlyCandidatesThatExistInBDCheckBox, "acceptOnlyCandidatesThatExistInBDCheckBox");
            this.acceptOnlyCandidatesThatExistInBDCheckBox.Name = "acceptOnlyCandidatesThatExistInBDCheckBox";
            this.acceptOnlyCandidatesThatExistInBDCheckBox.UseVisualStyleBackColor = true;
            // 
            // runPrefixesCheckBox
            // 
            resources.ApplyResources(this.runPrefixesCheckBox, "runPrefixesCheckBox");
            this.runPrefixesCheckBox.Name = "runPrefixesCheckBox";
            this.runPrefixesCheckBox.UseVisualStyleBackColor = true;
            // 
            // runNormalizerPostProcessCheckBox
            // 
            resources.ApplyResources(this.runNormalizerPostProcessCheckBox, "runNormalizerPostProcessCheckBox");
            this.runNormalizerPostProcessCheckBox.Name = "runNormalizerPostProcessCheckBox";
            this.runNormalizerPostProcessCheckBox.UseVisualStyleBackColor = true;
            // 
            // clarificationTabPage
            // 
            this.clarificationTabPage.Controls.Add(this.launchAllRulesThatGenerateUnclassifiedTermsLabel);
            this.clarificationTabPage.Controls.Add(this.launchAllRulesThatGenerateUnclassifiedTermsCheckBox);
            this.clarificationTabPage.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.clarificationTabPage, "clarificationTabPage");
            this.clarificationTabPage.Name = "clarificationTabPage";
            this.clarificationTabPage.UseVisualStyleBackColor = true;
            // 
            // launchAllRulesThatGenerateUnclassifiedTermsLabel
            // 
            resources.ApplyResources(this.launchAllRulesThatGenerateUnclassifiedTermsLabel, "launchAllRulesThatGenerateUnclassifiedTermsLabel");
            this.launchAllRulesThatGenerateUnclassifiedTermsLabel.Name = "launchAllRulesThatGenerateUnclassifiedTermsLabel";
            // 
            // launchAllRulesThatGenerateUnclassifiedTermsCheckBox
            // 
            resources.ApplyResources(this.launchAllRulesThatGenerateUnclassifiedTermsCheckBox, "launchAllRulesThatGenerateUnclassifiedTermsCheckBox");
            this.launchAllRulesThatGenerateUnclassifiedTermsCheckBox.Name = "launchAllRulesThatGenerateUnclassifiedTermsCheckBox";
            this.launchAllRulesThatGenerateUnclassifiedTermsCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.disambiguationNoteLabel);
            this.groupBox1.Controls.Add(this.testButton);
            this.groupBox1.Controls.Add(this.useSemanticDisambiguationLabel);
            this.groupBox1.Controls.Add(this.methodNameTextBox);
            this.groupBox1.Controls.Add(this.useSemanticDisambiguationCheckBox);
            this.groupBox1.Controls.Add(this.methodNameLabel);
            this.groupBox1.Controls.Add(this.classNameTextBox);
            this.groupBox1.Controls.Add(this.classNameLabel);
            this.groupBox1.Controls.Add(this.assemblyNameTextBox);
            this.groupBox1.Controls.Add(this.assemblyNameLabel);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Cake.DomainReuser.Properties.Resources.Info_16x16;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // disambiguationNoteLabel
            // 
            resources.ApplyResources(this.disambiguationNoteLabel, "disambiguationNoteLabel");
            this.disambiguationNoteLabel.ForeColor = System.Drawing.Color.RoyalBlue;
            this.disambiguationNoteLabel.Name = "disambiguationNoteLabel";
            // 
            // testButton
            // 
            resources.ApplyResources(this.testButton, "testButton");
            this.testButton.Name = "testButton";
            this.testButton.UseVisualStyleBackColor = true;
            this.testButton.Click += new System.EventHandler(this.testButton_Click);
            // 
            // useSemanticDisambiguationLabel
            // 
            resources.ApplyResources(this.useSemanticDisambiguationLabel, "useSemanticDisambiguationLabel");
            this.useSemanticDisambiguationLabel.Name = "useSemanticDisambiguationLabel";
            // 
            // methodNameTextBox
            // 
            resources.ApplyResources(this.methodNameTextBox, "methodNameTextBox");
            this.methodNameTextBox.Name = "methodNameTextBox";
            // 
            // useSemanticDisambiguationCheckBox
            // 
            resources.ApplyResources(this.useSemanticDisambiguationCheckBox, "useSemanticDisambiguationCheckBox");
            this.useSemanticDisambiguationCheckBox.Name = "useSemanticDisambiguationCheckBox";
            this.useSemanticDisambiguationCheckBox.UseVisualStyleBackColor = true;
            this.useSemanticDisambiguationCheckBox.CheckedChanged += new System.EventHandler(this.useSemanticDisambiguationCheckBox_CheckedChanged);
            // 
            // methodNameLabel
            // 
            resources.ApplyResources(this.methodNameLabel, "methodNameLabel");
            this.methodNameLabel.Name = "methodNameLabel";
            // 
            // classNameTextBox
            // 
            resources.ApplyResources(this.classNameTextBox, "classNameTextBox");
            this.classNameTextBox.Name = "classNameTextBox";
            // 
            // classNameLabel
            // 
            resources.ApplyResources(this.classNameLabel, "classNameLabel");
            this.classNameLabel.Name = "classNameLabel";
            // 
            // assemblyNameTextBox
            // 
            resources.ApplyResources(this.assemblyNameTextBox, "assemblyNameTextBox");
            this.assemblyNameTextBox.Name = "assemblyNameTextBox";
            // 
            // assemblyNameLabel
            // 
            resources.ApplyResources(this.assemblyNameLabel, "assemblyNameLabel");
            this.assemblyNameLabel.Name = "assemblyNameLabel";
            // 
            // wordsToNumbersTabPage
            // 
            this.wordsToNumbersTabPage.Controls.Add(this.wordToNumbersModuleEnabledAfterPhraseIdentificatorCheckBox);
            this.wordsToNumbersTabPage.Controls.Add(this.wordsToNumbersTextLabel);
            this.wordsToNumbersTabPage.Controls.Add(this.wordsToNumbersCreateAbcsButton);
            this.wordsToNumbersTabPage.Controls.Add(this.wordsToNumbersInformationLabel);
            this.wordsToNumbersTabPage.Controls.Add(this.wordToNumbersModuleEnabledBeforePhraseIdentificatorCheckBox);
            resources.ApplyResources(this.wordsToNumbersTabPage, "wordsToNumbersTabPage");
            this.wordsToNumbersTabPage.Name = "wordsToNumbersTabPage";
            this.wordsToNumbersTabPage.UseVisualStyleBackColor = true;
            // 
            // wordToNumbersModuleEnabledAfterPhraseIdentificatorCheckBox
            // 
            resources.ApplyResources(this.wordToNumbersModuleEnabledAfterPhraseIdentificatorCheckBox, "wordToNumbersModuleEnabledAfterPhraseIdentificatorCheckBox");
            this.wordToNumbersModuleEnabledAfterPhraseIdentificatorCheckBox.Checked = true;
            this.wordToNumbersModuleEnabledAfterPhraseIdentificatorCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.wordToNumbersModuleEnabledAfterPhraseIdentificatorCheckBox.Name = "wordToNumbersModuleEnabledAfterPhraseIdentificatorCheckBox";
            this.wordToNumbersModuleEnabledAfterPhraseIdentificatorCheckBox.UseVisualStyleBackColor = true;
            // 
            // wordsToNumbersTextLabel
            // 
            resources.ApplyResources(this.wordsToNumbersTextLabel, "wordsToNumbersTextLabel");
            this.wordsToNumbersTextLabel.Name = "wordsToNumbersTextLabel";
            // 
            // wordsToNumbersCreateAbcsButton
            // 
            resources.ApplyResources(this.wordsToNumbersCreateAbcsButton, "wordsToNumbersCreateAbcsButton");
            this.wordsToNumbersCreateAbcsButton.Name = "wordsToNumbersCreateAbcsButton";
            this.wordsToNumbersCreateAbcsButton.UseVisualStyleBackColor = true;
            this.wordsToNumbersCreateAbcsButton.Click += new System.EventHandler(this.wordsToNumbersCreateAbcsButton_Click);
            // 
            // wordsToNumbersInformationLabel
            // 
            resources.ApplyResources(this.wordsToNumbersInformationLabel, "wordsToNumbersInformationLabel");
            this.wordsToNumbersInformationLabel.ForeColor = System.Drawing.Color.Red;
            this.wordsToNumbersInformationLabel.Name = "wordsToNumbersInformationLabel";
            // 
            // wordToNumbersModuleEnabledBeforePhraseIdentificatorCheckBox
            // 
            resources.ApplyResources(this.wordToNumbersModuleEnabledBeforePhraseIdentificatorCheckBox, "wordToNumbersModuleEnabledBeforePhraseIdentificatorCheckBox");
            this.wordToNumbersModuleEnabledBeforePhraseIdentificatorCheckBox.Checked = true;
            this.wordToNumbersModuleEnabledBeforePhraseIdentificatorCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.wordToNumbersModuleEnabledBeforePhraseIdentificatorCheckBox.Name = "wordToNumbersModuleEnabledBeforePhraseIdentificatorCheckBox";
            this.wordToNumbersModuleEnabledBeforePhraseIdentificatorCheckBox.UseVisualStyleBackColor = true;
            this.wordToNumbersModuleEnabledBeforePhraseIdentificatorCheckBox.CheckedChanged += new System.EventHandler(this.wordToNumbersModuleEnabledCheckBox_CheckedChanged);
            // 
            // patternsIdentificationTabPage
            // 
            this.patternsIdentificationTabPage.Controls.Add(this.noPatternsIdentificationOptionsLabel);
            resources.ApplyResources(this.patternsIdentificationTabPage, "patternsIdentificationTabPage");
            this.patternsIdentificationTabPage.Name = "patternsIdentificationTabPage";
            this.patternsIdentificationTabPage.UseVisualStyleBackColor = true;
            // 
            // noPatternsIdentificationOptionsLabel
            // 
            resources.ApplyResources(this.noPatternsIdentificationOptionsLabel, "noPatternsIdentificationOptionsLabel");
            this.noPatternsIdentificationOptionsLabel.Name = "noPatternsIdentificationOptionsLabel";
            // 
            // formalizationTabPage
            // 
            this.formalizationTabPage.Controls.Add(this.generateOccurrencesForCompoundTermsCheckbox);
            this.formalizationTabPage.Controls.Add(this.termRelTypeVsPatternRelTypeCheckBox);
            this.formalizationTabPage.Controls.Add(this.generateMetasCheckBox);
            this.formalizationTabPage.Controls.Add(this.generateOccurrencesCheckBox);
            this.formalizationTabPage.Controls.Add(this.generateRshpCheckBox);
            this.formalizationTabPage.Controls.Add(this.enableComplexPatternsAtDocumentLevelCheckBox);
            this.formalizationTabPage.Controls.Add(this.enableComplexPatternsAtParagraphLevelCheckBox);
            this.formalizationTabPage.Controls.Add(this.onlyRSHPsForComplexPatternsCheckbox);
            this.formalizationTabPage.Controls.Add(this.formalizationValidTermTagsGroupBox);
            this.formalizationTabPage.Controls.Add(this.useGenericDatesInsteadOfDatesCheckBox);
            this.formalizationTabPage.Controls.Add(this.ClassifiableTagslabel);
            this.formalizationTabPage.Controls.Add(this.useGenericNumbersInsteadOfNumbersCheckBox);
            this.formalizationTabPage.Controls.Add(this.generateRSHPsBetweenSameSideCheckBox);
            this.formalizationTabPage.Controls.Add(this.formalizationGenerateUnclassifiedTermsCheckBox);
            resources.ApplyResources(this.formalizationTabPage, "formalizationTabPage");
            this.formalizationTabPage.Name = "formalizationTabPage";
            this.formalizationTabPage.UseVisualStyleBackColor = true;
            // 
            // generateOccurrencesForCompoundTermsCheckbox
            // 
            resources.ApplyResources(this.generateOccurrencesForCompoundTermsCheckbox, "generateOccurrencesForCompoundTermsCheckbox");
            this.generateOccurrencesForCompoundTermsCheckbox.Name = "generateOccurrencesForCompoundTermsCheckbox";
            this.generateOccurrencesForCompoundTermsCheckbox.UseVisualStyleBackColor = true;
            // 
            // termRelTypeVsPatternRelTypeCheckBox
            // 
            resources.ApplyResources(this.termRelTypeVsPatternRelTypeCheckBox, "termRelTypeVsPatternRelTypeCheckBox");
            this.termRelTypeVsPatternRelTypeCheckBox.Name = "termRelTypeVsPatternRelTypeCheckBox";
            this.termRelTypeVsPatternRelTypeCheckBox.UseVisualStyleBackColor = true;
            // 
            // generateMetasCheckBox
            // 
            resources.ApplyResources(this.generateMetasCheckBox, "generateMetasCheckBox");
            this.generateMetasCheckBox.Name = "generateMetasCheckBox";
            this.generateMetasCheckBox.UseVisualStyleBackColor = true;
            // 
            // generateOccurrencesCheckBox
            // 
            resources.ApplyResources(this.generateOccurrencesCheckBox, "generateOccurrencesCheckBox");
            this.generateOccurrencesCheckBox.Name = "generateOccurrencesCheckBox";
            this.generateOccurrencesCheckBox.UseVisualStyleBackColor = true;
            // 
            // generateRshpCheckBox
            // 
            resources.ApplyResources(this.generateRshpCheckBox, "generateRshpCheckBox");
            this.generateRshpCheckBox.Name = "generateRshpCheckBox";
            this.generateRshpCheckBox.UseVisualStyleBackColor = true;
            // 
            // enableComplexPatternsAtDocumentLevelCheckBox
            // 
            resources.ApplyResources(this.enableComplexPatternsAtDocumentLevelCheckBox, "enableComplexPatternsAtDocumentLevelCheckBox");
            this.enableComplexPatternsAtDocumentLevelCheckBox.Name = "enableComplexPatternsAtDocumentLevelCheckBox";
            this.enableComplexPatternsAtDocumentLevelCheckBox.UseVisualStyleBackColor = true;
            // 
            // enableComplexPatternsAtParagraphLevelCheckBox
            // 
            resources.ApplyResources(this.enableComplexPatternsAtParagraphLevelCheckBox, "enableComplexPatternsAtParagraphLevelCheckBox");
            this.enableComplexPatternsAtParagraphLevelCheckBox.Name = "enableComplexPatternsAtParagraphLevelCheckBox";
            this.enableComplexPatternsAtParagraphLevelCheckBox.UseVisualStyleBackColor = true;
            // 
            // onlyRSHPsForComplexPatternsCheckbox
            // 
            resources.ApplyResources(this.onlyRSHPsForComplexPatternsCheckbox, "onlyRSHPsForComplexPatternsCheckbox");
            this.onlyRSHPsForComplexPatternsCheckbox.Name = "onlyRSHPsForComplexPatternsCheckbox";
            this.onlyRSHPsForComplexPatternsCheckbox.UseVisualStyleBackColor = true;
            // 
            // formalizationValidTermTagsGroupBox
            // 
            resources.ApplyResources(this.formalizationValidTermTagsGroupBox, "formalizationValidTermTagsGroupBox");
            this.formalizationValidTermTagsGroupBox.Controls.Add(this.infoPictureBox);
            this.formalizationValidTermTagsGroupBox.Controls.Add(this.noteLabel);
            this.formalizationValidTermTagsGroupBox.Controls.Add(this.formalizationNumValidTermTagsLabel);
            this.formalizationValidTermTagsGroupBox.Controls.Add(this.termTagsDataGridView);
            this.formalizationValidTermTagsGroupBox.Name = "formalizationValidTermTagsGroupBox";
            this.formalizationValidTermTagsGroupBox.TabStop = false;
            // 
            // infoPictureBox
            // 
            this.infoPictureBox.Image = global::Cake.DomainReuser.Properties.Resources.Info_16x16;
            resources.ApplyResources(this.infoPictureBox, "infoPictureBox");
            this.infoPictureBox.Name = "infoPictureBox";
            this.infoPictureBox.TabStop = false;
            // 
            // noteLabel
            // 
            resources.ApplyResources(this.noteLabel, "noteLabel");
            this.noteLabel.ForeColor = System.Drawing.Color.RoyalBlue;
            this.noteLabel.Name = "noteLabel";
            // 
            // formalizationNumValidTermTagsLabel
            // 
            resources.ApplyResources(this.formalizationNumValidTermTagsLabel, "formalizationNumValidTermTagsLabel");
            this.formalizationNumValidTermTagsLabel.Name = "formalizationNumValidTermTagsLabel";
            // 
            // termTagsDataGridView
            // 
            this.termTagsDataGridView.AllowUserToAddRows = false;
            this.termTagsDataGridView.AllowUserToDeleteRows = false;
            this.termTagsDataGridView.AllowUserToOrderColumns = true;
            this.termTagsDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.White;
            this.termTagsDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(this.termTagsDataGridView, "termTagsDataGridView");
            this.termTagsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.termTagsDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.termTagsDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.termTagsDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.termTagsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.termTagsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.termTagsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.termTagImageColumn,
            this.termTagColumn});
            this.termTagsDataGridView.ContextMenuStrip = this.formalizationAcceptedTermTagsContextMenuStrip;
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.termTagsDataGridView.DefaultCellStyle = dataGridViewCellStyle16;
            this.termTagsDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.termTagsDataGridView.Name = "termTagsDataGridView";
            this.termTagsDataGridView.ReadOnly = true;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.termTagsDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle17;
            this.termTagsDataGridView.RowHeadersVisible = false;
            this.termTagsDataGridView.RowTemplate.Height = 18;
            this.termTagsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.termTagsDataGridView.ShowCellErrors = false;
            this.termTagsDataGridView.ShowEditingIcon = false;
            this.termTagsDataGridView.ShowRowErrors = false;
            this.termTagsDataGridView.VirtualMode = true;
            this.termTagsDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.termsTagsDataGridView_ColumnHeaderMouseClick);
            // 
            // formalizationAcceptedTermTagsContextMenuStrip
            // 
            this.formalizationAcceptedTermTagsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTermTagToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.formalizationToolStripSeparator1,
            this.resetTermTagsToolStripMenuItem,
            this.formalizationToolStripSeparator2,
            this.selectAllTermTagsToolStripMenuItem});
            this.formalizationAcceptedTermTagsContextMenuStrip.Name = "formalizationAcceptedTermTagsContextMenuStrip";
            resources.ApplyResources(this.formalizationAcceptedTermTagsContextMenuStrip, "formalizationAcceptedTermTagsContextMenuStrip");
            // 
            // addTermTagToolStripMenuItem
            // 
            this.addTermTagToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Add;
            this.addTermTagToolStripMenuItem.Name = "addTermTagToolStripMenuItem";
            resources.ApplyResources(this.addTermTagToolStripMenuItem, "addTermTagToolStripMenuItem");
            this.addTermTagToolStripMenuItem.Click += new System.EventHandler(this.addTermTagToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Delete;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // formalizationToolStripSeparator1
            // 
            this.formalizationToolStripSeparator1.Name = "formalizationToolStripSeparator1";
            resources.ApplyResources(this.formalizationToolStripSeparator1, "formalizationToolStripSeparator1");
            // 
            // resetTermTagsToolStripMenuItem
            // 
            this.resetTermTagsToolStripMenuItem.Name = "resetTermTagsToolStripMenuItem";
            resources.ApplyResources(this.resetTermTagsToolStripMenuItem, "resetTermTagsToolStripMenuItem");
            this.resetTermTagsToolStripMenuItem.Click += new System.EventHandler(this.resetTermTagsToolStripMenuItem_Click);
            // 
            // formalizationToolStripSeparator2
            // 
            this.formalizationToolStripSeparator2.Name = "formalizationToolStripSeparator2";
            resources.ApplyResources(this.formalizationToolStripSeparator2, "formalizationToolStripSeparator2");
            // 
            // selectAllTermTagsToolStripMenuItem
            // 
            this.selectAllTermTagsToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.select_all32;
            this.selectAllTermTagsToolStripMenuItem.Name = "selectAllTermTagsToolStripMenuItem";
            resources.ApplyResources(this.selectAllTermTagsToolStripMenuItem, "selectAllTermTagsToolStripMenuItem");
            this.selectAllTermTagsToolStripMenuItem.Click += new System.EventHandler(this.selectAllTermTagsToolStripMenuItem_Click);
            // 
            // useGenericDatesInsteadOfDatesCheckBox
            // 
            resources.ApplyResources(this.useGenericDatesInsteadOfDatesCheckBox, "useGenericDatesInsteadOfDatesCheckBox");
            this.useGenericDatesInsteadOfDatesCheckBox.Name = "useGenericDatesInsteadOfDatesCheckBox";
            this.useGenericDatesInsteadOfDatesCheckBox.UseVisualStyleBackColor = true;
            // 
            // ClassifiableTagslabel
            // 
            resources.ApplyResources(this.ClassifiableTagslabel, "ClassifiableTagslabel");
            this.ClassifiableTagslabel.Name = "ClassifiableTagslabel";
            // 
            // useGenericNumbersInsteadOfNumbersCheckBox
            // 
            resources.ApplyResources(this.useGenericNumbersInsteadOfNumbersCheckBox, "useGenericNumbersInsteadOfNumbersCheckBox");
            this.useGenericNumbersInsteadOfNumbersCheckBox.Name = "useGenericNumbersInsteadOfNumbersCheckBox";
            this.useGenericNumbersInsteadOfNumbersCheckBox.UseVisualStyleBackColor = true;
            // 
            // generateRSHPsBetweenSameSideCheckBox
            // 
            resources.ApplyResources(this.generateRSHPsBetweenSameSideCheckBox, "generateRSHPsBetweenSameSideCheckBox");
            this.generateRSHPsBetweenSameSideCheckBox.Name = "generateRSHPsBetweenSameSideCheckBox";
            this.generateRSHPsBetweenSameSideCheckBox.UseVisualStyleBackColor = true;
            // 
            // formalizationGenerateUnclassifiedTermsCheckBox
            // 
            resources.ApplyResources(this.formalizationGenerateUnclassifiedTermsCheckBox, "formalizationGenerateUnclassifiedTermsCheckBox");
            this.formalizationGenerateUnclassifiedTermsCheckBox.Name = "formalizationGenerateUnclassifiedTermsCheckBox";
            this.formalizationGenerateUnclassifiedTermsCheckBox.UseVisualStyleBackColor = true;
            // 
            // postProcessInferenceRuleGroupsTabPage
            // 
            this.postProcessInferenceRuleGroupsTabPage.Controls.Add(this.postProcess_EnabledCheckBox);
            this.postProcessInferenceRuleGroupsTabPage.Controls.Add(this.postProcess_InferenceRuleGroupsGroupBox);
            resources.ApplyResources(this.postProcessInferenceRuleGroupsTabPage, "postProcessInferenceRuleGroupsTabPage");
            this.postProcessInferenceRuleGroupsTabPage.Name = "postProcessInferenceRuleGroupsTabPage";
            this.postProcessInferenceRuleGroupsTabPage.UseVisualStyleBackColor = true;
            // 
            // postProcess_EnabledCheckBox
            // 
            resources.ApplyResources(this.postProcess_EnabledCheckBox, "postProcess_EnabledCheckBox");
            this.postProcess_EnabledCheckBox.Checked = true;
            this.postProcess_EnabledCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.postProcess_EnabledCheckBox.Name = "postProcess_EnabledCheckBox";
            this.postProcess_EnabledCheckBox.UseVisualStyleBackColor = true;
            this.postProcess_EnabledCheckBox.CheckedChanged += new System.EventHandler(this.postProcess_EnabledCheckBox_CheckedChanged);
            // 
            // postProcess_InferenceRuleGroupsGroupBox
            // 
            resources.ApplyResources(this.postProcess_InferenceRuleGroupsGroupBox, "postProcess_InferenceRuleGroupsGroupBox");
            this.postProcess_InferenceRuleGroupsGroupBox.Controls.Add(this.postProcess_InferenceRuleGroupsSplitContainer);
            this.postProcess_InferenceRuleGroupsGroupBox.Name = "postProcess_InferenceRuleGroupsGroupBox";
            this.postProcess_InferenceRuleGroupsGroupBox.TabStop = false;
            // 
            // postProcessSemanticsTabPage
            // 
            this.postProcessSemanticsTabPage.Controls.Add(this.postProcess_Semantics_TiposDeDelitoJCUserControl);
            this.postProcessSemanticsTabPage.Controls.Add(this.postProcess_Semantics_CostasJCUserControl);
            this.postProcessSemanticsTabPage.Controls.Add(this.postProcess_Semantics_ResponsabilidadCivilTiposDeResponsablesJCUserControl);
            this.postProcessSemanticsTabPage.Controls.Add(this.postProcess_Semantics_CircunstanciasModificativasJCUserControl);
            this.postProcessSemanticsTabPage.Controls.Add(this.postProcess_Semantics_TiposDeFaltaJCUserControl);
            this.postProcessSemanticsTabPage.Controls.Add(this.postProcess_Semantics_AutoriaJCUserControl);
            this.postProcessSemanticsTabPage.Controls.Add(this.postProcess_Semantics_PrivacionDeLibertadJCUserControl);
            this.postProcessSemanticsTabPage.Controls.Add(this.postProcess_Semantics_SentidoDelFalloJCUserControl);
            this.postProcessSemanticsTabPage.Controls.Add(this.postProcess_Semantics_AcusadoJCUserControl);
            resources.ApplyResources(this.postProcessSemanticsTabPage, "postProcessSemanticsTabPage");
            this.postProcessSemanticsTabPage.Name = "postProcessSemanticsTabPage";
            this.postProcessSemanticsTabPage.UseVisualStyleBackColor = true;
            // 
            // postProcess_Semantics_TiposDeDelitoJCUserControl
            // 
            resources.ApplyResources(this.postProcess_Semantics_TiposDeDelitoJCUserControl, "postProcess_Semantics_TiposDeDelitoJCUserControl");
            this.postProcess_Semantics_TiposDeDelitoJCUserControl.ElementTextBoxLocationX = 190;
            this.postProcess_Semantics_TiposDeDelitoJCUserControl.LabelText = "Tipos de delitos:";
            this.postProcess_Semantics_TiposDeDelitoJCUserControl.Name = "postProcess_Semantics_TiposDeDelitoJCUserControl";
            this.postProcess_Semantics_TiposDeDelitoJCUserControl.SelectedSemantic = null;
            this.postProcess_Semantics_TiposDeDelitoJCUserControl.ValidateElement = true;
            // 
            // postProcess_Semantics_CostasJCUserControl
            // 
            resources.ApplyResources(this.postProcess_Semantics_CostasJCUserControl, "postProcess_Semantics_CostasJCUserControl");
            this.postProcess_Semantics_CostasJCUserControl.ElementTextBoxLocationX = 190;
            this.postProcess_Semantics_CostasJCUserControl.LabelText = "Costas:";
            this.postProcess_Semantics_CostasJCUserControl.Name = "postProcess_Semantics_CostasJCUserControl";
            this.postProcess_Semantics_CostasJCUserControl.SelectedSemantic = null;
            this.postProcess_Semantics_CostasJCUserControl.ValidateElement = true;
            // 
            // postProcess_Semantics_ResponsabilidadCivilTiposDeResponsablesJCUserControl
            // 
            resources.ApplyResources(this.postProcess_Semantics_ResponsabilidadCivilTiposDeResponsablesJCUserControl, "postProcess_Semantics_ResponsabilidadCivilTiposDeResponsablesJCUserControl");
            this.postProcess_Semantics_ResponsabilidadCivilTiposDeResponsablesJCUserControl.ElementTextBoxLocationX = 190;
            this.postProcess_Semantics_ResponsabilidadCivilTiposDeResponsablesJCUserControl.LabelText = "Resp. Civil. Tipos de responsables:";
            this.postProcess_Semantics_ResponsabilidadCivilTiposDeResponsablesJCUserControl.Name = "postProcess_Semantics_ResponsabilidadCivilTiposDeResponsablesJCUserControl";
            this.postProcess_Semantics_ResponsabilidadCivilTiposDeResponsablesJCUserControl.SelectedSemantic = null;
            this.postProcess_Semantics_ResponsabilidadCivilTiposDeResponsablesJCUserControl.ValidateElement = true;
            // 
            // postProcess_Semantics_CircunstanciasModificativasJCUserControl
            // 
            resources.ApplyResources(this.postProcess_Semantics_CircunstanciasModificativasJCUserControl, "postProcess_Semantics_CircunstanciasModificativasJCUserControl");
            this.postProcess_Semantics_CircunstanciasModificativasJCUserControl.ElementTextBoxLocationX = 190;
            this.postProcess_Semantics_CircunstanciasModificativasJCUserControl.LabelText = "Circunstancias modificativas:";
            this.postProcess_Semantics_CircunstanciasModificativasJCUserControl.Name = "postProcess_Semantics_CircunstanciasModificativasJCUserControl";
            this.postProcess_Semantics_CircunstanciasModificativasJCUserControl.SelectedSemantic = null;
            this.postProcess_Semantics_CircunstanciasModificativasJCUserControl.ValidateElement = true;
            // 
            // postProcess_Semantics_TiposDeFaltaJCUserControl
            // 
            resources.ApplyResources(this.postProcess_Semantics_TiposDeFaltaJCUserControl, "postProcess_Semantics_TiposDeFaltaJCUserControl");
            this.postProcess_Semantics_TiposDeFaltaJCUserControl.ElementTextBoxLocationX = 190;
            this.postProcess_Semantics_TiposDeFaltaJCUserControl.LabelText = "Tipos de faltas:";
            this.postProcess_Semantics_TiposDeFaltaJCUserControl.Name = "postProcess_Semantics_TiposDeFaltaJCUserControl";
            this.postProcess_Semantics_TiposDeFaltaJCUserControl.SelectedSemantic = null;
            this.postProcess_Semantics_TiposDeFaltaJCUserControl.ValidateElement = true;
            // 
            // postProcess_Semantics_AutoriaJCUserControl
            // 
            resources.ApplyResources(this.postProcess_Semantics_AutoriaJCUserControl, "postProcess_Semantics_AutoriaJCUserControl");
            this.postProcess_Semantics_AutoriaJCUserControl.ElementTextBoxLocationX = 190;
            this.postProcess_Semantics_AutoriaJCUserControl.LabelText = "Autoría:";
            this.postProcess_Semantics_AutoriaJCUserControl.Name = "postProcess_Semantics_AutoriaJCUserControl";
            this.postProcess_Semantics_AutoriaJCUserControl.SelectedSemantic = null;
            this.postProcess_Semantics_AutoriaJCUserControl.ValidateElement = true;
            // 
            // postProcess_Semantics_PrivacionDeLibertadJCUserControl
            // 
            resources.ApplyResources(this.postProcess_Semantics_PrivacionDeLibertadJCUserControl, "postProcess_Semantics_PrivacionDeLibertadJCUserControl");
            this.postProcess_Semantics_PrivacionDeLibertadJCUserControl.ElementTextBoxLocationX = 190;
            this.postProcess_Semantics_PrivacionDeLibertadJCUserControl.LabelText = "Privación de libertad:";
            this.postProcess_Semantics_PrivacionDeLibertadJCUserControl.Name = "postProcess_Semantics_PrivacionDeLibertadJCUserControl";
            this.postProcess_Semantics_PrivacionDeLibertadJCUserControl.SelectedSemantic = null;
            this.postProcess_Semantics_PrivacionDeLibertadJCUserControl.ValidateElement = true;
            // 
            // postProcess_Semantics_SentidoDelFalloJCUserControl
            // 
            resources.ApplyResources(this.postProcess_Semantics_SentidoDelFalloJCUserControl, "postProcess_Semantics_SentidoDelFalloJCUserControl");
            this.postProcess_Semantics_SentidoDelFalloJCUserControl.ElementTextBoxLocationX = 190;
            this.postProcess_Semantics_SentidoDelFalloJCUserControl.LabelText = "Sentido del fallo:";
            this.postProcess_Semantics_SentidoDelFalloJCUserControl.Name = "postProcess_Semantics_SentidoDelFalloJCUserControl";
            this.postProcess_Semantics_SentidoDelFalloJCUserControl.SelectedSemantic = null;
            this.postProcess_Semantics_SentidoDelFalloJCUserControl.ValidateElement = true;
            // 
            // postProcess_Semantics_AcusadoJCUserControl
            // 
            resources.ApplyResources(this.postProcess_Semantics_AcusadoJCUserControl, "postProcess_Semantics_AcusadoJCUserControl");
            this.postProcess_Semantics_AcusadoJCUserControl.ElementTextBoxLocationX = 190;
            this.postProcess_Semantics_AcusadoJCUserControl.LabelText = "Acusado:";
            this.postProcess_Semantics_AcusadoJCUserControl.Name = "postProcess_Semantics_AcusadoJCUserControl";
            this.postProcess_Semantics_AcusadoJCUserControl.SelectedSemantic = null;
            this.postProcess_Semantics_AcusadoJCUserControl.ValidateElement = true;
            // 
            // postProcessMetaPropertiesTabPage
            // 
            this.postProcessMetaPropertiesTabPage.Controls.Add(this.metapropertiesConfigurationGroupBox);
            resources.ApplyResources(this.postProcessMetaPropertiesTabPage, "postProcessMetaPropertiesTabPage");
            this.postProcessMetaPropertiesTabPage.Name = "postProcessMetaPropertiesTabPage";
            this.postProcessMetaPropertiesTabPage.UseVisualStyleBackColor = true;
            // 
            // metapropertiesConfigurationGroupBox
            // 
            this.metapropertiesConfigurationGroupBox.Controls.Add(this.metapropertiesPostprocessNumberLabel);
            this.metapropertiesConfigurationGroupBox.Controls.Add(this.postProcess_MetapropertiesDataGridView);
            resources.ApplyResources(this.metapropertiesConfigurationGroupBox, "metapropertiesConfigurationGroupBox");
            this.metapropertiesConfigurationGroupBox.Name = "metapropertiesConfigurationGroupBox";
            this.metapropertiesConfigurationGroupBox.TabStop = false;
            // 
            // metapropertiesPostprocessNumberLabel
            // 
            resources.ApplyResources(this.metapropertiesPostprocessNumberLabel, "metapropertiesPostprocessNumberLabel");
            this.metapropertiesPostprocessNumberLabel.Name = "metapropertiesPostprocessNumberLabel";
            // 
            // postProcess_MetapropertiesDataGridView
            // 
            this.postProcess_MetapropertiesDataGridView.AllowUserToAddRows = false;
            this.postProcess_MetapropertiesDataGridView.AllowUserToDeleteRows = false;
            this.postProcess_MetapropertiesDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle18.BackColor = System.Drawing.Color.White;
            this.postProcess_MetapropertiesDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle18;
            resources.ApplyResources(this.postProcess_MetapropertiesDataGridView, "postProcess_MetapropertiesDataGridView");
            this.postProcess_MetapropertiesDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.postProcess_MetapropertiesDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.postProcess_MetapropertiesDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.postProcess_MetapropertiesDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.postProcess_MetapropertiesDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle19;
            this.postProcess_MetapropertiesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.postProcess_MetapropertiesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.termImageColumn,
            this.attributeMetaNameColumn,
            this.attributeMetaValueColumn});
            this.postProcess_MetapropertiesDataGridView.ContextMenuStrip = this.metapropertiesContextMenuStrip;
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle20.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.postProcess_MetapropertiesDataGridView.DefaultCellStyle = dataGridViewCellStyle20;
            this.postProcess_MetapropertiesDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            errorProvider1.SetError(this.postProcess_MetapropertiesDataGridView, resources.GetString("postProcess_MetapropertiesDataGridView.Error"));
            errorProvider1.SetIconAlignment(this.postProcess_MetapropertiesDataGridView, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("postProcess_MetapropertiesDataGridView.IconAlignment"))));
            errorProvider1.SetIconPadding(this.postProcess_MetapropertiesDataGridView, ((int)(resources.GetObject("postProcess_MetapropertiesDataGridView.IconPadding"))));
            this.postProcess_MetapropertiesDataGridView.Name = "postProcess_MetapropertiesDataGridView";
            this.postProcess_MetapropertiesDataGridView.ReadOnly = true;
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle21.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle21.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle21.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.postProcess_MetapropertiesDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle21;
            this.postProcess_MetapropertiesDataGridView.RowHeadersVisible = false;
            this.postProcess_MetapropertiesDataGridView.RowTemplate.Height = 18;
            this.postProcess_MetapropertiesDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.postProcess_MetapropertiesDataGridView.ShowCellErrors = false;
            this.postProcess_MetapropertiesDataGridView.ShowEditingIcon = false;
            this.postProcess_MetapropertiesDataGridView.ShowRowErrors = false;
            this.postProcess_MetapropertiesDataGridView.VirtualMode = true;
            this.postProcess_MetapropertiesDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.metapropertiesPostprocessDataGridView_CellDoubleClick);
            this.postProcess_MetapropertiesDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.metapropertiesPostprocessDataGridView_CellMouseDown);
            this.postProcess_MetapropertiesDataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.metapropertiesPostprocessDataGridView_CellValueNeeded);
            this.postProcess_MetapropertiesDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.metapropertiesPostprocessDataGridView_ColumnHeaderMouseClick);
            this.postProcess_MetapropertiesDataGridView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.metapropertiesPostprocessDataGridView_KeyPress);
            this.postProcess_MetapropertiesDataGridView.Validating += new System.ComponentModel.CancelEventHandler(this.metapropertiesPostprocessDataGridView_Validating);
            // 
            // termImageColumn
            // 
            this.termImageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.termImageColumn.Image = global::Cake.DomainReuser.Properties.Resources.Metaproperties;
            resources.ApplyResources(this.termImageColumn, "termImageColumn");
            this.termImageColumn.Name = "termImageColumn";
            this.termImageColumn.ReadOnly = true;
            // 
            // attributeMetaNameColumn
            // 
            this.attributeMetaNameColumn.DataPropertyName = "PropertyName";
            resources.ApplyResources(this.attributeMetaNameColumn, "attributeMetaNameColumn");
            this.attributeMetaNameColumn.Name = "attributeMetaNameColumn";
            this.attributeMetaNameColumn.ReadOnly = true;
            // 
            // attributeMetaValueColumn
            // 
            this.attributeMetaValueColumn.DataPropertyName = "MetapropertyAttribute";
            resources.ApplyResources(this.attributeMetaValueColumn, "attributeMetaValueColumn");
            this.attributeMetaValueColumn.Name = "attributeMetaValueColumn";
            this.attributeMetaValueColumn.ReadOnly = true;
            // 
            // metapropertiesContextMenuStrip
            // 
            this.metapropertiesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editAttributeMetaValueToolStripMenuItem,
            this.metapropertiesToolStripSeparator1,
            this.selectAllRowsToolStripMenuItem,
            this.unselectAllRowsToolStripMenuItem,
            this.metapropertiesToolStripSeparator2,
            this.copySelectedRowsToolStripMenuItem,
            this.metapropertiesToolStripSeparator3,
            this.refreshMetapropertiesToolStripMenuItem});
            this.metapropertiesContextMenuStrip.Name = "metapropertiesContextMenuStrip";
            resources.ApplyResources(this.metapropertiesContextMenuStrip, "metapropertiesContextMenuStrip");
            this.metapropertiesContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.metapropertiesContextMenuStrip_Opening);
            // 
            // editAttributeMetaValueToolStripMenuItem
            // 
            this.editAttributeMetaValueToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Metaproperties;
            this.editAttributeMetaValueToolStripMenuItem.Name = "editAttributeMetaValueToolStripMenuItem";
            resources.ApplyResources(this.editAttributeMetaValueToolStripMenuItem, "editAttributeMetaValueToolStripMenuItem");
            this.editAttributeMetaValueToolStripMenuItem.Click += new System.EventHandler(this.editAttributeMetaValueToolStripMenuItem_Click);
            // 
            // metapropertiesToolStripSeparator1
            // 
            this.metapropertiesToolStripSeparator1.Name = "metapropertiesToolStripSeparator1";
            resources.ApplyResources(this.metapropertiesToolStripSeparator1, "metapropertiesToolStripSeparator1");
            // 
            // selectAllRowsToolStripMenuItem
            // 
            this.selectAllRowsToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.select_all32;
            this.selectAllRowsToolStripMenuItem.Name = "selectAllRowsToolStripMenuItem";
            resources.ApplyResources(this.selectAllRowsToolStripMenuItem, "selectAllRowsToolStripMenuItem");
            this.selectAllRowsToolStripMenuItem.Click += new System.EventHandler(this.selectAllRowsToolStripMenuItem_Click);
            // 
            // unselectAllRowsToolStripMenuItem
            // 
            this.unselectAllRowsToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.unselect_all32;
            this.unselectAllRowsToolStripMenuItem.Name = "unselectAllRowsToolStripMenuItem";
            resources.ApplyResources(this.unselectAllRowsToolStripMenuItem, "unselectAllRowsToolStripMenuItem");
            this.unselectAllRowsToolStripMenuItem.Click += new System.EventHandler(this.unselectAllRowsToolStripMenuItem_Click);
            // 
            // metapropertiesToolStripSeparator2
            // 
            this.metapropertiesToolStripSeparator2.Name = "metapropertiesToolStripSeparator2";
            resources.ApplyResources(this.metapropertiesToolStripSeparator2, "metapropertiesToolStripSeparator2");
            // 
            // copySelectedRowsToolStripMenuItem
            // 
            this.copySelectedRowsToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.CopyImage;
            this.copySelectedRowsToolStripMenuItem.Name = "copySelectedRowsToolStripMenuItem";
            resources.ApplyResources(this.copySelectedRowsToolStripMenuItem, "copySelectedRowsToolStripMenuItem");
            this.copySelectedRowsToolStripMenuItem.Click += new System.EventHandler(this.copySelectedRowsToolStripMenuItem_Click);
            // 
            // metapropertiesToolStripSeparator3
            // 
            this.metapropertiesToolStripSeparator3.Name = "metapropertiesToolStripSeparator3";
            resources.ApplyResources(this.metapropertiesToolStripSeparator3, "metapropertiesToolStripSeparator3");
            // 
            // refreshMetapropertiesToolStripMenuItem
            // 
            this.refreshMetapropertiesToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Refresh;
            this.refreshMetapropertiesToolStripMenuItem.Name = "refreshMetapropertiesToolStripMenuItem";
            resources.ApplyResources(this.refreshMetapropertiesToolStripMenuItem, "refreshMetapropertiesToolStripMenuItem");
            this.refreshMetapropertiesToolStripMenuItem.Click += new System.EventHandler(this.refreshMetapropertiesToolStripMenuItem_Click);
            // 
            // classicRetrievalTabPage
            // 
            this.classicRetrievalTabPage.Controls.Add(this.retrievalConfiguration1);
            resources.ApplyResources(this.classicRetrievalTabPage, "classicRetrievalTabPage");
            this.classicRetrievalTabPage.Name = "classicRetrievalTabPage";
            this.classicRetrievalTabPage.UseVisualStyleBackColor = true;
            // 
            // retrievalConfiguration1
            // 
            this.retrievalConfiguration1.ActivateSubArtifactsComparison = false;
            resources.ApplyResources(this.retrievalConfiguration1, "retrievalConfiguration1");
            this.retrievalConfiguration1.BackColor = System.Drawing.Color.White;
            this.retrievalConfiguration1.ChildrenTermPunishment = 0D;
            this.retrievalConfiguration1.KERSHPPonderation = 0.65D;
            this.retrievalConfiguration1.KEsAsymetricPunishment = 5D;
            this.retrievalConfiguration1.KEsDifferentArtifactsTypePunishment = 5D;
            this.retrievalConfiguration1.MaxNumberOfAcceptedArtifacts = 5000;
            this.retrievalConfiguration1.MaxNumberOfArtifactsBeforeNotify = 500;
            this.retrievalConfiguration1.MaxNumberOfArtifactsInMemoryForRetrieval = 10000;
            this.retrievalConfiguration1.MaxNumberOfArtifactsToProcessInRetrieval = 5000;
            this.retrievalConfiguration1.Name = "retrievalConfiguration1";
            this.retrievalConfiguration1.ParentTermPunishment = 0.3D;
            this.retrievalConfiguration1.PrecisionLevel = Cake.Engine.Enums.RetrievalPrecisionLevel.Medium;
            this.retrievalConfiguration1.RSHPsDifferentTypePunishment = 0.5D;
            this.retrievalConfiguration1.SemanticThreshold = 0.5D;
            this.retrievalConfiguration1.Term_ArtifactPunishment = 8D;
            this.retrievalConfiguration1.TopologySemanticPonderation = 0.99D;
            this.retrievalConfiguration1.TopologyThreshold = 0.5D;
            // 
            // topologicRetrievalTabPage
            // 
            resources.ApplyResources(this.topologicRetrievalTabPage, "topologicRetrievalTabPage");
            this.topologicRetrievalTabPage.Name = "topologicRetrievalTabPage";
            this.topologicRetrievalTabPage.UseVisualStyleBackColor = true;
            // 
            // indexerConfigurationTabPagesImageList
            // 
            this.indexerConfigurationTabPagesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("indexerConfigurationTabPagesImageList.ImageStream")));
            this.indexerConfigurationTabPagesImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.indexerConfigurationTabPagesImageList.Images.SetKeyName(0, "General");
            this.indexerConfigurationTabPagesImageList.Images.SetKeyName(1, "Tokenization");
            this.indexerConfigurationTabPagesImageList.Images.SetKeyName(2, "Normalization");
            this.indexerConfigurationTabPagesImageList.Images.SetKeyName(3, "Desambiguation");
            this.indexerConfigurationTabPagesImageList.Images.SetKeyName(4, "wordsToNumbers.png");
            this.indexerConfigurationTabPagesImageList.Images.SetKeyName(5, "PhraseGenerator");
            this.indexerConfigurationTabPagesImageList.Images.SetKeyName(6, "PatternsIdentificator");
            this.indexerConfigurationTabPagesImageList.Images.SetKeyName(7, "RelationshipGenerator");
            // 
            // identifierLabel
            // 
            resources.ApplyResources(this.identifierLabel, "identifierLabel");
            this.identifierLabel.Name = "identifierLabel";
            // 
            // identifierTextBox
            // 
            this.identifierTextBox.BackColor = System.Drawing.SystemColors.Info;
            errorProvider1.SetIconPadding(this.identifierTextBox, ((int)(resources.GetObject("identifierTextBox.IconPadding"))));
            resources.ApplyResources(this.identifierTextBox, "identifierTextBox");
            this.identifierTextBox.Name = "identifierTextBox";
            this.identifierTextBox.ReadOnly = true;
            // 
            // identificationGroupBox
            // 
            resources.ApplyResources(this.identificationGroupBox, "identificationGroupBox");
            this.identificationGroupBox.Controls.Add(this.nameLabel);
            this.identificationGroupBox.Controls.Add(this.gbSemantics);
            this.identificationGroupBox.Controls.Add(this.identifierTextBox);
            this.identificationGroupBox.Controls.Add(this.identifierLabel);
            this.identificationGroupBox.Name = "identificationGroupBox";
            this.identificationGroupBox.TabStop = false;
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.Name = "nameLabel";
            // 
            // gbSemantics
            // 
            resources.ApplyResources(this.gbSemantics, "gbSemantics");
            errorProvider1.SetError(this.gbSemantics, resources.GetString("gbSemantics.Error"));
            errorProvider1.SetIconPadding(this.gbSemantics, ((int)(resources.GetObject("gbSemantics.IconPadding"))));
            this.gbSemantics.Name = "gbSemantics";
            // 
            // indexingPhaseParametersGroupBox
            // 
            resources.ApplyResources(this.indexingPhaseParametersGroupBox, "indexingPhaseParametersGroupBox");
            this.indexingPhaseParametersGroupBox.Controls.Add(this.indexerConfigurationTabControl);
            this.indexingPhaseParametersGroupBox.Name = "indexingPhaseParametersGroupBox";
            this.indexingPhaseParametersGroupBox.TabStop = false;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // termTagImageColumn
            // 
            this.termTagImageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.termTagImageColumn, "termTagImageColumn");
            this.termTagImageColumn.Image = ((System.Drawing.Image)(resources.GetObject("termTagImageColumn.Image")));
            this.termTagImageColumn.Name = "termTagImageColumn";
            this.termTagImageColumn.ReadOnly = true;
            // 
            // termTagColumn
            // 
            this.termTagColumn.DataPropertyName = "DESCRIPTION";
            resources.ApplyResources(this.termTagColumn, "termTagColumn");
            this.termTagColumn.Name = "termTagColumn";
            this.termTagColumn.ReadOnly = true;
            // 
            // IndexerConfigurationForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.indexingPhaseParametersGroupBox);
            this.Controls.Add(this.identificationGroupBox);
            this.MinimizeBox = false;
            this.Name = "IndexerConfigurationForm";
            this.Load += new System.EventHandler(this.IndexerConfigurationUserControl_Load);
            this.Controls.SetChildIndex(this.identificationGroupBox, 0);
            this.Controls.SetChildIndex(this.indexingPhaseParametersGroupBox, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.postProcess_InferenceRuleGroupsSplitContainer.Panel1.ResumeLayout(false);
            this.postProcess_InferenceRuleGroupsSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.postProcess_InferenceRuleGroupsSplitContainer)).EndInit();
            this.postProcess_InferenceRuleGroupsSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.postProcess_InferenceRuleGroupPropertyDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.postProcess_InferenceRuleGroupsDataGridView)).EndInit();
            this.inferenceRuleGroupsMenuStrip.ResumeLayout(false);
            this.phraseIdentificationTabPage.ResumeLayout(false);
            this.phraseIdentificationTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.indexerConfigurationTabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.generalTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxFileSizeForLoggingNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxWordLengthNumericUpDown)).EndInit();
            this.tokenizationTabPage.ResumeLayout(false);
            this.tokenizationTabPage.PerformLayout();
            this.automaticSuggestionGenerationGroupBox.ResumeLayout(false);
            this.automaticSuggestionGenerationGroupBox.PerformLayout();
            this.tokenizationGroupBox.ResumeLayout(false);
            this.tokenizationGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.validAffixesInACompoundTermsInASingleWordClusterDataGridView)).EndInit();
            this.validIntermediateAffixesContextMenuStrip.ResumeLayout(false);
            this.misspellingGroupBox.ResumeLayout(false);
            this.misspellingGroupBox.PerformLayout();
            this.preTokenizationGroupBox.ResumeLayout(false);
            this.preTokenizationGroupBox.PerformLayout();
            this.normalizationTabPage.ResumeLayout(false);
            this.normalizationTabPage.PerformLayout();
            this.spellCheckerGroupBox.ResumeLayout(false);
            this.spellCheckerGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minimunWFSNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDistanceBetweenWordsNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minimumLengthSimilarityNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minimumPercentageGramsNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nGramNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minWordLengthToApplyNormalizationNumericUpDown)).EndInit();
            this.clarificationTabPage.ResumeLayout(false);
            this.clarificationTabPage.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.wordsToNumbersTabPage.ResumeLayout(false);
            this.wordsToNumbersTabPage.PerformLayout();
            this.patternsIdentificationTabPage.ResumeLayout(false);
            this.patternsIdentificationTabPage.PerformLayout();
            this.formalizationTabPage.ResumeLayout(false);
            this.formalizationTabPage.PerformLayout();
            this.formalizationValidTermTagsGroupBox.ResumeLayout(false);
            this.formalizationValidTermTagsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.termTagsDataGridView)).EndInit();
            this.formalizationAcceptedTermTagsContextMenuStrip.ResumeLayout(false);
            this.postProcessInferenceRuleGroupsTabPage.ResumeLayout(false);
            this.postProcessInferenceRuleGroupsTabPage.PerformLayout();
            this.postProcess_InferenceRuleGroupsGroupBox.ResumeLayout(false);
            this.postProcessSemanticsTabPage.ResumeLayout(false);
            this.postProcessMetaPropertiesTabPage.ResumeLayout(false);
            this.metapropertiesConfigurationGroupBox.ResumeLayout(false);
            this.metapropertiesConfigurationGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.postProcess_MetapropertiesDataGridView)).EndInit();
            this.metapropertiesContextMenuStrip.ResumeLayout(false);
            this.classicRetrievalTabPage.ResumeLayout(false);
            this.identificationGroupBox.ResumeLayout(false);
            this.identificationGroupBox.PerformLayout();
            this.indexingPhaseParametersGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
