/*
 * Exports DOORS projects from the connections selected in the grid to a CSV file, and keeps one
 * lazily built indexer tied to the current SES server settings and an optional custom ontology.
 * For export, RetrieveAllProjectsFromTheSelectedConnections opens each selected connection through
 * ConnectDoorsDatabaseAndProject and collects database and project pairs.
 * ExportRetrievedProjectsToCsvFile then turns those pairs into rows and writes them with
 * ExportRowsToCSV. The ontology region shares the indexer, engine, retrieval, group and ontology
 * fields. NewConnectionSelected and ResetOntology change the chosen ontology, and
 * GetOrCreateIndexer rebuilds the indexer from it after a reset or a server change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows;
using DevExpress.Xpf.Grid;
using Garravik.RmsConnectionManager.My.Resources;
using Cake.Engine;
using Cake.IConnectionFactory;
using Cake.Utilities;
using Quarinor.Bll;
using Quarinor.Dal;
using Quarinor.Face;
using Quarinor.Face.Doors;
using Quarinor.Licensing;
using Quarinor.Licensing.Server;
using RqsConnectionsDataSet = Quarinor.Licensing.Server.RqsConnectionsDataSet;

namespace Garravik.RmsConnectionManager
{
    public partial class RmsRepositoryUserControlWPF : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Walks the selected connections in order and appends each opened database and project
        /// pair to the caller's list. It stops at the first failed connection, copies that
        /// attempt's message into errorMessage, and keeps the pairs already added. It returns the
        /// result of the last attempt, so it is false when nothing is selected or any connection
        /// fails.
        /// </summary>
        private bool RetrieveAllProjectsFromTheSelectedConnections(List<Tuple<IDatabase, IProject>> projectsToIterate, string user, string password, int validationMode, string domain, string server, ref string errorMessage)
        {
            bool success = false;
            List<KeyValuePair<Cake.Engine.RmsConnections.RmsConnectionsRow, int>> selectedConnections = GetSelectedConnections();
            if (selectedConnections?.Count > 0)
            {
                IDatabase selectedDataBase = null;
                IProject selectedProject = null;
                string outputMessageLocal = null;
                // One-based counter that is used only in the log messages.
                int i = 1;
                foreach (var item in selectedConnections)
                {
                    LogV15.GetInstance().WriteEntry($".Connecting to DOORS ({i})... ", TraceEventType.Information);
                    // The ref outputs are reused on each pass, and ConnectDoorsDatabaseAndProject
                    // reassigns the project whenever it connects, so a pair from an earlier pass
                    // is never added twice.
                    success = ConnectDoorsDatabaseAndProject(item.Key.ConnectionString, item.Key.ConnectionProjectName, item.Key.ConnectionProjectInternalCode, user, password, validationMode, domain, server, Window.GetWindow(this), ref selectedDataBase, ref selectedProject, ref outputMessageLocal);
                    if (!success)
                    {
                        errorMessage = outputMessageLocal;
                        LogV15.GetInstance().WriteEntry($".DOORS ({i}) NOT CONNECTED ! ", TraceEventType.Information);
                        break;
                    }
                    else
                    {
                        LogV15.GetInstance().WriteEntry($".DOORS ({i}) connected successfully ! ", TraceEventType.Information);
                        // A connection can succeed while the project lookup finds nothing. In that
                        // case the connection is skipped silently and success stays true.
                        if (selectedProject != null)
                        {
                            LogV15.GetInstance().WriteEntry($".Adding 1 project from DOORS ({i}) to the list of projects to Export", TraceEventType.Information);
                            projectsToIterate.Add(new Tuple<IDatabase, IProject>(selectedDataBase, selectedProject));
                        }
                    }
                    i += 1;
                }
            }
            else
            {
                LogV15.GetInstance().WriteEntry(".NO DOORS CONNECTIONS TO EXPORT ", TraceEventType.Information);
            }
            return success;
        }

        /// <summary>
        /// Builds the row data for all collected projects and then writes it. It fails with the
        /// "cannot export any module to configure" message when row building fails or yields no
        /// rows. It fails with CANNOT_EXPORT_ANY_MODULE when writing fails. projectsToIterate must
        /// not be null, because its Count is read for logging before anything else.
        /// </summary>
        private bool ExportRetrievedProjectsToCsvFile(string destinationPath, ref string errorMessage, DataBaseManager dbManager, List<Tuple<IDatabase, IProject>> projectsToIterate)
        {
            bool success = false;
            LogV15.GetInstance().WriteEntry($".Exporting to CSV {projectsToIterate.Count} DOORS projects ", TraceEventType.Information);
            // The builder reports its own outcome through the ref flag, which decides whether
            // writing is attempted at all.
            List<List<string>> listOfRowsToRetrieveFromExcelFile = GetProjectInfoToSetMetricsIntoRowFormat_NEW_V15_1_2(dbManager, projectsToIterate, ref success);
            if (success && listOfRowsToRetrieveFromExcelFile?.Count > 0)
            {
                LogV15.GetInstance().WriteEntry($".{projectsToIterate.Count} DOORS projects info created successfully", TraceEventType.Information);
                success = ExportRowsToCSV(listOfRowsToRetrieveFromExcelFile, destinationPath);
                if (success)
                {
                    LogV15.GetInstance().WriteEntry($".{projectsToIterate.Count} DOORS projects info wrote to file successfully !", TraceEventType.Information);
                }
                else
                {
                    LogV15.GetInstance().WriteEntry($".{projectsToIterate.Count} DOORS projects info could not be written to file :( ", TraceEventType.Information);
                    errorMessage = RmsRepositoryUserControlWPFResources.CANNOT_EXPORT_ANY_MODULE;
                }
            }
            else
            {
                errorMessage = RmsRepositoryUserControlWPFResources.SELECTED_PROJECT_CANNOT_EXPORT_ANY_MODULE_TO_CONFIGURE;
                success = false;
            }
            return success;
        }

        /// <summary>
        /// The ids are parsed from their text into bytes, so a value that is non-numeric or outside
        /// 0 to 255 becomes 0. For example, an IndexingConfigurationId of 300 gives idxAux 0. A
        /// factory is created only when the caller passes null, and it is handed back through the
        /// ref argument for reuse.
        /// </summary>
        private static DataBaseManager CreateDbManagerFromRqsParameters(RqsParameters rqsParameters, ref ICakeConnections connectionFactory)
        {
            byte idxAux;
            byte.TryParse(rqsParameters.IndexingConfigurationId.ToString(), out idxAux);
            byte retAux;
            byte.TryParse(rqsParameters.RetrievalConfigurationId.ToString(), out retAux);
            if (connectionFactory == null)
            {
                connectionFactory = rqsParameters.CreateFactoryFromRqsParameters();
            }
            return new DataBaseManager(connectionFactory, idxAux, retAux);
        }

        private static bool IsQualityDbAccesible(ICakeConnections connectionFactory, ref string errorMessage)
        {
            return LicenseChecker.IsQualityDbAccesible(connectionFactory, false, ref errorMessage);
        }

        /// <summary>
        /// Prompts only when the parameters demand it. The dialog is modal and owned by the hosting
        /// window. On OK, the user and password are copied into rqsParameters. On cancel or close,
        /// cancel is set to true. Nothing here ever sets cancel back to false.
        /// </summary>
        private void EnsureNeedsQuarinorClientToAskForQualityDatabaseUserAndPasswordForCurrentDatabase(ref bool cancel, ref RqsParameters rqsParameters)
        {
            if (rqsParameters.NeedsQuarinorClientToAskForQualityDatabaseUserAndPassword)
            {
                LogV15.GetInstance().WriteEntry(".Asking for additional credentials...", TraceEventType.Information);
                OnlyRqsConnectionCredentialsWindow rqsConnectionWin = new OnlyRqsConnectionCredentialsWindow() { Owner = Window.GetWindow(this) };
                rqsConnectionWin.Init(Quarinor.Licensing.Server.Extensions.GetCAKEDBConnectionType(rqsParameters.RqsDbType), null);
                if (rqsConnectionWin.ShowDialog().GetValueOrDefault())
                {
                    rqsParameters.RqsDbUser = rqsConnectionWin.User;
                    rqsParameters.RqsDbPassword = rqsConnectionWin.Password;
                    if (!string.IsNullOrWhiteSpace(rqsParameters.RqsDbPassword))
                    {
                        // A non-blank password read from the dialog is passed through
                        // RSACryptography.Decrypt before it is stored. A blank one is stored as
                        // typed.
                        rqsParameters.RqsDbPassword = RSACryptography.Decrypt(rqsParameters.RqsDbPassword);
                    }
                    LogV15.GetInstance().WriteEntry(".Additional credentials got successfully ", TraceEventType.Information);
                }
                else
                {
                    LogV15.GetInstance().WriteEntry(".Get Additional credentials CANCELLED ", TraceEventType.Information);
                    cancel = true;
                }
            }
        }

        /// <summary>
        /// Reads the parameters for one specific quality database when an id is given, and the
        /// default ones otherwise. The result lands in the ref argument.
        /// </summary>
        private static bool GetRqsParameters(string licenseServer, int licensePort, int? currentQualityDatabaseId, ref RqsParameters rqsParameters)
        {
            bool success = false;
            if (currentQualityDatabaseId.HasValue)
            {
                success = LicenseChecker.GetRqsParametersById(licenseServer, licensePort, ref rqsParameters, currentQualityDatabaseId.Value);
            }
            else
            {
                success = LicenseChecker.GetRqsParameters(licenseServer, licensePort, ref rqsParameters);
            }
            return success;
        }

        /// <summary>
        /// Yields an id only when the connection string describes a connection that does not use
        /// the active quality database and whose CustomQualityDatabase text parses as an int. For
        /// example, "12" gives 12, while "abc" or a blank connection string gives null.
        /// </summary>
        private static int? GetCustomDatabaseId(string connectionString)
        {
            int? databaseId = null;
            if (!string.IsNullOrWhiteSpace(connectionString))
            {
                Database ConnDoors = new Database(connectionString);
                int customDatabaseId;
                if ((!ConnDoors.UseActiveQualityDatabase) && int.TryParse(ConnDoors.CustomQualityDatabase, out customDatabaseId))
                {
                    databaseId = customDatabaseId;
                }
                ConnDoors = null;
            }
            return databaseId;
        }

        /// <summary>
        /// Copies the rows into a DataTable with one column per cell of the first row, named "0",
        /// "1" and so on, then writes it comma-separated. rowsToAdd must be non-empty, and every
        /// row needs at least as many cells as the first. Extra cells beyond that count are
        /// dropped.
        /// </summary>
        private bool ExportRowsToCSV(List<List<string>> rowsToAdd, string destinationPath)
        {

            DataTable dtExcel = new DataTable();

            for (int xColumns = 0; xColumns <= rowsToAdd[0].Count - 1; xColumns += 1)
            {
                dtExcel.Columns.Add(xColumns.ToString(), typeof(object));
            }
            // Success is still false when the check below runs, so the export block always
            // executes.
            bool Success = false;

            foreach (List<string> row in rowsToAdd)
            {
                DataRow drow;
                drow = dtExcel.NewRow();
                for (int xcol = 0; xcol <= rowsToAdd[0].Count - 1; xcol += 1)
                {
                    drow[xcol.ToString()] = row[xcol];
                }
                dtExcel.Rows.Add(drow);
            }
            if (!Success)
            {
                // Every ".xls" in the path is replaced, so "report.xls" becomes "report.csv". A
                // path without that text is used unchanged.
                destinationPath = destinationPath.Replace(".xls", ".csv");
                Success = CSVRepository.ExportInCsvFormat(destinationPath, ',', false, dtExcel);
                // The table is cleared once ExportInCsvFormat has returned.
                dtExcel.Clear();
                dtExcel = null;
            }
            return Success;

        }

        /// <summary>
        /// Runs four steps, each only when the previous one gave a usable result: resolve the
        /// database, connect to the named project, look the project up by internal code, and open
        /// it. Each step is timed with one restarted Stopwatch. The result is false without a
        /// database, Connect's result when the lookup finds nothing, and OpenProject's result
        /// otherwise. outputMessage is not assigned here, and OpenProject's message is kept local.
        /// </summary>
        private static bool ConnectDoorsDatabaseAndProject(string connectionString, string projectName, string projectInternalCode, string userName, string password, int validationMode, string domain, string server, Window window, ref IDatabase selectedDatabase, ref IProject selectedProject, ref string outputMessage)
        {

            // Every call uses the Dng system type, whatever the connection string holds.
            RequirementManagementSystem requirementManagementSystem = RequirementManagementSystem.Dng;
            bool success = false;
            Stopwatch sw = new Stopwatch();
            sw.Start();
            CAKEEngine cakeEngine = null;
            // cakeEngine is filled through ref but not used further in this method.
            selectedDatabase = GarravikConnectionWindow.GetDatabaseFromConnectionSource(requirementManagementSystem, connectionString, userName, password, validationMode, domain, server, ref cakeEngine);
            sw.Stop();
            Quarinor.Face.Extensions.WriteEntryToLogFile($"ConnectionForm.GetDatabaseFromConnectionSource: {sw.Elapsed}");
            if (selectedDatabase != null)
            {
                sw.Restart();
                success = GarravikConnectionWindow.Connect(requirementManagementSystem, selectedDatabase, projectName);
                sw.Stop();
                Quarinor.Face.Extensions.WriteEntryToLogFile($"ConnectionForm.Connect: {sw.Elapsed}");
                if (success)
                {
                    sw.Restart();
                    selectedProject = GarravikConnectionWindow.GetProjectFromDatabaseAndProjectParameters(selectedDatabase, projectInternalCode);
                    sw.Stop();
                    Quarinor.Face.Extensions.WriteEntryToLogFile($"ConnectionForm.GetProjectFromDatabaseAndProjectParameters: {sw.Elapsed}");
                    if (selectedProject != null)
                    {
                        string messageAux = null;
                        sw.Restart();
                        success = GarravikConnectionWindow.OpenProject(selectedProject, selectedDatabase, window, ref messageAux);
                        sw.Stop();
                        Quarinor.Face.Extensions.WriteEntryToLogFile($"ConnectionForm.OpenProject: {sw.Elapsed}");
                    }
                }
            }
            return success;
        }


        /// <summary>
        /// Raises RMSConnectionChanged with null sender and args on any selection change, so
        /// handlers cannot rely on either argument.
        /// </summary>
        private void availableRequirementRepositoryDataGridView_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            RMSConnectionChanged?.Invoke(null, null);
        }

        /// <summary>
        /// When the connection table has rows, it selects the first visible one and then notifies
        /// listeners. It then focuses and scrolls the view and makes the current item match the
        /// selection.
        /// </summary>
        public void availableRequirementRepositoryDataGridView_Loaded(object sender, RoutedEventArgs e)
        {
            if (ViewModel.AvailableRmsConnections != null && ViewModel.AvailableRmsConnections.Rows != null && ViewModel.AvailableRmsConnections.Rows.Count > 0)
            {
                availableRequirementRepositoryDataGridView.UnselectAll();
                availableRequirementRepositoryDataGridView.SelectItem(availableRequirementRepositoryDataGridView.GetRowHandleByVisibleIndex(0));
            }

            RMSConnectionChanged?.Invoke(null, null);

            RmsTableView.Focus();
            RmsTableView.ScrollIntoView(availableRequirementRepositoryDataGridView.GetRowHandleByVisibleIndex(0));
            RmsTableView.UpdateLayout();
            availableRequirementRepositoryDataGridView.CurrentItem = availableRequirementRepositoryDataGridView.SelectedItem;
            // Unhooking itself makes this run once, so a later Loaded event leaves the user's
            // selection alone.
            this.availableRequirementRepositoryDataGridView.Loaded -= availableRequirementRepositoryDataGridView_Loaded;
        }

        /// <summary>
        /// Both outputs are nulled first, so without dbm the caller gets nulls rather than stale
        /// values.
        /// </summary>
        public void GetQualityProjectRowAndConnectionsByQualityProjectId(int qualityProjectId, ref QualityProjectDataSet.QualityProjectRow qualityProjectRow, ref QualityProjectDataSet.QualityProjectConnectionDataTable qualityProjectConnections)
        {
            qualityProjectRow = null;
            qualityProjectConnections = null;
            if (dbm != null)
            {
                qualityProjectRow = dbm.QualityProjectRepository.GetQualityProjectById(qualityProjectId);
                qualityProjectConnections = dbm.QualityProjectRepository.GetConnectionsByQualityProjectId(qualityProjectId);
            }
        }

        /// <summary>
        /// Stamps local time (DateTime.Now) as the last usage. It returns the repository's count of
        /// affected records, or null when dbm is null.
        /// </summary>
        public int? QualityProject_UpdateLastUsage(int qualityProjectId)
        {
            int? recordsAffected = null;
            if (dbm != null)
            {
                recordsAffected = dbm.QualityProjectRepository.UpdateLastUsage(DateTime.Now, qualityProjectId);
            }
            return recordsAffected;
        }

        /// <summary>
        /// Maps the executable title to a resource name for the project. A blank title comes back
        /// as it is.
        /// </summary>
        internal static string GetCurrentExeTitleWithoutStudio()
        {
            string currentTitle = WindowExtension.GetCurrentExeTitle();
            if (!string.IsNullOrWhiteSpace(currentTitle))
            {
                // The "Studio" suffix check is case-sensitive, while the "QUARINOR" check ignores case.
                // Any other title is returned unchanged.
                if (currentTitle.EndsWith("Studio"))
                {
                    currentTitle = QualityProjectConnectionWindowResources.VV_Project_Name;
                }
                else if (string.Compare(currentTitle, "QUARINOR", true) == 0)
                {
                    currentTitle = QualityProjectConnectionWindowResources.Quality_Project_Name;
                }
            }
            return currentTitle;
        }

        #region Ontology

        /// <summary>
        /// Only nulls references and resets the recorded server and port, with no disposal, unlike
        /// DisposeIndexer. The next GetOrCreateIndexer call then behaves as a first call.
        /// </summary>
        private void InitIndexerAndRelatedVariables()
        {
            indexer = null;
            engine = null;
            retrieval = null;
            termGroups = null;
            ruleGroups = null;
            customSpellCheckerDictionaryUri = null;
            currentCustomOntologyId = null;
            currentCustomOntologyName = null;
            lastLicenseServerName = null;
            lastLicenseServerPort = 0;
        }

        /// <summary>
        /// Returns the cached indexer, rebuilding it when the SES server name or port differs from
        /// the values last recorded. The name is compared case-insensitively, so "srv1":5000
        /// against "SRV1":5000 counts as no change, while "srv1":5001 forces a rebuild. On the
        /// first call the values are only recorded, and the indexer is built because it is null.
        /// </summary>
        private global::Cake.Indexer.Indexer GetOrCreateIndexer()
        {
            bool newLicenseServerOrPortConfigured = false;

            // first make sure license parameters have not changed between creations
            string licenseServerExpectedName = null;
            int licenseServerExpectedPort = 0;
            GetIndexerFromSesServer.GetSesServerConfigurationParameters(ref licenseServerExpectedName, ref licenseServerExpectedPort);
            if (!string.IsNullOrWhiteSpace(lastLicenseServerName))
            {
                newLicenseServerOrPortConfigured = ((string.Compare(lastLicenseServerName, licenseServerExpectedName, true) != 0 || lastLicenseServerPort != licenseServerExpectedPort));
                if (newLicenseServerOrPortConfigured)
                {
                    lastLicenseServerName = licenseServerExpectedName;
                    lastLicenseServerPort = licenseServerExpectedPort;
                }
            }
            else
            {
                lastLicenseServerName = licenseServerExpectedName;
                lastLicenseServerPort = licenseServerExpectedPort;
            }


            // new license parameters require new indexer
            if (indexer == null || newLicenseServerOrPortConfigured == true)
            {
                // dispose of the previous one if it exists
                if (newLicenseServerOrPortConfigured && indexer != null)
                {
                    // Disposing also clears currentCustomOntologyId. After a server change, the
                    // branch below therefore takes its null path and builds the new indexer
                    // without the custom ontology.
                    DisposeIndexer();
                }


                // tell SES to create it again based on the new conditions
                if (currentCustomOntologyId.HasValue)
                {
                    // The ontology id is passed as its decimal text, for example 7 becomes "7".
                    GetIndexerFromSesServer.CreateIndexer(checkLicenseFunction, ref indexer, ref engine, ref retrieval, ref termGroups, ref ruleGroups, ref customSpellCheckerDictionaryUri, currentCustomOntologyId.ToString());
                }
                else
                {
                    GetIndexerFromSesServer.CreateIndexer(checkLicenseFunction, ref indexer, ref engine, ref retrieval, ref termGroups, ref ruleGroups, ref customSpellCheckerDictionaryUri, null);
                }
            }
            return indexer;
        }

        /// <summary>
        /// Does nothing when indexer is null, leaving engine and the other fields as they are.
        /// Otherwise it disposes and nulls each non-null part and clears the ontology id, but it
        /// keeps currentCustomOntologyName.
        /// </summary>
        private void DisposeIndexer()
        {
            if (indexer != null)
            {
                indexer.Dispose();
                indexer = null;

                if (engine != null)
                {
                    engine.Dispose(true);
                    engine = null;
                }
                if (retrieval != null)
                {
                    retrieval.Dispose();
                    retrieval = null;
                }
                if (termGroups != null)
                {
                    termGroups.Dispose();
                    termGroups = null;
                }
                if (ruleGroups != null)
                {
                    ruleGroups.Dispose();
                    ruleGroups = null;
                }

                customSpellCheckerDictionaryUri = null;
                currentCustomOntologyId = null;
                indexer = null;
            }
        }

        /// <summary>
        /// Clears the indexer and the custom ontology choice, so the next GetOrCreateIndexer builds
        /// a fresh indexer from the new server settings.
        /// </summary>
        public void LicenseServerChanged()
        {
            ResetOntology();
        }

        /// <summary>
        /// The id and name are cleared here as well, because DisposeIndexer skips everything when
        /// no indexer exists and never clears the name.
        /// </summary>
        private void ResetOntology()
        {
            DisposeIndexer();
            currentCustomOntologyId = null;
            currentCustomOntologyName = null;
        }

        /// <summary>
        /// On cancel, returns (null, null, false) and drops any custom ontology. Otherwise it opens
        /// the quality database selection with NewConnectionSelected as its callback. It returns
        /// the ontology id and name as read after that call, plus the isOpen flag the call
        /// reported.
        /// </summary>
        private Tuple<int?, string, bool> SelectSpecificOntology(bool cancel)
        {
            Tuple<int?, string, bool> valueToReturn;
            if (cancel)
            {
                valueToReturn = new Tuple<int?, string, bool>(null, null, false);
                if (currentCustomOntologyId.HasValue)
                {
                    ResetOntology();
                }
            }
            else
            {
                bool isOpen = false;
                QualityDatabaseConnectionExtensions.SelectQualityDataBase(bannerImage, bannerImage, NewConnectionSelected, WindowExtension.GetActiveWindow(), ref isOpen);
                valueToReturn = new Tuple<int?, string, bool>(currentCustomOntologyId, currentCustomOntologyName, isOpen);
            }
            return valueToReturn;
        }

        /// <summary>
        /// Ignores a null row or a reselection of the current id. GetValueOrDefault(-1) lets any
        /// row win when no ontology is set. For example, with none set, row 7 resets and stores 7.
        /// With 7 set, row 7 changes nothing. The reset forces the next indexer build to use the
        /// new ontology.
        /// </summary>
        private void NewConnectionSelected(RqsConnectionsDataSet.RqsConnectionsRow selectedRow)
        {
            if (selectedRow != null && currentCustomOntologyId.GetValueOrDefault(-1) != selectedRow.Id)
            {
                ResetOntology();
                currentCustomOntologyId = selectedRow.Id;
                currentCustomOntologyName = GetDatabaseNameById(selectedRow.Id);
            }
        }

        /// <summary>
        /// Looks the name up through the SES server settings. When the lookup fails it falls back
        /// to the id's text, so 42 gives "42".
        /// </summary>
        private static string GetDatabaseNameById(int databaseId)
        {

            string defaultQualiytDatabaseName = databaseId.ToString();
            string licenseServerName = null;
            int licenseServerPort = 0;
            GetIndexerFromSesServer.GetSesServerConfigurationParameters(ref licenseServerName, ref licenseServerPort);
            RqsParameters rqsParameters = null;
            if (LicenseChecker.GetRqsParametersById(licenseServerName, licenseServerPort, ref rqsParameters, databaseId))
            {
                defaultQualiytDatabaseName = rqsParameters.RqsDbConnectionName;
            }
            return defaultQualiytDatabaseName;
        }
        #endregion

        /// <summary>
        /// Holds AvailableRmsConnections, which the Loaded handler checks before selecting the
        /// first row.
        /// </summary>
        internal virtual RmsRepositoryUserControlWPFViewModel ViewModel { get; set; }

    }
}
