using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// This class represents the backing class for the XAML file.
    /// </summary>
    public partial class RmsRepositoryUserControlWPF : global::System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// This method opens a file chooser interactive form that permits to import from an XML file a new set of
        /// RMS Connection. 
        /// </summary>
        public void ImportConnectionsFromFile()
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog
            {
                Filter = global::Garravik.RmsConnectionManager.My.Resources.RmsRepositoryUserControlWPFResources.importRequirementRepositoryOpenFileDialog
            };
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && System.IO.File.Exists(dialog.FileName))
            {
                bool succes = false;
                string errorMessage = null;
                try
                {
                    this.Cursor = null;
                    Cake.Engine.RmsConnections.RmsConnectionsDataTable connectionsTable = new Cake.Engine.RmsConnections.RmsConnectionsDataTable();
                    connectionsTable.ReadXml(dialog.FileName);
                    if (connectionsTable.Rows.Count > 0)
                    {
                        // store connections into database
                        succes = this.rmsConnectionRepository.ImportNewConnections(connectionsTable);
                    }
                }
                catch (System.Xml.XmlException ex)
                {
                    succes = false;
                    errorMessage = global::Garravik.RmsConnectionManager.My.Resources.Resources.IMPORT_CONNECTIONS_XML_FILE_FORMAT_IS_NOT_VALID;
                }
                catch (System.Exception ex)
                {
                    errorMessage = global::Garravik.RmsConnectionManager.My.Resources.Resources.CANNOT_IMPORT_SOME_CONNECTIONS;
                    succes = false;
                }
                finally
                {
                    this.Cursor = null;
                }

                if (succes)
                {
                    this.Refresh();
                    System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), global::Garravik.RmsConnectionManager.My.Resources.Resources.ALL_CONNECTIONS_HAVE_BEEN_IMPORTED_SUCCESSFULLY, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(errorMessage))
                    {
                        errorMessage = global::Garravik.RmsConnectionManager.My.Resources.Resources.CANNOT_IMPORT_SOME_CONNECTIONS;
                    }
                    System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), errorMessage, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                }
            }
        }

        /// <summary>
        /// This methods permits to export Connections into a selected XML file.
        /// </summary>
        public void ExportConnectionsToFile()
        {
            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog
            {
                Filter = global::Garravik.RmsConnectionManager.My.Resources.RmsRepositoryUserControlWPFResources.exportRequirementRepositorySaveFileDialog
            };
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Cake.Engine.RmsConnections.RmsConnectionsRow, int>> selectedConnections = this.GetSelectedConnections();
            if ((selectedConnections != null) && (selectedConnections.Count > 0) && (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK))
            {
                bool succes = false;
                string errorMessage = null;
                try
                {
                    this.Cursor = null;
                    Cake.Engine.RmsConnections.RmsConnectionsDataTable exportConnectionsTable = new Cake.Engine.RmsConnections.RmsConnectionsDataTable();
                    // add connection to exportTable
                    foreach (System.Collections.Generic.KeyValuePair<Cake.Engine.RmsConnections.RmsConnectionsRow, int> selectedConnection in selectedConnections)
                    {
                        Cake.Engine.RMSConnectionParameters exportConnection = selectedConnection.Key.GetRMSConnectionParameters();
                        exportConnectionsTable.AddRmsConnectionsRow(exportConnection.RMSConnectionName, exportConnection.RMSConnectionDescription, (int)exportConnection.DbType, exportConnection.ServerName, exportConnection.ProjectName, exportConnection.ProjectInternalCode, DateTime.Now, exportConnection.RMSConnectionString, 0);
                    }
                    exportConnectionsTable.WriteXml(dialog.FileName);
                    succes = true;
                }
                catch (System.Exception ex)
                {
                    errorMessage = global::Garravik.RmsConnectionManager.My.Resources.Resources.CANNOT_EXPORT_SELECTED_CONNECTIONS;
                }
                finally
                {
                    this.Cursor = null;
                }

                if (succes)
                {
                    System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), global::Garravik.RmsConnectionManager.My.Resources.Resources.CONNECTIONS_HAVE_BEEN_EXPORTED_SUCCESSFULLY, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(errorMessage))
                    {
                        errorMessage = global::Garravik.RmsConnectionManager.My.Resources.Resources.CANNOT_EXPORT_SELECTED_CONNECTIONS;
                    }
                    System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), errorMessage, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                }
            }
        }

        /// <summary>
        /// This methods receives a connection parameter and validate it against a designed validation function delegate.
        /// This method can be used to validate a connection Name.
        /// </summary>
        /// <param name="validationFunction">the valdation function delegate.This function
        /// should take as input parameter a string connection name and an optional ConnectionId if user wants
        /// to validate a name against a specific connection.If user does not wants to validate a name against a 
        /// specific connection, the optional input paramter ConnectionId that should be set to null.In case
        /// of ConnectionId input parameter not null, validation function should test connection name against 
        /// all other connection excepted he one that has ConnectionId.The validation function deleate has to be 
        /// implemented by user to fulfill is business needs.</param>
        internal static bool ValidateName(Func<string, int?, bool> validationFunction, string newConnectionName, int? connectionId)
        {
            if (validationFunction == null)
            {
                throw new ArgumentNullException("validationFunction");
            }
            return !validationFunction(newConnectionName, connectionId);
        }

        private void requirementRepositoriesContextMenuStrip_Opening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            Cake.Engine.RMSConnectionParameters selectedConnection = this.SelectedConnection;
            this.ViewModel.DoorsConditionForScriptsAndConfigLoader = (this.ViewModel.IsDOORSInstalled && selectedConnection != null) && (selectedConnection.DbType == Cake.Engine.RequirementManagementSystem.RMS_DOORS);

            if (this.ViewModel.DoorsConditionForScriptsAndConfigLoader)
            {
                // show export toconfigurator only if one column seleted
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Cake.Engine.RmsConnections.RmsConnectionsRow, int>> selectedConnections = this.GetSelectedConnections();
                if (selectedConnections is object)
                {
                    if (selectedConnections.Count == 1)
                    {
                        this.ViewModel.ExportCSVToConfiguratorLoaderSelectedProjectsToolStripMenuItemEnabled = true;
                    }
                    else
                    {
                        this.ViewModel.ExportCSVToConfiguratorLoaderSelectedProjectsToolStripMenuItemEnabled = false;
                    }
                }
            }

            // show advanced settings only if all rows are Doors. Doors connections can have permissions defined 
            bool selectAdvancedSettings = false;
            if (this.ViewModel.IsDOORSInstalled)
            {
                selectAdvancedSettings = true;
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Cake.Engine.RmsConnections.RmsConnectionsRow, int>> selectedConnections = this.GetSelectedConnections();
                if (selectedConnections is object && selectedConnections.Count > 0)
                {
                    foreach (System.Collections.Generic.KeyValuePair<Cake.Engine.RmsConnections.RmsConnectionsRow, int> connection in selectedConnections)
                    {
                        if (!(connection.Key.ConnectionType == Cake.Engine.RequirementManagementSystem.RMS_DOORS))
                        {
                            selectAdvancedSettings = false;
                            break;
                        }
                    }
                }
            }

            this.ViewModel.ShowAdvancedSettings = selectAdvancedSettings;
        }

        private void RQSAttributesSetNoHistoryNoChangeBarsAndNoDateUpdate()
        {
            if (System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), global::Garravik.RmsConnectionManager.My.Resources.ResourcesScriptRepair.QUESTION_REPAIR_ALL, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
            {
                this.Cursor = null;
                this.Execute_RQSAttributesSetNoHistoryNoChangeBarsAndNoDateUpdate_Script(iterateFromRoot: true);
            }
        }

        private void Execute_RQSAttributesSetNoHistoryNoChangeBarsAndNoDateUpdate_Script(bool iterateFromRoot)
        {
            if (this.SelectedConnection != null)
            {
                if (this.SelectedConnection.DbType == Cake.Engine.RequirementManagementSystem.RMS_DOORS)
                {
                    string doorsUserName = null;
                    string doorsPassword = null;
                    var passwordEncryption = 0;
                    string doorsServer = null;
                    string doorsDatabase = null;
                    string tableHeader = string.Format("{0},{1},{2}", global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.STATUS_LOGCOLUMN, global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.MODULEPATH_COLUMN, global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.INFOERROR_COLUMN);
                    string startModulePath;
                    if (iterateFromRoot)
                    {
                        startModulePath = "/";
                    }
                    else
                    {
                        startModulePath = "/";
                    }

                    // ask credentionals if needed
                    if (this.GetCredentialsEvent is object)
                    {
                        this.GetCredentialsEvent(ref doorsUserName, ref doorsPassword, ref passwordEncryption, ref doorsDatabase, ref doorsServer);
                    }

                    Cake.Engine.CAKEEngine RMSEngine = null;
                    Quarinor.Face.Doors.Database rmsDoorsDatabase = (Quarinor.Face.Doors.Database)GarravikConnectionWindow.GetDatabaseFromConnectionSource(Cake.Engine.RequirementManagementSystem.RMS_DOORS, this.SelectedConnection.RMSConnectionString, doorsUserName, doorsPassword, passwordEncryption, doorsServer, doorsDatabase, ref RMSEngine);
                    List<List<string>> generatedLog = null;
                    bool result = rmsDoorsDatabase.RunUpdateRMSAttributesNoHistoryNoChangeBarNoUpdateDate(startModulePath, doorsUserName, doorsPassword, ref generatedLog);

                    // asure all projects (modules are returned scanning possible sud-projects even if the main project file
                    // is in exclusive mode)
                    if (generatedLog is object)
                    {
                        int typeOfLoading = generatedLog.Count;
                        generatedLog = generatedLog.Where((List<string> x) => x.Count == 4).Select((List<string> x) => x).ToList();
                        int difference = typeOfLoading - generatedLog.Count;
                        if (difference != 0)
                        {
                            for (int i = 1, loopTo = difference; i <= loopTo; i++)
                            {
                                // rqs - module path prj doc attribute value error msg
                                generatedLog.Add(new List<string>() { "nochanges", global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.UNKNOWN_LOCATION, "generic", "false" });
                            }
                        }

                        this.Parse_GeneratedLog(ref generatedLog);
                    }

                    // Error management //
                    if (result && generatedLog is object)
                    {
                        if (this.CheckForResultsError(generatedLog, 3))
                        {
                            System.Collections.Generic.List<System.Collections.Generic.List<string>> modulesWithError = generatedLog.Where((List<string> x) => (string.Compare(x[3].ToLower(), "false")) == 0).Select((List<string> x) => x).ToList();
                            var errorDialog = new ScriptRepairErrorsDialog();
                            errorDialog.Init(tableHeader, generatedLog, modulesWithError, Cake.Utilities.WindowExtension.GetCurrentExeTitle());
                            errorDialog.ShowDialog();
                        }
                        else if (System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), global::Garravik.RmsConnectionManager.My.Resources.ResourcesScriptRepair.SUCCESSFUL_EXECUTION, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
                        {
                            ScriptRepairErrorsDialog.Open_Log_File(ScriptRepairErrorsDialog.Fill_Log_File(tableHeader, generatedLog));
                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), global::Garravik.RmsConnectionManager.My.Resources.ResourcesScriptRepair.GENERIC_ERROR, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                    }
                }
            }

            return;
        }

        private bool CheckForResultsError(System.Collections.Generic.List<System.Collections.Generic.List<string>> generatedLog, int trueFalsePosition)
        {
            foreach (System.Collections.Generic.List<string> singleModule in generatedLog)
            {
                if (singleModule.Count > trueFalsePosition && singleModule[trueFalsePosition].Equals("false"))
                {
                    return true;
                } // has modules with error
            }

            return false; // no module with error
        }

        private void Parse_GeneratedLog(ref System.Collections.Generic.List<System.Collections.Generic.List<string>> generatedLog)
        {
            foreach (System.Collections.Generic.List<string> singleModule in generatedLog)
            {
                string logElement = singleModule[0];
                switch (logElement ?? "")
                {
                    case "nochanges":
                        {
                            singleModule[0] = global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.STATUS_NOCHANGES;
                            break;
                        }

                    case "updated":
                        {
                            singleModule[0] = global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.STATUS_MODIFIED;
                            break;
                        }

                    case "updatedNotComplete":
                        {
                            singleModule[0] = global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.STATUS_MODIFIED_INCOMPLETE;
                            break;
                        }

                    default:
                        {
                            singleModule[0] = string.Empty;
                            break;
                        }
                }

                if (singleModule[2] is object && !string.IsNullOrWhiteSpace(singleModule[2]))
                {
                    string infoErrorForLog = singleModule[2];
                    switch (infoErrorForLog ?? "")
                    {
                        case "alreadyOpen":
                            {
                                singleModule[2] = global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.INFOERROR_ALREADYOPEN;
                                break;
                            }

                        case "generic":
                            {
                                singleModule[2] = global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.INFOERROR_GENERIC;
                                break;
                            }

                        case "permissionsModule":
                            {
                                singleModule[2] = global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.INFOERROR_PERMISSION_MODULE;
                                break;
                            }

                        case "attributeError":
                            {
                                singleModule[2] = global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.INFOERROR_ATTRIBUTE_ERROR;
                                break;
                            }

                        default:
                            {
                                singleModule[2] = string.Empty;
                                break;
                            }
                    }
                }
            }
        }

        public void Refresh()
        {
            // List of available connections
            var connections = this.rmsConnectionRepository.GetConnections();
            this.ViewModel.NewQualityProjectMenuItem_Header = string.Format(Cake.Utilities.StringFormatter.GetInstance(), global::Garravik.RmsConnectionManager.My.Resources.RmsRepositoryUserControlWPFResources.NewQualityProjectMenuItem_Header, GetCurrentExeTitleWithoutStudio());

            try
            {
                if (!(this.qualityProjectRep is null) && this.ViewModel.IsXqsAdmin)
                {
                    this.qualityPrjTable = this.qualityProjectRep.GetQualityProjects();
                    foreach (var qualityProject in this.qualityPrjTable)
                    {
                        connections.AddRmsConnectionsRow(qualityProject.Name, qualityProject.NullableDescription, 0, string.Empty, string.Empty, qualityProject.Id.ToString(), qualityProject.NullableLastUsageDate, string.Empty, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteEntry("An exception occurred during Verification Projects loading from database.", System.Diagnostics.TraceEventType.Error);
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
            }

            // set available repositories connections
            this.ViewModel.AvailableRmsConnections = connections;          

            if (this.ViewModel.AvailableRmsConnections is object && this.ViewModel.AvailableRmsConnections.Count > 0)
            {
                if (string.IsNullOrWhiteSpace(this.ViewModel.ResultSortExpresion))
                {
                    // initialy sort by columns
                    this.ViewModel.ResultSortExpresion = "LastUsageDate DESC";
                    this.ViewModel.AvailableRmsConnectionsCurrentColumn = null;
                    this.ViewModel.AvailableRmsConnectionsCurrentSort = System.Windows.Forms.SortOrder.Descending;
                }
            }
            else // selected connection does not exist any more into grid, reset combobox,uservariables
            {
                this.ViewModel.SelectedConnection = null;
                var RMSConnectionChangedEvent = this.RMSConnectionChangedEvent;
                if (RMSConnectionChangedEvent is object)
                {
                    RMSConnectionChangedEvent(null, null);
                }
            }

            this.availableRequirementRepositoryDataGridView.ClearSorting();

            // force datagridview re-set preferences(datagridview remember lastest selections)

            this.availableRequirementRepositoryDataGridView.UpdateDefaultStyle();

            // force datagridview re-set preferences(datagridview remember lastest selections)
            this.RmsTableView.UpdateDefaultStyle();

            // sort descending
            this.availableRequirementRepositoryDataGridView.SortBy(this.DefaultSort, DevExpress.Data.ColumnSortOrder.Descending, 0);

            this.availableRequirementRepositoryDataGridView_Loaded(null, null);
        }

        public event EventHandler ModuleConfiguratorLoaderNeeded
        {
            add
            {
                EventHandler eventHandler = this.ModuleConfiguratorLoaderNeededEvent;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.ModuleConfiguratorLoaderNeededEvent, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }

            remove
            {
                EventHandler eventHandler = this.ModuleConfiguratorLoaderNeededEvent;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.ModuleConfiguratorLoaderNeededEvent, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        private void ImportCSVToLoadToolStripMenuItem_Click()
        {
            {
                var withBlock = this;
                var ModuleConfiguratorLoaderNeededEvent = withBlock.ModuleConfiguratorLoaderNeededEvent;
                if (ModuleConfiguratorLoaderNeededEvent is object)
                {
                    ModuleConfiguratorLoaderNeededEvent(null, null);
                }
            }
        }

        /// <summary>
        /// create a csv with black info (header info, projects path and projects name)
        /// </summary>
        /// <param name="loadAllProjects"></param>
        private void GenerateCsvFromSelectedConnections(bool loadAllProjects)
        {
            bool cancel = false;
            string templatePath = this.GetFullDestinationPathForCSVTemplate(ref cancel);
            if (!cancel)
            {
                Cake.Utilities.LogV15.GetInstance().WriteEntry("DEBUG: GenerateCsvFromSelectedConnections", System.Diagnostics.TraceEventType.Information);
                Cake.Utilities.LogV15.GetInstance().WriteEntry(string.Format("loadAllProjects: '{0}'", loadAllProjects), System.Diagnostics.TraceEventType.Information);
                Cake.Utilities.LogV15.GetInstance().WriteEntry(string.Format("Destination Path: '{0}'", templatePath), System.Diagnostics.TraceEventType.Information);

                if (!string.IsNullOrWhiteSpace(templatePath))
                {
                    Cake.Utilities.LogV15.GetInstance().WriteEntry("Destination Path: Not Empty", System.Diagnostics.TraceEventType.Information);
                    try
                    {
                        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        string error = null;
                        bool success = this.WriteOnCSV(templatePath, loadAllProjects, ref error);
                        System.Windows.Input.Mouse.OverrideCursor = null;

                        if (!success)
                        {
                            if (string.IsNullOrWhiteSpace(error))
                            {
                                Cake.Utilities.LogV15.GetInstance().WriteEntry("GenerateCsvFromSelectedConnections: Not SUCCESS after WriteOnCSV ", System.Diagnostics.TraceEventType.Information);
                                System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.ERROR_EXPORT_FAILED, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            }
                            else
                            {
                                Cake.Utilities.LogV15.GetInstance().WriteEntry(string.Format("GenerateCsvFromSelectedConnections: Not SUCCESS after WriteOnCSV. Error found: {0} ", error), System.Diagnostics.TraceEventType.Information);
                                System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), error, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Hand);
                            }
                        }
                        else // if success
                        {
                            Cake.Utilities.LogV15.GetInstance().WriteEntry("GenerateCsvFromSelectedConnections: success after WriteOnCSV ", System.Diagnostics.TraceEventType.Information);
                            if (System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.EXCEL_EXPORT_SUCCESS, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.None) == MessageBoxResult.Yes)
                            {
                                try
                                {
                                    if (System.IO.File.Exists(templatePath))
                                    {
                                        Microsoft.VisualBasic.Interaction.Shell("explorer.exe \"" + templatePath + "\"", Microsoft.VisualBasic.AppWinStyle.MinimizedFocus, false, -1);
                                    }
                                    else
                                    {
                                        System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.ERROR_OPEN_FILE, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.ERROR_OPEN_FILE, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                            }
                        }
                    }
                    finally
                    {
                        System.Windows.Input.Mouse.OverrideCursor = null;
                    }
                }
                else
                {
                    Cake.Utilities.LogV15.GetInstance().WriteEntry("Destination Path: Empty!", System.Diagnostics.TraceEventType.Information);
                    System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.ERROR_EXPORT_FAILED, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

        private string GetFullDestinationPathForCSVTemplate(ref bool cancel)
        {
            string fullDestination = string.Empty;
            cancel = false;

            string folderPath = this.ChooseFolder(ref cancel);
            if (!cancel)
            {
                if (folderPath is object)
                {
                    try
                    {
                        // set name final
                        string filename = string.Format("{0}_{1}-{2}{3}{4}.csv", global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.FILENAME_EXPORT_CSV, DateTime.Now.Day.ToString(), DateTime.Now.Hour.ToString(), DateTime.Now.Minute.ToString(), DateTime.Now.Second.ToString());
                        fullDestination = System.IO.Path.Combine(folderPath, filename);
                    }
                    catch (Exception ex)
                    {
                        System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.ERROR_PATH_IS_NULL, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show(System.Windows.Window.GetWindow(this), global::Garravik.RmsConnectionManager.My.ResourcesScriptRepair.ResourcesScriptRepair.ERROR_PATH_IS_NULL, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            return fullDestination;
        }

        public string ChooseFolder(ref bool cancel)
        {
            cancel = false;
            string folderPath = null;
            Cake.Utilities.FolderBrowserDialogEx browser = new Cake.Utilities.FolderBrowserDialogEx();
            var res = browser.ShowDialog();

            if (res == System.Windows.Forms.DialogResult.OK)
                folderPath = browser.SelectedPath;
            else if (res == System.Windows.Forms.DialogResult.Cancel)
                cancel = true;

            return folderPath;
        }
    }
}
