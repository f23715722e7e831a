/*
 * Holds the shared state of a Fluent ribbon main window: constants, cached controls and bindable
 * properties that its XAML and other parts of the class read. IsBlinking raises PropertyChanged on
 * every set. Two properties read and write user settings and save them only when the value really
 * changes. Other properties are read fresh on each get from Program flags or from the engine
 * behind dataStore, so dataStore must be assigned before the engine-backed getters run.
 * Dictionaries keyed by ribbon buttons and tabs keep created user controls and each tab's last
 * selected button, so they can be found again when the user returns.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Fluent;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Base;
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

        private const bool DEBUGGING_COMMIT = false;
        private const bool UseNewV19Terminology = false;

        private const string IMOLA = "IMOLA";
        private const string IMOLACOLORTHEME = "#2b400b";
        private const string ÄCCIONACOLORTHEME = "#FF0000";
        private const string file = "ContactPointCommitTemplate.rtf";
        
        private const bool SaveChangesKMInFile = true;

        /// <summary>
        /// A relative path with no drive or root, so it must be joined to a base folder before use;
        /// the verbatim string keeps the backslashes literal.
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
        /// Static, so one value is shared by every instance of the window; AssemblyTitleNoStatic
        /// reads it again on each get.
        /// </summary>
        internal static bool IsAdminUser = false;

        /// <summary>
        /// Initialized with the window, so these lists start empty rather than null.
        /// </summary>
        List<KnowledgeManagerBaseForm> otherKnowledgeManagerOwnedForms = new List<KnowledgeManagerBaseForm>();
        List<Window> otherKnowledgeManagerOwnedWindows = new List<Window>();

        /// <summary>
        /// A public field rather than a property, so setting it raises no PropertyChanged and
        /// bindings will not see the change.
        /// </summary>
        public bool TransformationTabSelected = false; /*si se selecciona la pestaña de transformaciones*/
        #endregion

        public event EventHandler<bool> OtherLanguagesSelectedChangeHandler;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #region observable element for blinking tab

        private bool _isBlinking;
        public bool IsBlinking
        {
            get { return _isBlinking; }
            set
            {
                // The notification is raised on every assignment, even when the value is
                // unchanged, so a bound blinking animation may be triggered again.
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
        /// Two placeholders, the first wrapped in parentheses; for example string.Format(Constant,
        /// "A", "B") yields "(A) B".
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
            set
            {
                // Comparing first means a two-way binding that writes back the same value does not
                // trigger Save, which persists user-scoped settings to disk.
                if (Cake.DomainReuser.Properties.Settings.Default.SCM_ClustersIsMainView != value)
                {
                    Cake.DomainReuser.Properties.Settings.Default.SCM_ClustersIsMainView = value;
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
                // Same pattern as SCM_ClustersIsMainView: the setting is written and saved only
                // when the flag actually changes.
                if (Cake.DomainReuser.Properties.Settings.Default.CanRememberCredentials != value)
                {
                    Cake.DomainReuser.Properties.Settings.Default.CanRememberCredentials = value;
                    Cake.DomainReuser.Properties.Settings.Default.Save();
                }
            }
        }

        public Visibility IsCanRememberPasswordVisible
        {
            get
            {

                // Starts collapsed, so a missing data store, engine or active user leaves the
                // option hidden.
                Visibility canRememberVisibility = Visibility.Collapsed;
                // The && operator short-circuits, so each member is read only after the one before
                // it has been found non-null.
                if (dataStore != null && dataStore.Engine != null && dataStore.Engine.ActiveUser != null)
                {
                    // String.Compare with ignoreCase true returns 0 for a case-insensitive match,
                    // so "ADMIN" or "administrador" make the option visible, while "Admin1" or "
                    // Admin" with a space do not.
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

        public SemanticItem OrganizationalViewSemanticItem
        {
            get
            {
                // Unlike IsCanRememberPasswordVisible, these semantic-item getters check nothing,
                // so dataStore and its Engine must already be set when a binding first reads them,
                // or a NullReferenceException follows.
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
                // Passes the static flag through for XAML bindings; no change notification is
                // raised, so a binding only picks up a new value when it is evaluated again.
                return Program.Imola;
            }
        }

        private double pbValue;
        private double pbMin;
        private double pbMax;
        private Visibility pbVisibility;
        private string oldMessage;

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
        /// Gives a 14-digit timestamp with no separators, so values compare and sort in time order
        /// as plain text.
        /// </summary>
        private const string UNREADABLE_STRING_FORMAT = "yyyyMMddHHmmss";
        /// <summary>
        /// The "tt" specifier adds the AM/PM designator even though "HH" already shows 24-hour
        /// time.
        /// </summary>
        private const string READABLE_STRING_FORMAT = "dd MMMM yyyy, HH:mm tt";
        private const string EXCEL_EXTENSION = ".xlsx";
        private const string JSON_EXTENSION = ".json";

        private const string LIB_EXTENSION = ".lib";

        /// <summary>
        /// Dialog filter syntax: a description and a wildcard pattern separated by a pipe.
        /// </summary>
        private const string LIB_SAVEAS_FILTER = "Ontology library(*.lib)|*.lib";

        private const string LibNotificationStatusFormat = "{0}: {1}";

        /// <summary>
        /// Carriage return followed by line feed, the Windows line ending.
        /// </summary>
        private const string LineFeedCharacter = "\r\n";

        private const int MAX_NUMBER_OF_MATCHING_LOG_ELEMENTS_TO_EVALUATE = 500; 

        private const string modelicaFileExtension = ".mo";

        private const string orcadFileExtension = ".net";

        private const string pvModelFileExtension = ".xfm";

        private const string smModelFileExtension = ".mdl";

        private const string smv2ModelFileExtension = ".slx";

        private const string rpModelFileExtension = ".xmi";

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



        string filePathToDeleteInCaseOfCancelSave;

        bool reply;

        #region CentralNodeIcons

        /// <summary>
        /// Pack URIs that resolve images compiled as resources into the Cake.Utilities assembly,
        /// with the path after "component" giving the resource location.
        /// </summary>
        private const string ConnectedCentralNodeIcon = "pack://application:,,,/Cake.Utilities;component\\images\\Flat\\Connected.ico";
        private const string ConnectingCentralNodeIcon = "pack://application:,,,/Cake.Utilities;component\\images\\Flat\\Connecting.png";
        private const string NotConnectedCentralNodeIcon = "pack://application:,,,/Cake.Utilities;component\\images\\Flat\\NotConnected.ico";
        private bool DoWorkCheckServerConnectionErrorHasBeenLogged;
        //km configuration file for km boot
        public Cake.DomainReuser.BLL.ImolaServiceXMLConfiguration.ImolaServiceConfigurator serviceConfigurator;

        #endregion

        #region ** QualityChecker
        private Cake.Engine.QualityChecker _qualityChecker;
        private Dispatcher _appDispatcher;

        #endregion QualityChecker

        #region background (backGroundWrkr)
        /// <summary>
        /// Both workers are null until created, so code that uses them must create or check them
        /// first.
        /// </summary>
        BackgroundWorker backGroundWrkr = null;
        BackgroundWorker backGroundWrkrCheckNewVersion = null;
        #endregion

        #region Dictionaries
        /// <summary>
        /// Dictionaries to cache the user controls displayed inside the ribbon tabs
        /// </summary>
        Dictionary<ToggleButton, System.Windows.Forms.UserControl> stackUserControl;
        /// <summary>
        /// Windows Forms and WPF controls are kept in separate dictionaries because they are
        /// different control types; these dictionaries have no initializer, so they stay null until
        /// assigned.
        /// </summary>
        Dictionary<ToggleButton, System.Windows.Controls.UserControl> stackWpfUserControl;

        Dictionary<SplitButton, System.Windows.Forms.UserControl> stackUserControlInSplitButton;
        Dictionary<SplitButton, System.Windows.Controls.UserControl> stackWpfUserControlInSplitButton;

        Dictionary<Fluent.MenuItem, System.Windows.Forms.UserControl> stackUserControlInMenuItemButton;
        Dictionary<Fluent.MenuItem, System.Windows.Controls.UserControl> stackWpfUserControlInMenuItemButton;

        /*Dictionaries to store the last tab/button that is selected in case the user comes back to that tab*/
        Dictionary<RibbonTabItem, ToggleButton> lastSelectedToggleButtonsInTheTab;
        /// <summary>
        /// Keyed by tab, so each tab keeps at most one last selection per button kind, and a new
        /// selection in that tab replaces the old entry.
        /// </summary>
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
        /// <summary>
        /// Windows Forms content can only appear inside WPF through this host. WPF content goes
        /// into the grid below instead.
        /// </summary>
        /// <summary>
        /// These status bar controls must only be updated on the UI thread.
        /// </summary>

        #endregion Controls
    }
}
