using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Fluent;
using KnowledgeManager.PL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace Cake.DomainReuser
{
    /// <summary>
    /// Interaction logic for FluentRibbonKnowledgeMANAGERMenu.xaml
    /// </summary>
    public partial class FluentRibbonKnowledgeMANAGERMenu : RibbonWindow, INotifyPropertyChanged
    {
        #region Constant

        /// <summary>
        /// These flags are compile-time constants, so branches on them are fixed at build time.
        /// Changing one requires a rebuild.
        /// </summary>
        private const bool DEBUGGING_COMMIT = false;
        private const bool UseNewV19Terminology = false;

        private const string IMOLA = "IMOLA";
        private const string IMOLACOLORTHEME = "#2b400b";
        /// <summary>
        /// The identifier starts with a non-ASCII letter, so it must be referenced with exactly
        /// that character.
        /// </summary>
        private const string ÄCCIONACOLORTHEME = "#FF0000";
        private const string file = "ContactPointCommitTemplate.rtf";
        
        private const bool SaveChangesKMInFile = true;

        /// <summary>
        /// This path is relative, with no drive or leading separator. It only points somewhere once
        /// it is combined with a base folder.
        /// </summary>
        private const string directoryPath = @"Examplesoft\Knowledge Manager\IMOLA";
        private const string securityFile = @"ContactpointsCommitTemplate.txt";

        private const ConfigurationType ACC_AiForMetadata = ConfigurationType.AiForMetadata;

        #endregion

        #region attributes

        /// <summary>
        /// Gets and sets the Cake data store
        /// </summary>
        private DataStore dataStore;

        /// <summary>
        /// Checks whether the wpf form has been activated at least one. Indicates whether it's the first time or not.
        /// </summary>
        bool firstClick;

        /// <summary>
        /// This flag is static, so it is shared by every instance of this window and is read
        /// through the class name in AssemblyTitleNoStatic.
        /// </summary>
        internal static bool IsAdminUser = false;

        List<KnowledgeManagerBaseForm> otherKnowledgeManagerOwnedForms = new List<KnowledgeManagerBaseForm>();
        List<Window> otherKnowledgeManagerOwnedWindows = new List<Window>();

        public bool TransformationTabSelected = false; /*si se selecciona la pestaña de transformaciones*/
        #endregion

        /// <summary>
        /// The bool argument carries the new state of the "other languages" selection to each
        /// subscriber.
        /// </summary>
        public event EventHandler<bool> OtherLanguagesSelectedChangeHandler;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name passed in must match the bound property's name exactly, because WPF bindings
        /// compare it as a string. An unmatched name refreshes nothing.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first so that a subscriber leaving between the null
            // check and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #region observable element for blinking tab

        private bool _isBlinking;
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the value is unchanged.
        /// Bindings that react to the notification fire each time.
        /// </summary>
        public bool IsBlinking
        {
            get { return _isBlinking; }
            set
            {
                _isBlinking = value;
                OnPropertyChanged("IsBlinking");
            }
        }

        #endregion

        #region Language for thesaurus and constructed model

        string statusLabel;

        private string _federationStatus;

        #endregion Language for thesaurus and constructed model

        #region KM

        /// <summary>
        /// return if user has changed the language
        /// </summary>
        private bool userCancelledWhenClosingAppAfterChangingLanguage = false;

        #endregion

        #region properties
        /// <summary>
        /// The header is chosen from Program.Ralsaren each time it is read. No change notification
        /// is raised, so the header only follows the flag when the binding is evaluated.
        /// </summary>
        public string ConceptualModelRTI_HeaderText
        {
            get
            {
                if (Program.Ralsaren)
                    return Cake.DomainReuser.Properties.RibbonMenuResources.ConceptualModelRTI_Thesaurus;
                else
                    return Cake.DomainReuser.Properties.RibbonMenuResources.ConceptualModelRTI;
            }
        }

        /// <summary>
        /// This is a composite format with two slots. For example, string.Format(Constant, "A",
        /// "B") yields "(A) B".
        /// </summary>
        private const string Constant = "({0}) {1}";
        /// <summary>
        /// This instance wrapper exposes the static title to XAML bindings. The title is altered
        /// only when Program.Ralsaren and IsAdminUser are both true; otherwise
        /// Program.AssemblyTitle is returned as is.
        /// </summary>
        public string AssemblyTitleNoStatic
        {
            get
            {
                string title = Program.AssemblyTitle;
                if (Program.Ralsaren && FluentRibbonKnowledgeMANAGERMenu.IsAdminUser)
                    title = AppendAdminColetillaIfNeeded(title);
                return title;
            }
        }

        public bool SCM_ClustersIsMainView
        {
            get
            {
                return Cake.DomainReuser.Properties.Settings.Default.SCM_ClustersIsMainView;
            }
            // The setter raises no PropertyChanged. Bound controls other than the one that made
            // the change will not see the new value.
            set
            {
                // The setting is written and saved only when the value actually changes, so a
                // binding that pushes the same value again does not rewrite the user settings
                // file.
                if (Cake.DomainReuser.Properties.Settings.Default.SCM_ClustersIsMainView != value)
                {
                    Cake.DomainReuser.Properties.Settings.Default.SCM_ClustersIsMainView = value;
                    // Save persists the user-scoped settings so the choice survives a restart.
                    // Without it the change would last only for this session.
                    Cake.DomainReuser.Properties.Settings.Default.Save();
                }
            }
        }

        public bool CanRememberPassword
        {
            get
            {
                return Cake.DomainReuser.Properties.Settings.Default.CanRememberCredentials;
            }
            set
            {
                // This follows the same rule as SCM_ClustersIsMainView: save only on a real
                // change.
                if (Cake.DomainReuser.Properties.Settings.Default.CanRememberCredentials != value)
                {
                    Cake.DomainReuser.Properties.Settings.Default.CanRememberCredentials = value;
                    Cake.DomainReuser.Properties.Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// This property never raises PropertyChanged, so a binding reads it only when the binding
        /// is evaluated. A later change of user is not reflected until then.
        /// </summary>
        public Visibility IsCanRememberPasswordVisible
        {
            get
            {

                Visibility canRememberVisibility = Visibility.Collapsed;
                // If the data store, its engine or the active user is not yet available, the
                // result stays Collapsed. The option then takes no layout space instead of just
                // being hidden.
                if (dataStore != null && dataStore.Engine != null && dataStore.Engine.ActiveUser != null)
                {
                    // The third argument makes the comparison ignore case under the current
                    // culture, so "admin" and "ADMINISTRATOR" also match. Only these four names
                    // make the option visible.
                    if (String.Compare(dataStore.Engine.ActiveUser.Name, "Administrator", true) == 0 ||
                        String.Compare(dataStore.Engine.ActiveUser.Name, "Administrador", true) == 0 ||
                        String.Compare(dataStore.Engine.ActiveUser.Name, "Administrateur", true) == 0 ||
                        String.Compare(dataStore.Engine.ActiveUser.Name, "Admin", true) == 0)
                    {
                        canRememberVisibility = Visibility.Visible;
                    }
                }
                return canRememberVisibility;
            }

        }

        /// <summary>
        /// dataStore and its Engine must be set before any binding reads this property, because the
        /// getter dereferences both without a check. The same holds for the three properties below.
        /// </summary>
        public SemanticItem OrganizationalViewSemanticItem
        {
            get
            {
                return dataStore.Engine.Semantics_GeneralizationSpecialization;
            }
        }

        public SemanticItem PbsViewSemanticItem
        {
            get
            {
                return dataStore.Engine.Semantics_Composition;
            }
        }

        public SemanticItem Ralsaren_MetadataValuesSemanticItem
        {
            get
            {
                return dataStore.Engine.Semantics_Acc_MetadataCatalog;
            }
        }

        public SemanticItem Ralsaren_MetadataInstancesSemanticItem
        {
            get
            {
                return dataStore.Engine.Semantics_Acc_MetadataInstances;
            }
        }

        public bool IsImola
        {
            get
            {
                return Program.Imola;
            }
        }

        /// <summary>
        /// This is the state of the progress bar that shows progress. pbValue is expected to stay
        /// between pbMin and pbMax.
        /// </summary>
        private double pbValue;
        private double pbMin;
        private double pbMax;
        private Visibility pbVisibility;
        private string oldMessage;

        /// <summary>
        /// These integer values are kept alongside the double-valued bar fields. The bar's own
        /// range is held in pbMin and pbMax.
        /// </summary>
        private int RealMaximum;
        private int RealPorcentageIncrement;
        private int Index;

        private bool BarVisibilityInThesaurusImport;
        #endregion

        #region Special Sentence's Icons

        private const string SpecialSentenceIcon = @"..\New Images\SpecialSentences.ico";
        private const string SpecialSentenceSuggestionIcon = @"..\New Images\Suggestions.ico";

        #endregion Special Sentence's Icons
        #region unclassified frequencies

        private SemanticItem semanticItem;
        private SemanticItem oldSemanticItem;

        #endregion unclassified frequencies


        #region unclassified frequencies

        /// <summary>
        /// This yields 14 digits from year down to second. Because the fields run from largest to
        /// smallest, text order matches time order, which suits file names.
        /// </summary>
        private const string UNREADABLE_STRING_FORMAT = "yyyyMMddHHmmss";
        /// <summary>
        /// The month name and the "tt" designator depend on the current culture. The result is for
        /// display, not for parsing back.
        /// </summary>
        private const string READABLE_STRING_FORMAT = "dd MMMM yyyy, HH:mm tt";
        private const string EXCEL_EXTENSION = ".xlsx";
        private const string JSON_EXTENSION = ".json";

        private const string LIB_EXTENSION = ".lib";

        /// <summary>
        /// A file dialog filter is a list of "label|pattern" pairs. Another file type would be
        /// appended as "|label|pattern".
        /// </summary>
        private const string LIB_SAVEAS_FILTER = "Ontology library(*.lib)|*.lib";

        /// <summary>
        /// Two slots: for example, string.Format(LibNotificationStatusFormat, "Library", "Saved")
        /// gives "Library: Saved".
        /// </summary>
        private const string LibNotificationStatusFormat = "{0}: {1}";

        /// <summary>
        /// This is the Windows line break: carriage return followed by line feed.
        /// </summary>
        private const string LineFeedCharacter = "\r\n";

        /// <summary>
        /// This is an upper bound on how many matching log elements are examined. Raising it
        /// increases the work done per evaluation.
        /// </summary>
        private const int MAX_NUMBER_OF_MATCHING_LOG_ELEMENTS_TO_EVALUATE = 500; 

        private const string modelicaFileExtension = ".mo";

        private const string orcadFileExtension = ".net";

        private const string pvModelFileExtension = ".xfm";

        private const string smModelFileExtension = ".mdl";

        private const string smv2ModelFileExtension = ".slx";

        private const string rpModelFileExtension = ".xmi";

        /// <summary>
        /// ".xml" and ".xlsx" are each used by more than one constant here, so the extension alone
        /// does not identify which kind of model a file holds.
        /// </summary>
        private const string mdModelFileExtension = ".xml";

        private const string excelModelFileExtension = ".xlsx";

        private const string textModelFileExtension = ".docx";

        private const string papyrusModelFileExtension = ".uml";

        private const string acseModelFileExtension = ".axml";

        private const string owlModelFileExtension = ".owl";

        private const string turtleModelFileExtension = ".ttl";

        private const string jsonFileExtension = ".json";

        private const string csvFileExtension = ".csv";

        private const string fmuFileExtension = ".fmu";

        #endregion

        bool _showingSplash = false;



        /// <summary>
        /// This holds a file path that is to be deleted if a save is cancelled, so that a
        /// half-written file is not left behind.
        /// </summary>
        string filePathToDeleteInCaseOfCancelSave;

        bool reply;

        #region CentralNodeIcons

        /// <summary>
        /// These pack URIs load images compiled as resources into the Cake.Utilities assembly. That
        /// assembly must be referenced, and the images must be built as Resource, or loading fails
        /// at runtime.
        /// </summary>
        private const string ConnectedCentralNodeIcon = "pack://application:,,,/Cake.Utilities;component\\images\\Flat\\Connected.ico";
        private const string ConnectingCentralNodeIcon = "pack://application:,,,/Cake.Utilities;component\\images\\Flat\\Connecting.png";
        private const string NotConnectedCentralNodeIcon = "pack://application:,,,/Cake.Utilities;component\\images\\Flat\\NotConnected.ico";
        /// <summary>
        /// This records that the first connection check error has been logged, so repeated checks
        /// can be told apart from the first one.
        /// </summary>
        private bool DoWorkCheckServerConnectionErrorHasBeenLogged;
        //km configuration file for km boot
        public Cake.DomainReuser.BLL.ImolaServiceXMLConfiguration.ImolaServiceConfigurator serviceConfigurator;

        #endregion

        #region ** QualityChecker
        private Cake.Engine.QualityChecker _qualityChecker;
        /// <summary>
        /// This dispatcher belongs to the UI thread. Work finished on other threads has to go
        /// through it before touching controls created here.
        /// </summary>
        private Dispatcher _appDispatcher;

        #endregion QualityChecker

        #region background (backGroundWrkr)
        /// <summary>
        /// The work here runs on thread-pool threads. Their progress and completion events are
        /// raised on the thread that started them, so they should be started from the UI thread.
        /// </summary>
        BackgroundWorker backGroundWrkr = null;
        BackgroundWorker backGroundWrkrCheckNewVersion = null;
        #endregion

        #region Dictionaries
        /// <summary>
        /// Dictionaries to cache the user controls displayed inside the ribbon tabs
        /// </summary>
        Dictionary<ToggleButton, System.Windows.Forms.UserControl> stackUserControl;
        Dictionary<ToggleButton, System.Windows.Controls.UserControl> stackWpfUserControl;

        /// <summary>
        /// SplitButton and MenuItem do not derive from ToggleButton, so they need maps of their
        /// own.
        /// </summary>
        Dictionary<SplitButton, System.Windows.Forms.UserControl> stackUserControlInSplitButton;
        Dictionary<SplitButton, System.Windows.Controls.UserControl> stackWpfUserControlInSplitButton;

        Dictionary<Fluent.MenuItem, System.Windows.Forms.UserControl> stackUserControlInMenuItemButton;
        Dictionary<Fluent.MenuItem, System.Windows.Controls.UserControl> stackWpfUserControlInMenuItemButton;

        /*Dictionaries to store the last tab/button that is selected in case the user comes back to that tab*/
        Dictionary<RibbonTabItem, ToggleButton> lastSelectedToggleButtonsInTheTab;
        Dictionary<RibbonTabItem, SplitButton> lastSelectedSplitButtonsInTheTab;
        Dictionary<RibbonTabItem, Fluent.MenuItem> lastSelectedMenuItemInTheTab;
        #endregion Dictionaries


        private Term finalSelectedTerm;

        #region Quality revisions

        // Quality revisions
        bool existsNewUpdate;
        Cake.DomainReuser.BLL.ImolaServiceReference.GetLatestUpdateResult resultNewerVersion;
        DateTime lastUptdatelocaltime;

        #endregion

        #region Controls

        internal System.Windows.Media.Imaging.BitmapImage FluentIcon;
        internal Fluent.Ribbon RibbonMenu;
        internal Fluent.BackstageTabControl InformationTabControl;
        internal Fluent.Button BackstageRBSave;
        internal Fluent.Button BackStageButtonHelp;
        internal Fluent.Button BackStageRBLogFile;
        internal Fluent.Button BackstageConfigureLicense;
        internal Fluent.Button BackStageRBOpenDirectoryUnsavedLogFiles;
        internal Fluent.Button BackStageRBOpenDirectoryCopyToFiles;
        internal System.Windows.Controls.TextBlock DbType;
        internal System.Windows.Controls.TextBlock DbServer;
        internal System.Windows.Controls.TextBlock DbName;
        internal System.Windows.Controls.TextBlock DbUser;
        internal System.Windows.Controls.TextBlock ActiveUser;
        internal System.Windows.Controls.TextBlock DbLanguage;
        internal System.Windows.Controls.TextBlock DbIndexerConfiguration;
        internal System.Windows.Controls.CheckBox CanRememberCredentialsCheckbox;
        internal System.Windows.Controls.TextBlock CanRememberCredentialsLabel;
        internal System.Windows.Controls.CheckBox SCM_ClustersIsMainViewCheckbox;
        internal System.Windows.Controls.TextBlock SCM_ClustersIsMainViewLabel;
        internal Fluent.Button BackToKnowledgeMANAGER;
        internal System.Windows.Controls.TextBlock textBlockLicenseDescription;
        internal System.Windows.Controls.TextBlock textBlockLicenseBorrowed;
        internal System.Windows.Controls.TextBlock textBlockLicenseExpiration;
        internal Fluent.DropDownButton LanguageSelector;
        internal Fluent.MenuItem EnglishLanguague;
        internal Fluent.MenuItem SpanishLanguague;
        internal System.Windows.Controls.TextBlock Version;
        internal System.Windows.Controls.TextBlock Copyright;
        internal System.Windows.Documents.Hyperlink AboutUs;
        internal System.Windows.Media.ImageBrush BackstageFooterBackgroundImage;
        internal Fluent.Button RepositoryTBCopyTo;
        internal Fluent.Button BackstageRBExit;
        internal Fluent.QuickAccessMenuItem QuickAccessMenuItemNextToSaveButton;
        internal Fluent.MenuItem TerminologyTabOptionsButton;
        internal Fluent.MenuItem TerminologyButton;
        internal Fluent.MenuItem TermsIntegrityButton;
        internal Fluent.MenuItem TermTagsButton;
        internal Fluent.MenuItem TokenizationRulesButton;
        internal Fluent.MenuItem NormalizationRulesButton;
        internal Fluent.MenuItem DisambiguationRulesButton;
        internal Fluent.MenuItem PatternsTabOptionsButton;
        internal Fluent.MenuItem TextualPatternsButton;
        internal Fluent.MenuItem PatternsIntegrityButton;
        internal Fluent.MenuItem PatternsTestButton;
        internal Fluent.MenuItem PatternGroupsButton;
        internal Fluent.Button ButtonHelpToolbar;
        internal Fluent.Button ButtonCheckConnectionStatus;
        internal Fluent.RibbonTabItem TerminologyRTI;
        internal Fluent.SplitButton TerminologyView;
        internal Fluent.Gallery TerminologyGalleryViewpoints;
        internal Fluent.MenuItem Terminology;
        internal Fluent.MenuItem TerminologyUnclassifiedTerms;
        internal Fluent.MenuItem TerminologyFrequencies;
        internal Fluent.MenuItem TerminologyNegativeTerms;
        internal Fluent.MenuItem TerminologySTOPWORDTerms;
        internal Fluent.ToggleButton TerminologyViewIMOLA;
        internal Fluent.ToggleButton TerminologyTBTermSuggestions;
        internal Fluent.ToggleButton TerminologyTBImportTerms;
        internal Fluent.Button ImportTermsFromExcelButton;
        internal Fluent.Button GenerateVel;
        internal Fluent.Button ImportAttributesButton;
        internal Fluent.SplitButton TerminologyTBSpecialSentencesButtons;
        internal Fluent.Gallery TerminologyTBSpecialSentencesViewpoints;
        internal Fluent.MenuItem TerminologyTBSpecialSentences;
        internal Fluent.MenuItem TerminologyTBSpecialSentencesSuggestions;
        internal Fluent.ToggleButton TerminologyTBTermsIntegrity;
        internal Fluent.ToggleButton TerminologyTBUnclassifiedTermsGeneratorAndFrequencies;
        internal Fluent.ToggleButton TerminologyTBFrequenciesOcurrencesViewpoint;
        internal Fluent.ToggleButton TerminologyTBMorfologyRules;
        internal Fluent.ToggleButton TerminologyTBMorfologyResults;
        internal Fluent.RibbonGroupBox TagsRibbonGroupBox;
        internal Fluent.ToggleButton TerminologyNewTermTags;
        internal Fluent.RibbonGroupBox LanguagesGroupBox;
        internal Fluent.ToggleButton LanguagesTB;
        internal Fluent.ToggleButton Translations;
        internal Fluent.Button MultiLanguageConfigurationButton;
        internal Fluent.RibbonGroupBox PendingQualityRevisionsGroupBoxTerminology;
        internal Fluent.Button QueryQualityRevisionsToggleButtonTerminology;
        internal Fluent.ToggleButton TerminologyTBTokenizationRules;
        internal Fluent.ToggleButton TerminologyTBTokenizationTest;
        internal Fluent.ToggleButton TerminologyTBStemmingRules;
        internal Fluent.ToggleButton TerminologyTBAffixes;
        internal Fluent.ToggleButton TerminologyTBSubstitutes;
        internal Fluent.ToggleButton TerminologyTBNormalizationTest;
        internal Fluent.ToggleButton TerminologyTBSpellCheckerTest;
        internal Fluent.ToggleButton TerminologyTBTaggingRules;
        internal Fluent.ToggleButton TerminologyTBBigramRules;
        internal Fluent.ToggleButton TerminologyTBTagProbabilities;
        internal Fluent.ToggleButton TerminologyTBDisambiguationTest;
        internal Fluent.RibbonGroupBox AttributesManagementRibbonGroupBox;
        internal Fluent.Button AttributesToggleButton;
        internal Fluent.ToggleButton GenericDevExpressTest;
        internal Fluent.RibbonTabItem ConceptualModelRTI;
        internal Fluent.RibbonGroupBox HierarchicalViewsGroupBox;
        internal Fluent.ToggleButton ConceptualModelTBOrganizationalViewpoint;
        internal Fluent.ToggleButton ConceptualModelTBPbsViewpoint;
        internal Fluent.SplitButton ConceptualModelTBOtherThesaurusViewpoints;
        internal Fluent.Gallery ConceptualModelGalleryOtherThesaurusViewpoints;
        internal Fluent.Button ConceptualModel_Acc_ExportElastic;
        internal Fluent.ToggleButton ConceptualModelTBMetadata_Values;
        internal Fluent.ToggleButton ConceptualModelTBMetadata_Instances;
        internal Fluent.Button ConceptualModelTBCommit_Acc_Metadata_Mail;
        internal Fluent.Button ConceptualModelTBCommit_Acc_Metadata_OnlyDiff;
        internal Fluent.Button ConceptualModelTGBThesaurusAdvancedSearch;
        internal Fluent.Button ConceptualModelTBImport;
        internal Fluent.Button relationshipExtractFromExcel;
        internal Fluent.Button relationshipExtractFromExcelMetadataMap;
        internal Fluent.Button ConceptualModelTBExport;
        internal Fluent.ToggleButton PatternsTBSemanticClusters;
        internal Fluent.ToggleButton PatternsTBSemanticClustersWPF;
        internal Fluent.Button ConceptualModelSemanticClusterTBImport;
        internal Fluent.Button ImportClustersFromExcelButton;
        internal Fluent.Button ImportHorizontalClustersFromExcelButton;
        internal Fluent.Button ConceptualModelSemanticClusterTBExport;
        internal Fluent.RibbonGroupBox RelationShipTaxonomiesGroupBox;
        internal Fluent.SplitButton RelationshipTypeViewSplitButton;
        internal Fluent.Gallery RelationshipTypesGalleryViewpoints;
        internal Fluent.MenuItem ConceptualModelTBAllRelationshipTypes;
        internal Fluent.MenuItem ConceptualModelTBAsymmetricRelationshipTypes;
        internal Fluent.MenuItem ConceptualModelTBSymmetricRelationshipTypes;
        internal Fluent.ToggleButton ConceptualModelTBRelationshipsSuggestions;
        internal Fluent.ToggleButton ConceptualModelTBLessonsLearned;
        internal Fluent.RibbonGroupBox ConceptualModelRGBClassificationCodes;
        internal Fluent.ToggleButton ConceptualModelTBClassificationCodes;
        internal Fluent.Button ConceptualModelTBImportClassificationCodes;
        internal Fluent.Button ConceptualModelTBClearAllClassificationCodes;
        internal Fluent.Button ConceptualModelTBDashboard;
        internal Fluent.Button ThesaurusSelector;
        internal Fluent.Button ThesaurusSelectorWithModels;
        internal Fluent.Button ThesaurusSelectorWithMetas;
        internal Fluent.Button ThesaurusViewResults;
        internal Fluent.Button RelationshipTypeSelector;
        internal Fluent.Button RelationshipTypeViewResults1;
        internal Fluent.Button RelationshipTypeViewResults2;
        internal Fluent.Button ClusterSelector;
        internal Fluent.Button ClusterViewResults;
        internal Fluent.Button TermTagSelector;
        internal Fluent.Button TermsWithModelsSelector;
        internal Fluent.Button AllTermsSelector;
        internal Fluent.Button TermsWithMetasSelector;
        internal Fluent.Button TermsWithModelsViewResults;
        internal Fluent.RibbonTabItem TerminologyQualityChecksRTI;
        internal Fluent.RibbonGroupBox QualityCheckingReviewsRibbonGroupBox;
        internal Fluent.ToggleButton QualityCheckTerminologyViewIMOLA;
        internal Fluent.Button RegisterNewChecker;
        internal Fluent.RibbonGroupBox PendingQualityRevisionsGroupBox;
        internal Fluent.ToggleButton PendingQualityRevisionsToggleButton;
        internal Fluent.Button QueryQualityRevisionsToggleButton;
        internal Fluent.Button QualityRevisionsAdministrationButton;
        internal Fluent.RibbonTabItem PatternsRTI;
        internal Fluent.ToggleButton PatternsTBSentencePatterns;
        internal Fluent.Button PatternsTBAddSentencePattern;
        internal Fluent.ToggleButton PatternsTBComplexPatterns;
        internal Fluent.Button PatternsTBAddComplexPattern;
        internal Fluent.ToggleButton PatternsTBSuggestions;
        internal Fluent.ToggleButton PatternsTBPatternGroup;
        internal Fluent.ToggleButton PatternsTBIntegrity;
        internal Fluent.ToggleButton PatternsTBTest;
        internal Fluent.RibbonGroupBox PatternsRGBClusterization;
        internal Fluent.ToggleButton PatternsTBClusters;
        internal Fluent.RibbonTabItem FormalizationRTI;
        internal Fluent.ToggleButton FormalizationTBRelationshipsPatternsViewpoint;
        internal Fluent.ToggleButton FormalizationTBRelationshipsComplexPatternsViewpoint;
        internal Fluent.ToggleButton FormalizationTBRelationshipsViewpoint;
        internal Fluent.ToggleButton FormalizationTBMetapropertiesPatternsViewpoint;
        internal Fluent.ToggleButton FormalizationTBMetapropertiesComplexPatternsViewpoint;
        internal Fluent.ToggleButton FormalizationTBMetapropertiesViewpointWPF;
        internal Fluent.ToggleButton FormalizationTBTest;
        internal Fluent.RibbonTabItem InferenceRibbonTabItem;
        internal Fluent.ToggleButton LibrariesTBRBSRules;
        internal Fluent.ToggleButton LibrariesTBRBSGroups;
        internal Fluent.ToggleButton LibrariesTBRBSTasks;
        internal Fluent.RibbonTabItem ConfigurationManagementRTI;
        internal Fluent.ToggleButton CM_BaselineListnButton;
        internal Fluent.Button CM_CreateBaselineButton;
        internal Fluent.Button CM_DiffButton;
        internal Fluent.Button CM_DiffWithOntologyButton;
        internal Fluent.Button CM_RevertButton;
        internal Fluent.Button CM_MergeButton;
        internal Fluent.ToggleButton CF_ConfigureChangesFederationButton;
        internal Fluent.RibbonTabItem DataConsolidationRTI;
        internal System.Windows.Controls.Image ImageNewVersionExistsChecked;
        internal Fluent.ToggleButton HistoricalCommitsToggleButton;
        internal Fluent.Button DataConsolidationUpdateButton;
        internal Fluent.Button DataConsolidationCommitButton;
        internal Fluent.ToggleButton DataRevisionButton;
        internal Fluent.SplitButton DataConsolidationReleaseButton;
        internal Fluent.Button DataConsolidationCheckLatestReleaseButton;
        internal Fluent.RibbonTabItem LibrariesRTI;
        internal Fluent.ToggleButton LibrariesTBLibraries;
        internal Fluent.Button LibrariesPrepareForLibraryButton;
        internal Fluent.Button GenerateLibraryButton;
        internal Fluent.Button ImportLibraryButton;
        internal Fluent.ToggleButton LibrariesTBExternalConnectors;
        internal Fluent.SplitButton KnowledgeImportSplitButton;
        internal Fluent.Gallery KnowledgeImportGallery;
        internal Fluent.MenuItem KnowledgeImportMenuItem_Domain;
        internal Fluent.MenuItem KnowledgeImportMenuItem_SAS;
        internal Fluent.RibbonTabItem ArtifactsRTI;
        internal Fluent.ToggleButton ArtifactsTBArtifacts;
        internal Fluent.ToggleButton ArtifactsTBArtifactTypesWPF;
        internal Fluent.Button ArtifactsTBIndexOwlTurtle;
        internal Fluent.Button ArtifactsTBIndexModel;
        internal Fluent.Button ArtifactsRetrieval;
        internal Fluent.ToggleButton ArtifactsTBIndexFiles;
        internal Fluent.RibbonTabItem InverseIndexerRTI;
        internal Fluent.ToggleButton InverseIndexerTBTransformations;
        internal Fluent.DropDownButton InverseIndexerTBAdd_Transformation;
        internal Fluent.MenuItem AddNewTextGenerator;
        internal Fluent.MenuItem AddNewCustomTransformation;
        internal Fluent.MenuItem AddNewModelGenerator;
        internal Fluent.ToggleButton InverseIndexerTBTermTransformations;
        internal Fluent.Button InverseIndexerTBAdd_TermTransformation;
        internal Fluent.Button ConceptualModelSemanticClusterFromSubstitutes;
        internal Fluent.Button InverseIndexerExtraButton;
        internal Fluent.RibbonTabItem RepositoryRTI;
        internal Fluent.RibbonGroupBox RibbonTBUsers;
        internal Fluent.ToggleButton RepositoryTBUsers;
        internal Fluent.RibbonGroupBox RibbonGroupBoxTBValidationRules;
        internal Fluent.ToggleButton RepositoryTBValidationRules;
        internal Fluent.RibbonGroupBox RibbonGroupboxEndPointConfiguration;
        internal Fluent.ToggleButton EndPointConfiguration;
        internal Fluent.ToggleButton EmailsConfiguration;
        internal Fluent.ToggleButton RepositoryTBIntegrityRepository;
        internal Fluent.ToggleButton RepositoryTBOptimizationProcess;
        internal Fluent.ToggleButton RepositoryTBExportAuditToExcel;
        internal Fluent.ToggleButton RepositoryTBDeleteAuditContent;
        internal Fluent.RibbonGroupBox IndexingAndRetrievalRGBIndexingOnlyTirant;
        internal Fluent.ComboBox IndexingAndRetrievalCBEnvironments;
        internal Fluent.ToggleButton IndexingAndRetrievalTBIndexingEnvironments;
        internal Fluent.ToggleButton IndexingAndRetrievalTBIndexingConfigurations;
        internal Fluent.ToggleButton IndexingAndRetrievalTBIndexerConfigurationOnlyTirant;
        internal Fluent.ToggleButton IndexingAndRetrievalTBIndexingLauncher;
        internal Fluent.ToggleButton IndexingAndRetrievalTBTasksMonitor;
        internal Fluent.ToggleButton IndexingAndRetrievalTBResultsMonitor;
        internal Fluent.ToggleButton IndexingAndRetrievalTBUnclassifiedTermsManagementProcess;
        internal Fluent.ToggleButton IndexingAndRetrievalTBIndexTestOnlyTirant;
        internal Fluent.RibbonGroupBox IndexingAndRetrievalRGBRetrievalOnlyTirant;
        internal Fluent.ToggleButton IndexingAndRetrievalTBTopologicOntologyCreation;
        internal Fluent.ToggleButton IndexingAndRetrievalTBRetrievalConfigurationOnlyTirant;
        internal Fluent.RibbonGroupBox IndexingAndRetrievalRGBIndexing;
        internal Fluent.ToggleButton IndexingAndRetrievalTBIndexerConfiguration;
        internal Fluent.ToggleButton IndexingAndRetrievalTBIndexTest;
        internal Fluent.RibbonGroupBox IndexingAndRetrievalRGBRetrieval;
        internal Fluent.ToggleButton IndexingAndRetrievalTBRetrievalConfiguration;
        internal Fluent.ToggleButton WhitelistDictionaryManager;
        internal Fluent.ToggleButton BlacklistDictionaryManager;
        internal Fluent.Button CakeDictionaryManager;
        internal Fluent.Button SpellcheckerSettings1;
        /// <summary>
        /// Windows Forms content can only appear inside WPF through this host. WPF content goes
        /// into the grid below instead.
        /// </summary>
        internal System.Windows.Forms.Integration.WindowsFormsHost WindowsFormsUserControl;
        internal System.Windows.Controls.Grid WpfUserControl;
        /// <summary>
        /// These status bar controls must only be updated on the UI thread.
        /// </summary>
        internal System.Windows.Controls.TextBlock StatusBarStatus;
        internal System.Windows.Controls.ProgressBar StatusProgressBar;
        internal System.Windows.Controls.TextBlock StatusBarConnectionInfo;

        #endregion Controls
    }
}
