/*
 * Lets a user edit one stored engine configuration in a modal window, as either an indexing or a
 * retrieval configuration. Init decides the kind and loads or creates the configuration object,
 * then SetValuesToGUI removes the pages of the other kind and fills the controls. Settings held as
 * collections (separator chains, word-type codes, inference rule groups, metaproperty attributes)
 * are edited in private working copies, shown through grids that read from sorted row lists
 * rebuilt by the Refresh methods. Init must run before the window is shown, because the Load
 * handler reads the flags it sets; OK validates, copies the controls back and saves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Semantics.SemanticSelection;
using KnowledgeManager.PL.TermTags.TermTagSelection;

namespace Cake.DomainReuser.Configuration.Configuration.Indexer
{
    /// <summary>
    /// Edits one stored configuration of the engine: an indexing configuration (log, tokenization,
    /// normalization and spell checking, clarification, words to numbers, phrase identification and
    /// formalization pages) or a retrieval configuration (the retrieval page). OK copies the pages into the
    /// configuration (GetValuesFromGUI) and, when something changed, stores it in the engine, where
    /// IndexerConfiguration.Load (or RetrievalConfiguration.Load) reads it back.
    /// </summary>
    public partial class IndexerConfigurationForm : KnowledgeManagerBaseForm
    {
        /// <summary>
        /// Container for designer-created components; Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer postProcess_InferenceRuleGroupsSplitContainer;
        private System.Windows.Forms.DataGridView postProcess_InferenceRuleGroupPropertyDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn configurationOptionNameTextBoxColumn;
        private System.Windows.Forms.DataGridView postProcess_InferenceRuleGroupsDataGridView;
        private System.Windows.Forms.DataGridViewImageColumn boilerPlateGroupImageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn inferenceRuleGroupIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn inferenceRuleNameColumn;
        private System.Windows.Forms.ContextMenuStrip inferenceRuleGroupsMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addNewInferenceRuleGroupsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteInferenceRuleGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unselectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem copyRowDataToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.TabPage phraseIdentificationTabPage;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label ignoreStopwordsHelpLabel;
        private System.Windows.Forms.CheckBox ignoreStopwordsCheckBox;
        private System.Windows.Forms.Button termTagTermTagCancelTermTagButton;
        private System.Windows.Forms.Button termTagTermTagSelectTermTagButton;
        private System.Windows.Forms.TextBox ofPrepositionTermTagTextBox;
        private System.Windows.Forms.Label termTagTitleLabel;
        private System.Windows.Forms.TabControl indexerConfigurationTabControl;
        private System.Windows.Forms.TabPage generalTabPage;
        private System.Windows.Forms.NumericUpDown maxFileSizeForLoggingNumericUpDown;
        private System.Windows.Forms.Label maxFileSizeForLoggingLabel;
        private System.Windows.Forms.Label logTypeLabel;
        private System.Windows.Forms.ComboBox logTypeComboBox;
        private System.Windows.Forms.NumericUpDown maxWordLengthNumericUpDown;
        private System.Windows.Forms.Label maxWordLengthLabel;
        private System.Windows.Forms.TabPage tokenizationTabPage;
        private System.Windows.Forms.GroupBox automaticSuggestionGenerationGroupBox;
        private System.Windows.Forms.CheckBox automaticGenerateSuggestionsFromIdentificationRulesCheckBox;
        private System.Windows.Forms.CheckBox enableDetectionOfCompoundTermsInASingleWordClustercheckBox;
        private System.Windows.Forms.GroupBox tokenizationGroupBox;
        private System.Windows.Forms.Label numAffixesToRemoveFromCompoundTermsLabel;
        private System.Windows.Forms.Label validAffixesInACompoundTermsInASingleWordClusterLabel;
        private System.Windows.Forms.DataGridView validAffixesInACompoundTermsInASingleWordClusterDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.ContextMenuStrip validIntermediateAffixesContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addAffixToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editAffixToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteAffixToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator validIntermediateAffixToolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem selectAllRowsAffixesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unselectAllRowsAffixesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator validIntermediateAffixToolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem copySelectedRowsAffixesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator validIntermediateAffixToolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem refreshAffixesToolStripMenuItem;
        private System.Windows.Forms.Button cancelClusterButton;
        private System.Windows.Forms.Button selectClustersButton;
        private System.Windows.Forms.TextBox compoundTermsInASingleWordClusterTextBox;
        private System.Windows.Forms.Label compoundTermsInASingleWordClusterLabel;
        private System.Windows.Forms.GroupBox misspellingGroupBox;
        private System.Windows.Forms.Button misspellingSeparatorsResetButton;
        private System.Windows.Forms.TextBox misspellingSeparatorsTextBox;
        private System.Windows.Forms.CheckBox runMisSpellingIterativelyCheckBox;
        private System.Windows.Forms.Label misspellingSeparatorsLabel;
        private System.Windows.Forms.GroupBox preTokenizationGroupBox;
        private System.Windows.Forms.Button symbolsBeforeERResetButton;
        private System.Windows.Forms.TextBox symbolsBeforeERTextBox;
        private System.Windows.Forms.Label separatorsBeforeEntitiesRecognitionLabel;
        private System.Windows.Forms.CheckBox runPreProcessRegExpIterativelyCheckBox;
        private System.Windows.Forms.TabPage normalizationTabPage;
        private System.Windows.Forms.CheckBox removeAccentsCheckBox;
        private System.Windows.Forms.CheckBox linkPrefixesOutputWithSufixesInputCheckBox;
        private System.Windows.Forms.GroupBox spellCheckerGroupBox;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox runBeforeNormalizationCheckBox;
        private System.Windows.Forms.Button cancelFileButton;
        private System.Windows.Forms.Button selectFileButton;
        private System.Windows.Forms.NumericUpDown minimunWFSNumericUpDown;
        private System.Windows.Forms.NumericUpDown maxDistanceBetweenWordsNumericUpDown;
        private System.Windows.Forms.NumericUpDown minimumLengthSimilarityNumericUpDown;
        private System.Windows.Forms.NumericUpDown minimumPercentageGramsNumericUpDown;
        private System.Windows.Forms.CheckBox runAfterClarificationCheckBox;
        private System.Windows.Forms.NumericUpDown nGramNumericUpDown;
        private System.Windows.Forms.TextBox dictionaryPathTextBox;
        private System.Windows.Forms.Label dictionaryPathLabel;
        private System.Windows.Forms.Label minimunWFSLabel;
        private System.Windows.Forms.Label minimumPercentageGramsLabel;
        private System.Windows.Forms.Label minimumLengthSimilarityLabel;
        private System.Windows.Forms.Label maxDistanceBetweenWordsLabel;
        private System.Windows.Forms.Label nGramLabel;
        private System.Windows.Forms.NumericUpDown minWordLengthToApplyNormalizationNumericUpDown;
        private System.Windows.Forms.Label minWordLengthToApplyNormalizationLabel;
        private System.Windows.Forms.CheckBox useNounNormalizationRulesForAdjectivesCheckBox;
        private System.Windows.Forms.CheckBox normalizeAgainstPreviousUnclassifiedTermsCheckBox;
        private System.Windows.Forms.Label normalization_TypeOfSearchLabel;
        private System.Windows.Forms.ComboBox typeOfSearchComboBox;
        private System.Windows.Forms.CheckBox dontNormalizeIfInputIsInVobabularyCheckBox;
        private System.Windows.Forms.CheckBox acceptOnlyCandidatesThatExistInBDCheckBox;
        private System.Windows.Forms.CheckBox runPrefixesCheckBox;
        private System.Windows.Forms.CheckBox runNormalizerPostProcessCheckBox;
        private System.Windows.Forms.TabPage clarificationTabPage;
        private System.Windows.Forms.Label launchAllRulesThatGenerateUnclassifiedTermsLabel;
        private System.Windows.Forms.CheckBox launchAllRulesThatGenerateUnclassifiedTermsCheckBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label disambiguationNoteLabel;
        private System.Windows.Forms.Button testButton;
        private System.Windows.Forms.Label useSemanticDisambiguationLabel;
        private System.Windows.Forms.TextBox methodNameTextBox;
        private System.Windows.Forms.CheckBox useSemanticDisambiguationCheckBox;
        private System.Windows.Forms.Label methodNameLabel;
        private System.Windows.Forms.TextBox classNameTextBox;
        private System.Windows.Forms.Label classNameLabel;
        private System.Windows.Forms.TextBox assemblyNameTextBox;
        private System.Windows.Forms.Label assemblyNameLabel;
        private System.Windows.Forms.TabPage wordsToNumbersTabPage;
        private System.Windows.Forms.CheckBox wordToNumbersModuleEnabledAfterPhraseIdentificatorCheckBox;
        private System.Windows.Forms.Label wordsToNumbersTextLabel;
        private System.Windows.Forms.Button wordsToNumbersCreateAbcsButton;
        private System.Windows.Forms.Label wordsToNumbersInformationLabel;
        private System.Windows.Forms.CheckBox wordToNumbersModuleEnabledBeforePhraseIdentificatorCheckBox;
        private System.Windows.Forms.TabPage patternsIdentificationTabPage;
        private System.Windows.Forms.Label noPatternsIdentificationOptionsLabel;
        private System.Windows.Forms.TabPage formalizationTabPage;
        private System.Windows.Forms.CheckBox generateOccurrencesForCompoundTermsCheckbox;
        private System.Windows.Forms.CheckBox termRelTypeVsPatternRelTypeCheckBox;
        private System.Windows.Forms.CheckBox generateMetasCheckBox;
        private System.Windows.Forms.CheckBox generateOccurrencesCheckBox;
        private System.Windows.Forms.CheckBox generateRshpCheckBox;
        private System.Windows.Forms.CheckBox enableComplexPatternsAtDocumentLevelCheckBox;
        private System.Windows.Forms.CheckBox enableComplexPatternsAtParagraphLevelCheckBox;
        private System.Windows.Forms.CheckBox onlyRSHPsForComplexPatternsCheckbox;
        private System.Windows.Forms.GroupBox formalizationValidTermTagsGroupBox;
        private System.Windows.Forms.PictureBox infoPictureBox;
        private System.Windows.Forms.Label noteLabel;
        private System.Windows.Forms.Label formalizationNumValidTermTagsLabel;
        private System.Windows.Forms.DataGridView termTagsDataGridView;
        private System.Windows.Forms.ContextMenuStrip formalizationAcceptedTermTagsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator formalizationToolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem resetTermTagsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator formalizationToolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem selectAllTermTagsToolStripMenuItem;
        private System.Windows.Forms.CheckBox useGenericDatesInsteadOfDatesCheckBox;
        private System.Windows.Forms.Label ClassifiableTagslabel;
        private System.Windows.Forms.CheckBox useGenericNumbersInsteadOfNumbersCheckBox;
        private System.Windows.Forms.CheckBox generateRSHPsBetweenSameSideCheckBox;
        private System.Windows.Forms.CheckBox formalizationGenerateUnclassifiedTermsCheckBox;
        private System.Windows.Forms.TabPage postProcessInferenceRuleGroupsTabPage;
        private System.Windows.Forms.CheckBox postProcess_EnabledCheckBox;
        private System.Windows.Forms.GroupBox postProcess_InferenceRuleGroupsGroupBox;
        private System.Windows.Forms.TabPage postProcessSemanticsTabPage;
        /// <summary>
        /// The label texts of these nine filter controls become the post-process property names in
        /// RefreshPostProcess. Those names key both post-process dictionaries.
        /// </summary>
        private Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter postProcess_Semantics_TiposDeDelitoJCUserControl;
        private Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter postProcess_Semantics_CostasJCUserControl;
        private Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter postProcess_Semantics_ResponsabilidadCivilTiposDeResponsablesJCUserControl;
        private Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter postProcess_Semantics_CircunstanciasModificativasJCUserControl;
        private Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter postProcess_Semantics_TiposDeFaltaJCUserControl;
        private Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter postProcess_Semantics_AutoriaJCUserControl;
        private Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter postProcess_Semantics_PrivacionDeLibertadJCUserControl;
        private Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter postProcess_Semantics_SentidoDelFalloJCUserControl;
        private Cake.DomainReuser.Domain.LightOntology.Semantics.SemanticFilter postProcess_Semantics_AcusadoJCUserControl;
        private System.Windows.Forms.TabPage postProcessMetaPropertiesTabPage;
        private System.Windows.Forms.GroupBox metapropertiesConfigurationGroupBox;
        private System.Windows.Forms.Label metapropertiesPostprocessNumberLabel;
        private System.Windows.Forms.DataGridView postProcess_MetapropertiesDataGridView;
        private System.Windows.Forms.DataGridViewImageColumn termImageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn attributeMetaNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn attributeMetaValueColumn;
        private System.Windows.Forms.ContextMenuStrip metapropertiesContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem editAttributeMetaValueToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator metapropertiesToolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem selectAllRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unselectAllRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator metapropertiesToolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem copySelectedRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator metapropertiesToolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem refreshMetapropertiesToolStripMenuItem;
        private System.Windows.Forms.TabPage classicRetrievalTabPage;
        /// <summary>
        /// Embedded retrieval editor; SetValuesToGUI copies every retrieval value into its
        /// properties.
        /// </summary>
        private Cake.DomainReuser.Configuration.Configuration.Retrieval.RetrievalConfiguration retrievalConfiguration1;
        private System.Windows.Forms.TabPage topologicRetrievalTabPage;
        private System.Windows.Forms.ImageList indexerConfigurationTabPagesImageList;
        private System.Windows.Forms.Label identifierLabel;
        private System.Windows.Forms.TextBox identifierTextBox;
        private System.Windows.Forms.GroupBox identificationGroupBox;
        private System.Windows.Forms.Label nameLabel;
        /// <summary>
        /// Despite its name, this text box holds the configuration's name; ValidateName rejects it
        /// when blank, and Load makes it read-only for a read-only form.
        /// </summary>
        private System.Windows.Forms.TextBox gbSemantics;
        private System.Windows.Forms.GroupBox indexingPhaseParametersGroupBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        /// <summary>
        /// Picks the spell-checking dictionary file whose path goes into dictionaryPathTextBox.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.DataGridViewImageColumn termTagImageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn termTagColumn;

        /// <summary>
        /// The stored configuration being edited.
        /// </summary>
        private AI configuration;
        /// <summary>
        /// Decided once in Init; it chooses which pages stay, which object is filled, which checks
        /// OK runs and which Save is called.
        /// </summary>
        private ConfigurationType configurationType;
        /// <summary>
        /// Set by Init only for an indexing configuration; it stays null otherwise, so code on the
        /// indexing path must check configurationType first.
        /// </summary>
        private Cake.Indexer.IndexerConfiguration indexerConfigurationV60;
        /// <summary>
        /// Set by Init only for a retrieval configuration; it stays null for an indexing one.
        /// </summary>
        private RetrievalConfiguration _retrievalConfiguration;
        /// <summary>
        /// A new configuration counts as changed, so OK always stores it.
        /// </summary>
        private bool isNew;
        /// <summary>
        /// Read by the Load handler to disable OK and lock the name box.
        /// </summary>
        private bool isReadOnly;
        /// <summary>
        /// Read by the Load handler to open on the normalization page.
        /// </summary>
        private bool showSpellChecker;

        /// <summary>
        /// The cluster whose simple terms are separated from single-word compounds; null for none.
        /// </summary>
        private SemanticItem ClusterContainingSimpleTermsToSeparate;
        /// <summary>
        /// The word type (the "of" preposition) that joins two nouns into one phrase.
        /// </summary>
        private Term_Tag OfPrepositionTermTag;
        /// <summary>
        /// Working copy of the configuration's separator chains, built with new HashSet so that
        /// edits stay out of the configuration object until OK. It uses the default ordinal
        /// comparer, so "ab" and "AB" are two entries.
        /// </summary>
        private HashSet<string> mySeparatorChainsToRemoveFromCompoundTerms = new HashSet<string>();
        /// <summary>
        /// Sorted snapshot of the set above; grid row i shows element i, so it must be rebuilt
        /// (RefreshSeparatorChains) after every change to the set.
        /// </summary>
        private List<string> separatorChainsRows = new List<string>();
        /// <summary>
        /// Working copy of the classifiable word-type codes, edited by the formalization page's
        /// menu.
        /// </summary>
        private HashSet<int> formalizationClassifiableTags = new HashSet<int>();
        /// <summary>
        /// The Term_Tag objects for those codes, sorted by description, bound as the grid's data
        /// source; unknown codes are absent here but stay in the set.
        /// </summary>
        private List<Term_Tag> classifiableTagsRows = new List<Term_Tag>();

        /// <summary>
        /// The post-process page's properties (the fields the semantics page names), the inference rule
        /// groups chosen for each and the metaproperty attribute each is read from. The post-process stays
        /// off (GetValuesFromGUI), so these are edited here and not stored.
        /// </summary>
        private List<string> postProcessProperties = new List<string>();
        /// <summary>
        /// Inference rule groups chosen for each post-process property, keyed by the property name
        /// rather than the row index, so reversing the row order loses no assignment.
        /// </summary>
        private Dictionary<string, List<Pattern_Group>> postProcessInferenceRuleGroups = new Dictionary<string, List<Pattern_Group>>();
        /// <summary>
        /// Metaproperty attribute for each property name; a property with no entry counts as unset
        /// in the metaproperties grid's validation.
        /// </summary>
        private Dictionary<string, string> postProcessMetapropertyAttributes = new Dictionary<string, string>();
        /// <summary>
        /// Copy of the selected property's group list, in display order; reversing it for a header
        /// click leaves the stored list untouched.
        /// </summary>
        private List<Pattern_Group> selectedPropertyGroupsRows = new List<Pattern_Group>();

        /// <summary>
        /// Builds the controls and prepares the error texts; it needs no data store, which Init
        /// supplies later.
        /// </summary>
        public IndexerConfigurationForm()
        {
            InitializeComponent();

            // The error texts sit on the controls of the identification box and of the pages; the pages themselves
            // are left out (an error provider puts its icon beside a control, in the control's parent, and a tab
            // control takes only pages: Mono's refuses).
            List<Control.ControlCollection> collections = new List<Control.ControlCollection> { identificationGroupBox.Controls };
            // Each page's controls are added as a separate collection, so the error handling
            // reaches controls on every page without touching the tab control itself.
            collections.AddRange(indexerConfigurationTabControl.TabPages.Cast<TabPage>().Select(page => page.Controls));
            foreach (Control.ControlCollection controls in collections)
            {
                // 1 - Load Localised Error Messages for controls.
                LoadLocalizedErrorMessagesForControlCollection(controls);

                // 2 - Clear any Existing Error Messages.
                ClearErrorMessagesForControlCollection(controls);
            }

            // The window takes the running executable's icon.
            this.Icon = WindowExtension.GetCurrentExeIcon();
        }

        /// <summary>
        /// The indexing configuration being edited (null for a retrieval configuration).
        /// </summary>
        public Cake.Indexer.IndexerConfiguration IndexerConfiguration
        {
            // Set by Init; callers read it after the dialog closes with OK.
            get { return indexerConfigurationV60; }
        }

        /// <summary>
        /// The retrieval configuration being edited (null for an indexing configuration).
        /// </summary>
        public RetrievalConfiguration RetrievalConfiguration
        {
            // Set by Init; callers read it after the dialog closes with OK.
            get { return _retrievalConfiguration; }
        }

        /// <summary>
        /// Shows the configuration: an indexing configuration when the stored one is of type Indexer (loaded
        /// from the engine when none is given), a retrieval configuration otherwise. With showSpellChecker the
        /// normalization page (the spell checker's) opens first; a read-only form cannot be accepted.
        /// </summary>
        public bool Init(DataStore dataStore, AI configuration, Cake.Indexer.IndexerConfiguration indexerConfiguration,
            RetrievalConfiguration retrievalConfiguration, bool isNew, bool showSpellChecker, bool isReadOnly)
        {
            // When the base form's Init fails, nothing below runs and false is returned with no
            // configuration set.
            bool result = base.Init(dataStore);
            if (result)
            {
                try
                {
                    // Receives the code passed back by the Load calls.
                    int loadedCode = 0;
                    this.configuration = configuration;
                    this.isNew = isNew;
                    this.isReadOnly = isReadOnly;
                    this.showSpellChecker = showSpellChecker;
                    // The stored configuration's own Type wins. Without one, Retrieval is chosen
                    // only when a retrieval object is given and no indexing object is; for
                    // example, two null objects give Indexer and a fresh IndexerConfiguration.
                    configurationType = configuration != null ? configuration.Type
                        : (retrievalConfiguration != null && indexerConfiguration == null ? ConfigurationType.Retrieval : ConfigurationType.Indexer);
                    if (configurationType == ConfigurationType.Indexer)
                    {
                        // An object passed in is used as it is; otherwise it is loaded from the
                        // engine by the stored configuration's code, or built empty for a
                        // brand-new one.
                        indexerConfigurationV60 = indexerConfiguration ?? (configuration != null
                            ? Cake.Indexer.IndexerConfiguration.Load(engine, configuration.InternalCode, out loadedCode)
                            : new Cake.Indexer.IndexerConfiguration(engine));
                    }
                    else
                    {
                        // The same order as for indexing, but a Load that returns null also falls
                        // back to a new, empty RetrievalConfiguration, so _retrievalConfiguration
                        // is never left null on this path.
                        _retrievalConfiguration = retrievalConfiguration ?? (configuration != null
                            ? RetrievalConfiguration.Load(engine, configuration.InternalCode, ref loadedCode) : null) ?? new RetrievalConfiguration();
                    }
                    // Filling the controls can throw, for example when a stored value lies outside
                    // a numeric control's range; the catch below then logs it and Init returns
                    // false.
                    SetValuesToGUI();
                }
                catch (Exception ex)
                {
                    // A failure is logged, not shown; the caller learns of it only through the
                    // false result.
                    LogV15.GetInstance().WriteException(ex);
                    result = false;
                }
            }
            return result;
        }

        #region Load and save

        /// <summary>
        /// Runs when the window first loads, after Init, so the flags it reads are already set.
        /// </summary>
        private void IndexerConfigurationUserControl_Load(object sender, EventArgs e)
        {
            ChangeDomainOrSystemPatternLabels();
            // A retrieval configuration has already lost the normalization page, so the selection
            // is made only when that page is still there.
            if (showSpellChecker && indexerConfigurationTabControl.TabPages.Contains(normalizationTabPage))
            {
                indexerConfigurationTabControl.SelectedTab = normalizationTabPage;
            }
            // This is what makes a read-only form impossible to accept: OK stays disabled, and
            // Cancel is the only way out.
            okButton.Enabled = !isReadOnly;
            gbSemantics.ReadOnly = isReadOnly;
        }

        /// <summary>
        /// Shows the configuration's values in the pages (the reverse of GetValuesFromGUI); only the pages of
        /// its type stay.
        /// </summary>
        private void SetValuesToGUI()
        {
            // Only these two pages belong to retrieval; every other page belongs to indexing.
            List<TabPage> retrievalPages = new List<TabPage> { classicRetrievalTabPage, topologicRetrievalTabPage };
            // The loop walks a ToList copy, because removing pages from the live collection while
            // enumerating it would invalidate the enumeration.
            foreach (TabPage page in indexerConfigurationTabControl.TabPages.Cast<TabPage>().ToList())
            {
                // A page is removed when its kind differs from the configuration's: a retrieval
                // page in an indexing configuration, or any other page in a retrieval one.
                if (retrievalPages.Contains(page) != (configurationType == ConfigurationType.Retrieval))
                {
                    indexerConfigurationTabControl.TabPages.Remove(page);
                }
            }
            if (configurationType == ConfigurationType.Indexer)
            {
                Cake.Indexer.IndexerConfiguration c = indexerConfigurationV60;
                identifierTextBox.Text = c.InternalCode.ToString();
                gbSemantics.Text = c.Name;
                // Clamped to the control's Maximum, because a NumericUpDown throws when given a
                // value outside its range; for example, 500 with a maximum of 100 shows as 100.
                maxWordLengthNumericUpDown.Value = Math.Min(maxWordLengthNumericUpDown.Maximum, c.MaxWordLength);
                // The log type's numeric value is used as the list index, capped at the last item;
                // for example, 5 with three items selects index 2.
                logTypeComboBox.SelectedIndex = Math.Min((int)c.Log_Type, logTypeComboBox.Items.Count - 1);
                maxFileSizeForLoggingNumericUpDown.Value = Math.Min(maxFileSizeForLoggingNumericUpDown.Maximum, c.MaxlengthOfTextThatAllowsLog);
                runMisSpellingIterativelyCheckBox.Checked = c.RunMisspellingIteratively;
                misspellingSeparatorsTextBox.Text = c.SeparatorSymbols;
                runPreProcessRegExpIterativelyCheckBox.Checked = c.RunPreProcessRexExIteratively;
                enableDetectionOfCompoundTermsInASingleWordClustercheckBox.Checked = c.SeparateCompoundTerms;
                // Codes of zero or less mean no cluster and give null without asking the engine;
                // the text box then shows an empty string.
                ClusterContainingSimpleTermsToSeparate = c.ClusterContainingSimpleTermsToSeparate > 0 ? engine.SemanticItemFromCode(c.ClusterContainingSimpleTermsToSeparate) : null;
                compoundTermsInASingleWordClusterTextBox.Text = ClusterContainingSimpleTermsToSeparate?.Name ?? string.Empty;
                // A null set in the configuration becomes an empty working set; either way the
                // form keeps its own copy.
                mySeparatorChainsToRemoveFromCompoundTerms = new HashSet<string>(c.SeparatorChainsToRemoveFromCompoundTerms ?? new HashSet<string>());
                automaticGenerateSuggestionsFromIdentificationRulesCheckBox.Checked = c.AutoGenerateSuggestionsFromNamedEntitiesIdentificationRules;
                acceptOnlyCandidatesThatExistInBDCheckBox.Checked = c.AcceptOnlyCandidatesThatExistInBD;
                runNormalizerPostProcessCheckBox.Checked = c.RunNormalizerPostProcess;
                dontNormalizeIfInputIsInVobabularyCheckBox.Checked = c.DoNotNormalizeIfInputIsInVobabulary;
                normalizeAgainstPreviousUnclassifiedTermsCheckBox.Checked = c.Normalization_NormalizeAgainstPreviousUnclassifiedTerms;
                useNounNormalizationRulesForAdjectivesCheckBox.Checked = c.Normalization_UseNounNormalizationRulesForAdjectives;
                minWordLengthToApplyNormalizationNumericUpDown.Value = c.Normalization_MinLengthOfWordToApplyNormalization;
                // The stored search type counts from 1 and the list from 0, and the result is
                // clamped to the list's range: 1 selects index 0, 0 also selects index 0, and 9
                // with three items selects index 2.
                typeOfSearchComboBox.SelectedIndex = Math.Max(0, Math.Min(c.Normalization_TypeOfSearch - 1, typeOfSearchComboBox.Items.Count - 1));
                linkPrefixesOutputWithSufixesInputCheckBox.Checked = c.LinkPrefixesOutputWithSufixesInput;
                removeAccentsCheckBox.Checked = c.RemoveAccents;
                launchAllRulesThatGenerateUnclassifiedTermsCheckBox.Checked = c.LaunchAllRulesThatGenerateUnclassifiedTerms;
                useSemanticDisambiguationCheckBox.Checked = c.Disambiguation_LaunchExternalDisambiguation;
                assemblyNameTextBox.Text = c.Disambiguation_ExternalAssembly;
                classNameTextBox.Text = c.Disambiguation_ExternalClass;
                methodNameTextBox.Text = c.Disambiguation_ExternalMethod;
                runPrefixesCheckBox.Checked = c.Normalization_RunPrefixes;
                runBeforeNormalizationCheckBox.Checked = c.Spell_RunBeforeNormalization;
                runAfterClarificationCheckBox.Checked = c.Spell_RunAfterClarification;
                nGramNumericUpDown.Value = c.Spell_nGram;
                minimumPercentageGramsNumericUpDown.Value = c.Spell_MinimumPercentageAcceptedGrams;
                minimumLengthSimilarityNumericUpDown.Value = c.Spell_MinimumLenghtSimilarityForShortWords;
                maxDistanceBetweenWordsNumericUpDown.Value = c.Spell_MaxAcceptedDistanceBetweenWords;
                minimunWFSNumericUpDown.Value = c.Spell_MinNumOfWordsForSilence;
                dictionaryPathTextBox.Text = c.Spell_DictionaryNameAndPath;
                wordToNumbersModuleEnabledBeforePhraseIdentificatorCheckBox.Checked = c.WordToNumbersModuleEnabled_BeforePhraseIdentificator;
                wordToNumbersModuleEnabledAfterPhraseIdentificatorCheckBox.Checked = c.WordToNumbersModuleEnabled_AfterPhraseIdentificator;
                // Same rule as the cluster: a code of zero or less leaves no word type, and OK
                // will then refuse the form until one is chosen.
                OfPrepositionTermTag = c.Term_Tag_ToConnectNouns > 0 ? engine.Term_TagFromCode(c.Term_Tag_ToConnectNouns) : null;
                ofPrepositionTermTagTextBox.Text = OfPrepositionTermTag?.Description ?? string.Empty;
                ignoreStopwordsCheckBox.Checked = c.AcceptSomeUnionWordsInPhraseIdentificator;
                formalizationGenerateUnclassifiedTermsCheckBox.Checked = c.GenerateUnclassifiedTerms;
                generateRSHPsBetweenSameSideCheckBox.Checked = c.GenerateRSHPsBetweenSameSide;
                useGenericNumbersInsteadOfNumbersCheckBox.Checked = c.UseGenericNumbersInsteadOfNumbers;
                useGenericDatesInsteadOfDatesCheckBox.Checked = c.UseGenericDatesInsteadOfDates;
                onlyRSHPsForComplexPatternsCheckbox.Checked = c.GenerateOnlyRSHPsAndMetasFromParagraphPattern;
                // Copied like the separator chains, so adding or deleting word types changes only
                // the working set.
                formalizationClassifiableTags = new HashSet<int>(c.ClassifiableTags ?? new HashSet<int>());
                enableComplexPatternsAtParagraphLevelCheckBox.Checked = c.ApplyComplexPatternsAtParagraphLevel;
                enableComplexPatternsAtDocumentLevelCheckBox.Checked = c.ApplyComplexPatternsAtDocumentLevel;
                generateRshpCheckBox.Checked = c.GenerateRSHPs;
                termRelTypeVsPatternRelTypeCheckBox.Checked = c.PriorizeRSHP_Type_From_Verb;
                generateOccurrencesCheckBox.Checked = c.GenerateOccurrences;
                generateOccurrencesForCompoundTermsCheckbox.Checked = c.GenerateOccurrencesForCompoundTerms;
                generateMetasCheckBox.Checked = c.GenerateMetas;
                postProcess_EnabledCheckBox.Checked = c.PostProcess_Enabled;
                // The grids and the enabled states are refreshed only after every checkbox and
                // collection above has its stored value, because they read those controls and
                // fields.
                RefreshSeparatorChains();
                RefreshClassifiableTags();
                RefreshPostProcess();
                EnableCompoundTermsControls();
                EnableDisambiguationControls();
                EnableSpellCheckerControls();
                // The words-to-numbers status is shown as enabled when either word-to-numbers
                // checkbox is on.
                ConfigurationExtensions.ViewCreateAbcsWordsToNumbers(dataStore, wordToNumbersModuleEnabledBeforePhraseIdentificatorCheckBox.Checked || wordToNumbersModuleEnabledAfterPhraseIdentificatorCheckBox.Checked,
                    wordsToNumbersInformationLabel, wordsToNumbersCreateAbcsButton);
            }
            else
            {
                RetrievalConfiguration c = _retrievalConfiguration;
                identifierTextBox.Text = c.InternalCode.ToString();
                gbSemantics.Text = c.Name;
                // Every retrieval value is handed to the embedded editor, which owns those
                // controls.
                retrievalConfiguration1.TopologySemanticPonderation = c.TopologyOrSemanticPonderation;
                retrievalConfiguration1.RSHPsDifferentTypePunishment = c.RSHPsDifferentTypePunishment;
                retrievalConfiguration1.KEsAsymetricPunishment = c.KEsAsymetricPunishment;
                retrievalConfiguration1.KEsDifferentArtifactsTypePunishment = c.KEsDifferentArtifactsTypePunishment;
                retrievalConfiguration1.ActivateSubArtifactsComparison = c.ActivateSubArtifactsComparison;
                retrievalConfiguration1.Term_ArtifactPunishment = c.Term_ArtifactPunishment;
                retrievalConfiguration1.ChildrenTermPunishment = c.ChildrenTermsPunishment;
                retrievalConfiguration1.ParentTermPunishment = c.ParentTermsPunishment;
                retrievalConfiguration1.KERSHPPonderation = c.ArtifactRSHPsKEsPonderation;
                retrievalConfiguration1.SemanticThreshold = c.SemanticAcceptanceThreshold;
                retrievalConfiguration1.TopologyThreshold = c.TopologyAcceptanceThreshold;
                retrievalConfiguration1.PrecisionLevel = c.PrecisionLevel;
                // The propagable relation types are copied into a new set, with null becoming
                // empty.
                retrievalConfiguration1.PropagableRSHPTypes = new HashSet<int>(c.PropagableRSHPTypes ?? new HashSet<int>());
                retrievalConfiguration1.MaxNumberOfArtifactsBeforeNotify = c.MaxNumberOfArtifactsBeforeNotify;
                retrievalConfiguration1.MaxNumberOfArtifactsInMemoryForRetrieval = c.MaxNumberOfArtifactsInMemoryForRetrieval;
                retrievalConfiguration1.MaxNumberOfAcceptedArtifacts = c.MaxNumberOfAcceptedArtifacts;
                retrievalConfiguration1.MaxNumberOfArtifactsToProcessInRetrieval = c.MaxNumberOfArtifactsToProcessInRetrieval;
            }
        }

        /// <summary>
        /// Checks the name (and, for an indexing configuration, the noun-joining word type), copies the pages
        /// into the configuration and stores it in the engine when it is new or something changed.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Name validation always runs, and its error icon is set before anything else is
            // checked.
            bool valid = ValidateName();
            if (configurationType == ConfigurationType.Indexer)
            {
                // The word-type check is called first, so its error icon is also updated when the
                // name has already failed; writing valid && ... would skip it.
                valid = ValidateOfPrepositionTermTag() && valid;
            }
            if (!valid)
            {
                return;
            }
            try
            {
                // Starts from isNew and is passed by ref to GetValuesFromGUI; Save runs only when
                // it comes back true, so a new configuration is always stored.
                bool hasChanges = isNew;
                GetValuesFromGUI(ref hasChanges);
                if (hasChanges)
                {
                    // The saved result replaces the configuration field with whatever Save
                    // returns.
                    configuration = configurationType == ConfigurationType.Indexer ? indexerConfigurationV60.Save() : _retrievalConfiguration.Save(engine);
                }
                // Setting DialogResult closes the modal window; it is reached only when copying
                // and saving did not throw.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // On failure the error is logged and shown, and the window stays open with the
                // user's edits intact.
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this, ex.Message, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports whether the name is non-blank and sets or clears the error icon beside the name
        /// box.
        /// </summary>
        private bool ValidateName()
        {
            string error = string.Empty;
            if (string.IsNullOrWhiteSpace(gbSemantics.Text))
            {
                // When the name is blank but no localized text is registered for the box, error
                // comes back null; the icon is then cleared and the method still returns false
                // through its second test.
                localizedErrorMessages.TryGetValue(gbSemantics, out error);
            }
            errorProvider1.SetError(gbSemantics, error ?? string.Empty);
            return string.IsNullOrEmpty(error) && !string.IsNullOrWhiteSpace(gbSemantics.Text);
        }

        /// <summary>
        /// Reports whether a noun-joining word type is chosen. The icon text comes from the
        /// localized messages, and the result depends only on the field.
        /// </summary>
        private bool ValidateOfPrepositionTermTag()
        {
            string error = string.Empty;
            if (OfPrepositionTermTag == null)
            {
                localizedErrorMessages.TryGetValue(ofPrepositionTermTagTextBox, out error);
            }
            errorProvider1.SetError(ofPrepositionTermTagTextBox, error ?? string.Empty);
            return OfPrepositionTermTag != null;
        }

        private void ofPrepositionTermTagTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Cancelling keeps the focus in this text box while no word type is chosen.
            e.Cancel = !ValidateOfPrepositionTermTag();
        }

        #endregion

        #region Selections (word type, cluster, dictionary)

        /// <summary>
        /// The select and clear buttons and the text box's Click and Enter events all go through
        /// one method, so the field and the text always change together.
        /// </summary>
        private void termTagTermTagSelectTermTagButton_Click(object sender, EventArgs e)
        {
            SelectOfPrepositionTermTag(true);
        }

        private void termTagTermTagCancelTermTagButton_Click(object sender, EventArgs e)
        {
            SelectOfPrepositionTermTag(false);
        }

        private void ofPrepositionTermTagTextBox_Click(object sender, EventArgs e)
        {
            SelectOfPrepositionTermTag(true);
        }

        private void ofPrepositionTermTagTextBox_Enter(object sender, EventArgs e)
        {
            SelectOfPrepositionTermTag(true);
        }

        /// <summary>
        /// With select true it shows the word-type picker; with false it clears the choice. In both
        /// cases the text box is then rewritten from the field.
        /// </summary>
        private void SelectOfPrepositionTermTag(bool select)
        {
            try
            {
                if (select)
                {
                    TermTagSelectionWindow selectTermTagFormWPF = new TermTagSelectionWindow();
                    // Same picker and flags as in addTermTagToolStripMenuItem_Click except the
                    // third and fourth flags, and here the single Term_Tag is read instead of
                    // Term_Tags.
                    selectTermTagFormWPF.Init(dataStore, false, false, false, true, false, false, true, false, null, false);
                    // The WPF picker returns a nullable bool; only true replaces the choice, so
                    // closing or cancelling keeps the previous word type.
                    if (selectTermTagFormWPF.ShowDialog() == true)
                    {
                        OfPrepositionTermTag = selectTermTagFormWPF.Term_Tag;
                    }
                }
                else
                {
                    OfPrepositionTermTag = null;
                }
                ofPrepositionTermTagTextBox.Text = OfPrepositionTermTag?.Description ?? string.Empty;
            }
            catch (Exception exc)
            {
                LogV15.GetInstance().WriteException(exc);
                // A failure in the picker is logged and reported, and the field keeps its previous
                // value, because the assignment was never reached.
                MessageBox.Show(this, Resources.CANNOT_SELECT_TERM_TAG, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void selectClustersButton_Click(object sender, EventArgs e)
        {
            SelectCluster(true);
        }

        private void cancelClusterButton_Click(object sender, EventArgs e)
        {
            SelectCluster(false);
        }

        private void compoundTermsInASingleWordClusterTextBox_Click(object sender, EventArgs e)
        {
            SelectCluster(true);
        }

        private void compoundTermsInASingleWordClusterTextBox_Enter(object sender, EventArgs e)
        {
            SelectCluster(true);
        }

        /// <summary>
        /// Same pattern as SelectOfPrepositionTermTag, but for the cluster: a confirmed pick
        /// replaces it, cancelling keeps it, and clearing sets it to null.
        /// </summary>
        private void SelectCluster(bool select)
        {
            try
            {
                if (select)
                {
                    SelectSemanticWindow selectSemanticFormWPF = new SelectSemanticWindow();
                    selectSemanticFormWPF.Init(dataStore, false, true, false, false, false, false, false);
                    if (selectSemanticFormWPF.ShowDialog() == true)
                    {
                        // Only the SemanticItem object is kept here; its code is read back from it
                        // when the configuration is copied out.
                        ClusterContainingSimpleTermsToSeparate = selectSemanticFormWPF.Semantic;
                    }
                }
                else
                {
                    ClusterContainingSimpleTermsToSeparate = null;
                }
                compoundTermsInASingleWordClusterTextBox.Text = ClusterContainingSimpleTermsToSeparate?.Name ?? string.Empty;
            }
            catch (Exception exc)
            {
                LogV15.GetInstance().WriteException(exc);
                MessageBox.Show(this, Resources.CANNOT_SELECT_SEMANTIC, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void enableDetectionOfCompoundTermsInASingleWordClustercheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableCompoundTermsControls();
        }

        /// <summary>
        /// Disabling the group box disables every control inside it, so the cluster and affix
        /// settings are locked while compound detection is off.
        /// </summary>
        private void EnableCompoundTermsControls()
        {
            tokenizationGroupBox.Enabled = enableDetectionOfCompoundTermsInASingleWordClustercheckBox.Checked;
        }

        private void selectFileButton_Click(object sender, EventArgs e)
        {
            // Only a confirmed file choice changes the path; cancelling leaves the previous one.
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                dictionaryPathTextBox.Text = openFileDialog.FileName;
            }
        }

        private void cancelFileButton_Click(object sender, EventArgs e)
        {
            dictionaryPathTextBox.Text = string.Empty;
        }

        private void runBeforeNormalizationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableSpellCheckerControls();
        }

        private void runAfterNormalizationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableSpellCheckerControls();
        }

        /// <summary>
        /// The spell checker's parameters count only when it runs before normalization or after clarification.
        /// </summary>
        private void EnableSpellCheckerControls()
        {
            // The parameters are enabled when the checker runs at either point; both checkboxes
            // off disables them all.
            bool enabled = runBeforeNormalizationCheckBox.Checked || runAfterClarificationCheckBox.Checked;
            foreach (Control control in spellCheckerGroupBox.Controls)
            {
                // The two trigger checkboxes are left enabled, because disabling them would leave
                // the user no way to switch the checker back on.
                if (control != runBeforeNormalizationCheckBox && control != runAfterClarificationCheckBox)
                {
                    control.Enabled = enabled;
                }
            }
        }

        private void misspellingSeparatorsResetButton_Click(object sender, EventArgs e)
        {
            // Both reset buttons restore the same default symbol string from IndexerConfiguration.
            misspellingSeparatorsTextBox.Text = Cake.Indexer.IndexerConfiguration.DefaultSeparatorSymbols;
        }

        private void symbolsBeforeERResetButton_Click(object sender, EventArgs e)
        {
            symbolsBeforeERTextBox.Text = Cake.Indexer.IndexerConfiguration.DefaultSeparatorSymbols;
        }

        #endregion

        #region Disambiguation and words to numbers

        private void useSemanticDisambiguationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisambiguationControls();
        }

        private void EnableDisambiguationControls()
        {
            bool enabled = useSemanticDisambiguationCheckBox.Checked;
            // The assembly, class and method fields and the test button are enabled only while
            // external disambiguation is on.
            assemblyNameTextBox.Enabled = classNameTextBox.Enabled = methodNameTextBox.Enabled = testButton.Enabled = enabled;
        }

        /// <summary>
        /// Checks that the external disambiguation's assembly loads and holds the class and the method.
        /// </summary>
        private void testButton_Click(object sender, EventArgs e)
        {
            string message;
            MessageBoxIcon icon = MessageBoxIcon.Warning;
            try
            {
                // LoadFrom takes the text as a file path; an empty or wrong path throws, and the
                // catch below reports the exception's message as a warning.
                Assembly assembly = Assembly.LoadFrom(assemblyNameTextBox.Text);
                // throwOnError false makes a missing class come back as null, and ignoreCase true
                // matches the name whatever its letter case.
                Type type = assembly.GetType(classNameTextBox.Text, false, true);
                if (type == null)
                {
                    // A missing class is reported as the class label followed by the name typed,
                    // with the warning icon.
                    message = string.Format(StringFormatter.GetInstance(), "{0}: {1}", classNameLabel.Text, classNameTextBox.Text);
                }
                else if (type.GetMethod(methodNameTextBox.Text, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.IgnoreCase) == null)
                {
                    message = string.Format(StringFormatter.GetInstance(), "{0}: {1}", methodNameLabel.Text, methodNameTextBox.Text);
                }
                else
                {
                    // Success shows the class's full name and the method, and only this branch
                    // switches the icon to Information.
                    message = string.Format(StringFormatter.GetInstance(), "{0}.{1}", type.FullName, methodNameTextBox.Text);
                    icon = MessageBoxIcon.Information;
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            MessageBox.Show(this, message, Program.AssemblyTitle, MessageBoxButtons.OK, icon);
        }

        private void wordToNumbersModuleEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ConfigurationExtensions.ViewCreateAbcsWordsToNumbers(dataStore, wordToNumbersModuleEnabledBeforePhraseIdentificatorCheckBox.Checked,
                wordsToNumbersInformationLabel, wordsToNumbersCreateAbcsButton);
        }

        private void wordsToNumbersCreateAbcsButton_Click(object sender, EventArgs e)
        {
            // Creating the ABCs is delegated along with this form and the two controls it updates.
            ConfigurationExtensions.CreateABCsForAlgorithm(dataStore, this, wordsToNumbersInformationLabel, wordsToNumbersCreateAbcsButton);
        }

        #endregion

        #region Separator chains (valid affixes)

        /// <summary>
        /// Rebuilds the row snapshot in case-insensitive current-culture order and resizes the grid
        /// to it; the label shows the same count.
        /// </summary>
        private void RefreshSeparatorChains()
        {
            separatorChainsRows = mySeparatorChainsToRemoveFromCompoundTerms.OrderBy(s => s, StringComparer.CurrentCultureIgnoreCase).ToList();
            // The grid asks for each cell's text through CellValueNeeded, which indexes into
            // separatorChainsRows, so the row count must match the list.
            ShowRows(validAffixesInACompoundTermsInASingleWordClusterDataGridView, separatorChainsRows.Count);
            numAffixesToRemoveFromCompoundTermsLabel.Text = separatorChainsRows.Count.ToString();
        }

        private void validAffixesInACompoundTermsInASingleWordClusterDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The bounds check guards against requests for rows that no longer exist while the
            // count is changing.
            if (e.RowIndex >= 0 && e.RowIndex < separatorChainsRows.Count)
            {
                e.Value = separatorChainsRows[e.RowIndex];
            }
        }

        private void validAffixesInACompoundTermsInASingleWordClusterDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A header click reverses the current order instead of sorting again, so repeated
            // clicks toggle between ascending and descending; any later refresh restores ascending
            // order.
            separatorChainsRows.Reverse();
            validAffixesInACompoundTermsInASingleWordClusterDataGridView.Invalidate();
        }

        private void addAffixToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // AskText returns null on cancel and trimmed text otherwise; both null and empty are
            // rejected below.
            string affix = AskText(addAffixToolStripMenuItem.Text, string.Empty);
            // HashSet.Add returns false for a duplicate, so an existing chain neither changes the
            // set nor triggers a refresh.
            if (!string.IsNullOrEmpty(affix) && mySeparatorChainsToRemoveFromCompoundTerms.Add(affix))
            {
                RefreshSeparatorChains();
            }
        }

        private void editAffixToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Editing needs exactly one selected row; with none or several, nothing happens.
            List<int> rows = SelectedRowIndexes(validAffixesInACompoundTermsInASingleWordClusterDataGridView);
            if (rows.Count == 1)
            {
                string old = separatorChainsRows[rows[0]];
                string affix = AskText(editAffixToolStripMenuItem.Text, old);
                // The new text is rejected when it is empty, unchanged or already present, so an
                // edit can never merge two entries.
                if (!string.IsNullOrEmpty(affix) && affix != old && !mySeparatorChainsToRemoveFromCompoundTerms.Contains(affix))
                {
                    mySeparatorChainsToRemoveFromCompoundTerms.Remove(old);
                    mySeparatorChainsToRemoveFromCompoundTerms.Add(affix);
                    RefreshSeparatorChains();
                }
            }
        }

        private void deleteAffixToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Values are looked up in separatorChainsRows, which is left as it is until the single
            // refresh after the loop, so every selected index still points at its original chain.
            foreach (int row in SelectedRowIndexes(validAffixesInACompoundTermsInASingleWordClusterDataGridView))
            {
                mySeparatorChainsToRemoveFromCompoundTerms.Remove(separatorChainsRows[row]);
            }
            RefreshSeparatorChains();
        }

        private void selectAllRowsAffixesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            validAffixesInACompoundTermsInASingleWordClusterDataGridView.SelectAll();
        }

        private void unselectAllRowsAffixesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            validAffixesInACompoundTermsInASingleWordClusterDataGridView.ClearSelection();
        }

        private void copySelectedRowsAffixesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopySelectedRows(validAffixesInACompoundTermsInASingleWordClusterDataGridView);
        }

        private void refreshAffixesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshSeparatorChains();
        }

        #endregion

        #region Classifiable word types (formalization)

        private void RefreshClassifiableTags()
        {
            // Codes the engine cannot resolve are dropped from the rows only; they stay in the set
            // and are kept on save.
            classifiableTagsRows = formalizationClassifiableTags.Select(code => engine.Term_TagFromCode(code)).Where(t => t != null)
                .OrderBy(t => t.Description, StringComparer.CurrentCultureIgnoreCase).ToList();
            // Off so that only the designer's image and description columns appear.
            termTagsDataGridView.AutoGenerateColumns = false;
            // Clearing the data source first makes the grid rebind and redraw from the new list.
            termTagsDataGridView.DataSource = null;
            termTagsDataGridView.DataSource = classifiableTagsRows;
            formalizationNumValidTermTagsLabel.Text = classifiableTagsRows.Count.ToString();
        }

        private void termsTagsDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            classifiableTagsRows.Reverse();
            // Here the list is the same object, merely reversed; assigning it again without first
            // clearing would not rebind, so the null step is what makes the new order appear.
            termTagsDataGridView.DataSource = null;
            termTagsDataGridView.DataSource = classifiableTagsRows;
        }

        private void addTermTagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TermTagSelectionWindow selectTermTagFormWPF = new TermTagSelectionWindow();
                selectTermTagFormWPF.Init(dataStore, false, false, true, false, false, false, true, false, null, false);
                // The picker returns a set of word types; a confirmed dialog with a null set adds
                // nothing.
                if (selectTermTagFormWPF.ShowDialog() == true && selectTermTagFormWPF.Term_Tags != null)
                {
                    // UnionWith ignores codes already present, so picking an existing word type
                    // again changes nothing.
                    formalizationClassifiableTags.UnionWith(selectTermTagFormWPF.Term_Tags.Select(t => t.InternalCode));
                    RefreshClassifiableTags();
                }
            }
            catch (Exception exc)
            {
                LogV15.GetInstance().WriteException(exc);
                MessageBox.Show(this, Resources.CANNOT_SELECT_TERM_TAG, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in termTagsDataGridView.SelectedRows)
            {
                // Each selected row's bound item is the Term_Tag shown, so its code is removed
                // from the working set; the rows are rebuilt once afterwards.
                formalizationClassifiableTags.Remove(((Term_Tag)row.DataBoundItem).InternalCode);
            }
            RefreshClassifiableTags();
        }

        /// <summary>
        /// Back to the default word types: nouns, verbs, numbers and unclassified nouns.
        /// </summary>
        private void resetTermTagsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A freshly constructed configuration supplies the defaults, copied into a new set so
            // that later edits do not touch that object.
            formalizationClassifiableTags = new HashSet<int>(new Cake.Indexer.IndexerConfiguration(engine).ClassifiableTags);
            RefreshClassifiableTags();
        }

        private void selectAllTermTagsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            termTagsDataGridView.SelectAll();
        }

        #endregion

        #region Post-process (inference rule groups, metaproperties)

        /// <summary>
        /// Rebuilds the property names from the filter controls' labels, with trailing colons and
        /// spaces trimmed (a label "Name: " gives "Name"), and sizes both post-process grids to
        /// them.
        /// </summary>
        private void RefreshPostProcess()
        {
            postProcessProperties = new[] { postProcess_Semantics_TiposDeDelitoJCUserControl, postProcess_Semantics_CostasJCUserControl,
                postProcess_Semantics_ResponsabilidadCivilTiposDeResponsablesJCUserControl, postProcess_Semantics_CircunstanciasModificativasJCUserControl,
                postProcess_Semantics_TiposDeFaltaJCUserControl, postProcess_Semantics_AutoriaJCUserControl, postProcess_Semantics_PrivacionDeLibertadJCUserControl,
                postProcess_Semantics_SentidoDelFalloJCUserControl, postProcess_Semantics_AcusadoJCUserControl }
                .Select(filter => filter.LabelText.TrimEnd(':', ' ')).ToList();
            // Both grids take their rows from the same postProcessProperties list, so they always
            // have the same count and order.
            ShowRows(postProcess_InferenceRuleGroupPropertyDataGridView, postProcessProperties.Count);
            ShowRows(postProcess_MetapropertiesDataGridView, postProcessProperties.Count);
            metapropertiesPostprocessNumberLabel.Text = postProcessProperties.Count.ToString();
            // The group list depends on the property row selected, so it is rebuilt after the
            // property grid changes.
            RefreshSelectedPropertyGroups();
            EnablePostProcessControls();
        }

        private string SelectedPostProcessProperty()
        {
            List<int> rows = SelectedRowIndexes(postProcess_InferenceRuleGroupPropertyDataGridView);
            // A property counts as selected only when exactly one row is; otherwise the result is
            // null and the group actions do nothing.
            return rows.Count == 1 ? postProcessProperties[rows[0]] : null;
        }

        private void RefreshSelectedPropertyGroups()
        {
            string property = SelectedPostProcessProperty();
            List<Pattern_Group> groups;
            // The stored list is copied with ToList, so reversing or reading the display rows
            // never reorders it; with no selection or no entry the list is empty.
            selectedPropertyGroupsRows = property != null && postProcessInferenceRuleGroups.TryGetValue(property, out groups) ? groups.ToList() : new List<Pattern_Group>();
            ShowRows(postProcess_InferenceRuleGroupsDataGridView, selectedPropertyGroupsRows.Count);
        }

        private void postProcess_EnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnablePostProcessControls();
        }

        private void EnablePostProcessControls()
        {
            // Both post-process group boxes follow the enable checkbox.
            postProcess_InferenceRuleGroupsGroupBox.Enabled = metapropertiesConfigurationGroupBox.Enabled = postProcess_EnabledCheckBox.Checked;
        }

        private void postProcess_InferenceRuleGroupPropertyDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < postProcessProperties.Count)
            {
                e.Value = postProcessProperties[e.RowIndex];
            }
        }

        private void postProcess_InferenceRuleGroupPropertyDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            RefreshSelectedPropertyGroups();
        }

        private void postProcess_InferenceRuleGroupPropertyDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            postProcess_InferenceRuleGroupPropertyDataGridView.CheckRightClickWithSelection(e.Button, e.RowIndex, e.ColumnIndex);
        }

        private void postProcess_InferenceRuleGroupPropertyDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The row list is reversed in place; the groups are keyed by name, so each property
            // keeps its groups.
            postProcessProperties.Reverse();
            postProcess_InferenceRuleGroupPropertyDataGridView.Invalidate();
        }

        private void postProcess_InferenceRuleGroupPropertyDataGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            SelectRowStartingWith(postProcess_InferenceRuleGroupPropertyDataGridView, postProcessProperties, e.KeyChar);
        }

        private void postProcess_InferenceRuleGroupsDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < selectedPropertyGroupsRows.Count)
            {
                Pattern_Group group = selectedPropertyGroupsRows[e.RowIndex];
                // Columns are matched by index; the image column gets no value from this handler.
                if (e.ColumnIndex == inferenceRuleGroupIdColumn.Index)
                {
                    e.Value = group.InternalCode;
                }
                else if (e.ColumnIndex == inferenceRuleNameColumn.Index)
                {
                    e.Value = group.Name;
                }
            }
        }

        private void postProcess_InferenceRuleGroupsDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            postProcess_InferenceRuleGroupsDataGridView.CheckRightClickWithSelection(e.Button, e.RowIndex, e.ColumnIndex);
        }

        private void postProcess_InferenceRuleGroupsDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            selectedPropertyGroupsRows.Reverse();
            postProcess_InferenceRuleGroupsDataGridView.Invalidate();
        }

        private void postProcess_InferenceRuleGroupsDataGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            SelectRowStartingWith(postProcess_InferenceRuleGroupsDataGridView, selectedPropertyGroupsRows.Select(g => g.Name).ToList(), e.KeyChar);
        }

        /// <summary>
        /// Adds the inference rule groups picked (by name, among the engine's groups) to the selected property.
        /// </summary>
        private void addNewInferenceRuleGroupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Adding needs exactly one selected property.
            string property = SelectedPostProcessProperty();
            if (property == null)
            {
                return;
            }
            string name = AskText(addNewInferenceRuleGroupsToolStripMenuItem.Text, string.Empty);
            // The group is looked up by the name typed; a cancelled dialog or an unknown name
            // gives null and nothing changes.
            Pattern_Group group = name != null ? engine.Pattern_GroupFromName(name) : null;
            if (group != null)
            {
                List<Pattern_Group> groups;
                // The property's list is created on first use and stored in the dictionary before
                // the group is added.
                if (!postProcessInferenceRuleGroups.TryGetValue(property, out groups))
                {
                    postProcessInferenceRuleGroups[property] = groups = new List<Pattern_Group>();
                }
                // A group the list already contains is not added a second time.
                if (!groups.Contains(group))
                {
                    groups.Add(group);
                }
                RefreshSelectedPropertyGroups();
            }
        }

        private void deleteInferenceRuleGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string property = SelectedPostProcessProperty();
            List<Pattern_Group> groups;
            // Nothing happens unless one property is selected and it already has a list.
            if (property != null && postProcessInferenceRuleGroups.TryGetValue(property, out groups))
            {
                foreach (int row in SelectedRowIndexes(postProcess_InferenceRuleGroupsDataGridView))
                {
                    // Groups are removed from the stored list by the objects shown in the selected
                    // rows, and the display copy is rebuilt afterwards.
                    groups.Remove(selectedPropertyGroupsRows[row]);
                }
                RefreshSelectedPropertyGroups();
            }
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            postProcess_InferenceRuleGroupsDataGridView.SelectAll();
        }

        private void unselectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            postProcess_InferenceRuleGroupsDataGridView.ClearSelection();
        }

        private void copyRowDataToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopySelectedRows(postProcess_InferenceRuleGroupsDataGridView);
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshSelectedPropertyGroups();
        }

        private void metapropertiesPostprocessDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < postProcessProperties.Count)
            {
                string property = postProcessProperties[e.RowIndex];
                string attribute;
                if (e.ColumnIndex == attributeMetaNameColumn.Index)
                {
                    e.Value = property;
                }
                else if (e.ColumnIndex == attributeMetaValueColumn.Index)
                {
                    // A property without an attribute shows an empty cell rather than null.
                    e.Value = postProcessMetapropertyAttributes.TryGetValue(property, out attribute) ? attribute : string.Empty;
                }
            }
        }

        private void metapropertiesPostprocessDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row; double-clicks there are ignored. The edit itself
            // acts on the selected row.
            if (e.RowIndex >= 0)
            {
                EditMetapropertyAttribute();
            }
        }

        private void metapropertiesPostprocessDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            postProcess_MetapropertiesDataGridView.CheckRightClickWithSelection(e.Button, e.RowIndex, e.ColumnIndex);
        }

        private void metapropertiesPostprocessDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Both grids share this list, so both are redrawn after the reversal.
            postProcessProperties.Reverse();
            postProcess_MetapropertiesDataGridView.Invalidate();
            postProcess_InferenceRuleGroupPropertyDataGridView.Invalidate();
        }

        private void metapropertiesPostprocessDataGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            SelectRowStartingWith(postProcess_MetapropertiesDataGridView, postProcessProperties, e.KeyChar);
        }

        /// <summary>
        /// A property's metaproperty attribute is needed while the post-process is on.
        /// </summary>
        private void metapropertiesPostprocessDataGridView_Validating(object sender, CancelEventArgs e)
        {
            string error = string.Empty;
            // The error appears when the post-process is on and at least one property has no
            // attribute. e.Cancel is never set, so the focus can still leave the grid.
            if (postProcess_EnabledCheckBox.Checked && postProcessProperties.Any(p => !postProcessMetapropertyAttributes.ContainsKey(p)))
            {
                localizedErrorMessages.TryGetValue(postProcess_MetapropertiesDataGridView, out error);
            }
            errorProvider1.SetError(postProcess_MetapropertiesDataGridView, error ?? string.Empty);
        }

        private void metapropertiesContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Editing is offered only when exactly one row is selected, matching the check in
            // EditMetapropertyAttribute.
            editAttributeMetaValueToolStripMenuItem.Enabled = SelectedRowIndexes(postProcess_MetapropertiesDataGridView).Count == 1;
        }

        private void editAttributeMetaValueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditMetapropertyAttribute();
        }

        private void EditMetapropertyAttribute()
        {
            List<int> rows = SelectedRowIndexes(postProcess_MetapropertiesDataGridView);
            if (rows.Count == 1)
            {
                string property = postProcessProperties[rows[0]];
                string old;
                postProcessMetapropertyAttributes.TryGetValue(property, out old);
                // The current attribute, or empty when none is set, pre-fills the dialog.
                string attribute = AskText(editAttributeMetaValueToolStripMenuItem.Text, old ?? string.Empty);
                // Cancelling gives null and leaves the attribute unchanged.
                if (attribute != null)
                {
                    // An empty answer removes the attribute, so the property counts as unset again
                    // in the grid's validation.
                    if (attribute.Length == 0)
                    {
                        postProcessMetapropertyAttributes.Remove(property);
                    }
                    else
                    {
                        postProcessMetapropertyAttributes[property] = attribute;
                    }
                    // Only the edited row is redrawn, so it asks CellValueNeeded for its new text.
                    postProcess_MetapropertiesDataGridView.InvalidateRow(rows[0]);
                }
            }
        }

        private void selectAllRowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            postProcess_MetapropertiesDataGridView.SelectAll();
        }

        private void unselectAllRowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            postProcess_MetapropertiesDataGridView.ClearSelection();
        }

        private void copySelectedRowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopySelectedRows(postProcess_MetapropertiesDataGridView);
        }

        private void refreshMetapropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            postProcess_MetapropertiesDataGridView.Invalidate();
        }

        #endregion

        #region Grid helpers

        /// <summary>
        /// Sets the virtual row count and forces a redraw, so rows already shown ask
        /// CellValueNeeded for their values again.
        /// </summary>
        private static void ShowRows(DataGridView grid, int count)
        {
            grid.RowCount = count;
            grid.Invalidate();
        }

        /// <summary>
        /// Returns the selected rows' indexes, highest first; with one selected row the list holds
        /// just that index.
        /// </summary>
        private static List<int> SelectedRowIndexes(DataGridView grid)
        {
            return grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderByDescending(i => i).ToList();
        }

        private static void CopySelectedRows(DataGridView grid)
        {
            try
            {
                if (grid.SelectedRows.Count > 0)
                {
                    // GetClipboardContent follows the grid's own clipboard copy mode; nothing is
                    // copied when no row is selected.
                    Clipboard.SetDataObject(grid.GetClipboardContent());
                }
            }
            catch (Exception ex)
            {
                // A clipboard failure, such as the clipboard being held by another process, is
                // only logged; the user sees no message.
                LogV15.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Selects the next row after the current one (wrapping round) whose text starts with the typed character.
        /// </summary>
        private static void SelectRowStartingWith(DataGridView grid, List<string> texts, char keyChar)
        {
            // With no current row the search starts from -1, so the first row tested is row 0.
            int start = grid.CurrentRow != null ? grid.CurrentRow.Index : -1;
            // Each row is tested once, with the current row last; for example, with five rows and
            // the current row at 3, rows 4, 0, 1, 2 and 3 are tested. With no rows the loop does
            // not run, which also avoids taking a modulo by zero.
            for (int i = 1; i <= texts.Count; i++)
            {
                int row = (start + i) % texts.Count;
                // The first characters are compared after ToUpperInvariant, so typing "a" finds
                // "Apple"; empty texts never match.
                if (!string.IsNullOrEmpty(texts[row]) && char.ToUpperInvariant(texts[row][0]) == char.ToUpperInvariant(keyChar))
                {
                    grid.ClearSelection();
                    grid.Rows[row].Selected = true;
                    // Moving the current cell to the row's first visible column also scrolls the
                    // row into view and sets the start point for the next key press.
                    grid.CurrentCell = grid.Rows[row].Cells[grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible).Index];
                    break;
                }
            }
        }

        /// <summary>
        /// A one-line text asked in a small dialog; null when cancelled.
        /// </summary>
        private string AskText(string title, string text)
        {
            // The dialog is built in code and disposed by the using block once it closes.
            using (Form dialog = new Form())
            {
                TextBox textBox = new TextBox { Text = text, Left = 8, Top = 8, Width = 280 };
                // The OK and Cancel buttons reuse this form's button texts, so they carry the same
                // localized wording.
                Button ok = new Button { Text = okButton.Text, DialogResult = DialogResult.OK, Left = 132, Top = 36 };
                Button cancel = new Button { Text = cancelButton.Text, DialogResult = DialogResult.Cancel, Left = 213, Top = 36 };
                // Ampersands mark mnemonic keys in menu texts; removing them turns a title such as
                // "&Add" into "Add".
                dialog.Text = title.Replace("&", string.Empty);
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = dialog.MaximizeBox = false;
                dialog.ClientSize = new System.Drawing.Size(296, 68);
                dialog.Controls.AddRange(new Control[] { textBox, ok, cancel });
                // The accept and cancel buttons make Enter confirm and Esc cancel.
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                // A confirmed dialog returns trimmed text, so "  ab  " becomes "ab" and only
                // spaces become an empty string, which callers read differently from null.
                return dialog.ShowDialog(this) == DialogResult.OK ? textBox.Text.Trim() : null;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose; the base form then
            // disposes its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
