/*
 * Initializes the connection manager control and handles adding new requirement repository
 * connections and quality projects. Init stores the images, license callback and connection
 * repository, optionally sets up the quality-project database and credential storage, wires
 * optional connect/disconnect and master-detail features, then refreshes the grid. Adding a
 * connection maps the chosen system type to a dialog type, builds the dialog, shows it, and writes
 * the result through rmsConnectionRepository. The selection helpers read the grid's selected or
 * current row and feed connection-type lookups and last-usage updates. A new quality project is
 * written inside one database transaction that is committed only if every insert succeeds and is
 * otherwise rolled back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.VisualBasic.CompilerServices;
using Cake.Engine.RmsConnections;
using Cake.Engine;
using Cake.IConnectionFactory;
using Cake.Indexer;
using Cake.Indexer.PatternsTree;
using Cake.RepositoryConnectionManager;
using Cake.Utilities;
using Quarinor.Bll;
using Quarinor.Dal;
using static Quarinor.Dal.QualityProjectDataSet;
using Quarinor.Licensing.Server;
using Quarinor.Licensing;
using Garravik.RmsConnectionManager.My;
using Garravik.RmsConnectionManager.My.Resources;
using System.Windows.Forms;
using Core.Enums;
using System.Windows.Interop;
using System.Windows.Media.Effects;
using System.Data.SqlClient;
using DevExpress.Xpf.Grid;

namespace Garravik.RmsConnectionManager
{
    public partial class RmsRepositoryUserControlWPF : System.Windows.Controls.UserControl
    {


        #region DevExpressRefConnVars
        
        #region Init
        /// <summary>
        /// Must run before any add, update or selection call, because it creates
        /// rmsConnectionRepository and loads the grid through Refresh. Every optional argument only
        /// switches on its feature when supplied. The return value reports whether the view model's
        /// connection table exists after loading.
        /// </summary>
        public bool Init(bool useLocalUserFile, GarravikConnectionWindow.CheckLicenseDelegate checkLicenseFunction, Core.Enums.RQSApp rqsApp, bool includeQualityProjects, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, BindingBase isConnectedBinding = null, Privara.Windows.MVVM.Commands.CommandBase connectDisconnectCommand = null, object connectParammeterCommandParameter = null, object disConnectParammeterCommandParameter = null, object switchConnectDisconnectParammeterCommandParameter = null, DevExpress.Xpf.Grid.GridControl detailDescriptor = null, BindingBase detailDescriptorItemSourceBinding = null, ImageSource addMenuItemIcon = null, ImageSource editMenuItemIcon = null, ImageSource deleteMenuItemIcon = null)
        {
            ViewModel.App = rqsApp;
            this.checkLicenseFunction = checkLicenseFunction;
            this.bannerImage = bannerImage;
            this.bannerLogo = bannerLogo;
            this.icon = icon;

            // Replaces any earlier repository, so a second Init call rebinds the control to a new
            // store chosen by useLocalUserFile.
            rmsConnectionRepository = new ConnectionsRepositoryBL(useLocalUserFile);

            // A type test with "is" is false for null, so the default add icon stays unless one is
            // passed.
            if (addMenuItemIcon is ImageSource)
            {
                this.addRequirementRepositoryMenuItem.Icon = new System.Windows.Controls.Image { Source = addMenuItemIcon };
            }

            if (!editMenuItemIcon.IsNull())
            {
                this.EditRequirementRepositoryToolStripMenuItem.Icon = new System.Windows.Controls.Image { Source = editMenuItemIcon };
            }

            if (!deleteMenuItemIcon.IsNull())
            {
                // One delete image is reused for all three delete menu items, each wrapped in its
                // own Image element because a WPF element can have only one parent.
                this.DeleteRequirementRepositoriesToolStripMenuItem.Icon = new System.Windows.Controls.Image { Source = deleteMenuItemIcon };
                this.DeleteAllRequirementRepositoriesToolStripMenuItem.Icon = new System.Windows.Controls.Image { Source = deleteMenuItemIcon };
                this.DeleteAllSuperRequirementRepositoriesToolStripMenuItem.Icon = new System.Windows.Controls.Image { Source = deleteMenuItemIcon };
            }

            // Quality-project setup is skipped entirely for hosts that do not ask for it, leaving
            // dbm, qualityProjectRep and CredentialStorage untouched.
            if (includeQualityProjects)
            {
                try
                {
                    // Starts as null. It stays null unless the license server answers, which sends
                    // control to the else branch below.
                    RqsParameters rqsParameters = default(RqsParameters);
                    // Fills the licenseServer and licensePort fields by reference.
                    // TryInitQPStructures reuses these fields later when it has to query the
                    // server itself.
                    QuarinorClientLoginXmlConfigurationFile.GetLicenseInfo(ref licenseServer, ref licensePort);
                    bool serverIsRunning = LicenseChecker.IsQuarinorServerRunning(licenseServer, licensePort);
                    if (serverIsRunning)
                    {
                        LicenseChecker.GetRqsParameters(licenseServer, licensePort, ref rqsParameters);
                    }

                    string licInfo = string.Empty;
                    bool canIndex = false;
                    bool isXqsAdmin = false;
                    // The admin and indexing flags come back through ref parameters. IsXqsAdmin is
                    // only changed when the license is valid, so an invalid license keeps the view
                    // model's previous value.
                    if (LicenseChecker.IsQuarinorValidLicense(licenseServer, licensePort, false, MyProject.Application.Info.Version, string.Empty, false, ref isXqsAdmin, ref canIndex, ref licInfo))
                    {
                        ViewModel.IsXqsAdmin = isXqsAdmin;
                    }

                    // A database type of NONE is treated the same as no parameters, so the
                    // load-quality-project item stays visible for a later manual load.
                    if (rqsParameters != null && rqsParameters.RqsDbType != QuarinorDbType.NONE)
                    {
                        // Passing the parameters already fetched means TryInitQPStructures does
                        // not query the license server a second time.
                        TryInitQPStructures(rqsParameters);
                        LoadQualityProjectMenuItem.Visibility = Visibility.Collapsed;
                    }
                    else
                        LoadQualityProjectMenuItem.Visibility = Visibility.Visible ;
                }
                catch (Exception e)
                {
                    // The exception is logged and not rethrown, so Init goes on to load
                    // credentials and the grid even when the license server or database setup
                    // fails.
                    LogV15.GetInstance().WriteException(e);
                } 

                // Credential storage is loaded only once per control. When the loaded storage has
                // no backend chosen, EncryptedValues becomes the default.
                if (CredentialStorage == null)
                {
                    // Assigns the backing field directly. The following lines then read it back
                    // through the CredentialStorage property.
                    _CredentialStorage = QualityProjectCredentialStorage.Load();
                    if (CredentialStorage.CurrentBackEnd == QualityProjectCredentialStorage.BackEnd.None)
                    {
                        CredentialStorage.CurrentBackEnd = QualityProjectCredentialStorage.BackEnd.EncryptedValues;
                    }
                }
                
            }

            // The external binding is only attached while the column has no binding yet. The
            // column is then shown and offered in the column chooser.
            if (isConnectedBinding != null && IsConnectedColumn.Binding == null && IsConnectedColumn.Binding != isConnectedBinding)
            {

                IsConnectedColumn.ShowInColumnChooser = true;
                IsConnectedColumn.Visible = true;

                IsConnectedColumn.Binding = isConnectedBinding;
            }

            // The check on Collapsed lets this wiring run only the first time, because the block
            // makes the item Visible. One command drives both menu items, and the two command
            // parameters tell connect and disconnect apart.
            if (connectDisconnectCommand != null &&  ConnectRepositoryMenuItem.Visibility == System.Windows.Visibility.Collapsed )
            {
                ConnectRepositoryMenuItem.Visibility = Visibility.Visible;
                ConnectRepositoryMenuItem.CommandParameter = connectParammeterCommandParameter;
                ConnectRepositoryMenuItem.Command = connectDisconnectCommand;
                DisconnectRepositoryMenuItem.Visibility = System.Windows.Visibility.Visible;
                DisconnectRepositoryMenuItem.CommandParameter = disConnectParammeterCommandParameter;
                DisconnectRepositoryMenuItem.Command = connectDisconnectCommand;
                ConnectRepositorySeparator.Visibility = System.Windows.Visibility.Visible;

                availableRequirementRepositoryDataGridView.CurrentItemChanged += delegate
                {
                };

                // With connect and disconnect offered in the context menu, the row of buttons is
                // hidden.
                buttonsRow.Visible = false;
            }

            // Master-detail is enabled only when both the detail grid and its item-source binding
            // are given. With just one of them the grid stays flat.
            if (detailDescriptor != null && detailDescriptorItemSourceBinding != null)
            {

                RmsTableView.AllowMasterDetail = true;

                this.availableRequirementRepositoryDataGridView.DetailDescriptor = new DevExpress.Xpf.Grid.DataControlDetailDescriptor
                {
                    DataControl = detailDescriptor,
                    ItemsSourceBinding = detailDescriptorItemSourceBinding
                };

            }

            this.availableRequirementRepositoryDataGridView.Loaded += availableRequirementRepositoryDataGridView_Loaded;
            // Refresh fills ViewModel.AvailableRmsConnections. The sort expression is applied
            // afterwards on the table's default view, so the most recently used connection appears
            // first.
            Refresh();

            this.ViewModel.AvailableRmsConnections.DefaultView.Sort = "LastUsageDate desc";
            return this.ViewModel.AvailableRmsConnections != null;
        }


        /// <summary>
        /// initialize Quality Project repository
        /// </summary>
        private bool TryInitQPStructures(RqsParameters rqsParameters = null)
        {
            // Returns true if this call built a working DataBaseManager or attached the
            // quality-project repository. It returns false when dbm already existed and the
            // repository was already set.
            bool success = false;
            // The database manager is built at most once. Later calls only try to fill
            // qualityProjectRep.
            if (dbm == null)
            {
                string r = string.Empty;
                bool isXqsAdmin = false;
                bool canIndex = false;
                // Called without parameters, for example from a manual load, it reads the license
                // location and asks the server directly. If the server is down, rqsParameters
                // stays null and dbm is not created.
                if (rqsParameters == null)
                {
                    QuarinorClientLoginXmlConfigurationFile.GetLicenseInfo(ref licenseServer, ref licensePort);
                  
                    bool serverIsRunning = LicenseChecker.IsQuarinorServerRunning(licenseServer, licensePort);

                    if (serverIsRunning == true)
                    {
                        LicenseChecker.GetRqsParameters(licenseServer, licensePort, ref rqsParameters);
                    }

                }

                if (rqsParameters != null)
                {
                    // This setting is stored on the control and later passed to the
                    // new-quality-project dialog.
                    canRememberRmsPasswords = rqsParameters != null && rqsParameters.CanRememberRmsPasswords;
                    if (LicenseChecker.IsQuarinorValidLicense(licenseServer, licensePort, false, MyProject.Application.Info.Version, string.Empty, false, ref isXqsAdmin, ref canIndex, ref r))
                    {
                        ViewModel.IsXqsAdmin = isXqsAdmin;
                    }

                    ICakeConnections factory = rqsParameters.CreateFactoryFromRqsParameters();
                    // The checked conversion throws OverflowException for configuration ids
                    // outside 0 to 255, for example 300. That exception escapes this method, and
                    // Init catches and logs it.
                    dbm = checked(new DataBaseManager(factory, (byte)rqsParameters.IndexingConfigurationId, (byte)rqsParameters.RetrievalConfigurationId));
                    // A manager with an empty or blank connection string is discarded, so dbm
                    // stays null and a later call can try again.
                    if(string.IsNullOrWhiteSpace(dbm.ConnectionString))
                    {
                        dbm = null;                        
                    }
                    else
                    {
                        success = true;
                    }
                }


            }
            if (qualityProjectRep == null && dbm != null)
            {
                // The repository comes from the manager. QPLoaded tells the view model that
                // quality-project data can now be shown.
                qualityProjectRep = dbm.QualityProjectRepository;
                ViewModel.QPLoaded = true;
               
                success = true;
            }
            return success;
        }
        #endregion

        #region AddNewConnetion
        /// <summary>
        /// Chooses the dialog type from the system type. Types without a case do nothing.
        /// </summary>
        public void AddNewConnection(RequirementManagementSystem type)
        {
            switch (type)
            {

                case RequirementManagementSystem.Doors:
                    AddNewConnection<DoorsConnectionDialog>(type);
                    break;
                case RequirementManagementSystem.Excel:
                    AddNewConnection<FileConnectionWindow>(type);
                    break;
                case RequirementManagementSystem.XLZIP:
                    // XLZIP is stored as an Excel connection, with the flag that tells the file
                    // dialog to use an Excel template.
                    AddNewConnection<FileConnectionWindow>(RequirementManagementSystem.Excel, true);
                    break;
                case RequirementManagementSystem.Integrity:
                    AddNewConnection<IntegrityConnectionDialog>(type);
                    break;
                case RequirementManagementSystem.Irqa:
                    AddNewConnection<TalrariaRequirementsConnectionDialog>(type);
                    break;
                case RequirementManagementSystem.Native:
                    AddNewConnection<FileConnectionWindow>(type);
                    break;
                case RequirementManagementSystem.Reqtify:
                    AddNewConnection<FileConnectionWindow>(type);
                    break;
                case RequirementManagementSystem.Oslc:
                    AddNewConnection<OSLCConnectionDialog>(type);
                    break;
                case RequirementManagementSystem.Other:
                    AddNewConnection<FileConnectionWindow>(type);
                    break;
                case RequirementManagementSystem.OslcKm:
                    AddNewConnection<OslcKmConnectionWindow>(type);
                    break;
                case RequirementManagementSystem.Dng:
                    AddNewConnection<DngConnectionWindow>(type);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region DataGridViewEvents
        private void availableRqsConnectionsDataGridView_CellDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            // The focused row handle is checked, not the clicked cell, so group rows and invalid
            // handles are ignored below.
            int rowHandle = e.Source.FocusedRowHandle;

            if (rowHandle != DataControlBase.InvalidRowHandle &&
                !this.availableRequirementRepositoryDataGridView.IsGroupRowHandle(rowHandle) &&
                 this.availableRequirementRepositoryDataGridView.SelectedItem != null)
            {

                // Copying the delegate to a local keeps the null check and the call on the same
                // instance, even if a subscriber detaches in between.
                var handler = ConnectionSelectedEvent;
                if (handler != null)
                {
                    // The event arguments are always null, so subscribers must read the selection
                    // from the control rather than from the arguments.
                    handler(sender, (System.Windows.Forms.DataGridViewCellEventArgs)null);
                }
            }

        }

        private void availableRqsConnectionsDataGridView_Enter(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Pressing Return with a selected row acts the same as a double-click.
            if (e.Key == Key.Return && this.availableRequirementRepositoryDataGridView.SelectedItem != null)
            {
                var handler = ConnectionSelectedEvent;
                if (handler != null)
                {
                    handler(sender, (System.Windows.Forms.DataGridViewCellEventArgs)null);
                }
            }
        }
        #endregion

        #region GetSelectedConnection
        /// <summary>
        /// Returns null when nothing is selected. Otherwise each row is paired with -1 in the
        /// integer slot.
        /// </summary>
        private List<KeyValuePair<RmsConnectionsRow, int>> GetSelectedConnections()
        {
            List<KeyValuePair<RmsConnectionsRow, int>> result = null;

            // Each selected item is cast to DataRowView. An item of any other type would throw
            // InvalidCastException here.
            var objects = (from f in (from DataRowView f in this.availableRequirementRepositoryDataGridView.SelectedItems select f) select f).ToList();

            List<int> selectedRows = new List<int>();
            if (this.availableRequirementRepositoryDataGridView != null && this.availableRequirementRepositoryDataGridView.GetSelectedRowHandles() != null)
            {
                selectedRows = (from f in this.availableRequirementRepositoryDataGridView.GetSelectedRowHandles() select f).ToList();
            }

            // Requires the table to hold more rows than the largest selected handle. Handles 0, 4
            // and 7 need at least 8 rows.
            if (objects != null && selectedRows != null && selectedRows.Count > 0 && ViewModel != null && ViewModel.AvailableRmsConnections != null && ViewModel.AvailableRmsConnections.Count > selectedRows.Max())
            {
                //DevExpress GetSelectedItems will loose the order of selected rows - need to extract selectedRows and sort DataRowViews cooresponding to ascendant selectedRows
                objects.Reverse();

                result = (from data in objects
                          select new KeyValuePair<RmsConnectionsRow, int>((RmsConnectionsRow)data.Row, -1)).ToList();
            }
            return result;
        }

        /// <summary>
        /// Takes the first selected row. With no selection it falls back to the grid's current
        /// item, but only if that item's type is exactly DataRowView.
        /// </summary>
        private KeyValuePair<RmsConnectionsRow, int>? GetSelectedConnection()
        {
            KeyValuePair<RmsConnectionsRow, int>? result = null;

            var selectedRows = GetSelectedConnections();
            if (selectedRows != null && selectedRows.Count > 0)
            {
                result = selectedRows[0];
            }

            if (result == null && (this.availableRequirementRepositoryDataGridView.CurrentItem != null && this.availableRequirementRepositoryDataGridView.CurrentItem.GetType() == typeof(System.Data.DataRowView) && ((System.Data.DataRowView)this.availableRequirementRepositoryDataGridView.CurrentItem).Row != null))
            {
                result = new KeyValuePair<RmsConnectionsRow, int>((RmsConnectionsRow)((System.Data.DataRowView)this.availableRequirementRepositoryDataGridView.CurrentItem).Row, -1);
            }
            return result;
        }

        /// <summary>
        /// Returns null when no row is found or when the row's connection type column is null.
        /// Otherwise the stored integer is cast to the enum.
        /// </summary>
        public RequirementManagementSystem? GetCurrentConnectionType()
        {
            RequirementManagementSystem? connType = null;

            KeyValuePair<RmsConnectionsRow, int>? row = GetSelectedConnection();

            if (row != null)
            {
                if (!row.Value.Key.IsConnectionTypeAsIntegerNull())
                {
                    connType = (RequirementManagementSystem)row.Value.Key.ConnectionType;

                }
            }

            return connType;
        }
        #endregion

        #region UpdateLastUsageDateForSelectedConnection
        /// <summary>
        /// Returns false when no row is selected, when the repository reports failure, or when an
        /// exception is thrown and logged.
        /// </summary>
        public bool UpdateLastUsageDateForSelectedConnection()
        {
            bool updateSuccess = false;
            try
            {
                KeyValuePair<RmsConnectionsRow, int>? row = GetSelectedConnection();

                if (row != null)
                {
                    updateSuccess = rmsConnectionRepository.UpdateLastUsageDateById(row.Value.Key.Id);
                }

            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                updateSuccess = false;
            }

            return updateSuccess;
        }
        #endregion

        #region AddNewConnection

        #region AddNewConnectionProceduralizeCode
        /// <summary>
        /// This overload is for every system type except XLZIP, so the Excel template flag is off.
        /// </summary>
        private void AddNewConnection<RmsConnectionDialogType>(RequirementManagementSystem rms) where RmsConnectionDialogType: IRmsConnectionDialog, new()
        {
            AddNewConnection<RmsConnectionDialogType>(rms, false);
        }
        private void AddNewConnection<RmsConnectionDialogType>(RequirementManagementSystem rms, Boolean useExcelTemplate) where RmsConnectionDialogType : IRmsConnectionDialog, new()
        {

            bool insertSuccess;
            var selectedConnectionType = GetCurrentConnectionType();
            string userName = string.Empty, password = string.Empty,server = string.Empty,domain = string.Empty;
           
            int validationMode = 0;
            // Credentials are only pre-filled when the selected row has the same system type as
            // the new connection. With a Doors row selected and a new Doors connection,
            // subscribers supply user, password, server, domain and validation mode. With a new
            // Excel connection, all strings stay empty and validationMode stays 0.
            if (selectedConnectionType != null && selectedConnectionType == rms)
            {
                GetCredentialsEventHandler getCredentialsHandler = GetCredentialsEvent;
                if (getCredentialsHandler != null)
                {
                    getCredentialsHandler(ref userName, ref password, ref validationMode, ref server, ref domain);
                }
            }
            IRmsConnectionDialog dlg = null;

            try
            {
                // The wait cursor covers dialog construction. The finally block restores it even
                // if building the dialog throws.
                this.Cursor = System.Windows.Input.Cursors.Wait;
                // ExistsConnectionName is passed as the name check, so the dialog can test names
                // against stored connections before the user confirms.
                dlg = GetAddNewConnectionDlg<RmsConnectionDialogType>(false, rms, useExcelTemplate, selectedConnectionType, rmsConnectionRepository.ExistsConnectionName, bannerImage, bannerLogo, icon, userName, password, server, domain, validationMode, GetOrCreateIndexer, SelectSpecificOntology);
            }
            finally
            {
                this.Cursor = null;
            }

            if (dlg != null)
            {
                // Only an OK result inserts a connection. Cancelling leaves the repository and the
                // grid unchanged.
                if (dlg.ShowDialog(WindowElement) == System.Windows.Forms.DialogResult.OK)
                {

                    try
                    {
                        var newConnectionId = 0;
                        insertSuccess = rmsConnectionRepository.AddConnection(dlg.ConnectionName, dlg.ConnectionDescription, dlg.RMSType, dlg.GetSelectedServerName, dlg.GetSelectedProjectName, dlg.GetSelectedProjectInternalCode, dlg.GetSelectedConnectionString, ref newConnectionId);                        
                    }
                    catch (Exception ex)
                    {
                        LogV15.GetInstance().WriteException(ex);
                        insertSuccess = false;
                    }

                    // A false result or a logged exception produces the same warning, and the grid
                    // is not refreshed.
                    if (!insertSuccess)
                    {
                        System.Windows.MessageBox.Show(Window.GetWindow(this), RmsConnectionManager.My.Resources.Resources.CANNOT_ADD_RMS_CONNECTION, WindowExtension.GetCurrentExeTitle(), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                    }
                    else
                    {
                        Refresh();
                    }
                }
            }
            else
            {
                // If no dialog could be created, the user sees the same warning as for a failed
                // insert.
                System.Windows.MessageBox.Show(Window.GetWindow(this), RmsConnectionManager.My.Resources.Resources.CANNOT_ADD_RMS_CONNECTION, WindowExtension.GetCurrentExeTitle(), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }

        }

        /// <summary>
        /// Static, so the quality-project dialogs can build connection dialogs without a control
        /// instance. The new() constraint lets the dialog type be created directly.
        /// </summary>
        internal static IRmsConnectionDialog GetAddNewConnectionDlg<RmsConnectionDialogType>(bool isQualityProject, RequirementManagementSystem rms, bool useExcelTemplate, RequirementManagementSystem? selectedConnectionType, Func<String, int?, bool> nameValidationFunction, BitmapImage bannerBackgroundImage, BitmapImage bannerLogo, BitmapImage icon, String userName, String password, String server, String domain, int validationMode, Func<Cake.Indexer.Indexer> getOrCreateIndexerFunction, Func<bool, Tuple<int?, String, bool>> selectSpecificOntologyFunction) where RmsConnectionDialogType : IRmsConnectionDialog, new()
        {
            RmsConnectionDialogType dlg = new RmsConnectionDialogType();

            if (dlg != null)
            {
                switch (rms)
                {
                    case RequirementManagementSystem.OslcKm:
                        // OSLC KM dialogs get their own initializer with the indexer and ontology
                        // callbacks and a database-name lookup. The flag after the indexer
                        // callback is the inverse of isQualityProject. Credentials and the
                        // template flag are not passed on this path.
                        dlg.InitForOslcKm(null, null, null, null, isQualityProject, nameValidationFunction, getOrCreateIndexerFunction, !isQualityProject, selectSpecificOntologyFunction, GetDatabaseNameById, bannerLogo, bannerBackgroundImage, null, true);
                        break;
                    default:
                        // All other types get the common initializer with the pre-filled
                        // credentials, the validation mode and the Excel template flag.
                        dlg.Init(nameValidationFunction, rms, null, null, null, null, null, null, userName, password, validationMode, server, domain, useExcelTemplate, bannerBackgroundImage, bannerLogo, icon, true);
                        break;
                }
            }


            var iconWindow = default(Window);
            if (dlg != null && icon != null)
            {
                // The icon is only applied when the dialog can be cast to a WPF Window. Other
                // dialog types keep their own icon.
                if (Core.Extensions.TypeExtensions.TryCastObjectToType<Window>(dlg, ref iconWindow, false))
                {
                    iconWindow.Icon = icon;
                }
            }

            return dlg;
        }
        #endregion

        #region InsertOslcKMConfigurationForQP
       
        /// <summary>
        /// Inserts a configuration only when the connection row has a non-empty transformation
        /// schema or advanced-parsing value. Otherwise it returns true and leaves newConfigId
        /// unchanged. qpConnId must have a value whenever a configuration is inserted.
        /// </summary>
        private bool InsertOslcKmConfigurationForQPIfNeeded(DataBaseManager workingDbManager, QualityProjectConnectionRow qpCnn, int? qpConnId, ref int newConfigId, System.Data.IDbTransaction insertTransaction)
        {
            bool insertSuccess = true;
            if (qpCnn != null && (qpCnn.NullableConfig_TransformationSchema != null && qpCnn.NullableConfig_TransformationSchema.Length > 0 || (qpCnn.NullableConfig_AdvancedParsing != null && qpCnn.NullableConfig_AdvancedParsing.Length > 0)))
            {
                // The insert joins the caller's transaction, so a rollback there also removes this
                // configuration.
                insertSuccess = workingDbManager.LibrariesRepository.InsertConfiguration(qpConnId.Value, qpCnn.NullableConfig_TransformationSchema, qpCnn.NullableConfig_AdvancedParsing, ref newConfigId, insertTransaction);
            }
            return insertSuccess;
        }

        #endregion

        #region NewQualityProjectMenuItemClicked
        private void NewQualityProjectMenuItemClicked(object sender, RoutedEventArgs e)
        {
            // The dialog receives the shared database manager, credential storage and
            // password-remember setting, and only collects data into its own dataset. All database
            // writes happen below.
            QualityProjectConnectionWindow dlg = new QualityProjectConnectionWindow();
            dlg.Init(this.dbm, null, CredentialStorage, this.canRememberRmsPasswords, this.checkLicenseFunction, this.GetOrCreateIndexer, bannerImage, bannerLogo, icon);
            dlg.Owner = Window.GetWindow(this);
            var result = dlg.ShowDialog();

            int convertedConfigurationsCount = 0;
            // A null dialog result counts as cancel. Nothing is written when the quality-project
            // repository was never loaded.
            if (result.GetValueOrDefault() && (qualityProjectRep != null))
            {

                // Every insert below uses this transaction, so a project is either stored with all
                // its connections and modules or not at all.
                var tran = qualityProjectRep.DatabaseManager.Connection.BeginTransaction();
                // The dialog's dataset holds one project row. Its child connection and module rows
                // are reached through the dataset relations.
                var qprow = dlg.QualityProjectData.QualityProject[0];
                var newQPid = qualityProjectRep.InsertQualityProject(qprow.Name, qprow.Description, qprow.CreationDate, tran);
                if (newQPid != null)
                {
                    var insertSuccess = true;
                    foreach (var rqprow in qprow.GetQualityProjectConnectionRows())
                    {
                        // The new project id is copied into the child rows in memory, so the rows
                        // match the database before their own inserts run.
                        rqprow.QualityProjectId = newQPid.Value;
                    }

                    qprow.Id = newQPid.Value;

                    int? newRqPRid = default(int?);
                    // After the first failure, insertSuccess is false and later connections are
                    // skipped. The loop itself still runs to the end.
                    foreach (var rqprow in dlg.QualityProjectData.QualityProjectConnection)
                    {
                        newRqPRid = default(int?);
                        if (insertSuccess)
                        {
                            newRqPRid = qualityProjectRep.InsertConnection(newQPid.Value, rqprow.NullableProjectId, rqprow.ConnectionName, rqprow.NullableConnectionDescription, rqprow.ConnectionType, rqprow.Server, rqprow.ProjectName, rqprow.ProjectInternalCode, rqprow.ConnectionString, rqprow.UseAD, rqprow.IsEnabled, rqprow.NullableUIOrder, tran);
                        }

                        if (newRqPRid != null)
                        {
                            // Module rows are given the new connection id here. The module loop
                            // below reads it back through QualityProjectConnectionRow.Id, so
                            // connections must be inserted before modules.
                            foreach (var block in rqprow.GetQualityProjectModuleRows())
                                block.ConnectionId = newRqPRid.Value;

                            rqprow.Id = newRqPRid.Value;

                            // convertedConfigurationsCount receives the id of any configuration
                            // inserted here; a failed configuration insert clears insertSuccess.
                            insertSuccess = this.InsertOslcKmConfigurationForQPIfNeeded(qualityProjectRep.DatabaseManager, rqprow, newRqPRid, ref convertedConfigurationsCount, tran);
                        }
                        else
                        {
                            insertSuccess = false;
                        }
                        
                    }

                    // Modules are inserted only when every connection and configuration succeeded.
                    if (insertSuccess)
                    {
                        int? newBlockId = null;
                        foreach (var block in dlg.QualityProjectData.QualityProjectModule)
                        {
                            newBlockId = null;
                            if (insertSuccess)
                            {
                                newBlockId = qualityProjectRep.InsertModule(block.QualityProjectConnectionRow.Id, block.NullableBlockId, block.BlockName, block.BlockInternalCode, block.IsEnabled, tran);
                                if (newBlockId == null)
                                {
                                    // The first failed module insert stops the loop and leads to
                                    // the rollback below.
                                    insertSuccess = false;
                                    break;
                                }
                                else
                                {
                                    block.Id = newBlockId.Value;
                                }
                            }
                        }
                    }

                    if (insertSuccess)
                    {
                        // Credentials are saved only after the commit, so a rolled-back project
                        // leaves the credential store as it was.
                        tran.Commit();
                        CredentialStorage.Save();
                        // The last-usage update and the reload run after the commit. The reloaded
                        // row is merged into qualityPrjTable with accepted changes before the grid
                        // refreshes.
                        qualityProjectRep.UpdateLastUsage(System.DateTime.Now, newQPid.Value);
                        var newRow = qualityProjectRep.GetQualityProjectById(newQPid.Value);
                        qualityPrjTable.LoadDataRow(newRow.ItemArray, true);
                        Refresh();
                    }
                    else
                    {
                        // Any failure after the project row was inserted rolls back the whole
                        // project and shows the structure error. A failed project insert shows a
                        // different message.
                        tran.Rollback();
                        System.Windows.MessageBox.Show(Window.GetWindow(this), RmsRepositoryUserControlWPFResources.UnableToCreateQualityProjectStructureMsg, MyProject.Application.Info.ProductName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                else
                {
                    tran.Rollback();
                    System.Windows.MessageBox.Show(Window.GetWindow(this), RmsRepositoryUserControlWPFResources.UnableToCreateQualityProjectMsg, MyProject.Application.Info.ProductName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

            #endregion
        #endregion
        
        #endregion

    }
}
