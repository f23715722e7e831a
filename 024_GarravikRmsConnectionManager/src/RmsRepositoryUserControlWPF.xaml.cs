/*
 * Declares the events, fields, lookup properties and constructor of a WPF user control that lists
 * repository connections and acts on them. The constructor loads eight icons into ImageSourceList
 * in a fixed order and sets the view model's availability flags. It then binds each view model
 * command to a method of this class. The selection properties read the grid selection through
 * GetSelectedConnection or GetSelectedConnections, and SelectedConnection also copies its result
 * into the view model. The window properties wrap the hosting WPF window once as a Windows Forms
 * IWin32Window, for code that needs a Windows Forms owner.
 */
#pragma warning disable 436
#pragma warning restore 436

#region usings
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Quarinor.Bll;
using Quarinor.Dal;
using Cake.IConnectionFactory;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using DevExpress.Xpf.Grid;
using Privara.Windows.MVVM.Commands;
using System.Reflection;
using Quarinor.Licensing;
using Cake.Engine.RmsConnections;
using Cake.Engine;
using System.Windows;
using System.Windows.Controls;
using Cake.Indexer.PatternsTree;
using Cake.Indexer;
using Cake.Utilities;
using System.Windows.Interop;
using System.IO.Compression;
using Core;
using Tab = System.Tuple<string, string>;
#endregion usings

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// Interaction logic for RmsRepositoryUserControlWPF.xaml
    /// </summary>
    public partial class RmsRepositoryUserControlWPF
    {
        #region Events

        /// <summary>
        /// Uses the Windows Forms grid-cell handler signature, so subscribers receive a
        /// DataGridViewCellEventArgs even though this is a WPF control.
        /// </summary>
        public event DataGridViewCellEventHandler ConnectionSelected;

        public event EventHandler RMSConnectionChanged;

        /// <summary>
        /// Every parameter is by ref, so a handler can overwrite the five values in place and the
        /// caller reads them back after the call; with several subscribers, each one sees the
        /// values left by the one before it.
        /// </summary>
        public delegate void GetCredentialsEventHandler(ref string userName, ref string password, ref int validationMode, ref string server, ref string domain);

        public event GetCredentialsEventHandler GetCredentials;

        private EventHandler ModuleConfiguratorLoaderNeededEvent;

        #endregion Events

        #region OSLC RM temporary implementation until Doors Next uses Oslc whenever this dll is used in Quarinor Desktop

        /// <summary>
        /// This is a compile-time constant, so any branch that tests it is fixed when the code is
        /// built and changing it needs a rebuild.
        /// </summary>
        internal const bool IsOslcRmReady = false;
        #endregion

        #region Fields

        private BitmapImage bannerImage;
        private BitmapImage bannerLogo;
        private BitmapImage icon;
        private List<ImageSource> images;
        private ConnectionsRepositoryBL rmsConnectionRepository;
        private GarravikConnectionWindow.CheckLicenseDelegate checkLicenseFunction;
        private string licenseServer;
        private int licensePort;
        private bool canRememberRmsPasswords;
        /// <summary>
        /// Stays null until quality-project structures are set up; the LoadQualityProjects command
        /// tests it to decide whether it can run.
        /// </summary>
        private DataBaseManager dbm = null;

        /// <summary>
        /// Also tested by the LoadQualityProjects command; while it is null that command stays
        /// enabled.
        /// </summary>
        private QualityProjectRepository qualityProjectRep = null;
        private QualityProjectDataSet.QualityProjectDataTable qualityPrjTable = null;

        private Window _windowElement;
        private System.Windows.Forms.IWin32Window _IWin32WindowElement;
        private QualityProjectCredentialStorage _CredentialStorage;

        private Cake.Indexer.Indexer indexer;
        private Cake.Engine.CAKEEngine engine;
        private Cake.Engine.CAKERetrieval retrieval;
        private Quarinor.IndividualMetrics.TermGroups termGroups;
        private Quarinor.IndividualMetrics.RuleGroups ruleGroups;
        private Uri customSpellCheckerDictionaryUri;
        private int? currentCustomOntologyId;
        private string currentCustomOntologyName;
        private string lastLicenseServerName;
        private int lastLicenseServerPort;
        #endregion Fields

        #region Properties

        internal QualityProjectCredentialStorage CredentialStorage
        {
            get { return _CredentialStorage; }
        }

        public Window WindowElement
        {
            get
            {
                // _windowElement is only assigned inside the IWin32WindowElement getter, so
                // reading that property here fills both fields on first use.
                if (_windowElement == null)
                    // We are not using it but we must be sure the NativeWindow has been created
                    _ = IWin32WindowElement;

                return _windowElement;
            }
        }

        public System.Windows.Forms.IWin32Window IWin32WindowElement
        {
            get
            {
                // Built once and then cached. The control must already be inside a Window, and
                // that window's handle is read at this moment and kept for every later call.
                if (_IWin32WindowElement == null)
                {
                    _windowElement = Window.GetWindow(thisUserControl);
                    var nativeWindow = new NativeWindow();
                    nativeWindow.AssignHandle(new WindowInteropHelper(_windowElement).Handle);
                    _IWin32WindowElement = nativeWindow;
                }
                return _IWin32WindowElement;
            }
        }

        public RMSConnectionParameters SelectedConnection
        {
            get
            {
                RMSConnectionParameters selectedConnection = null;
                // The helper returns a nullable key/value pair whose key is the selected grid row;
                // the row turns itself into connection parameters.
                var selectedConnectionKvp = GetSelectedConnection();
                if (selectedConnectionKvp != null)
                    selectedConnection = selectedConnectionKvp.GetValueOrDefault().Key.GetRMSConnectionParameters();
                // Pushes the grid selection into the view model only when it differs. The getter
                // always returns the view model's value, so when no row is selected it returns the
                // previous selection, or null if there is no view model.
                if (selectedConnection != null && ViewModel != null && ViewModel.SelectedConnection != selectedConnection)
                    ViewModel.SelectedConnection = selectedConnection;
                return ViewModel?.SelectedConnection;
            }
        }

        public IEnumerable<RMSConnectionParameters> SelectedConnections
        {
            get
            {
                IEnumerable<RMSConnectionParameters> selectedConnections = null;

                var selectedRows = GetSelectedConnections();
                // Gives null, not an empty sequence, when no rows are selected. Select is
                // deferred, so the parameters are built each time the result is enumerated, from
                // the row list captured here.
                if (selectedRows?.Count > 0)
                    selectedConnections = selectedRows.Select(connectionKvp => connectionKvp.Key.GetRMSConnectionParameters());

                return selectedConnections;
            }
        }

        /// <summary>
        /// Null when no row is selected.
        /// </summary>
        public RmsConnectionsRow SelectedRow => GetSelectedConnection()?.Key;

        /// <summary>
        /// The constructor fills this with eight images, in the order of its lookups.
        /// </summary>
        public List<ImageSource> ImageSourceList
        {
            get { return images; }
            set { images = value; }
        }

        #endregion Properties

        #region Constructor

        public RmsRepositoryUserControlWPF()
        {
            // License defaults are set before InitializeComponent, so they hold while the XAML is
            // being loaded.
            licenseServer = string.Empty;
            licensePort = 0;
            canRememberRmsPasswords = false;
            // This call is required by the designer.
            InitializeComponent();
            // We must add the context menu strip to the usercontrol name scope in oderd to dynamically use code behind methods for its items.
            // see https://social.msdn.microsoft.com/Forums/vstudio/en-US/ae21b726-c0df-47e6-a575-dd4fb2e3d6d9/event-handlers-with-menuitem-inside-contextmenus-in-usercontrols-cannot-be-found?forum=vbgeneral
            // and https://stackoverflow.com/questions/10444018/creating-a-root-level-resourcedictionary-with-wpf
            NameScope.SetNameScope(requirementRepositoriesContextMenuStrip, NameScope.GetNameScope(this));

            // Init the Indexer, related structure and CAKE objects.
            InitIndexerAndRelatedVariables();

            // The same local is passed by ref to each lookup, and its current value is added right
            // after each call; this gives eight entries in call order.
            BitmapImage image = null;
            var resultList = new List<ImageSource>();
            ImageCache.GetInstance().GetImage(Assembly.GetExecutingAssembly().GetName().Name, "Images/talraria requirements.ico", ref image);
            resultList.Add(image);
            ImageCache.GetInstance().GetImage(Assembly.GetExecutingAssembly().GetName().Name, "Images/doors_iconHD.png", ref image);
            resultList.Add(image);
            ImageCache.GetInstance().GetImage(Assembly.GetExecutingAssembly().GetName().Name, "Images/excel.ico", ref image);
            resultList.Add(image);
            ImageCache.GetInstance().GetImage(Assembly.GetExecutingAssembly().GetName().Name, "Images/reqtify.ico", ref image);
            resultList.Add(image);
            ImageCache.GetInstance().GetImage(Assembly.GetExecutingAssembly().GetName().Name, "Images/xml.png", ref image);
            resultList.Add(image);
            ImageCache.GetInstance().GetImage(Assembly.GetExecutingAssembly().GetName().Name, "Images/OSLC.ico", ref image);
            resultList.Add(image);
            ImageCache.GetInstance().GetImage(Assembly.GetExecutingAssembly().GetName().Name, "Images/ptc-integrity.ico", ref image);
            resultList.Add(image);
            ImageCache.GetInstance().GetImage(Assembly.GetExecutingAssembly().GetName().Name, "Images/OSLC KM.ico", ref image);
            resultList.Add(image);
            ImageSourceList = resultList;

            // These checks run once, at construction; a client installed later is only seen by a
            // newly created control.
            ViewModel.IsIrqaFaceInstalled = Quarinor.Face.Irqa.Session.IsIrqaFaceInstalled();
            ViewModel.IsDOORSInstalled = Quarinor.Face.Doors.Session.IsDoorsClientInstalled();
            ViewModel.IsExcelInstalled = Quarinor.Face.Excel.Session.IsExcelInstalled();
            ViewModel.IsReqtifyInstalled = Quarinor.Face.Reqtify.Session.IsExcelInstalled();
            ViewModel.IsIntegrityAvailable = true;
            ViewModel.IsReqIFInstalled = true;
            ViewModel.IsOslcKmInstalled = true;
            ViewModel.IsOslcRmInstalled = false;
            // Most commands ignore their parameter and call a method of this control. The add
            // command is the exception: it passes on the chosen system type.
            ViewModel.RMSSelectionChangedCommand = new DelegateCommand<object>((e) => RMSConnectionChangedTrigger());
            ViewModel.AddNewRMSConnectionCommand = new DelegateCommand<RequirementManagementSystem>(rms => AddNewConnection(rms));
            ViewModel.EditRMSConnectionCommand = new DelegateCommand<object>(e => EditSelectedConnection());
            ViewModel.DeleteRMSConnectionCommand = new DelegateCommand<object>(e => DeleteSelectedConnection());
            ViewModel.DeleteAllRMSConnectionCommand = new DelegateCommand<object>(e => DeleteAllConnection());
            ViewModel.DuplicateRMSConnectionCommand = new DelegateCommand<object>(e => DuplicateSelectedConnection());
            // These two export commands differ only in the boolean they pass to
            // GenerateCsvFromSelectedConnections.
            ViewModel.ExportCSVToConfiguratorLoaderCommand = new DelegateCommand<object>(e => GenerateCsvFromSelectedConnections(true));
            ViewModel.ExportCSVToConfiguratorLoaderSelectedProjectsCommand = new DelegateCommand<object>(e => GenerateCsvFromSelectedConnections(false));
            ViewModel.ExportRMSConnectionCommand = new DelegateCommand<object>(e => ExportConnectionsToFile());
            ViewModel.ImportCSVToLoadCommand = new DelegateCommand<object>(e => ImportCSVToLoadToolStripMenuItem_Click());
            ViewModel.ImportRMSConnectionCommand = new DelegateCommand<object>(e => ImportConnectionsFromFile());
            ViewModel.RefreshRMSConnectionCommand = new DelegateCommand<object>(e => Refresh());
            ViewModel.RQSAttributesSetNoHistoryNoChangeBarsAndNoDateUpdateCommand = new DelegateCommand<object>(e => RQSAttributesSetNoHistoryNoChangeBarsAndNoDateUpdate());
            ViewModel.AcceptCommand = new DelegateCommand<object>(e => Accept());
            // The can-execute check reads ViewModel.IsXqsAdmin, dbm and qualityProjectRep. On
            // execute, Refresh runs only when TryInitQPStructures(null) succeeds.
            // ReevaluateAllCommands runs either way, so every command's enabled state is
            // recalculated after those fields may have changed.
            ViewModel.LoadQualityProjects = new DelegateCommand<object>(
                            obj => ViewModel.IsXqsAdmin && dbm == null || qualityProjectRep == null,
                            obj => { if (TryInitQPStructures(null)) Refresh(); ViewModel.ReevaluateAllCommands(); });
        }

        #endregion Constructor
    }
}
