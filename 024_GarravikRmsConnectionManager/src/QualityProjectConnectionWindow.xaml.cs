/*
 * Drives a modal dialog that edits one quality project's name, description and ordered connections
 * inside a QualityProjectDataSet, whose row QualityProject[0] nearly every method reads. Init
 * loads or creates that row, fills the ViewModel and binds its commands to the Can/Do method pairs
 * below, so Init must run before any command exists. Adding and editing open a dialog chosen per
 * RequirementManagementSystem value, then write connection rows, credential entries in the shared
 * QualityProjectCredentialStorage and module rows picked in a BlockSelectorWindow. Order is kept
 * in the 1-based UIOrder column, and UpdateProjectsInViewModel rebuilds ViewModel.Projects after
 * most changes.
 */
using Cake.Indexer;
using Cake.ConnectionFactory;
using Cake.Engine;
using Cake.RepositoryConnectionManager;
using Cake.SplashScreen;
using Cake.Utilities;
using DevExpress.Xpf.Grid;
using Quarinor.Bll;
using Quarinor.Dal;
using Quarinor.Face;
using Quarinor.Face.Dng;
using Quarinor.Face.Excel;
using Quarinor.Face.Oslc;
using Quarinor.Face.Reqtify;
using Quarinor.Licensing;
using Quarinor.Licensing.Server;
using Garravik.RmsConnectionManager.My;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Privara.Windows.MVVM.Commands;

namespace Garravik.RmsConnectionManager
{
    public partial class QualityProjectConnectionWindow
    {
        private GarravikConnectionWindow.CheckLicenseDelegate checkLicenseFunction;
        /// <summary>
        /// The dataset is edited in place and is not written to the database anywhere in this
        /// class. Its first QualityProject row is the project being edited, and connection rows and
        /// module rows hang off it through the typed parent relations.
        /// </summary>
        public QualityProjectDataSet QualityProjectData { get; set; }
        private BitmapImage bannerImage;
        private BitmapImage bannerLogo;
        private BitmapImage wndIcon;
        /// <summary>
        /// Null means the dialog was opened for a new project. In that case Init adds a placeholder
        /// project row instead of loading one by id.
        /// </summary>
        private int? qualityProjectId;
        /// <summary>
        /// Policy flag passed to every RmsRepositoryCredentialsWindow opened here. Together with
        /// allowSaveCredentials, it decides on OK or Cancel whether the project's credential entry
        /// is dropped. In DoTestConnections it also decides whether credentials survive a test.
        /// </summary>
        private bool canUserRememberCredentials;
        /// <summary>
        /// Indexed by a project row, it gives a QualityProjectCredentials object. Its
        /// GetCredentials(connectionRow) returns the entry for a single connection, and its
        /// ConnectionCredentials list is where entries are removed.
        /// </summary>
        private QualityProjectCredentialStorage credentialStorage;
        /// <summary>
        /// Set only in Init. It is true only when an existing project was loaded and the storage
        /// already held a credential entry for it. It is false for a new project or a failed load,
        /// which makes OK and Cancel clear the project's credentials.
        /// </summary>
        private bool allowSaveCredentials;
        /// <summary>
        /// Handed to each QualityProjectItem built for the block selector windows, both when adding
        /// a connection and when editing active blocks.
        /// </summary>
        private DataBaseManager dbm;
        /// <summary>
        /// Supplies the indexer used by OslcKm connections. It resolves their project when a
        /// connection is added and deletes their associated files when one is deleted. It is also
        /// passed to the edit dialog factory. Every call site checks both the function and its
        /// result for null.
        /// </summary>
        private Func<Indexer> getOrCreateIndexerFunction;

        /// <summary>
        /// Only creates an empty dataset. QualityProject[0] does not exist until Init adds or loads
        /// a row, so no other member may be used before Init.
        /// </summary>
        public QualityProjectConnectionWindow() : base()
        {
            this.InitializeComponent();
            this.QualityProjectData = new Quarinor.Dal.QualityProjectDataSet();
        }

        // Methods

        internal void Init(
            DataBaseManager db,
            int? qualityProjectId,
            QualityProjectCredentialStorage credentials,
            bool canUserRememberCredentials,
            GarravikConnectionWindow.CheckLicenseDelegate checkLicenseFunction,
            Func<Indexer> getOrCreateIndexerFunction,
            BitmapImage bannerImage = null,
            BitmapImage bannerLogo = null,
            BitmapImage icon = null)
        {
            // Caches all arguments in fields first, because the command handlers wired at the end
            // of Init read them later. Then it applies the banner images and icon, ensures a
            // project row exists, copies its values into the ViewModel and creates every command.
            this.getOrCreateIndexerFunction = getOrCreateIndexerFunction;
            this.credentialStorage = credentials;
            this.qualityProjectId = qualityProjectId;
            this.canUserRememberCredentials = canUserRememberCredentials;
            this.checkLicenseFunction = checkLicenseFunction;
            this.bannerImage = bannerImage;
            this.bannerLogo = bannerLogo;
            this.wndIcon = icon;

            // The banner control is initialised before its logo and background images are assigned
            // to its corporativeBanner child.
            this.quarinorBanner.Init();
            this.quarinorBanner.corporativeBanner.BannerImage = bannerLogo;
            this.quarinorBanner.corporativeBanner.BannerBackGroundImage = bannerImage;
            this.Icon = icon;
            this.dbm = db;

            // The executable title is inserted into the placeholder project name, the window title
            // and the group box header below.
            string productTitle = RmsRepositoryUserControlWPF.GetCurrentExeTitleWithoutStudio();
            // For a new project, one placeholder row is added so that QualityProject[0] can be
            // read everywhere. Its name comes from the NewQualityProjectName resource formatted
            // with the product title, and its description is empty. Saving credentials is turned
            // off because the storage holds nothing for this row yet.
            if (!qualityProjectId.HasValue)
            {

                this.allowSaveCredentials = false;
                this.QualityProjectData.QualityProject.AddQualityProjectRow(
                    string.Format(
                        StringFormatter.GetInstance(),
                        QualityProjectConnectionWindowResources.NewQualityProjectName,
                        productTitle),
                    string.Empty,
                    DateTime.Now,
                    DateTime.MinValue,
                    0);
            }
            else 
            {
                // FillFullQualityProjectById reports success as a bool. On success, the loaded row
                // is used as the key into credentialStorage, and allowSaveCredentials becomes true
                // only if an entry already exists for it. For example, a project whose users were
                // never stored gets false, so its credentials are cleared on close.
                if (db.QualityProjectRepository.FillFullQualityProjectById(qualityProjectId.Value, this.QualityProjectData))
                {
                    if (this.credentialStorage[this.QualityProjectData.QualityProject[0]] == null)
                    {
                        this.allowSaveCredentials = false;
                    }
                    else 
                    {
                        this.allowSaveCredentials = true;
                    }
                }
                else 
                {
                    this.allowSaveCredentials = false;
                }
            }
            this.ViewModel.Window_Title = string.Format(StringFormatter.GetInstance(), QualityProjectConnectionWindowResources.Window_Title, productTitle);
            this.ViewModel.QualityProjectNameTitle = string.Format(StringFormatter.GetInstance(), QualityProjectConnectionWindowResources.QualityProjectGroupBox_Header, productTitle);
            this.ViewModel.QualityProjectName = this.QualityProjectData.QualityProject[0].Name;
            this.ViewModel.Description = this.QualityProjectData.QualityProject[0].NullableDescription;
            // Each loaded connection starts as NotTested, whatever status it held before. Only
            // DoTestConnections and EditConnectionActiveBlocks later set Success, Error or
            // InternalError.
            if (this.QualityProjectData?.QualityProjectConnection?.Count > 0)
            {
                foreach (QualityProjectDataSet.QualityProjectConnectionRow connection in this.QualityProjectData.QualityProjectConnection)
                {
                    if (connection != null)
                    {
                        connection.ConnectionStatus = (int)QualityProjectConnectionWindowViewModel.ConnectionStatus.NotTested;
                    }
                }
            }
            // Projects is a separate collection filled from the table at this point. From then on,
            // adds and deletes must update both the table and this collection, which
            // AddNewConnection and DoDeleteConnection do.
            this.ViewModel.Projects = new ObservableCollection<QualityProjectDataSet.QualityProjectConnectionRow>(this.QualityProjectData.QualityProjectConnection.ToList());
            // Three availability flags come from the installed-client checks of the Face sessions,
            // and four are fixed: Integrity, ReqIF and OslcKm are true, and OslcRm is false.
            this.ViewModel.IsIrqaFaceInstalled = Quarinor.Face.Irqa.Session.IsIrqaFaceInstalled();
            this.ViewModel.IsDOORSInstalled = Quarinor.Face.Doors.Session.IsDoorsClientInstalled();
            this.ViewModel.IsExcelInstalled = Quarinor.Face.Excel.Session.IsExcelInstalled();
            this.ViewModel.IsReqtifyInstalled = Quarinor.Face.Reqtify.Session.IsExcelInstalled();
            this.ViewModel.IsIntegrityAvailable = true;
            this.ViewModel.IsReqIFInstalled = true;

            this.ViewModel.IsOslcKmInstalled = true;
            this.ViewModel.IsOslcRmInstalled = false;

            // The add command has no CanExecute. Its parameter is the RequirementManagementSystem
            // value that the AddNewConnection switch turns into a concrete dialog type.
            this.ViewModel.AddNewRMSConnectionCommand = new DelegateCommand<RequirementManagementSystem> (
                rms => 
                {
                    this.AddNewConnection(rms);
                });
            // The edit, edit-blocks, delete and activate commands are enabled only while the grid
            // has a selected or current connection row. Their CanExecute is re-evaluated when the
            // context menu opens.
            this.ViewModel.EditRMSConnectionCommand = new DelegateCommand<object>(
                parm => 
                {
                    return CanEditSelectedConnection();
                },
                parm =>
                {
                    EditSelectedConnection();
                });
            this.ViewModel.EditActiveBlocksCommand = new DelegateCommand<object>(
                parm =>
                {
                    return CanEditActiveBlocksSelectedConnections();
                },
                parm =>
                {
                    DoEditActiveBlocksSelectedConnections();
                });
            this.ViewModel.DeleteRMSConnectionCommand = new DelegateCommand<object>(
                parm =>
                {
                    return CanDelete();
                },
                parm =>
                {
                    DoDeleteSelectedConnection();
                });
            // Delete-all shares CanDelete, so it is enabled only while some row is selected, even
            // though it removes every connection of the project.
            this.ViewModel.DeleteAllRMSConnectionCommand = new DelegateCommand<object>(
                parm =>
                {
                    return CanDelete();
                },
                parm =>
                {
                    DoDeleteAllConnections();
                });
            this.ViewModel.ActivateDeactivateCommand = new DelegateCommand<object>(
                parm =>
                {
                    return CanActivateOrDesactivate();
                },
                parm =>
                {
                    DoActivateDeactivateSelectedConnections();
                });
            // The move commands check the UIOrder limits in CanMove. The handlers call
            // MoveConnections, which shifts the whole selection by one place.
            this.ViewModel.MoveUpCommand = new DelegateCommand<object>(
                parm =>
                {
                    return this.CanMoveUp();
                },
                parm =>
                {
                    DoMoveUpSelected();
                });
            this.ViewModel.MoveDownCommand = new DelegateCommand<object>(
                parm =>
                {
                    return this.CanMoveDown();
                },
                parm =>
                {
                    this.DoMoveDownSelected();
                });
            // Testing is enabled whenever Projects holds at least one row, without regard to
            // selection. It is refreshed on grid selection changes and after a single delete.
            this.ViewModel.TestConnectionsCommand = new DelegateCommand<object>(
                parm =>
                {
                    return CanTestConnections();
                },
                parm =>
                {
                    DoTestConnections();
                });
            // OK and Cancel are always executable. Each may still keep the window open: OK on
            // failed validation, Cancel when the user answers No.
            this.ViewModel.OkCommand = new DelegateCommand<object>(
                parm =>
                {
                    DoOkDialog();
                });
            this.ViewModel.CancelCommand = new DelegateCommand<object>(
                parm =>
                {
                    DoCancelDialog();
                });
        }

        /// <summary>
        /// Like CanEditActiveBlocksSelectedConnections, CanDelete and CanActivateOrDesactivate,
        /// this only checks that GetSelectedConnection finds a row. The grid's current item counts
        /// as a selection.
        /// </summary>
        private bool CanEditSelectedConnection()
        {
            return GetSelectedConnection() != null;
        }

        private bool CanEditActiveBlocksSelectedConnections()
        {
            return GetSelectedConnection() != null;
        }

        private bool CanDelete()
        {
            return GetSelectedConnection() != null;
        }

        private bool CanActivateOrDesactivate()
        {
            return GetSelectedConnection() != null;
        }

        private bool CanMoveUp()
        {
            return CanMove(isUp: true);
        }

        private bool CanMoveDown()
        {
            return CanMove(isUp: false);
        }

        /// <summary>
        /// UIOrder is 1-based. Moving up needs the first selected row above position 1, and moving
        /// down needs the last selected row below Projects.Count. For example, with rows at orders
        /// 1, 2 and 3, selecting order 3 disables Down because 3 &lt; 3 is false, and selecting
        /// order 1 disables Up. First and last are taken in the order the grid returns the
        /// selection.
        /// </summary>
        private bool CanMove(bool isUp)
        {
            bool canMove = false;
            IEnumerable<QualityProjectDataSet.QualityProjectConnectionRow> selected = null;
            selected = GetSelectedConnections();
            if (selected != null && selected.Count() > 0)
            {
                if (isUp)
                {
                    canMove = (selected.FirstOrDefault().UIOrder > 1);
                }
                else
                {
                    canMove = (selected.LastOrDefault().UIOrder < ViewModel.Projects.Count);
                }
            }
            return canMove;
        }

        private bool CanTestConnections()
        {
            return this.ViewModel.Projects != null && this.ViewModel.Projects.Count > 0;
        }

        /// <summary>
        /// Adds a connection without the spreadsheet template. The
        /// RequirementManagementSystem.Excel case is the only caller that passes true, through the
        /// two-argument overload.
        /// </summary>
        private void AddNewConnection<RmsConnectionDialogType>(RequirementManagementSystem rms) where RmsConnectionDialogType : IRmsConnectionDialog, new()
        {
            this.AddNewConnection<RmsConnectionDialogType>(rms, false);
        }

        /// <summary>
        /// Creates the add dialog through RmsRepositoryUserControlWPF with empty template values
        /// and no preset connection type, and passes ValidateConnectionName to check for duplicate
        /// names. If the user accepts, it appends a connection row, tries to resolve the connected
        /// project, stores credentials, lets the user pick blocks, and then shows the row in
        /// Projects. Any exception in these steps removes the new row, logs the exception and shows
        /// CANNOT_ADD_RMS_CONNECTION. A null dialog shows the same message at once.
        /// </summary>
        private void AddNewConnection<RmsConnectionDialogType>(RequirementManagementSystem rms, bool useExcelTemplate) where RmsConnectionDialogType : IRmsConnectionDialog, new()
        {
            string srcConnectionName = string.Empty;
            string srcConnectionDescription = string.Empty;
            string srcConnectionString = string.Empty;
            string srcProjectInternalCode = string.Empty;
            int userType = 0;
            RequirementManagementSystem? connectionType = null;
            bool Ok = false;

            IRmsConnectionDialog dlg;
            try
            {
                // The wait cursor covers only dialog construction. The finally block resets it
                // even if the factory throws, and in that case the exception leaves this method.
                this.Cursor = Cursors.Wait;
                dlg = RmsRepositoryUserControlWPF.GetAddNewConnectionDlg<RmsConnectionDialogType>(
                    useWaitCursor: true,
                    rms: rms,
                    useExcelTemplate: useExcelTemplate,
                    connectionTypeForEditOrAdd: connectionType,
                    validateConnectionName: this.ValidateConnectionName,
                    bannerImage: bannerImage,
                    bannerLogo: bannerLogo,
                    wndIcon: wndIcon,
                    templateConnectionName: srcConnectionName,
                    templateConnectionDescription: srcConnectionDescription,
                    templateConnectionString: srcConnectionString,
                    templateProjectInternalCode: srcProjectInternalCode,
                    templateUserType: userType,
                    getOrCreateIndexerFunction: this.getOrCreateIndexerFunction
                );
            }
            finally 
            {
                this.Cursor = null;
            }
            this.Cursor = Cursors.Wait;
            if (dlg != null)
            {
                // The dialog's quality database selector is hidden because the new connection
                // always belongs to this window's project row.
                dlg.IsQualityDBSelectorVisible = false;
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    QualityProjectDataSet.QualityProjectConnectionDataTable connectionTable = null;
                    QualityProjectDataSet.QualityProjectConnectionRow newConnection = null;
                    try
                    {
                        // The new row goes after the highest UIOrder among live rows. For example,
                        // live orders 1, 2 and 3 give 4, and no live rows give 1. Deleted and
                        // Detached rows are filtered out first, because reading a column of a
                        // deleted DataRow throws.
                        int newConnectionUIOrder = 1;
                        connectionTable = QualityProjectData.QualityProjectConnection;
                        var validConnection = connectionTable.Where(
                            c => c.RowState != DataRowState.Detached && c.RowState != DataRowState.Deleted);
                        if (validConnection.Count() > 0)
                        {
                            newConnectionUIOrder = validConnection.Max(c => c.UIOrder) + 1;
                        }

                        // Add the new row with the basic information
                        newConnection = connectionTable.AddQualityProjectConnectionRow(
                            this.QualityProjectData.QualityProject[0],
                            (int)QualityProjectConnectionWindowViewModel.ConnectionStatus.NotTested,
                            dlg.ConnectionName,
                            dlg.ConnectionDescription,
                            (int)(dlg.RMSType),
                            dlg.GetSelectedServerName,
                            dlg.GetSelectedProjectName,
                            dlg.GetSelectedProjectInternalCode,
                            dlg.GetSelectedConnectionString,
                            false,
                            true,
                            newConnectionUIOrder,
                            0,
                            null,
                            null);
                        // The id of the project is set to null until the save is performed to database
                        newConnection.SetProjectIdNull();
                        // The project is resolved in one of two ways. For an OslcKm dialog, a
                        // synchronizer database is built from the indexer's repository and the
                        // chosen connection string, and its first project is taken. For a dialog
                        // implementing IRmsProjectConnectionDialog, its ConnectedProject is used.
                        // Any other dialog leaves prj null.
                        IProject prj = null;
                        if (dlg is Cake.RepositoryConnectionManager.OslcKmConnectionWindow)
                        {
                            if (this.getOrCreateIndexerFunction != null)
                            {
                                var indexer = getOrCreateIndexerFunction();
                                if (indexer != null)
                                {
                                    // If Connect returns false or the database lists no projects,
                                    // prj stays null. The row is then added without credentials or
                                    // blocks.
                                    IDatabase db = Quarinor.Face.OslcKm.Session.GetDatabaseForSynchronizer(indexer.Repository, dlg.GetSelectedConnectionString);
                                    if (db.Connect()) 
                                    {
                                        if (db.Projects?.Count > 0)
                                        {
                                            prj = db.Projects[0];
                                        }
                                    }
                                }
                            }
                        }
                        else if (dlg is IRmsProjectConnectionDialog)
                        {
                            prj = ((IRmsProjectConnectionDialog)dlg).ConnectedProject;
                        }
                        // Credentials and blocks are only set up when a project could be
                        // resolved. In either case the row is added to the visible list and Ok is set.
                        if (prj != null)
                        {
                            // The credential entry for the new row is fetched from the project's
                            // storage. If the database can save credentials, the values under the
                            // ProjectLogin and ProjectPassword keys are copied, using an exact,
                            // case-sensitive key comparison. Otherwise the current policy user is
                            // stored with an empty password.
                            QualityProjectConnectionCredentials credentials = 
                                this.credentialStorage[this.QualityProjectData.QualityProject[0]].GetCredentials(newConnection);

                            // If the project supports credetial management, save the credenctials for this connection
                            if (prj.Database.Capabilities.CanSaveCredentials)
                            {
                                foreach (var kvp in prj.Database.ConnectionParams)
                                {
                                    if (string.Compare(kvp.Key, ConnectionParams.ProjectLogin) == 0)
                                    {
                                        credentials.UID = kvp.Value;
                                    }
                                    else if (string.Compare(kvp.Key, ConnectionParams.ProjectPassword) == 0)
                                    {
                                        credentials.Passwd = kvp.Value;
                                    }
                                }
                            }
                            else 
                            { // If the project don't supports username and password, then save the current username and a empty password
                                credentials.UID = PolicyContext.GetCurrentUser().Name;
                                credentials.Passwd = string.Empty;
                            }

                            // Show the block selector window
                            var prjItem = new QualityProjectItem(prj);
                            // The block selector receives a QualityProjectItem wrapping the
                            // resolved project, with the DataBaseManager attached, and is owned by
                            // this window so that it stays modal over it.
                            prjItem.DbManager = this.dbm;
                            var blockSelector = new BlockSelectorWindow();
                            blockSelector.Owner = this;
                            blockSelector.Init(prjItem);
                            // The cursor is cleared while the modal selector is open and set back
                            // to Wait afterwards. The outer finally block then clears it again.
                            this.Cursor = null;
                            bool? blockSelectionResult = blockSelector.ShowDialog();
                            this.Cursor = Cursors.Wait;
                            if (blockSelectionResult == true)
                            {
                                // Get the newly selected blocks and add them to the table
                                var module = ((QualityProjectDataSet)connectionTable.DataSet).QualityProjectModule;
                                // Each chosen block becomes an active module row of the new
                                // connection with ModuleUniqueId 0. BlockId is set only when the
                                // block carries a BlockRow with a positive id, and is null
                                // otherwise. For example, a block whose BlockRow.id is 0 gets a
                                // null BlockId.
                                foreach (var selectedBlock in blockSelector.GetSelectedBlocks())
                                {
                                    var newModule = module.AddQualityProjectModuleRow(
                                      ModuleUniqueId: 0,
                                      QualityProjectConnectionRow: newConnection,
                                      BlockName: selectedBlock.Name,
                                      BlockInternalCode: selectedBlock.Id,
                                      IsActive: true
                                      );
                                    if (selectedBlock.BlockRow != null && selectedBlock.BlockRow.id > 0)
                                    {
                                        newModule.BlockId = selectedBlock.BlockRow.id;
                                    }
                                    else
                                    {
                                        newModule.SetBlockIdNull();
                                    }
                                }
                            }
                            // The project is closed and its database disconnected whether the
                            // block selection was accepted or cancelled. A cancelled selection
                            // leaves the connection with no modules.
                            prj.Close();
                            prj.Database.Disconnect();
                        }
                        // The row reaches the visible list only after every earlier step
                        // succeeded. An exception jumps past this line to the catch block.
                        this.ViewModel.Projects.Add(newConnection);
                        Ok = true;
                    }
                    catch (Exception ex)
                    {
                        // Calling Delete on a row still in the Added state removes it from the
                        // table, so the failed connection does not remain in the dataset.
                        if (connectionTable != null && newConnection != null)
                        {
                            newConnection.Delete();
                        }
                        LogV15.GetInstance().WriteException(ex);
                        Ok = false;
                    }
                    finally 
                    {
                        this.Cursor = null;
                    }
                    if (Ok == false)
                    {
                        System.Windows.MessageBox.Show(Window.GetWindow(this), My.Resources.Resources.CANNOT_ADD_RMS_CONNECTION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                dlg = null;
            }
            else
            {
                this.Cursor = null;
                var wnd = Window.GetWindow(this);
                System.Windows.MessageBox.Show(wnd, My.Resources.Resources.CANNOT_ADD_RMS_CONNECTION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            this.Cursor = null;
        }

        /// <summary>
        /// Maps the requested system to a dialog type. File, Native, Reqtify and Reqif share
        /// FileConnectionWindow but keep their own system value. Excel also uses
        /// FileConnectionWindow, but is passed RequirementManagementSystem.File with the template
        /// flag set. An unlisted value does nothing.
        /// </summary>
        private void AddNewConnection(RequirementManagementSystem type)
        {
            switch (type)
            {
                case RequirementManagementSystem.Doors:
                    {
                        this.AddNewConnection<DoorsConnectionDialog>(type);
                        break;
                    }
                case RequirementManagementSystem.File:
                    {
                        this.AddNewConnection<FileConnectionWindow>(type);
                        break;
                    }
                case RequirementManagementSystem.Excel:
                    {
                        this.AddNewConnection<FileConnectionWindow>(RequirementManagementSystem.File, true);
                        break;
                    }
                case RequirementManagementSystem.Integrity:
                    {
                        this.AddNewConnection<IntegrityConnectionDialog>(type);
                        break;
                    }
                case RequirementManagementSystem.Moors:
                    {
                        this.AddNewConnection<TalrariaRequirementsConnectionDialog>(type);
                        break;
                    }
                case RequirementManagementSystem.Native:
                    {
                        this.AddNewConnection<FileConnectionWindow>(type);
                        break;
                    }
                case RequirementManagementSystem.Reqtify:
                    {
                        this.AddNewConnection<FileConnectionWindow>(type);
                        break;
                    }
                case RequirementManagementSystem.Oslc:
                    {
                        this.AddNewConnection<OSLCConnectionDialog>(type);
                        break;
                    }
                case RequirementManagementSystem.Reqif:
                    {
                        this.AddNewConnection<FileConnectionWindow>(type);
                        break;
                    }
                case RequirementManagementSystem.OslcKm:
                    {
                        this.AddNewConnection<Cake.RepositoryConnectionManager.OslcKmConnectionWindow>(type);
                        break;
                    }
                case RequirementManagementSystem.Dng:
                    {
                        this.AddNewConnection<DngConnectionWindow>(type);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

        }

        /// <summary>
        /// The selected row may be null. EditConnectionActiveBlocks checks for that and then only
        /// toggles the cursor.
        /// </summary>
        private void DoEditActiveBlocksSelectedConnections()
        {
            Quarinor.Dal.QualityProjectDataSet.QualityProjectConnectionRow prjCnn = GetSelectedConnection();
            EditConnectionActiveBlocks(prjCnn);
        }

        /// <summary>
        /// Pre-fills a dialog of the given type with the row's current values and its stored user
        /// and decrypted password. If the user accepts, it copies the dialog's values back into the
        /// row. It returns true on OK. It sets cancel and returns false when the user dismisses the
        /// dialog, and it returns false with cancel unset when no dialog could be created, which
        /// makes the caller show an error.
        /// </summary>
        private bool EditConnection<RmsConnectionDialogType>(
            QualityProjectDataSet.QualityProjectConnectionRow editingConnection,
            RequirementManagementSystem rms,
            ref bool cancel) where RmsConnectionDialogType : IRmsConnectionDialog, new()
        {
            bool Ok = false;
            string userName = string.Empty;
            string password = string.Empty;
            int userType = 0;
            string localRMSUserName = string.Empty;
            string localRMSServerName = string.Empty;

            localRMSUserName = string.Empty;
            localRMSServerName = string.Empty;

            // A missing credential entry leaves the user name and password empty. Passwd is held
            // encrypted and is decrypted here only to pre-fill the dialog.
            QualityProjectConnectionCredentials credentials = this.credentialStorage[this.QualityProjectData.QualityProject[0]].GetCredentials(editingConnection);
            if (credentials != null)
            {
                userName = credentials.UID;
                if (!string.IsNullOrWhiteSpace(credentials.Passwd))
                {
                    password = RSACryptography.Decrypt(credentials.Passwd);
                }
            }
            RmsConnectionDialogType rmsEditDlg;
            try
            {
                this.Cursor = Cursors.Wait;
                rmsEditDlg = RmsRepositoryUserControlWPF.GetEditConnectionDlg<RmsConnectionDialogType>(
                    useWaitCursor: true,
                    rms: rms,
                    connectionId: editingConnection.Id,
                    connectionName: editingConnection.ConnectionName,
                    connectionDescription: editingConnection.NullableConnectionDescription,
                    connectionString: editingConnection.ConnectionString,
                    projectInternalCode: editingConnection.ProjectInternalCode,
                    projectName: editingConnection.ProjectName,
                    userName: userName,
                    passwd: password,
                    userType: userType,
                    localRMSUserName: localRMSUserName,
                    localRMSServerName: localRMSServerName,
                    validateConnectionName: this.ValidateConnectionName,
                    indexerFunction: this.getOrCreateIndexerFunction,
                    bannerImage: bannerImage,
                    bannerLogo: bannerLogo,
                    wndIcon: wndIcon
                    );
            }
            finally 
            {
                this.Cursor = null;
            }

            if (rmsEditDlg != null)
            {
                // The old connection string and internal code are captured before the dialog can
                // change the row. They are compared after OK to detect that a different project
                // was chosen.
                string oldConnectionString = editingConnection.ConnectionString;
                string oldProjectInteralCode = editingConnection.ProjectInternalCode;
                rmsEditDlg.IsQualityDBSelectorVisible = false;
                if (rmsEditDlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    editingConnection.ConnectionName = rmsEditDlg.ConnectionName;
                    editingConnection.ConnectionDescription = rmsEditDlg.ConnectionDescription;
                    editingConnection.Server = rmsEditDlg.GetSelectedServerName;
                    editingConnection.ProjectName = rmsEditDlg.GetSelectedProjectName;
                    editingConnection.ProjectInternalCode = rmsEditDlg.GetSelectedProjectInternalCode;
                    editingConnection.ConnectionString = rmsEditDlg.GetSelectedConnectionString;
                    // Update block selection if project is changed
                    if (string.Compare(oldConnectionString, editingConnection.ConnectionString) != 0 || string.Compare(oldProjectInteralCode, editingConnection.ProjectInternalCode) != 0)
                    {
                        this.EditConnectionActiveBlocks(editingConnection);
                    }
                    // Save the Credentials to the connection
                    if (rmsEditDlg is IRmsProjectConnectionDialog)
                    {
                        IProject prj = null;
                        prj = ((IRmsProjectConnectionDialog)rmsEditDlg).ConnectedProject;
                        if (prj != null)
                        {
                            var edCredentials = this.credentialStorage[this.QualityProjectData.QualityProject[0]].GetCredentials(editingConnection);
                            // If the project supports credetial management, save the credenctials for this connection
                            if (prj.Database.Capabilities.CanSaveCredentials)
                            {
                                foreach (var kvp in prj.Database.ConnectionParams)
                                {
                                    if (string.Compare(kvp.Key, ConnectionParams.ProjectLogin) == 0)
                                    {
                                        edCredentials.UID = kvp.Value;
                                    }
                                    else if (string.Compare(kvp.Key, ConnectionParams.ProjectPassword) == 0)
                                    {
                                        edCredentials.Passwd = kvp.Value;
                                    }
                                }
                            }
                            else
                            { // If the project don't supports username and password, then save the current username and a empty password
                                edCredentials.UID = PolicyContext.GetCurrentUser().Name;
                                edCredentials.Passwd = string.Empty;
                            }
                        }
                    }
                    Ok = true;
                }
                else
                {
                    cancel = true;
                }
            }
            return Ok;
        }

        /// <summary>
        /// Connects to the row's repository with its stored credentials, asking for them if no user
        /// name is stored. It then opens the project and shows a block selector. The row's module
        /// rows are reconciled with the selection. The row's status becomes Success when the
        /// project opens, Error when Connect fails or the credential prompt is cancelled, and
        /// InternalError on any exception.
        /// </summary>
        private void EditConnectionActiveBlocks(Quarinor.Dal.QualityProjectDataSet.QualityProjectConnectionRow prjCnn)
        {
            this.Cursor = Cursors.Wait;
            if (prjCnn != null)
            {
                try
                {
                    QualityProjectCredentials qtyCred = this.credentialStorage[this.QualityProjectData.QualityProject[0]];
                    QualityProjectConnectionCredentials credentials = qtyCred.GetCredentials(prjCnn);
                    // Connect to the connection string
                    string userPassword = string.Empty;
                    // A stored entry is used only if its UID is not blank. Otherwise the
                    // credentials window is shown, and cancelling it marks the row Error and
                    // returns early, after the cursor was already cleared.
                    if (credentials != null && !string.IsNullOrWhiteSpace(credentials.UID))
                    {
                        if (!string.IsNullOrWhiteSpace(credentials.Passwd))
                        {
                            userPassword = RSACryptography.Decrypt(credentials.Passwd);
                        }
                    }
                    else 
                    {
                        var dlg = new RmsRepositoryCredentialsWindow();
                        dlg.Init(qtyCred, prjCnn, canUserRememberCredentials, this);
                        this.Cursor = null;
                        if (dlg.ShowDialog() == true)
                        {
                            this.Cursor = Cursors.Wait;
                            // The typed password is encrypted before it is put into Passwd, and
                            // the following block decrypts Passwd again. Both the stored and the
                            // freshly entered paths therefore hand plain text to the connection
                            // call.
                            credentials.UID = dlg.RmsRepositoryCredentials.ViewModel.User;
                            userPassword = dlg.RmsRepositoryCredentials.Password;
                            if (!string.IsNullOrWhiteSpace(userPassword))
                            {
                                userPassword = RSACryptography.Encrypt(userPassword);
                            }
                            credentials.Passwd = userPassword;
                        }
                        else
                        {
                            prjCnn.ConnectionStatus = (int)QualityProjectConnectionWindowViewModel.ConnectionStatus.Error;
                            return;
                        }
                    }
                    string password = string.Empty;
                    if (!string.IsNullOrWhiteSpace(credentials.Passwd))
                    {
                        password = RSACryptography.Decrypt(credentials.Passwd);
                    }
                    var localManagementSystem = (RequirementManagementSystem)prjCnn.ConnectionType;
                    CAKEEngine repo = null;
                    // The system type, connection string and credentials select and build the
                    // repository database. A null result leaves the status unchanged and skips the
                    // connection.
                    var db = GarravikConnectionWindow.GetDatabaseFromConnectionSource(
                        localManagementSystem,
                        prjCnn.ConnectionString,
                        credentials.UID,
                        password, 
                        1,
                        domain: string.Empty,
                        server: string.Empty,
                        ref repo);
                    if (db != null)
                    {
                        if (GarravikConnectionWindow.Connect(localManagementSystem, db, prjCnn.ProjectName))
                        {
                            var prj = GarravikConnectionWindow.GetProjectFromDatabaseAndProjectParameters(
                                db,
                                prjCnn.ProjectInternalCode,
                                prjCnn.ConnectionString);
                            if (prj != null)
                            {
                                string dialogWindowTitle = null;
                                // If OpenProject returns false, the status is left as it was and
                                // no block selector appears. The database is still disconnected
                                // afterwards.
                                if (GarravikConnectionWindow.OpenProject(prj, db, Window.GetWindow(this), ref dialogWindowTitle))
                                {
                                    prjCnn.ConnectionStatus = (int)QualityProjectConnectionWindowViewModel.ConnectionStatus.Success;
                                    if (prj != null)
                                    {
                                        // Find the project connection row
                                        QualityProjectItem prjItem = new QualityProjectItem(this.QualityProjectData.QualityProject[0], showAllBlocks: true);
                                        foreach (var conn in prjItem.ProjectConnections)
                                        {
                                            if (conn.ConnectionRow == prjCnn)
                                            {
                                                conn.SetProjectInternal(prj);
                                                conn.IsExpanded = true;
                                                break;
                                            }
                                        }
                                        prjItem.DbManager = dbm;
                                        BlockSelectorWindow wnd = new BlockSelectorWindow();
                                        wnd.Owner = this;
                                        wnd.Init(prjItem);
                                        if (wnd.ShowDialog() == true)
                                        {
                                            // Reconciliation has two passes. Existing modules of
                                            // this connection whose BlockInternalCode matches no
                                            // selected item with a live ModuleRow are deleted.
                                            // Selected items without a ModuleRow become new active
                                            // modules. For example, existing modules A and B, with
                                            // A kept and C newly chosen, delete B, add C and leave
                                            // A untouched.
                                            var module = this.QualityProjectData.QualityProjectModule;
                                            var selectedBlockItems = wnd.GetSelectedBlocks();
                                            var toDelete = new List<QualityProjectDataSet.QualityProjectModuleRow>();
                                            // First check modules that need to be deleted
                                            foreach (var mod in module)
                                            {
                                                if (mod.QualityProjectConnectionRow == prjCnn)
                                                {
                                                    // It is a module related with this connection
                                                    var currentSelected = selectedBlockItems.Where(
                                                        bi => bi.ModuleRow != null &&
                                                        bi.ModuleRow.RowState != DataRowState.Deleted &&
                                                        bi.ModuleRow.RowState != DataRowState.Detached &&
                                                        string.Compare(bi.ModuleRow.BlockInternalCode, mod.BlockInternalCode) == 0).Select(
                                                            bi => bi);
                                                    if (currentSelected.Count() <= 0)
                                                    {
                                                        // Is not present in the selected module, delete it
                                                        toDelete.Add(mod);
                                                    }
                                                }
                                            }
                                            // Deletion runs after the scan because deleting an
                                            // Added row removes it from the table being
                                            // enumerated, which would break the foreach.
                                            foreach (var del in toDelete)
                                            {
                                                del.Delete();
                                            }
                                            // Then check the modules that are new
                                            foreach (var selectedBlock in selectedBlockItems)
                                            {
                                                if (selectedBlock.ModuleRow == null)
                                                { // It is not an existing module, then create a new one
                                                    var newModule = module.AddQualityProjectModuleRow(
                                                        ModuleUniqueId: 0,
                                                        QualityProjectConnectionRow: prjCnn,
                                                        BlockName: selectedBlock.Name,
                                                        BlockInternalCode: selectedBlock.Id,
                                                        IsActive: true
                                                        );
                                                    // BlockId follows the same rule as when adding a
                                                    // connection: a positive BlockRow id is copied, and
                                                    // anything else gives a null BlockId.
                                                    if (selectedBlock.BlockRow != null && selectedBlock.BlockRow.id > 0)
                                                    {
                                                        newModule.BlockId = selectedBlock.BlockRow.id;
                                                    }
                                                    else
                                                    {
                                                        newModule.SetBlockIdNull();
                                                    }
                                                }
                                            }
                                            prjCnn.NotifyConfiguedBlocksChanged();
                                        }
                                    }
                                    // The project is closed only after a successful OpenProject,
                                    // while the database is disconnected whenever a project was
                                    // found.
                                    prj.Close();
                                }
                                prj.Database.Disconnect();
                            }
                        }
                        else
                        {
                            // The connection is offline
                            prjCnn.ConnectionStatus = (int)QualityProjectConnectionWindowViewModel.ConnectionStatus.Error;
                        }
                    }
                }
                catch (Exception ex)
                {
                    prjCnn.ConnectionStatus = (int)QualityProjectConnectionWindowViewModel.ConnectionStatus.InternalError;
                }
            }
            this.Cursor = null;
        }

        /// <summary>
        /// Chooses the edit dialog from the row's stored connection type. It shows
        /// CANNOT_EDIT_CONNECTION only when editing neither succeeded nor was cancelled, that is,
        /// when the dialog could not be created or an exception was logged. For example, pressing
        /// Cancel sets cancel and shows nothing.
        /// </summary>
        private void EditSelectedConnection()
        {
            var connection = this.GetSelectedConnection();
            if (connection != null)
            {
                bool Ok = false;
                bool cancel = false;
                try
                {
                    this.Cursor = Cursors.Wait;
                    RequirementManagementSystem localManagementSystem = (RequirementManagementSystem)connection.ConnectionType;
                    switch (connection.ConnectionType)
                    {
                        case (int)RequirementManagementSystem.Doors:
                            {
                                Ok = this.EditConnection<DoorsConnectionDialog>(connection, localManagementSystem, ref cancel);
                                break;
                            }
                        case (int)RequirementManagementSystem.File:
                            {
                                Ok = this.EditConnection<FileConnectionWindow>(connection, localManagementSystem, ref cancel);
                                break;
                            }
                        case (int)RequirementManagementSystem.Reqif:
                            {
                                Ok = this.EditConnection<FileConnectionWindow>(connection, localManagementSystem, ref cancel);
                                break;
                            }
                        case (int)RequirementManagementSystem.Native:
                            {
                                Ok = this.EditConnection<FileConnectionWindow>(connection, localManagementSystem, ref cancel);
                                break;
                            }
                        case (int)RequirementManagementSystem.Moors:
                            {
                                Ok = this.EditConnection<TalrariaRequirementsConnectionDialog>(connection, localManagementSystem, ref cancel);
                                break;
                            }
                        case (int)RequirementManagementSystem.Integrity:
                            {
                                Ok = this.EditConnection<IntegrityConnectionDialog>(connection, localManagementSystem, ref cancel);
                                break;
                            }
                        case (int)RequirementManagementSystem.Oslc:
                            {
                                Ok = this.EditConnection<OSLCConnectionDialog>(connection, localManagementSystem, ref cancel);
                                break;
                            }
                        case (int)RequirementManagementSystem.OslcKm:
                            {
                                Ok = this.EditConnection<Cake.RepositoryConnectionManager.OslcKmConnectionWindow>(connection, localManagementSystem, ref cancel);
                                break;
                            }
                        case (int)RequirementManagementSystem.Dng:
                            {
                                Ok = this.EditConnection<DngConnectionWindow>(connection, localManagementSystem, ref cancel);
                                break;
                            }
                        case (int)RequirementManagementSystem.Reqtify:
                            {
                                Ok = this.EditConnection<FileConnectionWindow>(connection, localManagementSystem, ref cancel);
                                break;
                            }
                        default:
                            {
                                // Any connection type that is not listed here is edited with the
                                // Talraria dialog.
                                Ok = this.EditConnection<TalrariaRequirementsConnectionDialog>(connection, localManagementSystem, ref cancel);
                                break;
                            }
                    }
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);
                    Ok = false;
                }
                finally
                {
                    this.Cursor = null;
                }

                if (cancel == false && Ok == false)
                {
                    System.Windows.MessageBox.Show(Window.GetWindow(this), My.Resources.Resources.CANNOT_EDIT_CONNECTION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }



        /// <summary>
        /// Removes one connection with everything attached to it. For OslcKm rows with an indexer
        /// available, it first deletes the associated files. It then drops the credential entry,
        /// deletes the module rows before the connection row, and removes the row from Projects.
        /// Finally it closes the gap in UIOrder.
        /// </summary>
        private void DoDeleteConnection(QualityProjectDataSet.QualityProjectConnectionRow cnn)
        {
            if (cnn != null)
            {
                if (cnn.ConnectionType == (int)RequirementManagementSystem.OslcKm && getOrCreateIndexerFunction != null)
                {
                    var indexer = getOrCreateIndexerFunction();
                    if (indexer != null)
                    {
                        OslcKmConfigurationOptionsBase.DeleteAssociatedFiles(cnn.ConnectionString, () => { return indexer.Repository; });
                    }
                }
                var credentials = this.credentialStorage[this.QualityProjectData.QualityProject[0]];
                var credential = credentials.GetCredentials(cnn);
                if (credential != null)
                {
                    credentials.ConnectionCredentials.Remove(credential);
                }

                foreach (var module in cnn.GetQualityProjectModuleRows())
                {
                    module.Delete();
                }
                // UIOrder is read before Delete because the row's column values cannot be read
                // once it is deleted.
                int deletedRowUIOrder = cnn.UIOrder;
                cnn.Delete();
                if (this.ViewModel.Projects?.Contains(cnn) == true)
                {
                    this.ViewModel.Projects.Remove(cnn);
                }
                // The live rows after the deleted one are shifted up by one. For example, deleting
                // order 2 of 1, 2, 3, 4 passes [3, 4] to MoveConnections. There the target
                // position is 2, no live row holds it, so nothing is swapped, and both rows drop
                // to 2 and 3, leaving 1, 2, 3.
                var connections = this.QualityProjectData.QualityProjectConnection.Where(
                    c => c.RowState != DataRowState.Detached && c.RowState != DataRowState.Deleted && c.UIOrder > deletedRowUIOrder).Select(
                        c => c).OrderBy(c => c.UIOrder).ToList();
                this.MoveConnections(connections, true);
            }
        }

        /// <summary>
        /// Only the first selected row is deleted. The test command is refreshed because the list
        /// may now be empty.
        /// </summary>
        private void DoDeleteSelectedConnection()
        {
            var cnn = this.GetSelectedConnection();
            if (cnn != null)
            {
                this.DoDeleteConnection(cnn);
            }
            this.ViewModel.TestConnectionsCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Deletes every connection row of the project one at a time. Each call renumbers the rows
        /// that remain.
        /// </summary>
        private void DoDeleteAllConnections()
        {
            foreach (var cnn in this.QualityProjectData.QualityProject[0].GetQualityProjectConnectionRows())
            {
                this.DoDeleteConnection(cnn);
            }
        }

        private void DoActivateDeactivateSelectedConnections()
        {
            var selected = GetSelectedConnections();
            this.ActivateDeactivateConnections(selected);
        }

        /// <summary>
        /// Each row's IsEnabled flag is flipped on its own. For example, a selection of one enabled
        /// and one disabled row swaps both. Projects is then rebuilt so the grid shows the new
        /// values. Any exception is logged and reported in a message box.
        /// </summary>
        private void ActivateDeactivateConnections(IEnumerable<QualityProjectDataSet.QualityProjectConnectionRow> selectedConnections)
        {
            try
            {
                if (selectedConnections != null && selectedConnections.Count() > 0)
                {
                    foreach (QualityProjectDataSet.QualityProjectConnectionRow cnn in selectedConnections)
                    {
                        if (cnn != null)
                        {
                            cnn.IsEnabled = !cnn.IsEnabled;
                        }
                    }
                }
                this.UpdateProjectsInViewModel();
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                System.Windows.MessageBox.Show(this, QualityProjectConnectionWindowResources.UnableToActivateDeactivateConnections, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        private void DoMoveUpSelected()
        {
            this.MoveConnections(this.GetSelectedConnections(), movingUp: true);
        }

        private void DoMoveDownSelected()
        {
            this.MoveConnections(this.GetSelectedConnections(), movingUp: false);
        }

        /// <summary>
        /// Shifts a run of selected rows by one place and moves the neighbour at the target
        /// position to the other end of the run. This assumes the selection is contiguous and
        /// ordered by UIOrder. For moving down, the limit is the table's row count. Projects is
        /// rebuilt even when nothing moved.
        /// </summary>
        private void MoveConnections(IEnumerable<QualityProjectDataSet.QualityProjectConnectionRow> selected, bool movingUp)
        {
            int rowsMovement = 0;
            if (selected != null && selected.Count() > 0)
            {
                int newPosition = -1;
                bool moved = false;
                if (movingUp)
                {
                    rowsMovement = -1;
                    // Moving up targets the slot just above the first selected row. Position 0 or
                    // below means the run is already at the top.
                    newPosition = selected.FirstOrDefault().UIOrder - 1;
                    moved = (newPosition > 0);
                }
                else
                {
                    rowsMovement = 1;
                    newPosition = selected.LastOrDefault().UIOrder + 1;
                    moved = (newPosition <= QualityProjectData.QualityProjectConnection.Count);
                }
                if (moved)
                {
                    var newSelectedConnection = this.QualityProjectData.QualityProjectConnection.Where(
                        cnn => cnn.RowState != DataRowState.Detached &&
                        cnn.RowState != DataRowState.Deleted &&
                        cnn.UIOrder == newPosition).Select(
                            cnn => cnn).FirstOrDefault();
                    if (newSelectedConnection != null)
                    {
                        // The neighbour jumps by the size of the selection in the opposite
                        // direction. For example, with orders 1 to 5, moving up 3 and 4 gives
                        // target 2. The row at 2 becomes 2 + (2 × -1) × -1 = 4, and the selected
                        // rows become 2 and 3. Moving 2 and 3 down among 1 to 4 sends row 4 to 2.
                        newSelectedConnection.UIOrder = newSelectedConnection.UIOrder + (selected.Count() * rowsMovement) * -1;
                    }
                    foreach (QualityProjectDataSet.QualityProjectConnectionRow item in selected)
                    {
                        item.UIOrder = item.UIOrder + rowsMovement;
                    }
                }
            }
            this.UpdateProjectsInViewModel();
        }

        /// <summary>
        /// Tests every connection row in the table and sets its status: Success only when the
        /// project opens, Error when Connect fails or the credential prompt is cancelled, and
        /// InternalError on an exception. Any other outcome leaves the status as it was. One
        /// summary line per row is then shown in a message box, and Projects is rebuilt so the grid
        /// shows the new statuses.
        /// </summary>
        private void DoTestConnections()
        {
            this.Cursor = Cursors.Wait;
            StringBuilder connectionsGroup1 = null;
            connectionsGroup1 = new StringBuilder();
            if (this.QualityProjectData != null)
            {
                if (this.QualityProjectData.QualityProjectConnection?.Count > 0)
                {
                    foreach (QualityProjectDataSet.QualityProjectConnectionRow c in this.QualityProjectData.QualityProjectConnection)
                    {
                        if (c != null)
                        {
                            try
                            {
                                bool shouldClearPassword = true;
                                bool cancel = false;
                                bool rememberDeclined = false;
                                string userPassword;
                                QualityProjectCredentials qtyCred = this.credentialStorage[this.QualityProjectData.QualityProject[0]];
                                QualityProjectConnectionCredentials credentials = null;
                                RequirementManagementSystem connectionType = (RequirementManagementSystem)c.ConnectionType;
    
                                credentials = qtyCred.GetCredentials(c);
                                // A stored entry is used as is when its UID is not blank.
                                // Otherwise, systems that need credentials prompt for them, and
                                // the rest use the current policy user with a null password.
                                if (credentials != null && !string.IsNullOrWhiteSpace(credentials.UID))
                                {
                                    userPassword = string.Empty;
                                    if (!string.IsNullOrWhiteSpace(credentials.Passwd))
                                    {
                                        userPassword = RSACryptography.Decrypt(credentials.Passwd);
                                    }
                                }
                                else
                                {
                                    shouldClearPassword = true;
                                    if (connectionType.NeedCredentials())
                                    {
                                        RmsRepositoryCredentialsWindow dlg = new RmsRepositoryCredentialsWindow();
                                        dlg.Init(qtyCred, c, canUserRememberCredentials, this);
                                        if (dlg.ShowDialog() == true)
                                        {
                                            credentials.UID = dlg.RmsRepositoryCredentials.ViewModel.User;
                                            userPassword = dlg.RmsRepositoryCredentials.Password;
                                            if (!string.IsNullOrWhiteSpace(userPassword))
                                            {
                                                // As in EditConnectionActiveBlocks, the entered
                                                // password is stored encrypted and decrypted again
                                                // just before connecting.
                                                userPassword = RSACryptography.Encrypt(userPassword);
                                            }
                                            credentials.Passwd = userPassword;
                                            // An accepted prompt keeps the entry only if the user
                                            // ticked RememberCredentials. A cancelled prompt
                                            // leaves shouldClearPassword true, so the entry is
                                            // removed after the row is marked Error.
                                            rememberDeclined = !dlg.RmsRepositoryCredentials.ViewModel.RememberCredentials;
                                            shouldClearPassword = rememberDeclined;
                                        }
                                        else
                                        {
                                            cancel = true;
                                        }
                                    }
                                    else 
                                    {
                                        credentials.UID = PolicyContext.GetCurrentUser().Name;
                                        credentials.Passwd = null;
                                    }
                                }
                                if (cancel)
                                {
                                    c.ConnectionStatus = (int)QualityProjectConnectionWindowViewModel.ConnectionStatus.Error;
                                }
                                else
                                {
                                    string password = string.Empty;
                                    if (!string.IsNullOrWhiteSpace(credentials.Passwd))
                                    {
                                        password = RSACryptography.Decrypt(credentials.Passwd);
                                    }

                                    CAKEEngine repo = null;
                                    var db = GarravikConnectionWindow.GetDatabaseFromConnectionSource(
                                            connectionType, 
                                            c.ConnectionString, 
                                            credentials.UID,
                                            password, 
                                            1, 
                                            domain: string.Empty,
                                            server: string.Empty,
                                            ref repo);
                                    if (db != null)
                                    {
                                        if (GarravikConnectionWindow.Connect(connectionType, db, c.ProjectName))
                                        {
                                            var prj = GarravikConnectionWindow.GetProjectFromDatabaseAndProjectParameters(
                                                db, 
                                                c.ProjectInternalCode, 
                                                c.ConnectionString);
                                            if (prj != null)
                                            {
                                                string errMsg = null;
                                                if (GarravikConnectionWindow.OpenProject(prj, db, Window.GetWindow(this), ref errMsg))
                                                {
                                                    c.ConnectionStatus = (int)QualityProjectConnectionWindowViewModel.ConnectionStatus.Success;
                                                    prj.Close();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            c.ConnectionStatus = (int)QualityProjectConnectionWindowViewModel.ConnectionStatus.Error;
                                        }
                                        // Once a database was built, the entry's fate depends only
                                        // on the remember choice and the policy. For example,
                                        // stored credentials with canUserRememberCredentials false
                                        // are removed after the test. If no database was built,
                                        // the earlier value stands, so a stored entry is removed
                                        // as well.
                                        db.Disconnect();
                                        // Once a connection attempt has been made, the credentials
                                        // are kept only if the user is allowed to remember them and
                                        // did not decline to.
                                        shouldClearPassword = rememberDeclined || !this.canUserRememberCredentials;
                                    }
                                }
                                if (shouldClearPassword)
                                {
                                    if (credentials != null)
                                    {
                                        qtyCred.ConnectionCredentials.Remove(credentials);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                c.ConnectionStatus = (int)QualityProjectConnectionWindowViewModel.ConnectionStatus.InternalError;
                            }
                        }
                        // Every row produces a line. Rows that are NotTested or ended with Error
                        // or InternalError all use the TestConnectionsError format.
                        if (c.ConnectionStatus == (int)QualityProjectConnectionWindowViewModel.ConnectionStatus.Success)
                        {
                            connectionsGroup1.AppendLine(
                                string.Format(
                                    QualityProjectConnectionWindowResources.TestConnectionsSuccess,
                                    c.ConnectionName));
                        }
                        else
                        {
                            connectionsGroup1.AppendLine(
                                string.Format(
                                    QualityProjectConnectionWindowResources.TestConnectionsError,
                                    c.ConnectionName));
                        }
                    }
                }
            }
            this.Cursor = null;
            if (connectionsGroup1 != null && connectionsGroup1.Length > 0)
            {
                System.Windows.MessageBox.Show(
                    Window.GetWindow(this),
                    connectionsGroup1.ToString(),
                    WindowExtension.GetCurrentExeTitle(),
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            this.UpdateProjectsInViewModel();
        }

        /// <summary>
        /// The ViewModel's own validation is checked first. ValidateProjects must then return a
        /// blank message, or a ProjectRequiredMsg box appears and the window stays open. On
        /// success, the name and description are copied into the project row and CreationDate is
        /// set to now, even for an existing project. The project's credentials may be cleared
        /// before DialogResult closes the window.
        /// </summary>
        private void DoOkDialog()
        {
            if (this.ViewModel.IsValid())
            {
                bool prjOk = string.IsNullOrWhiteSpace(this.ViewModel.ValidateProjects());
                if (!prjOk)
                {
                    System.Windows.MessageBox.Show(Window.GetWindow(this), QualityProjectConnectionWindowResources.ProjectRequiredMsg, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                if (prjOk)
                {
                    var qtyRow = this.QualityProjectData.QualityProject[0];
                    qtyRow.Name = this.ViewModel.QualityProjectName;
                    qtyRow.Description = this.ViewModel.Description;
                    qtyRow.CreationDate = DateTime.Now;
                    // The credential entry is dropped when the user may not remember credentials,
                    // or when the project had no stored entry at load time. This includes every
                    // new project.
                    if (!canUserRememberCredentials || !allowSaveCredentials)
                    {
                        this.ClearProjectCredentialsCache();
                    }
                    this.DialogResult = true;
                }
            }
        }

        /// <summary>
        /// Closes only after the user confirms discarding changes. The dataset edits are not undone
        /// here, and credentials are cleared by the same rule as on OK.
        /// </summary>
        private void DoCancelDialog()
        {
            if (System.Windows.MessageBox.Show(
                this, 
                QualityProjectConnectionWindowResources.AskDiscartChanges, 
                WindowExtension.GetCurrentExeTitle(), 
                MessageBoxButton.YesNo, 
                MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                if (!canUserRememberCredentials || !allowSaveCredentials)
                {
                    this.ClearProjectCredentialsCache();
                }
                this.DialogResult = false;
            }
               
        }

        /// <summary>
        /// The selection-dependent commands have their CanExecute re-evaluated just before the
        /// context menu appears, so its items match the current grid selection.
        /// </summary>
        private void RequirementRepositoriesContextMenuStrip_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            this.ViewModel.EditActiveBlocksCommand?.RaiseCanExecuteChanged();
            this.ViewModel.EditRMSConnectionCommand?.RaiseCanExecuteChanged();
            this.ViewModel.DeleteRMSConnectionCommand?.RaiseCanExecuteChanged();
            this.ViewModel.DeleteAllRMSConnectionCommand?.RaiseCanExecuteChanged();
            this.ViewModel.MoveUpCommand?.RaiseCanExecuteChanged();
            this.ViewModel.MoveDownCommand?.RaiseCanExecuteChanged();
            this.ViewModel.ActivateDeactivateCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Grid selection changes refresh only the test command's CanExecute. The other commands
        /// are refreshed when the context menu opens.
        /// </summary>
        private void ProjectsGridControl_SelectionChanged(object sender, DevExpress.Xpf.Grid.GridSelectionChangedEventArgs e)
        {
            this.ViewModel.TestConnectionsCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Returns the first row the grid reports, with the current item included, or null when
        /// nothing is selected.
        /// </summary>
        private QualityProjectDataSet.QualityProjectConnectionRow GetSelectedConnection()
        {
            var selections = GetSelectedConnections();
            if (selections == null)
            {
                return null;
            }
            return selections.FirstOrDefault();
        }

        private IEnumerable<QualityProjectDataSet.QualityProjectConnectionRow> GetSelectedConnections()
        {
            return ProjectsGridControl.GetSelectedItemsIncludingCurrenItem<QualityProjectDataSet.QualityProjectConnectionRow>();
        }

        /// <summary>
        /// Removes the whole credential entry of this project from the storage, not just its
        /// passwords. The change stays in memory until SaveCredentials runs.
        /// </summary>
        private void ClearProjectCredentialsCache()
        {
            var cred = this.credentialStorage[this.QualityProjectData.QualityProject[0]];
            if (cred != null)
            { //Clear users for this project
                this.credentialStorage.Projects.Remove(cred);
            }
        }

        /// <summary>
        /// Writes the credential storage. Nothing in this class calls it, so additions and removals
        /// made during the dialog persist only if the owner of the window calls it.
        /// </summary>
        internal void SaveCredentials()
        {
            if (this.credentialStorage != null)
            {
                this.credentialStorage.Save();
            }
        }

        /// <summary>
        /// Returns true when the name already exists, so true signals a clash. The comparison
        /// ignores case and skips deleted rows. When editing, the row with connectionId is also
        /// skipped. For example, with a row "Alpha" of Id 5, "alpha" with no id gives true and
        /// "alpha" with id 5 gives false. A blank name gives false.
        /// </summary>
        private bool ValidateConnectionName(string newConnectionName, int? connectionId = null)
        {
            bool exists = false;
            if (this.QualityProjectData != null)
            {
                if (!string.IsNullOrWhiteSpace(newConnectionName))
                {
                    exists = (from connection in this.QualityProjectData.QualityProjectConnection
                              where
                                connection != null &&
                                connection.RowState != DataRowState.Deleted &&
                                connection.RowState != DataRowState.Detached &&
                                string.Compare(connection.ConnectionName, newConnectionName, true) == 0 &&
                                (!connectionId.HasValue || (connectionId.HasValue && connection.Id != connectionId.Value))
                              select connection).Count() > 0;
                }
            }
            return exists;
        }

        /// <summary>
        /// Rebuilds the collection from its own current rows without re-reading the table, so rows
        /// must already be in Projects to appear. Clearing the old collection raises a reset for
        /// anything still bound to it, and a new collection with the same rows in the same order is
        /// then assigned.
        /// </summary>
        private void UpdateProjectsInViewModel()
        {
            List<QualityProjectDataSet.QualityProjectConnectionRow> projects = null;
            projects = this.ViewModel.Projects.ToList();
            this.ViewModel.Projects.Clear();
            this.ViewModel.Projects = new ObservableCollection<QualityProjectDataSet.QualityProjectConnectionRow>(projects);
        }
    }
}
