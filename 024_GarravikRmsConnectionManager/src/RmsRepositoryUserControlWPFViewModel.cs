using System.Windows;
using System.Windows.Input;
using Cake.Engine;
using Cake.Engine.RmsConnections;
using Core.Enums;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// View model of the saved connections grid: the connections shown and their sort, the selected
    /// connection, which tools are installed (what may be added) and the grid's commands.
    /// </summary>
    public class RmsRepositoryUserControlWPFViewModel : Privara.Windows.MVVM.ViewModels.ViewModelBase
    {
        private RmsConnectionsDataTable _AvailableRmsConnections;
        private RMSConnectionParameters _SelectedConnection;
        private Visibility _MyVisibility = Visibility.Visible;
        private string _NewQualityProjectMenuItem_Header;
        private bool _QPLoaded;
        private bool _IsXqsAdmin;
        private bool _IsDOORSInstalled;
        private bool _IsExcelInstalled;
        private bool _IsIntegrityAvailable;
        private bool _IsIrqaFaceInstalled;
        private bool _IsOslcKmInstalled;
        private bool _IsOslcRmInstalled;
        private bool _IsReqIFInstalled;
        private bool _IsReqtifyInstalled;
        private bool _DoorsConditionForScriptsAndConfigLoader;
        private bool _ExportCSVToConfiguratorLoaderSelectedProjectsToolStripMenuItemEnabled;
        private bool _ShowAdvancedSettings;

        public RQSApp App { get; set; }

        public RmsConnectionsDataTable AvailableRmsConnections
        {
            get { return _AvailableRmsConnections; }
            set { _AvailableRmsConnections = value; OnPropertyChanged(nameof(AvailableRmsConnections)); }
        }

        public string ResultSortExpresion { get; set; }

        public string AvailableRmsConnectionsCurrentColumn { get; set; }

        public System.Windows.Forms.SortOrder AvailableRmsConnectionsCurrentSort { get; set; }

        public RMSConnectionParameters SelectedConnection
        {
            get { return _SelectedConnection; }
            set { _SelectedConnection = value; ReevaluateAllCommands(); }
        }

        public Visibility MyVisibility
        {
            get { return _MyVisibility; }
            set { _MyVisibility = value; OnPropertyChanged(nameof(MyVisibility)); }
        }

        public string NewQualityProjectMenuItem_Header
        {
            get { return _NewQualityProjectMenuItem_Header; }
            set { _NewQualityProjectMenuItem_Header = value; OnPropertyChanged(nameof(NewQualityProjectMenuItem_Header)); }
        }

        public bool QPLoaded
        {
            get { return _QPLoaded; }
            set { _QPLoaded = value; ReevaluateAllCommands(); }
        }

        public bool IsXqsAdmin
        {
            get { return _IsXqsAdmin; }
            set { _IsXqsAdmin = value; ReevaluateAllCommands(); }
        }

        public bool IsDOORSInstalled
        {
            get { return _IsDOORSInstalled; }
            set { _IsDOORSInstalled = value; ReevaluateAllCommands(); }
        }

        public bool IsExcelInstalled
        {
            get { return _IsExcelInstalled; }
            set { _IsExcelInstalled = value; ReevaluateAllCommands(); }
        }

        public bool IsIntegrityAvailable
        {
            get { return _IsIntegrityAvailable; }
            set { _IsIntegrityAvailable = value; ReevaluateAllCommands(); }
        }

        public bool IsIrqaFaceInstalled
        {
            get { return _IsIrqaFaceInstalled; }
            set { _IsIrqaFaceInstalled = value; ReevaluateAllCommands(); }
        }

        public bool IsOslcKmInstalled
        {
            get { return _IsOslcKmInstalled; }
            set { _IsOslcKmInstalled = value; ReevaluateAllCommands(); }
        }

        public bool IsOslcRmInstalled
        {
            get { return _IsOslcRmInstalled; }
            set { _IsOslcRmInstalled = value; ReevaluateAllCommands(); }
        }

        public bool IsReqIFInstalled
        {
            get { return _IsReqIFInstalled; }
            set { _IsReqIFInstalled = value; ReevaluateAllCommands(); }
        }

        public bool IsReqtifyInstalled
        {
            get { return _IsReqtifyInstalled; }
            set { _IsReqtifyInstalled = value; ReevaluateAllCommands(); }
        }

        public bool DoorsConditionForScriptsAndConfigLoader
        {
            get { return _DoorsConditionForScriptsAndConfigLoader; }
            set { _DoorsConditionForScriptsAndConfigLoader = value; ReevaluateAllCommands(); }
        }

        public bool ExportCSVToConfiguratorLoaderSelectedProjectsToolStripMenuItemEnabled
        {
            get { return _ExportCSVToConfiguratorLoaderSelectedProjectsToolStripMenuItemEnabled; }
            set { _ExportCSVToConfiguratorLoaderSelectedProjectsToolStripMenuItemEnabled = value; ReevaluateAllCommands(); }
        }

        public bool ShowAdvancedSettings
        {
            get { return _ShowAdvancedSettings; }
            set { _ShowAdvancedSettings = value; ReevaluateAllCommands(); }
        }

        #region what the grid's menus allow
        public bool CanAddRmss { get { return true; } }

        public bool CanAddDOORSRmss { get { return IsDOORSInstalled; } }

        public bool CanAddDngRmss { get { return IsOslcRmInstalled; } }

        public bool CanAddPtcRmss { get { return IsIntegrityAvailable; } }

        public bool CanAddReqifyRmss { get { return IsReqtifyInstalled; } }

        public bool CanAddTalrariaRmss { get { return IsIrqaFaceInstalled; } }

        public bool CanAddMicrosoftExcelRmss { get { return IsExcelInstalled; } }

        public bool CanAddTemplateRmss { get { return IsExcelInstalled; } }

        public bool CanAddReqIFFilesRmss { get { return IsReqIFInstalled; } }

        public bool CanEditRepository { get { return SelectedConnection != null; } }

        public bool CanDeleteRepository { get { return SelectedConnection != null; } }

        public bool CanConnectRmss { get { return SelectedConnection != null; } }

        public bool CanDisconnectRmss { get { return false; } }

        /// <summary>
        /// Quality projects load once; an administrator of the quality database may load them.
        /// </summary>
        public bool CanLoadQualityProject { get { return !QPLoaded && IsXqsAdmin; } }
        #endregion

        #region commands
        public ICommand AcceptCommand { get; set; }

        public ICommand AddNewRMSConnectionCommand { get; set; }

        public ICommand DeleteAllRMSConnectionCommand { get; set; }

        public ICommand DeleteRMSConnectionCommand { get; set; }

        public ICommand DuplicateRMSConnectionCommand { get; set; }

        public ICommand EditRMSConnectionCommand { get; set; }

        public ICommand ExportCSVToConfiguratorLoaderCommand { get; set; }

        public ICommand ExportCSVToConfiguratorLoaderSelectedProjectsCommand { get; set; }

        public ICommand ExportRMSConnectionCommand { get; set; }

        public ICommand ImportCSVToLoadCommand { get; set; }

        public ICommand ImportRMSConnectionCommand { get; set; }

        public ICommand LoadQualityProjects { get; set; }

        public ICommand RMSSelectionChangedCommand { get; set; }

        public ICommand RQSAttributesSetNoHistoryNoChangeBarsAndNoDateUpdateCommand { get; set; }

        public ICommand RefreshRMSConnectionCommand { get; set; }

        #endregion

        /// <summary>
        /// Tells the view that every state the menus and commands read may have changed.
        /// </summary>
        public void ReevaluateAllCommands()
        {
            OnPropertyChanged(string.Empty);
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
