/*
 * Polls a service for newer library updates on a background worker, restarted every minute by a
 * dispatcher timer, and shows the result on the update button and a blinking indicator image. The
 * worker writes three shared fields (existsNewUpdate, resultNewerVersion, lastUptdatelocaltime)
 * and the completion handler reads them on the UI thread. The file also unpacks a compressed
 * library file into a separate SQLite-backed engine, and registers or updates the user's quality
 * checker on the server. It also fetches processed quality revisions, merges their terms by id
 * and, once the user confirms, writes each term's revised flag to the local term before deleting
 * the revisions on the server.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Newtonsoft.Json;
using SRL;
using Artifact = SRL.Artifact;
using Fluent;
using Cake.ConnectionFactory.Enums;
using Cake.Engine;
using Cake.Utilities;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.BLL.ImolaServiceReference;
using Cake.DomainReuser.IMOLAValidations;
using Cake.DomainReuser.IMOLAValidations.PendingRevisions;
using Cake.DomainReuser.IMOLAValidations.ValidatedTerms;
using Cake.DomainReuser.Domain.Terminology.DevExpressV18;
using Cake.DomainReuser.Properties;
using KnowledgeManager.PL.MultiLanguage;

namespace Cake.DomainReuser
{
    /// <summary>
    /// Interaction logic for FluentRibbonKnowledgeMANAGERMenu.xaml
    /// </summary>    
    public partial class FluentRibbonKnowledgeMANAGERMenu : RibbonWindow
    {
        /// <summary>
        /// Starts the first check at once, then starts a dispatcher timer that asks for a new check
        /// every minute. A started DispatcherTimer is held by its dispatcher, so the local variable
        /// going out of scope does not stop the ticks.
        /// </summary>
        private void CheckNewVersion()
        {
            // The worker is created and its handlers subscribed only while the field is null, so a
            // second call does not attach the handlers twice.
            if (this.backGroundWrkrCheckNewVersion == null)
            {
                this.backGroundWrkrCheckNewVersion = new BackgroundWorker();
                this.backGroundWrkrCheckNewVersion.DoWork += new DoWorkEventHandler(BackGroundWrkrCheckNewVersion_DoWork);
                this.backGroundWrkrCheckNewVersion.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackGroundWrkrCheckNewVersion_RunWorkerCompleted);
                this.backGroundWrkrCheckNewVersion.RunWorkerAsync();
            }
            DispatcherTimer timer = new DispatcherTimer();
            // TimeSpan(0, 1, 0) is 0 hours, 1 minute and 0 seconds.
            timer.Interval = new TimeSpan(0, 1, 0);
            timer.Tick += (s, a) =>
            {
                TriggerCheckNewVersionWorker();
            };
            timer.Start();
        }

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException while the worker is still running, so a
        /// check that takes longer than a minute makes the next tick do nothing. The worker must
        /// already exist; CheckNewVersion creates it before the timer is started.
        /// </summary>
        private void TriggerCheckNewVersionWorker()
        {
            if (!this.backGroundWrkrCheckNewVersion.IsBusy)
                this.backGroundWrkrCheckNewVersion.RunWorkerAsync();
        }

        /// <summary>
        /// BackgroundWorker raises this on the context that started it, here the UI thread, so
        /// controls can be touched directly. e.Error is not read; only the fields left by DoWork
        /// decide what is shown.
        /// </summary>
        void BackGroundWrkrCheckNewVersion_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnTimeCheckMethod();
        }

        /// <summary>
        /// Has three outcomes. With an update and its details, the button is enabled, the image is
        /// shown and blinks, and the image carries the tooltip. With no update but details present,
        /// the image is hidden and the button carries the tooltip. With no details at all, the
        /// button shows the no-update text. If an update is flagged but its details are null, the
        /// button is enabled, the image is hidden and the button tooltip is left unchanged.
        /// </summary>
        private void OnTimeCheckMethod()
        {
            if (existsNewUpdate && resultNewerVersion != null)
            {
                this.DataConsolidationUpdateButton.IsEnabled = existsNewUpdate;
                this.ImageNewVersionExistsChecked.Visibility = Visibility.Visible;
                IsBlinking = true;
                Cake.Utilities.Utilities.TooltipConverter converter = new Cake.Utilities.Utilities.TooltipConverter();
                // The converter receives three strings in a fixed order: the last local update
                // time, the server version's creation date, and the version comments with their
                // HTML stripped.
                var parameters = new string[] { lastUptdatelocaltime.ToString(), resultNewerVersion.CreationUpdateDate.ToString(), GetPlainTextFromHTML(resultNewerVersion.comments) };
                ImageNewVersionExistsChecked.ToolTip = converter.Convert(parameters, null, IMOLA, null);
                DataConsolidationUpdateButton.ToolTip = null;
            }
            else
            {
                this.DataConsolidationUpdateButton.IsEnabled = existsNewUpdate;
                IsBlinking = false;
                this.ImageNewVersionExistsChecked.Visibility = Visibility.Collapsed;
                this.ImageNewVersionExistsChecked.ToolTip = String.Empty;
                // Building the tooltip is guarded, so a failure while formatting the comments
                // leaves the button's previous tooltip in place instead of breaking the timer
                // cycle.
                if (!existsNewUpdate)
                {
                    try
                    {
                        if (resultNewerVersion != null)
                        {
                            Cake.Utilities.Utilities.TooltipConverter converter = new Cake.Utilities.Utilities.TooltipConverter();
                            var parameters = new string[] { lastUptdatelocaltime.ToString(), resultNewerVersion.CreationUpdateDate.ToString(), GetPlainTextFromHTML(resultNewerVersion.comments) };
                            DataConsolidationUpdateButton.ToolTip = converter.Convert(parameters, null, IMOLA, null);
                        }
                        else
                        {
                            DataConsolidationUpdateButton.ToolTip = Properties.Resources.NO_UPDATE_AVAILABLE;
                        }
                    }
                    catch (Exception)
                    {
                        //do nothing
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Both fields are reset before the call, so the details from
        /// an earlier tick cannot survive if this call does not overwrite them. The completion
        /// handler runs only after this method returns, so it sees the values written here.
        /// </summary>
        void BackGroundWrkrCheckNewVersion_DoWork(object sender, DoWorkEventArgs e)
        {
            resultNewerVersion = null;
            lastUptdatelocaltime = DateTime.MinValue;
            existsNewUpdate = IMOLA_CheckNewerUpdateAvailable(ref resultNewerVersion, ref lastUptdatelocaltime);
        }

        /// <summary>
        /// Builds a file name with the prefix "Temp_Update_" for a difference-only check, or
        /// "Update_" otherwise. The prefix is followed by a 16-digit local timestamp (year, month,
        /// day, 24-hour hour, minute, second, hundredths) and the library extension. The file sits
        /// in the updates folder under the project folder beside the executable. Two calls within
        /// the same hundredth of a second give the same path.
        /// </summary>
        private string Imola_BuildFTempFilePath(bool onlyCheckDifferences)
        {
            string tmpFileName = string.Empty;
            if (onlyCheckDifferences)
                tmpFileName = string.Format("Temp_Update_{0}{1}", DateTime.Now.ToString("yyyyMMddHHmmssff"), LIB_EXTENSION);
            else
                tmpFileName = string.Format("Update_{0}{1}", DateTime.Now.ToString("yyyyMMddHHmmssff"), LIB_EXTENSION);
            string zipFilePath = System.IO.Path.Combine(GenericLog.GetExecutingAssemblyFolder(), serviceConfigurator.ProjectFolder, serviceConfigurator.UpdatesFolder, tmpFileName);
            return zipFilePath;
        }


        /// <summary>
        /// Extracts the library archive to a SQLite database, migrates its schema, builds an engine
        /// with the working engine passed in, and optionally copies the working language. It then
        /// marks the engine as a library engine and migrates its data. On any exception it returns
        /// null with the out flag set to true. On success the wait cursor and status text set here
        /// are left in place.
        /// </summary>
        internal static CAKEEngine CreateAndLoadEngineFromLibFile(CAKEEngine workingEngine, string libFilePath, Action<string> setStatusFunc, bool setSameWorkingLanguageAsWorkingEngine, out bool exceptionWhenLoadingQCEngine)
        {
            CAKEEngine qualityCheckEngine = null;

            Mouse.OverrideCursor = Cursors.Wait;
            if (setStatusFunc != null)
                setStatusFunc(Properties.Resources.LoadingLibrary);

            string libDBFile = string.Empty;
            // Fills libDBFile with the extracted database path, which becomes the SQLite
            // connection's database below.
            Cake.Engine.SevenZipBase.UncompressFile(libFilePath, "tmp", ref libDBFile, true);
            CAKERetrieval retrieval = null;
            RetrievalConfiguration retrievalConfig = null;
            Cake.Indexer.IndexerConfiguration indexerConfig = null;
            Cake.Indexer.Indexer indexer = null;
            DateTime lastRefreshLocalDateTime = DateTime.MinValue;
            string refreshLocalResultsErrorMessage = string.Empty;

            CAKEConnectionData newConnection = new CAKEConnectionData();
            newConnection.ConnectionType = CAKEDBConnectionType.SQLITE;
            newConnection.DataBase = libDBFile;
            newConnection.UseWindowsAuthentication = false;
            exceptionWhenLoadingQCEngine = false;
            try
            {
                // This row exists only to describe the SQLite database to the migration helpers.
                // The schema is migrated before the engine loads, and the data after, because data
                // migration takes the loaded engine.
                Cake.Engine.RqsConnectionsDataSet.RqsConnectionsDataTable connectTable = new Cake.Engine.RqsConnectionsDataSet.RqsConnectionsDataTable();
                Cake.Engine.RqsConnectionsDataSet.RqsConnectionsRow row = connectTable.NewRqsConnectionsRow();
                row.DbType = newConnection.ConnectionType;
                row.DbName = newConnection.DataBase;
                row.UseWindowsAuthentication = false;
                
                Program.DbMigrationVerbose = null;
                Program.AutoMigrateDatabaseSchemaIfNeeded(row, false);

                // Only qualityCheckEngine is used afterwards; the other outputs of the load are
                // discarded.
                DataStore.CreateCakeEngineAndLoad(newConnection, 
                    0,
                    0,
                    true,
                    false,
                    false,
                    workingEngine, 
                    false, 
                    true,
                    out qualityCheckEngine, 
                    out retrieval, 
                    out indexerConfig, 
                    out indexer, 
                    out lastRefreshLocalDateTime, 
                    out refreshLocalResultsErrorMessage, 
                    out retrievalConfig,
                    null);
                // The language is copied only when the caller asks for it, both engines exist and
                // the working engine has a working language set.
                if (setSameWorkingLanguageAsWorkingEngine &&
                    workingEngine != null && 
                    workingEngine.WorkingLanguage != null &&
                    qualityCheckEngine != null)
                    SetWorkingLanguageInFirstEngineFromSecondEngine(qualityCheckEngine, workingEngine, false);
                if (qualityCheckEngine != null)
                    qualityCheckEngine.IsLibEngine = true;

                Program.AutoMigrateDatabaseDataAndVersionIfNeeded(row, qualityCheckEngine, false);
            }
            catch (Exception ex)
            {
                // Undoes the wait cursor and clears the status text before showing the dialog, and
                // sets the out flag so callers can tell a failed load from one that returned no
                // engine.
                Mouse.OverrideCursor = null;
                if (setStatusFunc != null)
                    setStatusFunc(null);
                exceptionWhenLoadingQCEngine = true;
                GenericLog.GetInstance().WriteException(ex);
                MessageBox.Show(Properties.Resources.MyLibrary_ExceptionWhenTryingToLoadCertificateEngine, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            return qualityCheckEngine;
        }

        private void PendingQualityRevisionsToggleButton_Click(object sender, RoutedEventArgs e)
        {
            PendingQualityRevisionsToggleButton_Click();
        }

        #region Terminology

        /// <summary>
        /// Reuses the pending-revisions grid if one was already created, otherwise creates one
        /// bound to the data store and this window. It then stacks the grid under its toggle button
        /// and switches the view to it between the busy and idle markers.
        /// </summary>
        private void PendingQualityRevisionsToggleButton_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            var control = GetPendingRevisionsDataGridControlIfCreated();
            if (control == null)
            {
                control = new PendingRevisionsDataGrid();
                control.Init(dataStore, this);
            }
            AddUserControlToStack(PendingQualityRevisionsToggleButton, control);
            ChangeOption(control, PendingQualityRevisionsToggleButton, TerminologyQualityChecksRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        // .............................. Quality Check Terminology TAB
        private void QualityCheckTab_Loaded(object sender, RoutedEventArgs e)
        {

        }
        private void RegisterNewCheckerButton_Click(object sender, RoutedEventArgs e)
        {
            RegisterOrUpdateQualityChecker();
        }

        /// <summary>
        /// Returns null without calling the server when the language code is not positive or the
        /// name is blank. It also returns null when the call fails; that exception is logged only.
        /// A match needs the same language code and a case-insensitive equal name, comparing the
        /// trimmed input against the server name as stored. For example, " Alpha " matches a server
        /// checker "alpha" with the same code. The first match wins.
        /// </summary>
        private Cake.DomainReuser.BLL.ImolaServiceReference.QualityChecker GetQualityCheckerWithSameNameForLanguage_FromDB(string name, int langJC)
        {
            Cake.DomainReuser.BLL.ImolaServiceReference.QualityChecker checkerFromDB = null;
            try
            {
                if (langJC > 0 && !string.IsNullOrWhiteSpace(name))
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    var allCheckers_DB = dataStore.ImolaSoapClient.Imola_GetQualityCheckers();
                    if (allCheckers_DB != null)
                        checkerFromDB = allCheckers_DB.Where(qual => qual.JCLanguage == langJC &&
                            String.Compare(qual.QualityCheckerName, name.Trim(), true) == 0).FirstOrDefault();
                }
            }
            catch (Exception e)
            {
                GenericLog.GetInstance().WriteException(e);
            }
            finally
            {
                // Runs on every path, including the early exit where the wait cursor was never
                // set.
                Mouse.OverrideCursor = null;
            }
            return checkerFromDB;
        }
        /// <summary>
        /// Fills the registration form from, in order of preference: the server record matching the
        /// current checker's language and name, the current checker itself, or a blank entry with
        /// id -1 and the engine's working language. After the dialog confirms, the checker is
        /// stored on the server. It becomes the current checker only when the server call reports
        /// success.
        /// </summary>
        private void RegisterOrUpdateQualityChecker()
        {
            Cake.DomainReuser.BLL.ImolaServiceReference.QualityChecker checkerFromDB = null;
            QualityCheckerRegistrationWindow form = new QualityCheckerRegistrationWindow();

            bool canShowForm = false;
            //if user is defining a QualityChecker
            if (QualityChecker != null && QualityChecker.Id > 0)
            {
                try
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    var allCheckers_DB = dataStore.ImolaSoapClient.Imola_GetQualityCheckers();
                    if (allCheckers_DB != null)
                        checkerFromDB = allCheckers_DB.Where(qual => qual.JCLanguage == _qualityChecker.JCLanguage
                                                                && String.Compare(qual.QualityCheckerName, _qualityChecker.QualityCheckerName, true) == 0).FirstOrDefault();
                }
                catch (System.ServiceModel.EndpointNotFoundException e)
                {
                    Mouse.OverrideCursor = null;
                    GenericLog.GetInstance().WriteException(e);
                    MessageBox.Show(Properties.Resources.COMMUNICATION_WITH_IMOLA_SERVER_FAILURE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                catch (Exception e)
                {
                    Mouse.OverrideCursor = null;
                    GenericLog.GetInstance().WriteException(e);
                    MessageBox.Show(Properties.Resources.OPERATION_FAILURE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
            }
            if (checkerFromDB != null)
            {
                form.Init(checkerFromDB.Id, checkerFromDB.QualityCheckerName, dataStore.Engine.LanguageFromJC(checkerFromDB.JCLanguage));
                canShowForm = true;
            }
            else if (QualityChecker != null)
            {
                form.Init(QualityChecker.Id, QualityChecker.QualityCheckerName, dataStore.Engine.LanguageFromJC(QualityChecker.JCLanguage));
                canShowForm = true;
            }
            else
            {
                form.Init(-1, String.Empty, dataStore.Engine.WorkingLanguage);
                canShowForm = true;
            }
            if (canShowForm)
            {
                // Setting the owner keeps the modal dialog centered on and above this window.
                form.Owner = Window.GetWindow(this);
                if (form.ShowDialog() == true)
                {
                    Cake.Engine.QualityChecker checker = form.QualityChecker;
                    if (checker != null)
                    {
                        int idOnServer = -1;
                        if (this.QualityChecker != null && this.QualityChecker.Id > -1)
                        {
                            idOnServer = this.QualityChecker.Id;
                        }
                        else
                        {
                            var checkerFromServer = GetQualityCheckerWithSameNameForLanguage_FromDB(checker.QualityCheckerName, checker.JCLanguage);
                            if (checkerFromServer != null)
                                idOnServer = checkerFromServer.Id;
                        }
                        // The flag is reused here as the success result of the server store; it
                        // stays false when the call throws.
                        canShowForm = false;
                        try
                        {
                            Mouse.OverrideCursor = Cursors.Wait;
                            canShowForm = dataStore.ImolaSoapClient.StoreNewQualityCheckerInServer(checker.QualityCheckerName, checker.JCLanguage, out idOnServer);
                            // The checker takes the id the server hands back through the out
                            // parameter.
                            checker.Id = idOnServer;
                        }
                        catch (System.ServiceModel.EndpointNotFoundException e)
                        {
                            Mouse.OverrideCursor = null;
                            GenericLog.GetInstance().WriteException(e);
                            MessageBox.Show(Properties.Resources.COMMUNICATION_WITH_IMOLA_SERVER_FAILURE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                        catch (Exception e)
                        {
                            Mouse.OverrideCursor = null;
                            GenericLog.GetInstance().WriteException(e);
                            MessageBox.Show(Properties.Resources.OPERATION_FAILURE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                        finally
                        {
                            Mouse.OverrideCursor = null;
                        }
                        if (canShowForm)
                        {
                            this.QualityChecker = checker;
                            // The message depends on the sign of the id from the server: a
                            // negative id shows the registration text, any other id shows the
                            // update text.
                            if (QualityChecker.Id < 0)
                            {
                                try
                                {
                                    MessageBox.Show(Properties.Resources.REGISTRATIONASQUALITYCHECKER_OK, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                }
                                catch (Exception ex)
                                {
                                    GenericLog.GetInstance().WriteException(ex);
                                    MessageBox.Show(Properties.Resources.OPERATION_FAILURE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                            }
                            else
                            {
                                MessageBox.Show(Properties.Resources.UPDATEQUALITYCHECKER_OK, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.CANNOT_CREATE_OR_UPDATE_QUALITYCHECKER, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Reuses the terminology grid already stacked under this button. Otherwise it creates a
        /// new one for the engine's working language, then switches to it and marks the button as
        /// checked.
        /// </summary>
        private void ViewQualityChecksTerminologyButton_Click(object sender, RoutedEventArgs e)
        {
            TermsDatagridDevexpress termView = GetWpfUserControlFromStack<TermsDatagridDevexpress>(QualityCheckTerminologyViewIMOLA);
            if (termView == null)
            {
                List<Cake.Engine.Language> langList = MultiLanguageConfigurationWindow.GetOtherVisibleLanguagesFromSettings(dataStore.Engine);
                termView = new TermsDatagridDevexpress();
                termView.Init(this, dataStore, dataStore.Engine.WorkingLanguage, true);
            }
            AddUserControlToStack(QualityCheckTerminologyViewIMOLA, termView);

            ChangeOption(termView, QualityCheckTerminologyViewIMOLA, TerminologyQualityChecksRTI);
            QualityCheckTerminologyViewIMOLA.IsChecked = true;
        }
        #endregion
        #region Pending Quality Checks
        /// <summary>
        /// Fetches the processed quality revisions for the author id kept in the settings and joins
        /// their comments, each followed by a newline. Each revision's packed term list is decoded
        /// and the terms are merged by numeric id. A dialog shows the comments and terms; only an
        /// explicit OK sets each local term's Synchronize flag and deletes the revisions on the
        /// server.
        /// </summary>
        private void QueryQualityRevisionsToggleButton_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            string comments = string.Empty;
            List<Artifact> artifactsTerm = null;
            List<List<Artifact>> listArtifactSerialize;
            List<QualityRevisionsDataSet.QualityRevisionsRow> rows = new List<QualityRevisionsDataSet.QualityRevisionsRow>();
            try
            {
                Dictionary<int, bool> collectedTerms = null;
                // When the data store, the client or the ping fails, rows stays empty and the user
                // gets the no-updates message rather than a failure message.
                if (dataStore != null && dataStore.ImolaSoapClient != null && dataStore.ImolaSoapClient.Ping())
                {
                    QualityRevisionsDataSet.QualityRevisionsDataTable dtQualityRevisions = dataStore.ImolaSoapClient.GetProcessedQualityRevisionsByAuthorCode(Settings.Default.AuthorId);
                    if (dtQualityRevisions != null)
                    {
                        if (dtQualityRevisions.Rows != null)
                            rows = dtQualityRevisions.ToList();
                    }
                }

                if (rows?.Count > 0)
                {
                    List<int> qualityRevisionsIDs = new List<int>();
                    listArtifactSerialize = new List<List<Artifact>>();
                    foreach (QualityRevisionsDataSet.QualityRevisionsRow row in rows)
                    {
                        if (!row.IsCommentsNull())
                        {
                            comments += row.Comments + Environment.NewLine;
                        }
                        if (!row.IsTermsNull())
                        {
                            listArtifactSerialize.Add(LoadJson(row.Terms));
                        }
                        qualityRevisionsIDs.Add(row.Id);
                    }

                    if (listArtifactSerialize?.Count > 0)
                    {
                        artifactsTerm = new List<Artifact>();
                        collectedTerms = new Dictionary<int, bool>();
                        foreach (List<Artifact> listArtifacts in listArtifactSerialize)
                        {
                            foreach (Artifact art in listArtifacts)
                            {
                                // Terms are merged by their identifier parsed as an integer, and
                                // the first occurrence wins. For example, if two revisions both
                                // list term 42, first revised and then not, 42 maps to true. A
                                // non-numeric identifier throws and ends in the outer catch.
                                if (!collectedTerms.ContainsKey(int.Parse(art.GetTerm().GetIdentifier())))
                                {
                                    artifactsTerm.Add(art);
                                    collectedTerms.Add(int.Parse(art.GetTerm().GetIdentifier()), art.GetTerm().Revised);
                                }
                            }
                        }
                    }

                    bool canClose = false;
                    ValidatedTermsUserControl validatedTerms = new ValidatedTermsUserControl();
                    validatedTerms.Init(artifactsTerm);
                    CommentsWindow wdw = new CommentsWindow();
                    wdw.Init(null, Program.AssemblyTitle, comments, validatedTerms, true);
                    wdw.Owner = Window.GetWindow(this);
                    Mouse.OverrideCursor = null;
                    var result = wdw.ShowDialog();
                    // ShowDialog returns a nullable bool, so a closed or cancelled dialog (false
                    // or null) counts as not confirmed.
                    if (result.HasValue && result.Value)
                    {
                        canClose = true;
                    }
                    else
                    {
                        canClose = false;
                    }

                    // collectedTerms stays null when no revision carried terms, so neither the
                    // local update nor the server deletion runs in that case.
                    if (canClose && collectedTerms?.Count > 0)
                    {
                        Cake.Engine.Term term;
                        foreach (int parsedID in collectedTerms.Keys)
                        {
                            term = dataStore.Engine.TermFromCode(parsedID);
                            if (term != null)
                            {
                                // Terms missing from the local engine are skipped, but their
                                // revisions are still deleted below.
                                term.Synchronize = collectedTerms[parsedID];
                            }
                        }
                        // Local flags are written before the deletion; if the server reports
                        // false, no message is shown and the revisions stay on the server, so the
                        // next query returns them again.
                        if (dataStore.ImolaSoapClient.DeleteQualityRevisionsById(qualityRevisionsIDs.ToArray()))
                        {
                            Mouse.OverrideCursor = null;
                            MessageBox.Show(Properties.Resources.TERMSUPDATED, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                    }
                }
                else
                {
                    Mouse.OverrideCursor = null;
                    MessageBox.Show(Properties.Resources.NOUPDATESPENDING, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            catch
            {
                // Every exception in this method, including a parse error or a dialog failure, is
                // reported with the server-communication text.
                Mouse.OverrideCursor = null;
                MessageBox.Show(Properties.Resources.COMMUNICATION_WITH_IMOLA_SERVER_FAILURE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Writes the bytes to a fixed file in the temp folder, replacing any earlier one, and
        /// extracts it. If extraction succeeds it reads the extracted file; if not, it reads the
        /// archive itself as text. The text is deserialized as a JSON list of artifacts. Any
        /// failure, such as null input reaching WriteAllBytes or invalid JSON, is logged and shown
        /// to the user, and the method returns null.
        /// </summary>
        public List<Artifact> LoadJson(byte[] serializedTerms)
        {
            List<Artifact> artifacts = null;
            string path = null;
            try
            {
                path = Path.Combine(Path.GetTempPath(), $"{"downloadedFile"}{".7z"}");
                File.WriteAllBytes(path, serializedTerms);
                if (!string.IsNullOrWhiteSpace(path))
                {
                    string dbPath = string.Empty;
                    bool success = Cake.Engine.SevenZipBase.UncompressFile(path, "tmp", ref dbPath);
                    if (success)
                    {
                        // The path moves to the extracted file only on success, so an archive that
                        // fails to extract is read as raw JSON instead.
                        path = dbPath;
                    }
                }

                using (StreamReader r = new StreamReader(path))
                {
                    string json = r.ReadToEnd();
                    artifacts = JsonConvert.DeserializeObject<List<Artifact>>(json);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(ex.Message.ToString(), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            return artifacts;
        }
        #endregion
    }
}
