/*
 * Handles the formalization views and the configuration management baseline commands of the main
 * ribbon window. Each view command sets a wait cursor and marks the window busy. It then reuses
 * the control cached on the stack under its ribbon button, or creates and initializes one with
 * dataStore, pushes it onto the stack, switches the displayed option, and restores idle. Creating
 * and reverting a baseline first refuse when dataStore reports pending engine changes, and they
 * subscribe progress handlers only for the duration of the long engine call. A diff either
 * prepares a baseline engine on a BackgroundWorker and continues in its completion handler, or
 * takes another engine from a connection form; both paths end in PerformDiff, which adds special
 * sentence differences and opens the dashboard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.CM;
using Cake.DomainReuser.CM.Selector;
using Cake.DomainReuser.Domain.InferenceRules.Complex;
using Cake.DomainReuser.Domain.InferenceRules.Formalizations.Metaproperties;
using Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Indexer;
using Cake.SpecialSentenceManager.UI;
using Cake.SpecialSentenceManager.UI.Bll;
using Cake.ThesaurusLibrary;
using Cake.Utilities;
using Core.Enums;
using EntityName = Cake.Engine.Enums.EntityName;
using DialogResult = System.Windows.Forms.DialogResult;
using SplashScreenV18 = Cake.SplashScreen.SplashScreen_v18;

namespace Cake.DomainReuser
{
    public partial class FluentRibbonKnowledgeMANAGERMenu : Fluent.RibbonWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// A complex rules view found on the stack is shown as is; only a newly created instance
        /// runs Init with dataStore and the fixed flags. The cursor is set before SetBusy and
        /// cleared after SetIdle, so the wait cursor spans the whole switch.
        /// </summary>
        private void FormalizationTBMetapropertiesComplexPatternsViewpoint_Click_WinForms()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            // The ribbon button is the key the control is cached under, so later clicks on the
            // same button find this same instance.
            ComplexInferencesRules complexRules = this.GetUserControlFromStack<ComplexInferencesRules>(FormalizationTBMetapropertiesComplexPatternsViewpoint);
            if (complexRules == null)
            {
                complexRules = new ComplexInferencesRules();
                complexRules.Init(dataStore, null, false, false, true);
            }
            // Pushed even when it came from the stack; ChangeOption then displays it under the
            // formalization tab.
            AddUserControlToStack(FormalizationTBMetapropertiesComplexPatternsViewpoint, complexRules);
            ChangeOption(complexRules, FormalizationTBMetapropertiesComplexPatternsViewpoint, FormalizationRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        private void FormalizationTBMetapropertiesViewpointWPF_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            PatternMetapropertiesWPF metaproperties = this.GetWpfUserControlFromStack<PatternMetapropertiesWPF>(FormalizationTBMetapropertiesViewpointWPF);
            if (metaproperties == null)
            {
                metaproperties = new PatternMetapropertiesWPF();
                // Handlers are attached only when the control is created, so a reused control
                // never gets a second subscription that would fire the wizard twice per request.
                metaproperties.OnShowWizardForPatternNeeded += standardPatterns_OnShowWizardForPatternNeeded;
                metaproperties.OnShowWizardForPatternOnlyStepN += standardPatterns_OnShowWizardForPatternOnlyStepN;
                metaproperties.Init(dataStore);
            }
            else
            {
                // A reused view reloads its grid instead of re-running Init, so it shows current
                // data without re-subscribing.
                metaproperties.LoadDatagrid();
            }
            AddUserControlToStack(FormalizationTBMetapropertiesViewpointWPF, metaproperties);
            ChangeOption(metaproperties, FormalizationTBMetapropertiesViewpointWPF, FormalizationRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Routed click wrapper; the parameterless overload can also be called from code that has
        /// no event arguments.
        /// </summary>
        private void FormalizationTBMetapropertiesIntegrity_Click(object sender, RoutedEventArgs e)
        {
            FormalizationTBMetapropertiesIntegrity_Click();
        }

        private void FormalizationTBMetapropertiesIntegrity_Click()
        {
        }

        private void FormalizationTBTest_Click(object sender, RoutedEventArgs e)
        {
            FormalizationTBTest_Click();
        }

        /// <summary>
        /// The NLP test view is shown only when NeedsUserControlReCreateIndexing(false) returns
        /// true; otherwise the method only cycles the busy state and cursor and the displayed
        /// option stays unchanged.
        /// </summary>
        private void FormalizationTBTest_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            bool canShow = NeedsUserControlReCreateIndexing(false);
            if (canShow)
            {
                NLPTesting nlpTesting = this.GetUserControlFromStack<NLPTesting>(FormalizationTBTest);
                if (nlpTesting == null)
                {
                    nlpTesting = new NLPTesting();
                    // The flags are positional options of NLPTesting.Init, so their order must
                    // match that signature when any is changed.
                    nlpTesting.Init(dataStore, false, false, false, true, false, false, true, true, true, true, false, false, true, true);
                }
                AddUserControlToStack(FormalizationTBTest, nlpTesting);
                ChangeOption(nlpTesting, FormalizationTBTest, FormalizationRTI);
            }
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        private void CM_CopyButton_Click(object sender, RoutedEventArgs e)
        {
            CM_Copy_UsingCopyEntities();
        }

        private void CM_MergeButton_Click(object sender, RoutedEventArgs e)
        {
            CM_Merge();
        }

        private void CM_RevertButton_Click(object sender, RoutedEventArgs e)
        {
            CM_RevertTo();
        }

        private void CM_CreateBaselineButton_Click(object sender, RoutedEventArgs e)
        {
            CM_CreateOntologyBaseline();
        }

        /// <summary>
        /// True compares the current engine against a stored baseline chosen in a dialog.
        /// </summary>
        private void CM_DiffButton_Click(object sender, RoutedEventArgs e)
        {
            CM_ShowDiff(true);
        }

        private void CM_DiffWithOntologyButton_Click(object sender, RoutedEventArgs e)
        {
            // False compares against another engine obtained from the connection form, with no
            // baseline.
            CM_ShowDiff(false);
        }

        private void CM_BaselineListnButton_Click(object sender, RoutedEventArgs e)
        {
            CM_BaselineListnButton_Devexpress();
        }

        /// <summary>
        /// Returns the baseline grid cached under the baseline list button, or creates one, wires
        /// its create request and initializes it. It does not push the grid onto the stack;
        /// CM_BaselineListnButton_Devexpress does that when the list is shown.
        /// </summary>
        private OntologyBaselineDataGrid GetOrCreateOntologyBaselinesUserControl()
        {
            OntologyBaselineDataGrid baselines = this.GetWpfUserControlFromStack<OntologyBaselineDataGrid>(CM_BaselineListnButton);
            if (baselines == null)
            {
                baselines = new OntologyBaselineDataGrid();
                baselines.OnCreateBaselineRequested += BaselinesUserControl_OnCreateBaselineRequested;
                baselines.Init(dataStore, true);
            }
            return baselines;
        }

        /// <summary>
        /// Shows the baseline list under the configuration management tab and caches the grid on
        /// the stack, where GetOrCreateOntologyBaselinesUserControl later finds it for refreshing.
        /// </summary>
        private void CM_BaselineListnButton_Devexpress()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            OntologyBaselineDataGrid baselines = GetOrCreateOntologyBaselinesUserControl();
            baselines = this.GetWpfUserControlFromStack<OntologyBaselineDataGrid>(CM_BaselineListnButton);
            if (baselines == null)
            {
                baselines = new OntologyBaselineDataGrid();
                baselines.OnCreateBaselineRequested += BaselinesUserControl_OnCreateBaselineRequested;
                baselines.Init(dataStore, true);
            }
            AddUserControlToStack(CM_BaselineListnButton, baselines);
            ChangeOption(baselines, CM_BaselineListnButton, ConfigurationManagementRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// A create request from the grid takes the same path as the ribbon button, including the
        /// pending-change check.
        /// </summary>
        private void BaselinesUserControl_OnCreateBaselineRequested(object sender, EventArgs e)
        {
            CM_CreateOntologyBaseline();
        }

        /// <summary>
        /// A baseline is created only when the engine has no pending changes. A dialog collects
        /// comments and options, and on OK the engine builds the baseline behind a splash screen.
        /// The grid is then refreshed and a message reports the outcome with the new id and the
        /// elapsed time.
        /// </summary>
        private void CM_CreateOntologyBaseline()
        {
            string errorMessage = null;
            // Filled by ref by CM_CreateBaseline and reported in the success or error message.
            int baselineId = 0;
            bool created = false;
            // Required by the ChangesInEngine signature; only its boolean result is used here.
            List<EntityName> changedEntities = null;
            List<string> changedItems = null;
            if (dataStore.ChangesInEngine(ref changedEntities, ref changedItems))
            {
                MessageBox.Show(this, Properties.Resources.CM_CANNOT_CREATE_BASELINE_DUE_TO_CHANGES_ON_ENGINE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            NewOntologyBaselineForm newBaselineForm = new NewOntologyBaselineForm();
            newBaselineForm.Init(dataStore);
            if (newBaselineForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Progress handlers are attached only for this call and removed in finally, so
                    // repeated creations never stack subscriptions on the shared engine.
                    dataStore.Engine.ProcessStarted += Engine_ProcessStarted;
                    dataStore.Engine.ProcessNextItem += Engine_ProcessNextItem;
                    dataStore.Engine.ProcessFinished += Engine_ProcessFinished;
                    // Stays true until the finally block clears it, whatever the outcome.
                    _showingSplash = true;
                    SplashScreenV18.SplashScreen.ShowSplashScreen(SplashScreenV18.AppType.AppTypeEnum.KnowledgeManager, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                    // Both stopwatches are created unstarted and passed by ref; their Elapsed
                    // values after the call are what the success message reports.
                    Stopwatch totalTimer = new Stopwatch();
                    Stopwatch metricsTimer = new Stopwatch();
                    string userName = GetCurrentUserName_Smart();
                    created = dataStore.Engine.CM_CreateBaseline(userName, newBaselineForm.Comments, newBaselineForm.IncludeMetrics, newBaselineForm.ResetLightVersions, ref totalTimer, ref metricsTimer, ref baselineId, ref errorMessage);
                    // The splash is closed before any message box, and the short sleep gives it
                    // time to go away. Finally closes it again, which covers the exception path.
                    SplashScreenV18.SplashScreen.CloseForm();
                    Thread.Sleep(250);
                    if (created)
                    {
                        // Refreshes the cached baseline list so the new baseline appears in it.
                        OntologyBaselineDataGrid baselines = GetOrCreateOntologyBaselinesUserControl();
                        if (baselines != null)
                        {
                            baselines.ApplyFilter();
                        }
                        // TimeSpan text in the constant format: 83.45 seconds gives
                        // "00:01:23.4500000". With metrics included, the formatted metrics time is
                        // appended after a single space.
                        string elapsed = totalTimer.Elapsed.ToString();
                        if (newBaselineForm.IncludeMetrics)
                        {
                            elapsed = string.Concat(elapsed, " ", string.Format(Properties.Resources.CM_CREATE_BASELINE_METRICS_TIMER_FORMAT, metricsTimer.Elapsed.ToString()));
                        }
                        MessageBox.Show(this, string.Format(Properties.Resources.CM_CREATE_BASELINE_OK_FORMAT, baselineId, elapsed), Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    else
                    {
                        // errorMessage comes back by ref from the engine; string.Format renders a
                        // null argument as empty text.
                        MessageBox.Show(this, string.Format(Properties.Resources.CM_CREATE_BASELINE_ERROR_FORMAT, errorMessage), Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and reported with a generic message; this box is shown
                    // without an owner window.
                    LogV15.GetInstance().WriteException(ex);
                    MessageBox.Show(Properties.Resources.CM_CANNOT_CREATE_BASELINE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                finally
                {
                    // Runs after success, failure and exceptions alike, so the engine never keeps
                    // these handlers and the splash flag is always reset.
                    dataStore.Engine.ProcessStarted -= Engine_ProcessStarted;
                    dataStore.Engine.ProcessNextItem -= Engine_ProcessNextItem;
                    dataStore.Engine.ProcessFinished -= Engine_ProcessFinished;
                    SplashScreenV18.SplashScreen.CloseForm();
                    _showingSplash = false;
                }
            }
        }

        /// <summary>
        /// In baseline mode this method only starts the work: after the dialog it opens the splash
        /// and hands a model to a BackgroundWorker, and the diff continues in
        /// LoadEngineBackgroundWorker_RunWorkerCompleted. In the other mode the connection form
        /// yields cmEngine synchronously and PerformDiff runs at once with a null baseline.
        /// Cancelling either dialog does nothing.
        /// </summary>
        private void CM_ShowDiff(bool baselineMode)
        {
            CAKEEngine cmEngine = null;
            Ontology_Baseline selectedBaseline = null;
            if (baselineMode)
            {
                SelectOntologyBaseline selectBaseline = new SelectOntologyBaseline();
                selectBaseline.Init(dataStore);
                if (selectBaseline.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    SplashScreenV18.SplashScreen.ShowSplashScreen(SplashScreenV18.AppType.AppTypeEnum.KnowledgeManager, Properties.Resources.LoadingEngine, string.Empty, string.Empty, string.Empty, string.Empty);
                    SplashScreenV18.SplashScreen.SetStatus(Properties.Resources.LoadingEngine);
                    // Pumps pending WinForms messages so the splash paints before the worker
                    // starts.
                    System.Windows.Forms.Application.DoEvents();
                    selectedBaseline = selectBaseline.SelectedBaseline;
                    LoadCMEngineViewModel loadModel = new LoadCMEngineViewModel();
                    loadModel.SelectedBaseline = selectedBaseline;
                    // A fresh engine built from the current one goes to the worker, which replaces
                    // it with whatever CM_PrepareEngineFromBaselineId returns by ref.
                    loadModel.CMEngine = new CAKEEngine(dataStore.Engine, null);
                    BackgroundWorker loadEngineWorker = new BackgroundWorker();
                    loadEngineWorker.DoWork += loadEngineBackgroundWorker_DoWork;
                    loadEngineWorker.RunWorkerCompleted += LoadEngineBackgroundWorker_RunWorkerCompleted;
                    // The same model object is the argument and, through e.Result, the result, so
                    // it carries the baseline, engine, timer, success flag and error back to the
                    // completion handler. BackgroundWorker raises RunWorkerCompleted on the thread
                    // that started it, here the UI thread.
                    loadEngineWorker.RunWorkerAsync(loadModel);
                }
            }
            else
            {
                DialogResult dialogResult = System.Windows.Forms.DialogResult.None;
                bool connectionChanged = false;
                RqsConnectionsDataSet.RqsConnectionsRow connectionRow = null;
                // The positional options configure the connection form. On OK, cmEngine holds the
                // engine to compare against; selectedBaseline stays null in this branch.
                Program.GetAnotherEngineFromNewConnectionForm(this, true, false, false, false, dataStore.Engine, false, true, ref cmEngine, ref dialogResult, ref connectionChanged, ref connectionRow, 0, 0, default(RQSApp));
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    PerformDiff(baselineMode, cmEngine, selectedBaseline);
                }
            }
        }

        /// <summary>
        /// Computes element differences between the current engine and cmEngine, or its baseline
        /// when given, then adds special sentence differences into the same result and shows a
        /// modal dashboard. The splash text depends on the mode and the splash is closed before any
        /// dialog. On failure, the engine error is appended only when non-blank, giving for example
        /// "base text: timeout".
        /// </summary>
        private void PerformDiff(bool baselineMode, CAKEEngine cmEngine, Ontology_Baseline selectedBaseline)
        {
            string statusText = string.Empty;
            if (baselineMode)
            {
                statusText = Properties.Resources.COMPARING_AGAINST_BASELINE;
            }
            else
            {
                statusText = Properties.Resources.COMPARING_ONTOLOGIES;
            }
            SplashScreenV18.SplashScreen.ShowSplashScreen(SplashScreenV18.AppType.AppTypeEnum.KnowledgeManager, statusText, string.Empty, string.Empty, string.Empty, string.Empty);
            // The short sleep and DoEvents let the splash appear before the comparison blocks the
            // UI thread.
            Thread.Sleep(150);
            System.Windows.Forms.Application.DoEvents();
            Stopwatch timer = new Stopwatch();
            timer.Start();
            bool success = false;
            string errorMessage = string.Empty;
            ChangesOnCMElements changes = null;
            // Only changes and errorMessage are read back; changes may remain null, and the
            // special sentence step then creates it.
            success = dataStore.Engine.CM_GetDifferencesForCAKEElements(cmEngine, selectedBaseline, null, null, ref changes, ref errorMessage, null);
            timer.Stop();
            // Timings are written only when engine logging is enabled.
            if (dataStore.Engine.Log)
            {
                GenericLog.GetInstance().WriteCustomEntry(string.Format("CM_GetDifferencesForCAKEElements: Elapsed time {0}s", timer.Elapsed));
            }
            if (success)
            {
                timer.Restart();
                // Adds special sentence differences into the sets of changes, creating changes
                // when the element diff left it null, before the dashboard reads them.
                CM_HACK_GetSpecialSentencesDifferences(dataStore.Engine, cmEngine, ref changes);
                timer.Stop();
                if (dataStore.Engine.Log)
                {
                    GenericLog.GetInstance().WriteCustomEntry(string.Format("CM_GetDifferences SpecialSentences: Elapsed time {0}s", timer.Elapsed));
                }
                SplashScreenV18.SplashScreen.CloseForm();
                Thread.Sleep(200);
                CM_DiffDashboardWindow diffDashboard = new CM_DiffDashboardWindow();
                diffDashboard.Init(changes, cmEngine, dataStore.Engine, this, baselineMode);
                // ShowDialog blocks until the dashboard closes, so cmEngine is still alive while
                // the dashboard uses it and is disposed only afterwards.
                diffDashboard.ShowDialog();
                if (cmEngine != null)
                {
                    cmEngine.Dispose(false);
                    cmEngine = null;
                }
            }
            else
            {
                SplashScreenV18.SplashScreen.CloseForm();
                Thread.Sleep(200);
                string message = Properties.Resources.COULD_NOT_GET_DIFFS_FOR_ENGINES;
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    message = string.Concat(message, ": ", errorMessage);
                }
                MessageBox.Show(message, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// There are three exits: worker exception, failed preparation, and success, which goes on
        /// to PerformDiff. A null or foreign result falls through to the unexpected-result message.
        /// Each failure path closes the splash first; on success, the splash opened by CM_ShowDiff
        /// is left for PerformDiff to handle.
        /// </summary>
        private void LoadEngineBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is checked first because reading e.Result after the worker threw raises an
            // exception.
            if (e.Error != null)
            {
                SplashScreenV18.SplashScreen.CloseForm();
                Thread.Sleep(200);
                MessageBox.Show(Properties.Resources.CM_UNEXPECTED_EXCEPTION_LOADING_ENGINE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            if (e.Result != null && e.Result is LoadCMEngineViewModel)
            {
                LoadCMEngineViewModel loadModel = (LoadCMEngineViewModel)e.Result;
                if (dataStore.Engine.Log && loadModel.Timer != null)
                {
                    GenericLog.GetInstance().WriteCustomEntry(string.Format("CM_LoadEngine: Elapsed time {0}s", loadModel.Timer.Elapsed));
                }
                if (!loadModel.Success)
                {
                    SplashScreenV18.SplashScreen.CloseForm();
                    Thread.Sleep(200);
                    // The baseline is named by its InternalCode, and the worker's error is
                    // appended only when non-blank.
                    string message = string.Format(Properties.Resources.COULD_NOT_PREPARE_SEMANTIC_ENGINE_FOR_BASELINE_FORMAT, loadModel.SelectedBaseline.InternalCode);
                    if (!string.IsNullOrWhiteSpace(loadModel.ErrorMessage))
                    {
                        message = message + ": " + loadModel.ErrorMessage;
                    }
                    MessageBox.Show(message, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                PerformDiff(true, loadModel.CMEngine, loadModel.SelectedBaseline);
                return;
            }
            SplashScreenV18.SplashScreen.CloseForm();
            Thread.Sleep(200);
            MessageBox.Show(Properties.Resources.CM_UNEXPECTED_BG_RESULT, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// Runs on a worker thread and touches only the model and dataStore.Engine, never the UI.
        /// If the argument is not the model, Result stays null and the completion handler reports
        /// an unexpected result.
        /// </summary>
        private void loadEngineBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Argument != null && e.Argument is LoadCMEngineViewModel)
            {
                LoadCMEngineViewModel loadModel = (LoadCMEngineViewModel)e.Argument;
                // The result is the argument object itself, so every field written below reaches
                // the completion handler.
                e.Result = loadModel;
                loadModel.Timer = new Stopwatch();
                CAKEEngine cmEngine = loadModel.CMEngine;
                string errorMessage = null;
                // The timer wraps only the preparation call, so the logged time covers engine
                // preparation alone.
                loadModel.Timer.Start();
                loadModel.Success = dataStore.Engine.CM_PrepareEngineFromBaselineId(loadModel.SelectedBaseline.InternalCode, ref cmEngine, ref errorMessage);
                loadModel.Timer.Stop();
                loadModel.ErrorMessage = errorMessage;
                // The prepare call takes the engine by ref and may replace the instance passed in,
                // so the model gets the returned one.
                loadModel.CMEngine = cmEngine;
            }
        }

        /// <summary>
        /// When Program.ZaldatixOrRalsaren is true the comparison is skipped and true is returned.
        /// Otherwise each engine gets its own Indexer-backed special sentence repository, the type
        /// names are mapped to ids on both sides, and the sets are compared. With either engine
        /// null it returns false, leaving cmChanges non-null but its sets untouched.
        /// </summary>
        private bool CM_HACK_GetSpecialSentencesDifferences(CAKEEngine currentEngine, CAKEEngine cmEngine, ref ChangesOnCMElements cmChanges)
        {
            bool success = false;
            if (Program.ZaldatixOrRalsaren)
            {
                success = true;
            }
            else
            {
                if (cmChanges == null)
                {
                    // Guarantees an object whose set fields can be passed by ref below, even when
                    // the element diff produced nothing.
                    cmChanges = new ChangesOnCMElements(null);
                }
                if (currentEngine != null && cmEngine != null)
                {
                    SpecialSentencesBl currentRepository = new SpecialSentencesBl(new Cake.Indexer.Indexer(currentEngine, new Cake.Indexer.IndexerConfiguration(currentEngine)));
                    SpecialSentencesBl cmRepository = new SpecialSentencesBl(new Cake.Indexer.Indexer(cmEngine, new Cake.Indexer.IndexerConfiguration(cmEngine)));
                    SpecialSentencesGUIDataSet.SpecialSentenceTypeDataTable currentTypes = SpecialSentencesDatagrid.GetSpecialSentences(currentRepository);
                    Dictionary<string, int> currentCollection = BuildDictionaryForSpecialSentences(currentTypes);
                    SpecialSentencesGUIDataSet.SpecialSentenceTypeDataTable cmTypes = SpecialSentencesDatagrid.GetSpecialSentences(cmRepository);
                    Dictionary<string, int> cmCollection = BuildDictionaryForSpecialSentences(cmTypes);
                    string errorMessage = string.Empty;
                    // The three sets are passed by ref as fields of cmChanges, so the callee
                    // creates any missing set and fills it in place.
                    success = CM_GetDifferencesForSpecialSentences(currentEngine, currentRepository, cmEngine, cmRepository, currentCollection, cmCollection, true, ref cmChanges.AddedSpecialSentences, ref cmChanges.ModifiedSpecialSentences, ref cmChanges.RemovedSpecialSentences, ref errorMessage);
                }
            }
            return success;
        }

        /// <summary>
        /// Maps each special sentence type name to its id. Rows with a null or blank name are
        /// skipped, and for duplicate names the first row wins; a null or empty table gives an
        /// empty dictionary. Example: rows (A,1), (B,2), (A,5), (" ",7) give {A:1, B:2}. IsNameNull
        /// is checked first because a typed DataSet row throws when a null Name is read.
        /// </summary>
        private Dictionary<string, int> BuildDictionaryForSpecialSentences(SpecialSentencesGUIDataSet.SpecialSentenceTypeDataTable specialSentences)
        {
            Dictionary<string, int> result = new Dictionary<string, int>();
            if (specialSentences != null && specialSentences.Count > 0)
            {
                foreach (SpecialSentencesGUIDataSet.SpecialSentenceTypeRow row in specialSentences)
                {
                    if (!row.IsNameNull() && !string.IsNullOrWhiteSpace(row.Name) && !result.ContainsKey(row.Name))
                    {
                        result.Add(row.Name, row.Id);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Types are matched by name, and each side is queried with its own id, so ids need not
        /// agree between engines. A name found only in current is added, found only in cm is
        /// removed, and found in both is modified when the sentence terms differ. Example: current
        /// {A,B} and cm {B,C} give A added, C removed, and B modified only if its terms differ.
        /// Null inputs become empty, results are added to any existing set contents, and the method
        /// returns true on every path.
        /// </summary>
        private bool CM_GetDifferencesForSpecialSentences(CAKEEngine currentEngine, SpecialSentencesBl currentEngineSpecialSentencesRepository, CAKEEngine cmEngine, SpecialSentencesBl cmEngineSpecialSentencesRepository, Dictionary<string, int> currentCollection, Dictionary<string, int> cmCollection, bool comparingAgainstBaseline, ref HashSet<string> addedElements, ref HashSet<string> modifiedElements, ref HashSet<string> removedElements, ref string errorMessage)
        {
            bool success = true;
            if (currentCollection == null)
            {
                currentCollection = new Dictionary<string, int>();
            }
            if (cmCollection == null)
            {
                cmCollection = new Dictionary<string, int>();
            }
            if (addedElements == null)
            {
                addedElements = new HashSet<string>();
            }
            if (modifiedElements == null)
            {
                modifiedElements = new HashSet<string>();
            }
            if (removedElements == null)
            {
                removedElements = new HashSet<string>();
            }
            // The removal loop sits inside this branch, so the else branch covers an empty current
            // side: every cm type then counts as removed, and with both empty nothing is recorded.
            if (currentCollection.Count > 0)
            {
                int cmTypeId, currentTypeId;
                foreach (KeyValuePair<string, int> current in currentCollection)
                {
                    if (cmCollection.TryGetValue(current.Key, out cmTypeId))
                    {
                        HashSet<Special_Sentence> currentSentences = currentEngineSpecialSentencesRepository.GetSpecialSentencesOfType(current.Value, null);
                        HashSet<Special_Sentence> cmSentences = cmEngineSpecialSentencesRepository.GetSpecialSentencesOfType(cmTypeId, null);
                        string currentDifferences = string.Empty;
                        string cmDifferences = string.Empty;
                        // The two difference strings are filled by the call, but only its boolean
                        // result decides whether the type is modified.
                        if (!Special_Sentence.AreThereTheSameSentenceTerms(currentSentences, cmSentences, ref currentDifferences, ref cmDifferences))
                        {
                            modifiedElements.Add(current.Key);
                        }
                    }
                    else
                    {
                        addedElements.Add(current.Key);
                    }
                }
                foreach (KeyValuePair<string, int> cm in cmCollection)
                {
                    if (!currentCollection.TryGetValue(cm.Key, out currentTypeId))
                    {
                        removedElements.Add(cm.Key);
                    }
                }
            }
            else if (cmCollection.Count > 0)
            {
                foreach (KeyValuePair<string, int> cm in cmCollection)
                {
                    removedElements.Add(cm.Key);
                }
            }
            return success;
        }

        /// <summary>
        /// Runs in this order: refuse when there are pending engine changes, refuse when
        /// CM_CheckSqaMetricsBeforeRevert returns blocks, then let the user pick a baseline,
        /// prepare an engine from its id, and have the current engine revert to it.
        /// </summary>
        private void CM_RevertTo()
        {
            List<EntityName> changedEntities = null;
            List<string> changedItems = null;
            if (dataStore.ChangesInEngine(ref changedEntities, ref changedItems))
            {
                MessageBox.Show(this, Properties.Resources.CM_CANNOT_REVERT_TO_BASELINE_DUE_TO_CHANGES_ON_ENGINE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            List<BlockCM> blocksWithMetrics = dataStore.Engine.CM_CheckSqaMetricsBeforeRevert();
            if (blocksWithMetrics != null && blocksWithMetrics.Count > 0)
            {
                List<string> blockNames = new List<string>();
                string blockList;
                foreach (BlockCM block in blocksWithMetrics)
                {
                    // A blank block name is shown as the NONE resource, so every block still takes
                    // a place in the warning list.
                    if (string.IsNullOrWhiteSpace(block.Name))
                    {
                        blockNames.Add(Properties.Resources.NONE);
                    }
                    else
                    {
                        blockNames.Add(block.Name);
                    }
                }
                blockList = OtherExtensions.ConcatElementsWithSeparator(blockNames, ", ", 3);
                MessageBox.Show(this, string.Format(Properties.Resources.CM_REVERT_BASELINE_WARNING_METRICS_FORMAT, blockList), Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            SelectOntologyBaseline selectBaseline = new SelectOntologyBaseline();
            selectBaseline.Init(dataStore);
            if (selectBaseline.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Declared outside the try so finally can unsubscribe from whatever engine the
                // prepare call produced, even after an exception.
                CAKEEngine baselineEngine = null;
                try
                {
                    bool prepared;
                    string errorMessage = string.Empty;
                    prepared = dataStore.Engine.CM_PrepareEngineFromBaselineId(selectBaseline.SelectedBaselineId, ref baselineEngine, ref errorMessage);
                    if (prepared && baselineEngine != null)
                    {
                        // Unlike baseline creation, progress here comes from the baseline engine
                        // rather than from dataStore.Engine.
                        baselineEngine.ProcessStarted += Engine_ProcessStarted;
                        baselineEngine.ProcessNextItem += Engine_ProcessNextItem;
                        baselineEngine.ProcessFinished += Engine_ProcessFinished;
                        // errorMessage is shared by the prepare and revert calls, so the error box
                        // shows whichever call wrote it last.
                        CopyLibraryResult result = dataStore.Engine.CM_RevertToBaseline(baselineEngine, ref errorMessage);
                        // Counts as success only with a non-null result whose Success is set.
                        if (result != null && result.Success)
                        {
                            MessageBox.Show(this, string.Format(Properties.Resources.CM_REVERT_BASELINE_OK_FORMAT, selectBaseline.SelectedBaselineId), Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(this, string.Format(Properties.Resources.CM_REVERT_BASELINE_ERROR_FORMAT, errorMessage), Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);
                    MessageBox.Show(Properties.Resources.CM_CANNOT_REVERT_TO_BASELINE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                finally
                {
                    // The prepare call may leave baselineEngine null, and then there is nothing to
                    // unsubscribe.
                    if (baselineEngine != null)
                    {
                        baselineEngine.ProcessStarted -= Engine_ProcessStarted;
                        baselineEngine.ProcessNextItem -= Engine_ProcessNextItem;
                        baselineEngine.ProcessFinished -= Engine_ProcessFinished;
                    }
                }
            }
        }
    }
}
