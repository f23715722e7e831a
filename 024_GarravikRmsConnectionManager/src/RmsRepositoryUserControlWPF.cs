/*
 * Adds edit, delete, delete-all and duplicate actions to a WPF control that lists
 * requirement-management connections. EditSelectedConnection turns the selected row into
 * connection parameters and picks a dialog by connection type. Verification rows go to
 * EditQualityProject, which shows a quality-project window and writes its DataSet changes back in
 * a fixed order: project row, connections, modules, then stored credentials. The delete methods
 * ask for confirmation, AND together the result of each repository call, and call Refresh only
 * when every step succeeded. All actions share the class's repository, credential-storage and
 * view-model fields.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using Garravik.RmsConnectionManager;
using Quarinor.Bll;
using Cake.RepositoryConnectionManager;

namespace Garravik.RmsConnectionManager {
    public partial class RmsRepositoryUserControlWPF : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {

        /// <summary>
        /// Edits the single selected connection and refreshes the list on success. The helper it
        /// calls reports the user backing out through the cancel flag, which decides between a
        /// silent exit, a refresh and a warning.
        /// </summary>
        public void EditSelectedConnection() {
            System.Nullable<System.Collections.Generic.KeyValuePair<Cake.Engine.RmsConnections.RmsConnectionsRow, int>> selectedConnection = GetSelectedConnection();
            bool editSucceded = false;
            if (selectedConnection.HasValue) {
                // Stays false unless the helper sets it, so an exception thrown before the dialog
                // answers still ends in the warning below rather than a silent exit.
                bool cancel = false;
                try {
                    // The finally block sets Cursor back to null, so the wait cursor is cleared
                    // even when the dialog or the save throws.
                    this.Cursor = System.Windows.Input.Cursors.Wait;
                    Cake.Engine.RMSConnectionParameters editingConnection = selectedConnection.Value.Key.GetRMSConnectionParameters();
                    // Verification connections use the quality-project path. Every other type goes
                    // through EditConnection with a dialog chosen here: the four ReqIF/Reqtify
                    // kinds share FileConnectionWindow, and unlisted types fall back to the same
                    // dialog as RequirementsSuite.
                    switch (selectedConnection.Value.Key.ConnectionType) {
                        case Cake.Engine.RequirementManagementSystem.Verification: {
                                editSucceded = EditQualityProject(editingConnection, ref cancel);
                                break;
                            }

                        case Cake.Engine.RequirementManagementSystem.Doors: {
                                editSucceded = EditConnection<DoorsConnectionDialog>(editingConnection, selectedConnection.Value.Key.ConnectionType, ref cancel);
                                break;
                            }

                        case Cake.Engine.RequirementManagementSystem.ReqIF: {
                                editSucceded = EditConnection<FileConnectionWindow>(editingConnection, selectedConnection.Value.Key.ConnectionType, ref cancel);
                                break;
                            }

                        case Cake.Engine.RequirementManagementSystem.ReqIFExchange: {
                                editSucceded = EditConnection<FileConnectionWindow>(editingConnection, selectedConnection.Value.Key.ConnectionType, ref cancel);
                                break;
                            }

                        case Cake.Engine.RequirementManagementSystem.ReqIFSysML: {
                                editSucceded = EditConnection<FileConnectionWindow>(editingConnection, selectedConnection.Value.Key.ConnectionType, ref cancel);
                                break;
                            }

                        case Cake.Engine.RequirementManagementSystem.Reqtify: {
                                editSucceded = EditConnection<FileConnectionWindow>(editingConnection, selectedConnection.Value.Key.ConnectionType, ref cancel);
                                break;
                            }

                        case Cake.Engine.RequirementManagementSystem.RequirementsSuite: {
                                editSucceded = EditConnection<TalrariaRequirementsConnectionDialog>(editingConnection, selectedConnection.Value.Key.ConnectionType, ref cancel);
                                break;
                            }

                        case Cake.Engine.RequirementManagementSystem.Integrity: {
                                editSucceded = EditConnection<IntegrityConnectionDialog>(editingConnection, selectedConnection.Value.Key.ConnectionType, ref cancel);
                                break;
                            }

                        case Cake.Engine.RequirementManagementSystem.OSLC: {
                                editSucceded = EditConnection<OSLCConnectionDialog>(editingConnection, selectedConnection.Value.Key.ConnectionType, ref cancel);
                                break;
                            }

                        case Cake.Engine.RequirementManagementSystem.Kermeta: {
                                editSucceded = EditConnection<Cake.RepositoryConnectionManager.OslcKmConnectionWindow>(editingConnection, selectedConnection.Value.Key.ConnectionType, ref cancel);
                                break;
                            }

                        case Cake.Engine.RequirementManagementSystem.Dng: {
                                editSucceded = EditConnection<DngConnectionWindow>(editingConnection, selectedConnection.Value.Key.ConnectionType, ref cancel);
                                break;
                            }

                        default: {
                                editSucceded = EditConnection<TalrariaRequirementsConnectionDialog>(editingConnection, selectedConnection.Value.Key.ConnectionType, ref cancel);
                                break;
                            }
                    }
                }
                catch (System.Exception ex) {
                    // The exception is only logged and counted as a failed edit; the user sees the
                    // generic cannot-edit message below.
                    Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                    editSucceded = false;
                }
                finally {
                    this.Cursor = null;
                }
                // A cancelled dialog skips both the refresh and the warning, so closing the window
                // changes nothing on screen.
                if (!cancel) {
                    if (editSucceded) {
                        Refresh();
                    }
                    else {
                        System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), Garravik.RmsConnectionManager.My.Resources.Resources.CANNOT_EDIT_CONNECTION, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
            else {
                // Nothing selected: the shared "at least one connection" format string is filled
                // with the UPDATED word.
                System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), System.String.Format(Garravik.RmsConnectionManager.My.Resources.Resources.AT_LEAST_A_CONNECTION_MUST_BE_SELECTED_FORMAT, Garravik.RmsConnectionManager.My.Resources.Resources.UPDATED), Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Builds a connection dialog of the requested type through its parameterless constructor
        /// and initialises it. Kermeta goes through InitForOslcKm, which takes the OSLC KM
        /// arguments (ontology selector, indexer factory, GetDatabaseNameById) but none of
        /// projectInternalCode, projectName, userName, password, validationSystem, server, domain
        /// or icon. Every other type gets the full Init call. The returned dialog has not been
        /// shown yet.
        /// </summary>
        internal static RmsConnectionDialogType GetEditConnectionDlg<RmsConnectionDialogType>(bool isQualityProject, Cake.Engine.RequirementManagementSystem rms, System.Nullable<int> connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, int validationSystem, string server, string domain, System.Func<string, System.Nullable<int>, bool> nameValidationFunction, System.Func<Cake.Indexer.Indexer> getOrCreateIndexerFunction, System.Func<bool, Tuple<int?, string, bool>> selectSpecificOntologyFunction, BitmapImage bannerBackgroundImage = default(BitmapImage), BitmapImage bannerLogo = default(BitmapImage), BitmapImage icon = default(BitmapImage)) where RmsConnectionDialogType : Cake.RepositoryConnectionManager.IRmsConnectionDialog, new()
        {
            RmsConnectionDialogType rmsConnectionWindow = new RmsConnectionDialogType();
            if (rmsConnectionWindow != null) {
                if (rms == Cake.Engine.RequirementManagementSystem.Kermeta) {
                    rmsConnectionWindow.InitForOslcKm(connectionId, connectionName, connectionDescription, rmsConnectionString, isQualityProject, nameValidationFunction, getOrCreateIndexerFunction, !isQualityProject, selectSpecificOntologyFunction, GetDatabaseNameById, bannerLogo, bannerBackgroundImage, null, true);
                }
                else {
                    rmsConnectionWindow.Init(nameValidationFunction, rms, connectionId, connectionName, connectionDescription, rmsConnectionString, projectInternalCode, projectName, userName, password, validationSystem, server, domain, false, bannerBackgroundImage, bannerLogo, icon, true);
                }
            }
            return rmsConnectionWindow;
        }

        /// <summary>
        /// Shows the quality-project window for the edited connection and saves what the user
        /// changed. Returns the dialog outcome and sets cancel when the user backed out or the code
        /// is unusable. ProjectInternalCode must parse as an int, for example "42" gives project
        /// 42.
        /// </summary>
        private bool EditQualityProject(Cake.Engine.RMSConnectionParameters editingConnection, ref bool cancel) {
            // Tracks success; it becomes the dialog result and is turned false when the project
            // row update fails, which skips all the connection and module saves.
            System.Nullable<bool> dlgShow = false;
            Garravik.RmsConnectionManager.QualityProjectConnectionWindow editWindow = new Garravik.RmsConnectionManager.QualityProjectConnectionWindow();
            int qpInternalCode;
            if (int.TryParse(editingConnection.ProjectInternalCode, out qpInternalCode)) {
                editWindow.Init(dbm, qpInternalCode, CredentialStorage, canRememberRmsPasswords, checkLicenseFunction, GetOrCreateIndexer, bannerImage, bannerLogo, icon);
                editWindow.Owner = System.Windows.Window.GetWindow(this);
                dlgShow = editWindow.ShowDialog();
                // ShowDialog returns null or false when the window closes without OK;
                // GetValueOrDefault maps both to cancel = true.
                cancel = !dlgShow.GetValueOrDefault();
                // Saving needs qualityProjectRep. When it is null, nothing is written, yet the
                // method still returns true, so the caller refreshes.
                if (!cancel && qualityProjectRep != null) {
                    // The window's DataSet holds the edited project as the first row of
                    // QualityProject.
                    Quarinor.Dal.QualityProjectDataSet.QualityProjectRow mainQualityProject = editWindow.QualityProjectData.QualityProject[0];
                    if (mainQualityProject.RowState == System.Data.DataRowState.Modified) {
                        // A negative row count from Update marks the save as failed. An unmodified
                        // project row leaves dlgShow as the dialog result, so saving continues.
                        if (qualityProjectRep.Update(mainQualityProject.Name, mainQualityProject.NullableDescription, mainQualityProject.Id) < 0) {
                            dlgShow = false;
                        }
                    }
                    if (dlgShow.GetValueOrDefault()) {
                        Quarinor.Dal.QualityProjectDataSet.QualityProjectConnectionDataTable connections = editWindow.QualityProjectData.QualityProjectConnection;
                        if (connections != null) {
                            // Manage connections to be removed
                            Quarinor.Dal.QualityProjectDataSet.QualityProjectConnectionDataTable deleted = ((Quarinor.Dal.QualityProjectDataSet.QualityProjectConnectionDataTable)(connections.GetChanges(System.Data.DataRowState.Deleted)));
                            if (deleted != null && deleted.Count > 0) {
                                foreach (Quarinor.Dal.QualityProjectDataSet.QualityProjectConnectionRow conn in deleted) {
                                    dbm.QualityProjectRepository.DeleteConnection(System.Convert.ToInt32(conn[0, System.Data.DataRowVersion.Original]));
                                }
                            }
                            // Manage modified connections
                            Quarinor.Dal.QualityProjectDataSet.QualityProjectConnectionDataTable modified = ((Quarinor.Dal.QualityProjectDataSet.QualityProjectConnectionDataTable)(connections.GetChanges(System.Data.DataRowState.Modified)));
                            if (modified != null && modified.Count > 0) {
                                foreach (Quarinor.Dal.QualityProjectDataSet.QualityProjectConnectionRow conn in modified) {
                                    dbm.QualityProjectRepository.UpdateConnection(conn.NullableProjectId, conn.ConnectionName, conn.NullableConnectionDescription, conn.ConnectionType, conn.Server, conn.ProjectName, conn.ProjectInternalCode, conn.ConnectionString, conn.UseAD, conn.IsEnabled, conn.NullableUIOrder, conn.Id);

                                    // Only when the edited item is a Verification project: each
                                    // modified Kermeta connection also gets its OSLC KM
                                    // configuration inserted when none exists for that connection
                                    // id, or updated with the transformation schema and
                                    // advanced-parsing values.
                                    if (editingConnection.DbType == Cake.Engine.RequirementManagementSystem.Verification && conn.ConnectionType == (int)Cake.Engine.RequirementManagementSystem.Kermeta) {
                                        int insertOslcKmConfigNumberOfRowsAffected = 0;
                                        if (dbm.LibrariesRepository.GetConfigurationByQPConnectionId(conn.Id) == null) {
                                            InsertOslcKmConfigurationForQPIfNeeded(dbm, conn, conn.Id, ref insertOslcKmConfigNumberOfRowsAffected, null);
                                        }
                                        else {
                                            dbm.LibrariesRepository.UpdateConfigurationByQPConnectionId(conn.Id, conn.NullableConfig_TransformationSchema, conn.NullableConfig_AdvancedParsing, null);
                                        }
                                    }
                                }
                            }
                            // Manage new connections
                            System.Nullable<int> insertedConnectionId;
                            // New rows are taken from the live table, not from a GetChanges copy,
                            // so the ids written below land in the window's own DataSet.
                            System.Collections.Generic.IEnumerable<Quarinor.Dal.QualityProjectDataSet.QualityProjectConnectionRow> newQualityPrjConnections = (System.Linq.Enumerable.Where(connections, (c) => c.RowState == System.Data.DataRowState.Added)).Select((c) => c);
                            if (newQualityPrjConnections != null && newQualityPrjConnections.Count() > 0) {
                                foreach (Quarinor.Dal.QualityProjectDataSet.QualityProjectConnectionRow newConn in newQualityPrjConnections) {
                                    insertedConnectionId = null;
                                    // The returned id is the database key of the new connection. A
                                    // null result leaves the row and its modules unlinked, and the
                                    // OSLC KM step is skipped.
                                    insertedConnectionId = dbm.QualityProjectRepository.InsertConnection(mainQualityProject.Id, newConn.NullableProjectId, newConn.ConnectionName, newConn.NullableConnectionDescription, newConn.ConnectionType, newConn.Server, newConn.ProjectName, newConn.ProjectInternalCode, newConn.ConnectionString, newConn.UseAD, newConn.IsEnabled, newConn.NullableUIOrder, null);
                                    if (insertedConnectionId.HasValue) {
                                        Quarinor.Dal.QualityProjectDataSet.QualityProjectModuleRow[] modules = newConn.GetQualityProjectModuleRows();
                                        for(int i = 0; i < modules.Length; i++) {
                                            // Child module rows are pointed at the database id,
                                            // and the connection row then takes the same id. The
                                            // module inserts below read
                                            // QualityProjectConnectionRow.Id, so they resolve to
                                            // the persisted connection, for example a temporary id
                                            // of -1 replaced by 57.
                                            modules[i].ConnectionId = insertedConnectionId.Value;
                                        }
                                        newConn.Id = insertedConnectionId.Value;

                                        int insertOslcKmConfigNumberOfRowsAffected = 0;
                                        // Runs for every inserted connection; the called method
                                        // decides from the row whether an OSLC KM configuration is
                                        // needed.
                                        InsertOslcKmConfigurationForQPIfNeeded(qualityProjectRep.DatabaseManager, newConn, insertedConnectionId, ref insertOslcKmConfigNumberOfRowsAffected, null);
                                    }
                                }
                            }
                            // Manage Modules
                            Quarinor.Dal.QualityProjectDataSet.QualityProjectModuleDataTable moduleTable = editWindow.QualityProjectData.QualityProjectModule;
                            // Modules are handled after connections because new modules need the
                            // connection ids assigned above.
                            if (moduleTable != null) {
                                // Manage modules to be removed
                                Quarinor.Dal.QualityProjectDataSet.QualityProjectModuleDataTable deletedModules = ((Quarinor.Dal.QualityProjectDataSet.QualityProjectModuleDataTable)(moduleTable.GetChanges(System.Data.DataRowState.Deleted)));
                                if (deletedModules != null && deletedModules.Count > 0) {
                                    foreach (Quarinor.Dal.QualityProjectDataSet.QualityProjectModuleRow modl in deletedModules) {
                                        // Same as deleted connections: the id comes from column
                                        // 0's Original version, because deleted rows expose no
                                        // Current values.
                                        dbm.QualityProjectRepository.DeleteModule(System.Convert.ToInt32(modl[0, System.Data.DataRowVersion.Original]));
                                    }
                                }
                                // Manage modified modules
                                Quarinor.Dal.QualityProjectDataSet.QualityProjectModuleDataTable modifiedModules = ((Quarinor.Dal.QualityProjectDataSet.QualityProjectModuleDataTable)(moduleTable.GetChanges(System.Data.DataRowState.Modified)));
                                if (modifiedModules != null && modifiedModules.Count > 0) {
                                    foreach (Quarinor.Dal.QualityProjectDataSet.QualityProjectModuleRow modl in modifiedModules) {
                                        dbm.QualityProjectRepository.UpdateModule(modl.NullableBlockId, modl.BlockName, modl.BlockInternalCode, modl.IsEnabled, modl.Id);
                                    }
                                }
                                // Manage new modules
                                System.Nullable<int> insertedId;
                                System.Collections.Generic.IEnumerable<Quarinor.Dal.QualityProjectDataSet.QualityProjectModuleRow> newQualityPrjModules = (System.Linq.Enumerable.Where(moduleTable, (m) => m.RowState == System.Data.DataRowState.Added)).Select((m) => m);
                                if (newQualityPrjModules != null && newQualityPrjModules.Count() > 0) {
                                    // Each added module is inserted under its parent connection
                                    // row's Id, which for a new connection is the database id set
                                    // earlier.
                                    foreach (Quarinor.Dal.QualityProjectDataSet.QualityProjectModuleRow newMdl in newQualityPrjModules) {
                                        insertedId = null;
                                        insertedId = dbm.QualityProjectRepository.InsertModule(newMdl.QualityProjectConnectionRow.Id, newMdl.NullableBlockId, newMdl.BlockName, newMdl.BlockInternalCode, newMdl.IsEnabled, null);
                                    }
                                }
                            }

                            // Looks up the stored credentials for the edited project. Entries
                            // whose connection row is Deleted or Detached belong to removed
                            // connections and are dropped before saving.
                            QualityProjectCredentials credentials = CredentialStorage[mainQualityProject];
                            if (credentials != null) {
                                System.Collections.Generic.List<QualityProjectConnectionCredentials> itemsToDelete = new System.Collections.Generic.List<QualityProjectConnectionCredentials>();
                                // Only deleted 
                                System.Collections.Generic.IEnumerable<QualityProjectConnectionCredentials> elementsToAdd = credentials.ConnectionCredentials.Where((creds) =>
                                    creds.Connection != null
                                    && (
                                        creds.Connection.RowState == System.Data.DataRowState.Deleted
                                        || creds.Connection.RowState == System.Data.DataRowState.Detached
                                    )
                                ).Select((creds) => creds);
                                // ToList collects the matches before any Remove, so no entry is
                                // removed while the Where query is still walking
                                // ConnectionCredentials.
                                System.Collections.Generic.List<QualityProjectConnectionCredentials> connectionCredentialsToDelete = (elementsToAdd.Select((creds) => creds)).ToList();
                                itemsToDelete.AddRange(connectionCredentialsToDelete);
                                if (itemsToDelete != null && itemsToDelete.Count > 0) {
                                    // Walks the separate list from the end. Each match is removed
                                    // from ConnectionCredentials by reference.
                                    for (int i = itemsToDelete.Count - 1; i >= 0; i--) {
                                        QualityProjectConnectionCredentials toDelete = (itemsToDelete.ElementAt(i));
                                        credentials.ConnectionCredentials.Remove(toDelete);
                                    }
                                }
                            }

                            // Saves even when no credentials exist for the project, as long as the
                            // connection table was present.
                            CredentialStorage.Save();
                        }
                    }
                }
                // Reached whether or not the saves above succeeded, so every parsable code returns
                // true. A failed save reaches the caller only as a thrown exception, and cancel
                // alone decides between a refresh and nothing.
                dlgShow = true;
            }
            else {
                // An unparsable project code counts as a cancel, so the caller neither refreshes
                // nor warns.
                cancel = true;
                dlgShow = true;
            }
            return dlgShow.Value;
        }


        /// <summary>
        /// Deletes every selected connection after one Yes/No question that defaults to No. One
        /// false result keeps the overall flag false, but the loop goes on with the remaining rows.
        /// For example, three selected rows with one Verification row by a non-admin: the other two
        /// are still deleted, the cannot-delete message is shown, and the list is not refreshed.
        /// </summary>
        public void DeleteSelectedConnection() {
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Cake.Engine.RmsConnections.RmsConnectionsRow, int>> selectedConnections = GetSelectedConnections();

            if (selectedConnections != null && selectedConnections.Count > 0) {
                if (System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), Garravik.RmsConnectionManager.My.Resources.Resources.DELETE_CONNECTIONS_QUESTION, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes) {
                    bool deleted = true;
                    try {
                        bool deleteResult = false;
                        int qualityProjectId = 0;
                        foreach (System.Collections.Generic.KeyValuePair<Cake.Engine.RmsConnections.RmsConnectionsRow, int> selectedConnection in selectedConnections) {
                            // Verification rows stand for quality projects and are removed through
                            // the quality-project repository, using ConnectionProjectInternalCode
                            // as the project id.
                            if (selectedConnection.Key.ConnectionType == Cake.Engine.RequirementManagementSystem.Verification) {
                                if (ViewModel.IsXqsAdmin) {
                                    if (int.TryParse(selectedConnection.Key.ConnectionProjectInternalCode, out qualityProjectId)) {
                                        deleteResult = qualityProjectRep.DeleteQualityProjectById(qualityProjectId);
                                        deleted &= deleteResult;
                                    }
                                    else {
                                        // An unparsable id is only logged and leaves the flag
                                        // unchanged, so that row counts as a success.
                                        Cake.Utilities.LogV15.GetInstance().WriteEntry("Cannot delete Verification Project due to an invalid id: " + selectedConnection.Key.ConnectionProjectInternalCode);
                                    }
                                }
                                else {
                                    // Non-admins cannot remove quality projects. The whole
                                    // operation is reported as failed while other rows are still
                                    // deleted.
                                    deleted = false;
                                }
                            }
                            else {
                                deleted &= rmsConnectionRepository.DeleteConnectionById(selectedConnection.Key.Id);
                            }
                        }
                    }
                    catch (System.Exception ex) {
                        // An exception ends the loop early. Rows deleted before it stay deleted,
                        // and the failure message is shown.
                        Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                        deleted = false;
                    }
                    if (deleted) {
                        Refresh();
                        System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), Garravik.RmsConnectionManager.My.Resources.Resources.CONNECTIONS_DELETED_SUCCESSFULLY, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else {
                        System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), Garravik.RmsConnectionManager.My.Resources.Resources.CANNOT_DELETE_CONNECTIONS, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
            else {
                System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), System.String.Format(Garravik.RmsConnectionManager.My.Resources.Resources.AT_LEAST_A_CONNECTION_MUST_BE_SELECTED_FORMAT, Garravik.RmsConnectionManager.My.Resources.Resources.DELETED), Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Clears every connection after two separate Yes/No confirmations, both defaulting to No.
        /// Admins with a loaded project table first delete each quality project. Any failure there
        /// skips the bulk connection delete.
        /// </summary>
        public void DeleteAllConnection() {
            if (System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), Garravik.RmsConnectionManager.My.Resources.Resources.DELETE_ALL_CONNECTIONS_QUESTION, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes) {
                if (System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), Garravik.RmsConnectionManager.My.Resources.Resources.DELETE_ALL_CONNECTIONS_QUESTION_CONFIRMATION, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes) {
                    bool deleted = true;
                    try {
                        if (ViewModel.IsXqsAdmin && qualityPrjTable != null) {
                            foreach (Quarinor.Dal.QualityProjectDataSet.QualityProjectRow qupRow in qualityPrjTable) {
                                deleted &= qualityProjectRep.DeleteQualityProjectById(qupRow.Id);
                            }
                        }
                        else {
                            // Non-admins and a null project table go straight to deleting all
                            // connections, leaving quality projects untouched.
                            deleted = true;
                        }
                        if (deleted) {
                            // Overwrites the flag with the bulk delete result, so success here
                            // means both steps succeeded.
                            deleted = rmsConnectionRepository.DeleteAllConnections();
                        }
                    }
                    catch (System.Exception ex) {
                        Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                        deleted = false;
                    }
                    if (deleted) {
                        Refresh();
                        System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), Garravik.RmsConnectionManager.My.Resources.Resources.ALL_CONNECTIONS_HAVE_BEEN_DELETED_SUCCESSFULLY, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else {
                        System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), Garravik.RmsConnectionManager.My.Resources.Resources.CANNOT_DELETE_CONNECTIONS, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the selected connection through the repository's import and refreshes on success.
        /// Unlike edit and delete, it shows nothing when no row is selected.
        /// </summary>
        public void DuplicateSelectedConnection() {
            System.Nullable<System.Collections.Generic.KeyValuePair<Cake.Engine.RmsConnections.RmsConnectionsRow, int>> selectedConnection = GetSelectedConnection();
            bool imported = false;
            if (selectedConnection.HasValue) {
                try {
                    // The selected row itself is handed to ImportNewConnection as the source of
                    // the copy.
                    imported = rmsConnectionRepository.ImportNewConnection(selectedConnection.Value.Key);
                }
                catch (System.Exception ex) {
                    Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                    // Import exceptions are logged and shown to the user as the generic cannot-add
                    // message.
                    imported = false;
                }
                if (!imported) {
                    System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), Garravik.RmsConnectionManager.My.Resources.Resources.CANNOT_ADD_RMS_CONNECTION, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                }
                else {
                    Refresh();
                }
            }
        }
    }
}
