/*
 * Ribbon command handlers for the knowledge manager window: importing terms and relationships from
 * a text file, and synchronising the local engine with the central IMOLA repository over its SOAP
 * client. Ribbon buttons either open cached views (revision and historical-commit grids) or run
 * update, diff and release checks through `dataStore.ImolaSoapClient`. An update downloads a
 * library file into a temporary path and loads it into a second engine. It then compares that
 * engine with `dataStore.Engine` or imports from it: first a trial pass for confirmation, then the
 * definitive pass. Busy state is shown through `Mouse.OverrideCursor` and the splash screen, and
 * each exit path resets them.
 */
using Cake.Engine;
using Cake.Utilities;
using Core.Enums;
using Fluent;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.ServiceModel;

namespace Cake.DomainReuser
{
    using Cake.DomainReuser.BLL;
    using Cake.DomainReuser.BLL.ImolaServiceReference;
    using Cake.DomainReuser.Changes_federation.Report;
    using Cake.DomainReuser.Changes_Revision;
    using Cake.DomainReuser.Changes_Revision.HistoricalCommits;
    using Cake.DomainReuser.IMOLAValidations.PendingRevisions;
    using Cake.DomainReuser.Domain.Terminology.ExcelImports;
    using Cake.Engine;
    using Cake.RBS.PL.RBS;
    using Cake.RBS.PL.RBS.Groups;
    using Cake.RBS.PL.RBS.Tasks;
    using Cake.SplashScreen.SplashScreen_v18;
    using Cake.Utilities.Utilities;
    using DevExpress.Xpf.Grid;
    using System.ComponentModel;
    using System.Windows.Markup;
    using Fluent;

    /// <summary>
    ///     Interaction logic for FluentRibbonKnowledgeMANAGERMenu.xaml
    /// </summary>
    public partial class FluentRibbonKnowledgeMANAGERMenu : RibbonWindow, INotifyPropertyChanged, IComponentConnector
    {
        #region Command button events
        /// <summary>
        /// Extracts the relationships from a text file and creates the terms an assigns null/generic semantic 
        /// </summary>
        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            // Any failure while importing, assigning semantics or building the error grid ends in
            // the single catch below, which logs it and shows a generic import error.
            try
            {
                var relationshipWindow = new RelationshipTreeExtractorWindow();
                relationshipWindow.Init(dataStore);
                relationshipWindow.Owner = this;
                bool? relationshipWindowResult = relationshipWindow.ShowDialog();
                // `ShowDialog` returns a nullable bool, so both `HasValue` and `Value` are
                // checked. Cancelling or closing the extractor returns false or null and leaves
                // the engine untouched.
                if (relationshipWindowResult.HasValue == true && relationshipWindowResult.Value == true)
                {
                    //build all structures.........
                    SemanticItem semanticItem = dataStore.Engine.GenericAssymetricSemantic;
                    // Every imported relationship is given the engine's generic asymmetric
                    // semantic, because the text file carries no semantic of its own.
                    dataStore.Engine.SCM_AssignGenericSemantic(semanticItem);
                    // The rebuild flag is raised only around clearing and refreshing the cached
                    // controls, so that refresh rebuilds all structures from the thesaurus. It is
                    // lowered straight after, so later refreshes do not rebuild again.
                    dataStore.ReCreateAllStrucutresFromThesaurusAfterSaveKM = true;
                    this.ClearSCMControlsInStacks();
                    this.RefreshActiveUsercontrol();
                    dataStore.ReCreateAllStrucutresFromThesaurusAfterSaveKM = false;

                    // The format string receives two arguments in order: the number of terms
                    // added, then the number of relationships added.
                    MessageBox.Show(string.Format(Properties.RibbonMenuResources.TERMSANDRSHPSIMPORTEDFROMEXCEL, relationshipWindow.TermsAdded, relationshipWindow.RelationshipsAdded), this.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);

                    //Show errors
                    if (relationshipWindow.ErrorsAsDataTable != null && relationshipWindow.ErrorsAsDataTable.Rows.Count > 0)
                    {
                        // Both columns are plain strings with the same resource text as their two
                        // title arguments. This gives a two-column table of term and error.
                        ColumnConfiguration cc_term = new ColumnConfiguration(null, ColumnsTypeEnum.String, TermExtractorResources.COLUMNTERMTITLE, TermExtractorResources.COLUMNTERMTITLE, false);
                        ColumnConfiguration cc_error = new ColumnConfiguration(null, ColumnsTypeEnum.String, TermExtractorResources.COLUMNERRORTITLE, TermExtractorResources.COLUMNERRORTITLE, false);
                        var columns = new List<ColumnConfiguration>();
                        columns.Add(cc_term);
                        columns.Add(cc_error);
                        // The error grid is shown modeless with `Show()`, so the user can keep
                        // working while the per-term errors stay open.
                        var dgc = new DataGridConfiguration(null, columns, null, false, DoubleClickOption);
                        GenericDevExpressForm _showGenericTable = new GenericDevExpressForm();
                        // The extractor's error table is passed as the grid's data source, so its
                        // rows must line up with the term and error columns built above.
                        _showGenericTable.Init(RQSApp.Synthesis_KnowledgeMANAGER, null, dgc, relationshipWindow.ErrorsAsDataTable);
                        _showGenericTable.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are written to the `LogV15` logger here, while the IMOLA methods
                // below use `GenericLog`.
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(Properties.RibbonMenuResources.GENERICEXCELIMPORTERROR, this.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        #endregion // Command button events

        #region IMOLA
        private void DataConsolidationViewDiffButton_Click(object sender, RoutedEventArgs e)
        {
            // Passing true runs the update flow in diff-only mode: the downloaded library is
            // compared with the current engine, nothing is imported, and the file is deleted
            // afterwards.
            this.IMOLA_UpdateFromCentralRepository(true);
        }

        private void DataConsolidationToggleButton_Click(object sender, RoutedEventArgs e)
        {
            // Passing false runs the full update: a trial import, user confirmation, the
            // definitive import, then an Excel report written next to the downloaded file.
            this.IMOLA_UpdateFromCentralRepository(false);
        }

        private void DataConsolidationCommitButton_Click(object sender, RoutedEventArgs e)
        {
            // Commit and release share one method; commit passes false and release passes true.
            this.IMOLA_CommitToCentralRepository(false);
        }

        private void DataConsolidationReleaseButton_Click(object sender, RoutedEventArgs e)
        {
            this.IMOLA_CommitToCentralRepository(true);
        }

        private void HistoricalCommitsToggleButton_Click(object sender, RoutedEventArgs e)
        {
            // Delegates to the parameterless overload, which builds or reuses the historical
            // commits grid.
            this.HistoricalCommitsToggleButton_Click();
        }

        private void DataRevisionButton_Click(object sender, RoutedEventArgs e)
        {
            // The wait cursor and busy state wrap the lookup or creation of the grid, because
            // `Init` may take time to load revision data.
            Mouse.OverrideCursor = Cursors.Wait;
            this.SetBusy();

            //Check if user control has been created just now.

            RevisionConsolidationDataGrid revisionUserControl = this.GetWpfUserControlFromStack<RevisionConsolidationDataGrid>(this.DataRevisionButton);
            // Controls are cached per ribbon button. A null result means the grid was never
            // created, so it is built and initialised only once; later clicks reuse the same
            // instance and its state.
            if (revisionUserControl == null)
            {
                revisionUserControl = new RevisionConsolidationDataGrid();
                revisionUserControl.Init(this.dataStore, this);
            }

            // The control is registered under its button even when it came from the cache, so the
            // stack always maps this button to the grid that `ChangeOption` is about to show.
            this.AddUserControlToStack(this.DataRevisionButton, revisionUserControl);
            // `ChangeOption` switches the visible view to this control and associates it with the
            // button and the data consolidation ribbon tab item.
            this.ChangeOption(revisionUserControl, this.DataRevisionButton, this.DataConsolidationRTI);

            this.SetIdle();
            Mouse.OverrideCursor = null;
        }

        private void DataConsolidationCheckLatestReleaseButton_Click(object sender, RoutedEventArgs e)
        {
            // Shows the date and comments of the latest release published on the central server.
            this.CheckLatestRelease();
        }

        #endregion // IMOLA

        #region Private Methods
        /// <summary>
        /// Each of these getters looks up the control cached under one ribbon button and returns
        /// null if that view has not been opened yet. WPF grids go through
        /// `GetWpfUserControlFromStack`; the WinForms-hosted RBS controls go through
        /// `GetUserControlFromStack`.
        /// </summary>
        private HistoricalCommitsDataGrid GetHistoricalCommitsDataGridControlIfCreated()
        {
            return this.GetWpfUserControlFromStack<HistoricalCommitsDataGrid>(this.HistoricalCommitsToggleButton);
        }

        private PendingRevisionsDataGrid GetPendingRevisionsDataGridControlIfCreated()
        {
            return this.GetWpfUserControlFromStack<PendingRevisionsDataGrid>(this.PendingQualityRevisionsToggleButton);
        }

        private RBS.PL.RBS.RBSRulesUserControl_Winforms GetRbsRulesControlIfCreated()
        {
            return this.GetUserControlFromStack<RBS.PL.RBS.RBSRulesUserControl_Winforms>(this.LibrariesTBRBSRules);
        }

        private RBS.PL.RBS.Groups.RBS_RuleGroupsUserControl_Winforms GetRbsGroupsControlIfCreated()
        {
            return this.GetUserControlFromStack<RBS.PL.RBS.Groups.RBS_RuleGroupsUserControl_Winforms>(this.LibrariesTBRBSGroups);
        }

        private RBS_TasksUserControl_Winforms GetRbsTasksControlIfCreated()
        {
            return this.GetUserControlFromStack<RBS_TasksUserControl_Winforms>(this.LibrariesTBRBSTasks);
        }

        /// <summary>
        /// Same create-once, then register-and-show pattern as `DataRevisionButton_Click`, keyed on
        /// `HistoricalCommitsToggleButton`.
        /// </summary>
        private void HistoricalCommitsToggleButton_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            this.SetBusy();

            //Check if user control has been created just now.

            HistoricalCommitsDataGrid hccontrol = GetHistoricalCommitsDataGridControlIfCreated();

            // Null means the historical commits grid was never created for this button. Only then
            // is it constructed and bound to the data store and this window.
            if (hccontrol == null)
            {
                hccontrol = new HistoricalCommitsDataGrid();
                hccontrol.Init(this.dataStore, this);
            }

            this.AddUserControlToStack(this.HistoricalCommitsToggleButton, hccontrol);
            this.ChangeOption(hccontrol, this.HistoricalCommitsToggleButton, this.DataConsolidationRTI);

            this.SetIdle();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Asks the server for the latest release date and shows it in a custom message box, with
        /// the release comments converted from HTML to text.
        /// </summary>
        private void CheckLatestRelease()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // Without a SOAP client, or when the server returns null, the method does nothing
                // and shows no message.
                if (this.dataStore.ImolaSoapClient != null)
                {
                    GetLatestReleaseDateResult result = this.dataStore.ImolaSoapClient.GetLatestReleaseDate();
                    if (result != null)
                    {
                        // The wait cursor is cleared before the modal message box opens, so it is
                        // not shown while the user reads the result.
                        Mouse.OverrideCursor = null;
                        string date = string.Empty;
                        // A date is shown only when the server reports a file and supplies a date.
                        // If either is missing, the no-previous-release text is shown instead.
                        if (result.ThereIsAnyFile && result.Date.HasValue)
                        {
                            date = string.Format(Cake.DomainReuser.Properties.Resources.PREVIOUS_RELEASE_FOR_CONTACT_POINTS_FORMAT, result.Date);
                        }
                        else
                        {
                            date = Cake.DomainReuser.Properties.Resources.NO_PREVIOUS_RELEASE_FOR_CONTACT_POINTS;
                        }

                        // The comments arrive as HTML. If conversion fails the helper returns an
                        // empty string, which makes `commentsVisible` false and hides the comments
                        // area.
                        string comments = this.GetPlainTextFromHTML(result.Comments);
                        bool commentsVisible = !string.IsNullOrWhiteSpace(comments);
                        MessageBoxWpf _messageBoxSimpleWpf = new MessageBoxWpf();
                        _messageBoxSimpleWpf.Init(Cake.Utilities.Utilities.IconConverters.ImageSourceToIcon(WindowExtension.GetCurrentExeIconForWPF()), Program.AssemblyTitle, date,
                            MessageBoxButton.OK, MessageBoxImage.Asterisk, comments, commentsVisible);
                        // Owning the dialog by the window that hosts this control keeps it centred
                        // over and modal to that window.
                        _messageBoxSimpleWpf.Owner = Window.GetWindow(this);
                        _messageBoxSimpleWpf.ShowDialog();
                        _messageBoxSimpleWpf = null;
                    }
                }
            }
            catch (EndpointNotFoundException ex0)
            {
                // An unreachable endpoint gets its own communication-failure message. Any other
                // exception falls through to the generic operation-failure message below.
                Mouse.OverrideCursor = null;
                GenericLog.GetInstance().WriteException(ex0);
                MessageBox.Show(Cake.DomainReuser.Properties.Resources.COMMUNICATION_WITH_IMOLA_SERVER_FAILURE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                GenericLog.GetInstance().WriteException(ex);
                MessageBox.Show(Cake.DomainReuser.Properties.Resources.OPERATION_FAILURE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Converts HTML to plain text with the `HTMLToStringConverter` used as a plain object
        /// rather than through binding.
        /// </summary>
        private string GetPlainTextFromHTML(string input)
        {
            string finalValue = string.Empty;
            try
            {
                var htmlToPlainText = new HTMLToStringConverter();
                // The three null arguments stand for target type, parameter and culture. If the
                // converter returns null, the null-conditional makes `finalValue` null instead of
                // throwing.
                finalValue = htmlToPlainText.Convert(input, null, null, null)?.ToString();
            }
            catch (Exception ex)
            {
                // Conversion errors are logged and swallowed, so the caller receives an empty
                // string and goes on without comments.
                GenericLog.GetInstance().WriteException(ex);
            }

            return finalValue;
        }

        /// <summary>
        /// Checks whether the update may continue against the configured environment.
        /// Currently always allows continuing.
        /// </summary>
        /// <returns></returns>
        private bool CanContinueDependingOnAddressingProductionEnvironmentInDebugMode()
        {
            bool finalResult = true;

            return finalResult;
        }

        /// <summary>
        /// `onlyCheckDifferences` chooses between the diff-only comparison and the full two-pass
        /// import. Both paths download the latest central update to a temporary library file first.
        /// </summary>
        private void IMOLA_UpdateFromCentralRepository(bool onlyCheckDifferences)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            // Without a SOAP client the only action is to clear the wait cursor set just above.
            if (this.dataStore.ImolaSoapClient != null)
            {
                try
                {

                    if (this.CanContinueDependingOnAddressingProductionEnvironmentInDebugMode() == true)
                    {
                        SplashScreen.ShowSplashScreen(AppType.AppTypeEnum.KnowledgeMANAGER, Cake.DomainReuser.Properties.Resources.SPLASH_UPDATING, string.Empty, string.Empty, string.Empty, string.Empty);
                        SplashScreen.SetStatus(String.Format(Cake.DomainReuser.Properties.Resources.SPLASH_UPDATING_FORMAT, Cake.DomainReuser.Properties.Resources.SPLASH_UPDATING_1));
                        // The server returns the update as a byte array in `LatestUpdate`,
                        // together with comments and the elements it rejected.
                        GetLatestUpdateResult result = this.dataStore.ImolaSoapClient.GetLatestUpdateGeneratedByCentral();

                        // A null result or a failed communication ends in the generic
                        // operation-failure message in the else branch below.
                        if (result != null && result.CommunicationOK == true)
                        {
                            // A reachable server with no update file falls past this block to the
                            // "no update available" message.
                            if (result.ThereIsAnyFile == true && result.LatestUpdate != null)
                            {
                                string comments = GetPlainTextFromHTML(result.comments);
                                Mouse.OverrideCursor = Cursors.Wait;
                                // The temporary path depends on the mode, so diff files and import
                                // files can be told apart. The path is stored in a field so that
                                // other code can delete the file if saving is cancelled.
                                string filePath = Imola_BuildFTempFilePath(onlyCheckDifferences);
                                this.filePathToDeleteInCaseOfCancelSave = filePath;
                                FileInfo file = new FileInfo(filePath);
                                // `Directory.Create` does nothing if the folder exists, so writing
                                // the bytes never fails for a missing folder.
                                file.Directory.Create();
                                File.WriteAllBytes(file.FullName, result.LatestUpdate);
                                string tempUnpackFolder = string.Empty;

                                CAKEEngine engine = null;
                                try
                                {
                                    SplashScreen.SetStatus(String.Format(Cake.DomainReuser.Properties.Resources.SPLASH_UPDATING_FORMAT, Cake.DomainReuser.Properties.Resources.SPLASH_UPDATING_2));
                                    bool discardEnginesSaving;
                                    // The downloaded file is loaded into a separate engine, with
                                    // the current engine passed alongside. A null return means it
                                    // could not be built; `discardEnginesSaving` then says whether
                                    // that should stay silent.
                                    engine = CreateAndLoadEngineFromLibFile(this.dataStore.Engine, filePath, SetStatus, false, out discardEnginesSaving);
                                    if (engine != null)
                                    {
                                        // Diff mode only shows the comparison window; it does not
                                        // change `dataStore.Engine`.
                                        if (onlyCheckDifferences == true)
                                        {
                                            SplashScreen.SetStatus(String.Format(Cake.DomainReuser.Properties.Resources.SPLASH_UPDATING_FORMAT, Cake.DomainReuser.Properties.Resources.SPLASH_UPDATING_3));
                                            var changesManagerWindow = new ChangesManagerWindow();
                                            // `InitForDiff` takes the current engine first and the
                                            // downloaded engine second.
                                            changesManagerWindow.InitForDiff(this.dataStore.Engine, engine, this);
                                            Mouse.OverrideCursor = null;
                                            SplashScreen.CloseForm();
                                            // The splash screen and wait cursor are cleared before
                                            // the modal window opens, so they do not cover it.
                                            changesManagerWindow.ShowDialog();
                                        }
                                        else
                                        {
                                            SplashScreen.SetStatus(String.Format(Cake.DomainReuser.Properties.Resources.SPLASH_UPDATING_FORMAT, Cake.DomainReuser.Properties.Resources.SPLASH_UPDATING_3));
                                            // Rejected elements from the server are turned into
                                            // two lists, terms to add and terms to delete, which
                                            // are passed to both import passes. Null or empty
                                            // arrays leave the lists empty.
                                            List<Cake.Engine.TermInfo> termsToAdd = new List<Cake.Engine.TermInfo>();
                                            List<Cake.Engine.TermInfo> tremsToDelte = new List<Cake.Engine.TermInfo>();
                                            // Each server item is copied field by field into an
                                            // engine `TermInfo`, keeping the normalised name, tag,
                                            // noun flag, word language and the two JC values.
                                            if (result.RejectedElements != null)
                                            {
                                                if (result.RejectedElements.ToAddButRejected != null && result.RejectedElements.ToAddButRejected.Length > 0)
                                                {
                                                    foreach (var item in result.RejectedElements.ToAddButRejected)
                                                    {
                                                        termsToAdd.Add(new Cake.Engine.TermInfo(item.NormalizedName, item.TermTagIsNounType, item.TermTag, item.TermTagJC, item.WordLanguage, item.LanguageJC));
                                                    }
                                                }
                                                if (result.RejectedElements.ToDeleteButRejected != null && result.RejectedElements.ToDeleteButRejected.Length > 0)
                                                {
                                                    foreach (var item in result.RejectedElements.ToDeleteButRejected)
                                                    {
                                                        tremsToDelte.Add(new Cake.Engine.TermInfo(item.NormalizedName, item.TermTagIsNounType, item.TermTag, item.TermTagJC, item.WordLanguage, item.LanguageJC));
                                                    }
                                                }
                                            }

                                            // First pass: the last argument is true and the result
                                            // only feeds the confirmation window. The definitive
                                            // import runs later with false, and only if the user
                                            // confirms.
                                            Dictionary<Cake.Engine.Language, List<Cake.Engine.VerboseAtElementLevel>> verboseImport = this.dataStore.Engine.Imola_ImportEntitiesFromCentral(engine, termsToAdd, tremsToDelte, true);
                                            List<Cake.Engine.VerboseAtElementLevel> verboseAtElementLevelList = null;

                                            // The per-language results are flattened into one list
                                            // for the grid. An empty or null dictionary leaves the
                                            // list null, and the window is initialised with null.
                                            if (verboseImport != null && verboseImport.Count > 0)
                                            {
                                                verboseAtElementLevelList = new List<VerboseAtElementLevel>();
                                                foreach (var listValues in verboseImport.Values)
                                                {
                                                    verboseAtElementLevelList.AddRange(listValues);
                                                }
                                            }

                                            // The confirmation window shows the trial changes with
                                            // the server comments, and its dialog result decides
                                            // whether the import goes ahead.
                                            var changeCommitWindow = new ChangesFederationReportWindow_VerboseConfirmations();
                                            changeCommitWindow.Owner = this;
                                            changeCommitWindow.Init(verboseAtElementLevelList, comments);
                                            Mouse.OverrideCursor = null;
                                            SplashScreen.CloseForm();
                                            var changeCommitWindowResult = changeCommitWindow.ShowDialog();
                                            // Only an explicit OK continues. Cancel or close
                                            // deletes the downloaded file in the else branch.
                                            if (changeCommitWindowResult.HasValue == true && changeCommitWindowResult.Value == true)
                                            {
                                                Mouse.OverrideCursor = Cursors.Wait;
                                                SplashScreen.ShowSplashScreen(AppType.AppTypeEnum.KnowledgeMANAGER, String.Format(Cake.DomainReuser.Properties.Resources.SPLASH_UPDATING_FORMAT, Cake.DomainReuser.Properties.Resources.SPLASH_UPDATING_4), string.Empty, string.Empty, string.Empty, string.Empty);
                                                this.SetStatus(Cake.DomainReuser.Properties.Resources.ImportingLibrary_Dots);
                                                // Engine progress notifications are routed to the
                                                // import-library handler during the definitive pass.
                                                // The finally block removes the handler on every
                                                // path; removing a handler that was never added is a
                                                // no-op in C#.
                                                this.dataStore.Engine.ProcessStarted += new CAKEEngine.ProcessStartedEventHandler(AppendEngineNotification_ImportLibrary);

                                                System.Diagnostics.Stopwatch sw = new Stopwatch();
                                                sw.Start();

                                                // Definitive pass with false, run on the same
                                                // downloaded engine and the same rejected-term lists
                                                // as the trial pass.
                                                Dictionary<Cake.Engine.Language, List<Cake.Engine.VerboseAtElementLevel>> verboseImportDefinitive = this.dataStore.Engine.Imola_ImportEntitiesFromCentral(engine, termsToAdd, tremsToDelte, false);

                                                sw.Stop();

                                                List<Cake.Engine.VerboseAtElementLevel> verboseAtElementLevelListDefinitive = null;

                                                // Flattened the same way as the trial result, giving
                                                // one list across all languages for the report.
                                                if (verboseImportDefinitive != null && verboseImportDefinitive.Count > 0)
                                                {
                                                    verboseAtElementLevelListDefinitive = new List<VerboseAtElementLevel>();
                                                    foreach (var listValues in verboseImportDefinitive.Values)
                                                    {
                                                        verboseAtElementLevelListDefinitive.AddRange(listValues);
                                                    }
                                                }

                                                // The report window is initialised before it is
                                                // shown, because its grid control is used to write
                                                // the Excel report first.
                                                var chageCommitWindowDefinitive = new ChangesFederationReportWindow();
                                                chageCommitWindowDefinitive.Owner = this;
                                                chageCommitWindowDefinitive.Init(verboseAtElementLevelListDefinitive, comments);

                                                // The Excel report goes next to the downloaded
                                                // library with the same base name. Export errors are
                                                // only logged, so a failed export does not stop the
                                                // update.
                                                this.GenerateExcelVerboseForImolaUpdate(
                                                    chageCommitWindowDefinitive.TheGridControl,
                                                    filePath);

                                                Mouse.OverrideCursor = null;
                                                SplashScreen.CloseForm();

                                                // The check-new-version worker is triggered before
                                                // the report opens, so the version check can run
                                                // while the user reads the report.
                                                this.TriggerCheckNewVersionWorker();
                                                chageCommitWindowDefinitive.ShowDialog();
                                            }
                                            else
                                            {
                                                // A cancelled import removes the downloaded library,
                                                // because nothing was applied from it.
                                                File.Delete(filePath);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // This branch runs when the engine could not be created
                                        // from the file. The failure message is suppressed when
                                        // `discardEnginesSaving` came back true.
                                        Mouse.OverrideCursor = null;
                                        SplashScreen.CloseForm();

                                        //START EXECUTE TRIGGER
                                        this.SetStatus(null);
                                        //END EXECUTE TRIGGER

                                        if (!discardEnginesSaving)
                                        {
                                            Mouse.OverrideCursor = null;
                                            SplashScreen.CloseForm();
                                            MessageBox.Show(Cake.DomainReuser.Properties.Resources.MyLibrary_CannotCreateEngineWhenImporting, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any exception while loading or importing is logged and shown
                                    // as a library-import failure. The finally block below still
                                    // cleans up.
                                    Mouse.OverrideCursor = null;
                                    SplashScreen.CloseForm();
                                    GenericLog.GetInstance().WriteException(ex);
                                    MessageBox.Show(Cake.DomainReuser.Properties.Resources.MyLibrary_CannotImportLibrary_Exception, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                                finally
                                {
                                    // Cleanup runs on every path: splash and cursor reset, status
                                    // cleared, notification handler removed, loaded engine
                                    // disposed, and temporary files removed.
                                    Mouse.OverrideCursor = null;
                                    SplashScreen.CloseForm();

                                    //START EXECUTE TRIGGER
                                    this.SetStatus(null);
                                    //END EXECUTE TRIGGER

                                    this.dataStore.Engine.ProcessStarted -= new CAKEEngine.ProcessStartedEventHandler(AppendEngineNotification_ImportLibrary);

                                    // Only the engine loaded from the downloaded file is disposed;
                                    // `dataStore.Engine` stays in use. The false argument is
                                    // passed as given.
                                    if (engine != null)
                                    {
                                        engine.Dispose(false);
                                    }

                                    if (!String.IsNullOrWhiteSpace(tempUnpackFolder))
                                    {
                                        try
                                        {
                                            FileUtilQEBase.DeleteFile(tempUnpackFolder);
                                            FileUtilQEBase.DeleteFolder(tempUnpackFolder);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }

                                    // Diff mode never keeps its downloaded file. In import mode
                                    // the file is kept after a confirmed import, next to its Excel
                                    // report.
                                    if (onlyCheckDifferences)
                                    {
                                        try
                                        {
                                            FileUtilQEBase.DeleteFile(filePath);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }

                                // The early return skips the "no update available" message that
                                // follows, which applies only when the server had no file.
                                return;
                            }

                            // Reached when communication succeeded but the server reported no file
                            // or sent no bytes.
                            SplashScreen.CloseForm();
                            Mouse.OverrideCursor = null;
                            MessageBox.Show(Cake.DomainReuser.Properties.Resources.IMOLA_NO_UPDATE_AVAILABLE_IN_SERVER, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                        else
                        {
                            // Reached when the result is null or `CommunicationOK` is false.
                            SplashScreen.CloseForm();
                            Mouse.OverrideCursor = null;
                            MessageBox.Show(Cake.DomainReuser.Properties.Resources.OPERATION_FAILURE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                    }
                }
                catch (EndpointNotFoundException ex0)
                {
                    // These outer handlers catch failures outside the inner try, such as the
                    // server call itself or the file write. An unreachable endpoint is reported
                    // separately from other errors.
                    Mouse.OverrideCursor = null;
                    SplashScreen.CloseForm();
                    GenericLog.GetInstance().WriteException(ex0);
                    MessageBox.Show(Cake.DomainReuser.Properties.Resources.COMMUNICATION_WITH_IMOLA_SERVER_FAILURE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                catch (Exception ex)
                {
                    Mouse.OverrideCursor = null;
                    SplashScreen.CloseForm();
                    GenericLog.GetInstance().WriteException(ex);
                    MessageBox.Show(Cake.DomainReuser.Properties.Resources.OPERATION_FAILURE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                finally
                {
                    SplashScreen.CloseForm();
                    Mouse.OverrideCursor = null;
                }
            }
            else
            {
                // Without a SOAP client the update is skipped silently; only the wait cursor set
                // at the start is cleared.
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Generate the .xlsx file with the differences between the .lib file containing the engine with the updated Terms & Relationships, and the previous changes done in IMOLA, if exist.
        /// </summary>
        /// <param name="gridControl"></param>
        private void GenerateExcelVerboseForImolaUpdate(GridControl gridControl, string libFilePath)
        {
            // The whole export is wrapped so that any failure is only logged, and the caller's
            // update flow goes on.
            try
            {
                if (!string.IsNullOrWhiteSpace(libFilePath))
                {
                    // Only the extension changes: `folder\name.lib` becomes `folder\name.xlsx`.
                    // The report therefore overwrites any earlier report for the same library
                    // file.
                    string excelFilePath = Path.Combine(Path.GetDirectoryName(libFilePath), Path.GetFileNameWithoutExtension(libFilePath)) + ".xlsx";
                    gridControl.ExportXLS_NoGui(excelFilePath, null);
                }
            }
            catch (Exception ex)
            {
                GenericLog.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Check if newer update is Available in server by the system.
        /// </summary>
        /// <returns></returns>
        private bool IMOLA_CheckNewerUpdateAvailable(ref GetLatestUpdateResult result, ref DateTime lastUpdate)
        {
            // Returns true when the server offers a file and either no local library exists yet or
            // the server's creation date is later than the newest local library's. Communication
            // failure, no server file or an exception returns false.
            bool finalValue = false;
            try
            {
                // `result` is a ref parameter, so the caller receives the server response even
                // when this method returns false.
                result = this.dataStore.ImolaSoapClient.CheckNewConsolidateVersion();
                DateTime updateServerDate = DateTime.MinValue;
                DateTime updateLocalDate = DateTime.MinValue;
                // With no communication or no file on the server, both local dates stay at
                // `DateTime.MinValue` and the method returns false.
                if (result != null && result.CommunicationOK && result.ThereIsAnyFile)
                {
                    // Local updates are looked for in the updates folder under the project folder,
                    // beside the executable.
                    var filesFolder = Path.Combine(GenericLog.GetExecutingAssemblyFolder(), this.serviceConfigurator.ProjectFolder, this.serviceConfigurator.UpdatesFolder);
                    if (Directory.Exists(filesFolder))
                    {
                        // The search is recursive, so library files in subfolders of the updates
                        // folder also count as local updates.
                        var finalPathsList = Directory.EnumerateFiles(filesFolder, "*" + LIB_EXTENSION, SearchOption.AllDirectories);
                        if (finalPathsList != null && Enumerable.Count(finalPathsList) > 0)
                        {
                            //Take the newest one and compare if its date is smaller than the DateTime of the incoming file.
                            var list = finalPathsList.OrderByDescending(internalFile => new FileInfo(internalFile).CreationTime).ToList();
                            // The list is sorted by local creation time, newest first, so index 0
                            // is the most recent local library.
                            if (Enumerable.Count(list) > 0)
                            {
                                var newestOneFileInfo = new FileInfo(list[0]);
                                var textDate = ExtractDateFromFile(new FileInfo(list[0]));
                                // Despite its name, `updateServerDate` holds the newest local
                                // file's UTC creation time. It is compared below with the server
                                // date, also in UTC.
                                updateServerDate = new FileInfo(list[0]).CreationTimeUtc;
                                // The caller gets the newest local file's creation time in local
                                // time through the ref parameter.
                                lastUpdate = new FileInfo(list[0]).CreationTime;
                            }

                            var newUpdateFileName = string.Format("Update_{0}{1}", DateTime.Now.ToString(UNREADABLE_STRING_FORMAT), LIB_EXTENSION);
                            var selectedFile = Path.Combine(GenericLog.GetExecutingAssemblyFolder(), this.serviceConfigurator.ProjectFolder, this.serviceConfigurator.UpdatesFolder, newUpdateFileName);
                            FileInfo selectedFileInfo = new FileInfo(selectedFile);

                            if (selectedFileInfo != null)
                            {
                                // The server date is converted to UTC before comparing, so time
                                // zones do not skew the result. Equal dates count as not newer and
                                // return false.
                                if (DateTime.Compare(result.CreationUpdateDate.ToUniversalTime(), updateServerDate) > 0)
                                {
                                    finalValue = true;
                                }
                                else
                                {
                                    finalValue = false;
                                }
                            }
                        }
                        else
                        {
                            //es que no existe ningún archivo en la carpeta.
                            finalValue = true;
                        }
                    }
                    else
                    {
                        //es que no existe esa carpeta de .lib.
                        finalValue = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the server call, is logged and reported as "no
                // newer update".
                GenericLog.GetInstance().WriteException(ex);
                finalValue = false;
            }
            return finalValue;
        }

        /// <summary>
        /// Wrapper that returns false when there is no SOAP client, and otherwise returns whether
        /// the server offers an update newer than the local libraries.
        /// </summary>
        private bool IMOLA_CheckNewerUpdate()
        {
            bool finalValue = false;
            if (this.dataStore.ImolaSoapClient != null)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    GetLatestUpdateResult result = null;
                    var lastUpdate = DateTime.MinValue;
                    finalValue = this.IMOLA_CheckNewerUpdateAvailable(ref result, ref lastUpdate);
                }
                catch
                {
                    // The callee already catches its own exceptions, so this catch returns the
                    // false default for anything that escapes.
                    return finalValue;
                }
            }
            return finalValue;
        }

        /// <summary>
        /// This static function replaces the name of the format file by date -> yyyymmddhhmmssii, into it.
        /// </summary>
        /// <param name="file">Full file info schema of the file which one we want to read the date in the title.</param>
        /// <returns>Returns the name of the input file with its title replaced with the date encodeded by DateTime object.</returns>
        static string ExtractDateFromFile(System.IO.FileInfo file)
        {
            // A name made of `Update_`, sixteen digits and `.lib` becomes the first four digits,
            // then two, then two joined by dashes, a space, and three colon-separated pairs. The
            // last two digits and the extension are dropped. A name that does not match is
            // returned unchanged.
            return System.Text.RegularExpressions.Regex.Replace(file.Name, @"(?:Update_)(?<yy>[0-9]{4})(?<mm>[0-9]{2})(?<dd>[0-9]{2})(?<h>[0-9]{2})(?<m>[0-9]{2})(?<s>[0-9]{2})(?:[0-9]{2}\.lib)", "${yy}-${mm}-${dd} ${h}:${m}:${s}");
        }

        #endregion // Private Methods
    }
}
