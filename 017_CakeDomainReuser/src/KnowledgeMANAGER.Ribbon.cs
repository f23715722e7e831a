/*
 * Handles the knowledge manager's ribbon commands: editing prerequisite rows, debugging why a rule
 * does or does not match a text, building clusters, opening the transformation and
 * term-transformation panels, generating and importing libraries, and copying the repository. Most
 * handlers work on the shared `dataStore` field and its `Engine`, and several gate their work on
 * `Program.CheckFullKMForThisOperation` or `Program.IsFullKM`. Long operations are bracketed by
 * `SetBusy`/`SetIdle` and `Mouse.OverrideCursor`, with the wait cursor cleared before each modal
 * dialog and set again after it. Panels are cached with `GetWpfUserControlFromStack`, keyed by the
 * ribbon button that opens them, pushed back with `AddUserControlToStack` and displayed through
 * `ChangeOption`, so an add dialog can later refresh a grid that is already open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Cake.ConnectionFactory.Enums;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.BLL.InverseIndexer;
using Cake.DomainReuser.Configuration.Configuration.CopyDatabase;
using Cake.DomainReuser.InverseIndexer;
using Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP.WhyIsNotMatching;
using Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation.AddEditTransformationWindow;
using Cake.DomainReuser.InverseIndexer.PL.Run.WindowPL;
using Cake.DomainReuser.InverseIndexer.PL.TransformationTab.GridControl;
using Cake.DomainReuser.InverseIndexer.PL.TransformationTab.SelectorWindow;
using Cake.DomainReuser.InverseIndexer.PL.TermTransformations.Add_Edit_TermTransformation.Add_Edit_Window;
using Cake.DomainReuser.InverseIndexer.PL.TermTransformations.GridControlTT;
using Cake.DomainReuser.Libraries;
using Cake.DomainReuser.Libraries.v17;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Cake.Indexer.PatternsTree;
using Cake.SpecialSentenceManager.UI;
using Cake.Utilities;
using Core.Enums;
using Fluent;
using KnowledgeManager.PL;
using KnowledgeManager.PL.MultiLanguage;
using KnowledgeManager.PL.Patterns.PatternsSelector;
using static System.String;
using Application = System.Windows.Forms.Application;
using ComboBox = System.Windows.Controls.ComboBox;
using Cursors = System.Windows.Input.Cursors;
using DataGridCell = System.Windows.Controls.DataGridCell;
using Exception = System.Exception;
using MessageBox = System.Windows.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using TextBlock = System.Windows.Controls.TextBlock;
using UserControl = System.Windows.Controls.UserControl;
using WindowExtension = Cake.Utilities.WindowExtension;
using Enums = Core.Enums;

namespace Cake.DomainReuser
{
    public partial class FluentRibbonKnowledgeMANAGERMenu
    {
        #region Configuration management settings

        /// <summary>
        /// Context menu of DataTableViewer function that receives id = 3 and description = "DELETE ROW"
        /// </summary>
        /// <param name="dataRows">List with selected data rows</param>
        private void ContextMenuFunctionOption3(List<DataRow> dataRows)
        {
            // A null or empty selection is a no-op, so the context menu can call this with nothing
            // selected.
            if (dataRows != null && dataRows.Count > 0)
            {
                foreach (DataRow dataRow in dataRows)
                {
                    // The explicit cast throws InvalidCastException for any row that is not an
                    // IndexingPrerequisiteRow, and nothing here catches it, so this menu option is
                    // only for grids bound to that typed table.
                    IndexingPrerequisiteDataSet.IndexingPrerequisiteRow indexingPrerequisiteRow =
                        (IndexingPrerequisiteDataSet.IndexingPrerequisiteRow) dataRow;

                    // A null entry in the list casts to null without throwing, and this check
                    // skips it.
                    if (indexingPrerequisiteRow != null)
                    {
                        indexingPrerequisiteRow.Description = "DELETE ROW";
                        // Every selected row gets the same fixed Id and Description, so three rows
                        // selected yield three rows with Id 3.
                        indexingPrerequisiteRow.Id = 3;
                    }
                }
            }
        }

        /// <summary>
        /// Context menu of DataTableViewer function that receives id = 4 and description = "REQUIREMENTS WITH
        /// OUT-OF-DATE QUALITY ASSESSMENT ROW"
        /// </summary>
        /// <param name="dataRows">List with selected data rows</param>
        private void ContextMenuFunctionOption4(List<DataRow> dataRows)
        {
            // Same pattern as option 3: nothing happens for a null or empty list, and each row is
            // stamped with the option's own Id and text.
            if (dataRows != null && dataRows.Count > 0)
            {
                foreach (DataRow dataRow in dataRows)
                {
                    IndexingPrerequisiteDataSet.IndexingPrerequisiteRow indexingPrerequisiteRow =
                        (IndexingPrerequisiteDataSet.IndexingPrerequisiteRow) dataRow;

                    if (indexingPrerequisiteRow != null)
                    {
                        indexingPrerequisiteRow.Description =
                            "REQUIREMENTS WITH OUT-OF-DATE QUALITY ASSESSMENT ROW";
                        // Id 4 pairs with the out-of-date quality assessment description set just
                        // above.
                        indexingPrerequisiteRow.Id = 4;
                    }
                }
            }
        }

        /// <summary>
        /// Double-click handler for a single prerequisite row: it overwrites the row's Description
        /// with a fixed text and resets its Id to 0.
        /// </summary>
        private void DoubleClickOption(DataRow dataRow)
        {
            // Any exception, including a failed cast of a row from another table, is caught and
            // dropped, so a double-click on an unexpected row leaves it unchanged.
            try
            {
                if (dataRow != null)
                {
                    IndexingPrerequisiteDataSet.IndexingPrerequisiteRow
                        indexingPrerequisiteRow =
                            (IndexingPrerequisiteDataSet.IndexingPrerequisiteRow) dataRow;

                    if (indexingPrerequisiteRow != null)
                    {
                        indexingPrerequisiteRow.Description =
                            "HA SIDO MODIFICADA LA DESCRIPCION";
                        // Id 0 marks the row as edited by double-click, unlike the 3 and 4 written
                        // by the context-menu options.
                        indexingPrerequisiteRow.Id = 0;
                    }
                }
            }
            catch (Exception exception)
            {
            }
        }

        /// <summary>
        /// Explains whether a rule matches a text: it picks a rule when none is given, asks the
        /// indexer for a matching log, and then shows either a "matched" box, a MatchingLogWindow
        /// with the failed restrictions, or a "no debug data" box. Nothing happens when `indexer`
        /// is null. Exceptions during the analysis are logged and reported with a generic message.
        /// </summary>
        public static void WhyIsNotMatching
        (Enums.RQSApp                       rqsApp,
           Indexer.Indexer                    indexer,
           CAKERetrieval                      retrieval,
           List<Engine.Pattern_Group>         selectedPatternGroups,
           Pattern                            selectedPattern,
           string                             textToAnalyze)
        {
            if (indexer != null)
            {
                // A null text is analyzed as an empty string, so the messages and the indexer
                // never receive null.
                if (textToAnalyze == null)
                {
                    textToAnalyze = string.Empty;
                }

           
                // Rules that are not indexed are listed in the selector for every app except the
                // Indexer, and rules with disabled alerts only for RUExpert; for example, with
                // RQSApp.Indexer both flags are false.
                bool   showNotIndexedRules      = rqsApp != Enums.RQSApp.Indexer;
                bool showRulesWithDisabledAlerts = rqsApp == Enums.RQSApp.RUExpert;

                // Without a preselected rule the user picks one in a modal PatternsSelector; if
                // that dialog is cancelled, selectedPattern stays null and the method ends without
                // analyzing.
                if (selectedPattern == null)
                {
                    Engine.Pattern_Group patternsGroup = null;

                    // Only the first selected group is used to position the selector; with no
                    // groups it opens with a null group.
                    if (selectedPatternGroups != null && selectedPatternGroups.Count > 0)
                    {
                        patternsGroup = selectedPatternGroups[0];
                    }

                    PatternsSelector PatternsSelector = new PatternsSelector(null);

                    PatternsSelector.Init(indexer, 1, patternsGroup, true, true, false, showNotIndexedRules,
                                          showRulesWithDisabledAlerts, false, true,
                                          PatternsDelegatedActions.CreateNew());

                    // ShowDialog returns a nullable bool, so both false and null count as a cancel
                    // here.
                    bool? dialogResult = PatternsSelector.ShowDialog();

                    if (dialogResult == true)
                    {
                        // Only the first rule chosen in the selector is analyzed, even if the
                        // selector returns several.
                        selectedPattern = PatternsSelector.InferenceRules.First();
                    }

                    PatternsSelector = null;
                }

                if (selectedPattern != null)
                {
                    try
                    {
                        bool ismatch                 = false;
                        bool hasTooManyChildren      = false;
                        string avoidedChildrenRelations = string.Empty;
                        int avoidedChildrenMaxSize = 0;

                        // The indexer reports through out parameters whether the rule matched,
                        // whether the search hit too many children, and which child relations it
                        // skipped and their maximum size; these last three go to the log window
                        // unchanged.
                        MatchingLog matchingLog = indexer.WhyPatternIsNotMatching(textToAnalyze,
                                                    selectedPattern, out ismatch,
                                                     out hasTooManyChildren, out avoidedChildrenRelations, out avoidedChildrenMaxSize);

                        // A match needs no log, so a plain message with the rule's description and
                        // the text is shown instead of the window.
                        if (ismatch)
                        {
                            System.Windows.Forms.MessageBox.Show(
                                                                 string.Format
                                                                 (RibbonMenuResources
                                                                    .WHY_MATCHED_PATTERN_FORMAT,
                                                                  selectedPattern
                                                                     .DescriptionFormat,
                                                                  textToAnalyze),
                                                                 WindowExtension.GetCurrentExeTitle(),
                                                                 MessageBoxButtons.OK,
                                                                 MessageBoxIcon.Asterisk);
                        }
                        else if (matchingLog != null
                                          && matchingLog.Restrictions != null
                                          && matchingLog.Restrictions.Count > 0)
                        {
                            //Be careful, this counter doesn't control the size of every column in all matching rows of MatchingLogWindow's DataGrid
                            int numberOfMatchingLogElements = CalculateNumberOfMatchingLogElements(matchingLog);

                            // The detailed check runs only while the counted log elements stay
                            // below MAX_NUMBER_OF_MATCHING_LOG_ELEMENTS_TO_EVALUATE, which keeps
                            // large logs from being evaluated in depth.
                            bool doDetailedCheck = numberOfMatchingLogElements <
                                                   MAX_NUMBER_OF_MATCHING_LOG_ELEMENTS_TO_EVALUATE;

                            MatchingLogWindow matchingLogWindow = new MatchingLogWindow();

                            // The window gets the matching log along with the app, indexer,
                            // retrieval and text, so it can run its own follow-up checks on the
                            // same rule.
                            matchingLogWindow.Init(rqsApp,indexer,retrieval, matchingLog, 
                                                     selectedPattern, 
                                                     textToAnalyze, 
                                                     doDetailedCheck, 
                                                     avoidedChildrenRelations, 
                                                     avoidedChildrenMaxSize,
                                                     hasTooManyChildren);
                           matchingLogWindow.ShowDialog();
                        }
                        else
                        {
                            // Reached when the rule did not match and the log has no restrictions
                            // to show, so the user only sees which text could not be explained.
                            System.Windows.Forms.MessageBox.Show(string.Format(RibbonMenuResources
                                                                                  .WHY_CANNOT_GET_MATCHING_DEBUG_FORMAT,
                                                                                 textToAnalyze),
                                                                  WindowExtension.GetCurrentExeTitle(),
                                                                  MessageBoxButtons.OK,
                                                                  MessageBoxIcon.Asterisk);
                        }
                    }
                    catch (Exception exception)
                    {
                        // Any exception during analysis or while showing the window is logged
                        // before the generic message.
                        LogV15.GetInstance().WriteException(exception);

                        System.Windows.Forms.MessageBox.Show(RibbonMenuResources
                                                                .WHY_CANNOT_GET_MATCHING_DEBUG_UNCONTROLLED,
                                                              WindowExtension.GetCurrentExeTitle(),
                                                              MessageBoxButtons.OK,
                                                              MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Counts how many nodes in the log's restriction trees have children, giving
        /// WhyIsNotMatching a size measure; a null log or empty restrictions give 0.
        /// </summary>
        private static int CalculateNumberOfMatchingLogElements(MatchingLog matchingLog)
        {
            int numberOfMatchingLogElements = 0;

            if (matchingLog != null && matchingLog.Restrictions != null &&
                matchingLog.Restrictions.Count > 0)
            {
                foreach (MatchingLogItem restrictionLogItem in matchingLog.Restrictions)
                {
                    // The counter goes by ref through every root, so the total covers all
                    // restriction trees, not just one.
                    CalculateNumberOfMatchingLogElements_Recursive(restrictionLogItem,
                                                                    ref numberOfMatchingLogElements);
                }
            }

            return numberOfMatchingLogElements;
        }

        /// <summary>
        /// Depth-first walk that adds 1 for each item that has at least one next item; leaves add
        /// nothing. For A with children B and C, where B has child D and C and D have none, A and B
        /// count and the result is 2.
        /// </summary>
        private static void CalculateNumberOfMatchingLogElements_Recursive(MatchingLogItem logItem,
                                                                            ref int numberOfMatchingLogElements)
        {
            // A null item or one with no next items is a leaf and is neither counted nor walked.
            if (logItem != null && logItem.NextLogItems != null && logItem.NextLogItems.Count > 0)
            {
                numberOfMatchingLogElements =
                    numberOfMatchingLogElements + 1; //An element has been found

                // Once the counter reaches the maximum, this branch stops descending. Sibling
                // calls still add 1 each before returning, so the final count can go slightly past
                // the maximum, which the caller's "<" test still reads as too large.
                if (numberOfMatchingLogElements >= MAX_NUMBER_OF_MATCHING_LOG_ELEMENTS_TO_EVALUATE)
                {
                    return;
                }

                // Only the Values of NextLogItems are walked; the keys play no part in the count.
                foreach (MatchingLogItem nextLogItem in logItem.NextLogItems.Values)
                {
                    CalculateNumberOfMatchingLogElements_Recursive(nextLogItem,
                                                                    ref numberOfMatchingLogElements);
                }
            }
        }

        #endregion

        #region Transformations

        /// <summary>
        /// Builds clusters from substitutes in the engine, but only when the engine has no unsaved
        /// changes; when the operation says the application must reload, the window is closed and
        /// the transformation tab is flagged to reopen.
        /// </summary>
        public void CreateClustersFromSubstitutesAndAddTermsToClustersCreated
            (object sender, System.Windows.RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;

            // Stays false when the unsaved-changes branch is taken, so no reload happens in that
            // case.
            bool requireReloadApplication = false;

            List<Engine.Enums.EntityName> changedEntities = null;
            List<String>                  changedCatalogEntities = null;

            // ChangesInEngine fills the lists of changed entities and catalog entities by ref;
            // only its bool result is used here.
            if (dataStore.ChangesInEngine(ref changedEntities, ref changedCatalogEntities))
            {
                MessageBox.Show(Properties.Resources.CM_CANNOT_CREATE_BASELINE_DUE_TO_CHANGES_ON_ENGINE,
                                Program.AssemblyTitle, MessageBoxButton.OK,
                                MessageBoxImage.Asterisk);
            }
            else
            {
                // ClusterFromSubstituteSelfManaging_NEW works on the live engine and reports
                // through its out parameter whether the application must be reloaded afterward.
                ClusterFromSubstitutes.ClusterFromSubstituteSelfManaging_NEW
                                                                            (dataStore.Engine,
                                                                               Properties.Resources.ISEMPTY,
                                                                               out requireReloadApplication);
            }

            // The cursor is restored before the final message, which is shown after both branches.
            this.Cursor = Cursors.Arrow;

            MessageBox.Show(Properties.Resources.MessageForUser, Program.AssemblyTitle,
                            MessageBoxButton.OK, MessageBoxImage.Asterisk);

            // When a reload is needed, the app is marked for reload and the window closes; the two
            // flags tell the next start to reopen the transformation tab.
            if (requireReloadApplication)
            {
                UILanguage.MarkApplicationToBeReloaded();

                this.Close();

                TransformationTabSelected          = true;
                Program.SetReloadFromTransformationTab = true;
            }
        }

        private void Test_InverseIndexer_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Button handler that only forwards to OnInverseIndexer, so the same flow can be
            // started from other places.
            OnInverseIndexer();
        }

        /// <summary>
        /// Lets the user pick a text-generation or model-generation transformation and, when it is
        /// a slots generation and translation artifact, runs it in a modal test window.
        /// </summary>
        private void OnInverseIndexer()
        {
            Mouse.OverrideCursor = Cursors.Wait;

            SetBusy();

            SelectorTransformationWindow selectorTransformationWindow =
                new SelectorTransformationWindow();

            selectorTransformationWindow.Init(dataStore, dataStore.Engine,
                                               SelectorTransformationWindow.FilterTransformations
                                                                           .TextGeneratorAndModelGeneration,
                                               Enums.RQSApp.Indexer);

            // The wait cursor is cleared so the selector dialog shows a normal cursor, then set
            // again once the dialog closes.
            Mouse.OverrideCursor = null;

            bool? dialogResult = selectorTransformationWindow.ShowDialog();

            Mouse.OverrideCursor = Cursors.Wait;

            // A cancelled dialog or no selected artifact skips straight to SetIdle.
            if (dialogResult == true && selectorTransformationWindow.ArtifactSelected != null)
            {
                // Only artifacts whose type equals the engine's
                // SlotsGenerationAndTranslationArtifactType open the test window; other selections
                // are ignored with no message.
                if (selectorTransformationWindow.ArtifactSelected.ArtifactType ==
                    dataStore.Engine.SlotsGenerationAndTranslationArtifactType)
                {
                    // The owner is the WPF window hosting this control, so the test window opens
                    // above it.
                    RunTestWindows runTestWindow = new RunTestWindows(System.Windows.Window.GetWindow(this));

                    runTestWindow.Init(dataStore, selectorTransformationWindow.ArtifactSelected,
                                        SelectorTransformationWindow.FilterTransformations
                                                                    .TextGeneratorAndModelGeneration,
                                        true, Enums.RQSApp.Indexer, false);

                    Mouse.OverrideCursor = null;

                    runTestWindow.ShowDialog();

                    // The test window is disposed right after its modal run, because each run
                    // builds a new one.
                    runTestWindow.Dispose();
                }
            }

            // SetIdle and clearing the cursor run on every path, including cancel and other
            // artifact types.
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        #endregion

        #region Transformations option

        private void TransformationsTB_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Forwards to the WPF version so the panel can be opened without a click event.
            TransformationsTB_Click_Wpf();
        }

        /// <summary>
        /// Shows the transformations panel inside the inverse-indexer ribbon tab, reusing the
        /// instance cached for the Transformations button if there is one.
        /// </summary>
        private void TransformationsTB_Click_Wpf()
        {
            Mouse.OverrideCursor = Cursors.Wait;

            SetBusy();

            TransformationUserControl transformationUserControl =
                GetWpfUserControlFromStack<TransformationUserControl>(
                                                                       
                                      this.InverseIndexerTBTransformations);

            // The panel is created and initialized only on first use; after that the cached
            // instance keeps its state between visits.
            if (transformationUserControl == null)
            {
                transformationUserControl = new TransformationUserControl();

                String UserName = string.Empty;

                // The null-conditional chain gives a null user name when the data store, engine or
                // active user is missing, instead of throwing.
                UserName = dataStore?.Engine?.ActiveUser?.Name;

                // dataStore is passed by ref, so Init can replace the window's data store
                // reference.
                transformationUserControl.Init(ref dataStore,
                                                Settings.Default.InitialIndexerConfiguration,
                                                Enums.RQSApp.Indexer, Program.AssemblyTitle,
                                                UserName,
                                                SelectorTransformationWindow.FilterTransformations
                                                                            .TextGeneratorAndModelGeneration,
                                                true);
            }

            // The panel is stored under the Transformations button, which is how the add handlers
            // later find it to refresh it.
            AddUserControlToStack(this.InverseIndexerTBTransformations, transformationUserControl);

            // ChangeOption shows the panel as the current content and ties it to the
            // Transformations button within the InverseIndexerRTI tab.
            ChangeOption(transformationUserControl,
                          this.InverseIndexerTBTransformations,
                          this.InverseIndexerRTI);

            SetIdle();

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Opens the add/edit transformation dialog and then refreshes the transformations panel,
        /// if it has been opened, so a new transformation shows without reopening it.
        /// </summary>
        private void TransformationsTBAddTransformations_Click(object sender,
                                                                    System.Windows
                                                            .RoutedEventArgs e)
        {
            AddEditTransformationWindow addEditTransformationWindow =
                new AddEditTransformationWindow();

            // Passed by ref as null; this handler does not read the value after the dialog closes.
            Artifact artifactSelected = null;

            String UserName = string.Empty;
            UserName = dataStore?.Engine?.ActiveUser?.Name;
            addEditTransformationWindow.Init(dataStore, ref artifactSelected,
                                              Settings.Default.InitialIndexerConfiguration,
                                              Program.AssemblyTitle, UserName,
                                              Enums.RQSApp.Indexer, false);
            // The dialog result is not checked, so the panel is refreshed whether the user saved
            // or cancelled.
            addEditTransformationWindow.ShowDialog();

            TransformationUserControl transformationUserControl =
                GetWpfUserControlFromStack<TransformationUserControl>(
                                                                       this
                                                                          .InverseIndexerTBTransformations);

            // The null-conditional skips the refresh when the panel has never been opened in this
            // window.
            transformationUserControl?.RefreshTransformationImplementation(null);
        }

        private void TransformationsTBAddNewCustomTransformation_Click(object sender,
                                                                        System.Windows.RoutedEventArgs
                                                                            e)
        {
        }

        private void TransformationsTBAddNewModelGeneration_Click(object sender,
                                                                   System.Windows.RoutedEventArgs e)
        {
        }

        #endregion

        #region Term Transformations option

        private void TermTransformationsTB_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Forwards to the WPF version so the panel can be opened without a click event.
            TermTransformationsTB_Click_Wpf();
        }

        /// <summary>
        /// Shows the term transformations panel in the inverse-indexer tab, using the same cache,
        /// push and show sequence as the transformations panel.
        /// </summary>
        private void TermTransformationsTB_Click_Wpf()
        {
            Mouse.OverrideCursor = Cursors.Wait;

            SetBusy();

            TermTransformationUserControl termTransformationUserControl =
                GetWpfUserControlFromStack<TermTransformationUserControl>(
                                                                           this
                                                                              .InverseIndexerTBTermTransformations);

            // Created and initialized once; later clicks reuse the cached panel with its state.
            if (termTransformationUserControl == null)
            {
                termTransformationUserControl = new TermTransformationUserControl();

                // Unlike the transformations panel, this one gets the data store by value and the
                // engine separately.
                termTransformationUserControl.Init(dataStore, dataStore.Engine, Program.AssemblyTitle,
                                                    Enums.RQSApp.Indexer);
            }

            // Cached under the Term Transformations button, which
            // TransformationsTBAddTermTransformations_Click uses to find it for a refresh.
            AddUserControlToStack(this.InverseIndexerTBTermTransformations,
                                   termTransformationUserControl);

            ChangeOption(termTransformationUserControl,
                          this.InverseIndexerTBTermTransformations,
                          this.InverseIndexerRTI);

            SetIdle();

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Opens the add/edit term transformation dialog, then refreshes the term transformations
        /// panel if it is open; with no data store it does nothing.
        /// </summary>
        private void TransformationsTBAddTermTransformations_Click(object sender,
                                                                        System.Windows.RoutedEventArgs
                                                                            e)
        {
            if (dataStore != null)
            {
                AddEditTermTransformationWindow addEditTermTransformationWindow =
                    new AddEditTermTransformationWindow();

                // Passed by ref as null; the value is not used after the dialog.
                Artifact artifactSelected = null;

                addEditTermTransformationWindow.Init(dataStore, ref artifactSelected,
                                                      Program.AssemblyTitle, Enums.RQSApp.Indexer,
                                                      false);

                // The dialog result is ignored, so the refresh runs after both save and cancel.
                addEditTermTransformationWindow.ShowDialog();

                TermTransformationUserControl termTransformationUserControl =
                    GetWpfUserControlFromStack<TermTransformationUserControl>(
                                                                               this
                                                                                  .InverseIndexerTBTermTransformations);

                // Skipped when the term transformations panel has not been opened yet.
                termTransformationUserControl?.RefreshTermTransformationImplementation(null);
            }
        }

        #endregion
        
        /// <summary>
        /// Decides whether a ribbon tab may be shown under the current license. The inference,
        /// configuration management and inverse-indexer tabs need full KM; any other tab or a null
        /// tab is allowed.
        /// </summary>
        private bool CanDisplayTabItemDueToLicense(RibbonTabItem tabItem)
        {
            bool result = true;

            if (tabItem != null)
            {
                //Verificamos si puede mostrarse la pesta?a de inferencia
                if (tabItem == InferenceRibbonTabItem)
                {
                    // For a restricted tab the result is false only when Program.IsFullKM is
                    // false; with full KM the tab is allowed.
                    if (!Program.IsFullKM())
                    {
                        result = false;
                    }
                }
                //Verificamos si puede mostrarse la pesta?a de Configuraci?n
                else if (tabItem == this.ConfigurationManagementRTI)
                {
                    if (!Program.IsFullKM())
                    {
                        result = false;
                    }
                }
                //Verificamos si puede mostrarse la pesta?a de configuraci?n del indexador
                else if (tabItem == this.InverseIndexerRTI)
                {
                    if (!Program.IsFullKM())
                    {
                        result = false;
                    }
                }
            }

            // A denied tab also has every group box disabled, so the caller gets a false result
            // and a tab whose buttons are already inactive. tabItem is non-null here, since result
            // only turns false inside the null check.
            if (!result)
            {
                if (tabItem.Groups != null)
                {
                    foreach (RibbonGroupBox ribbonGroupBox in tabItem.Groups)
                    {
                        ribbonGroupBox.IsEnabled = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true for any pair of buttons; neither argument is read.
        /// </summary>
        private bool CanDisplayButtonDueToLicense(ToggleButton toggleButton, SplitButton splitButton)
        {
            bool result = true;

            return result;
        }

        #region Library menu

        /// <summary>
        /// Opens the library window in the mode selected by Init's first flag being true, and only
        /// with full KM; the dialog result is not used.
        /// </summary>
        private void LibrariesTBMyConfigurationAsLibrary_Click()
        {
            if (Program.CheckFullKMForThisOperation())
            {
                MyConfigurationAsLibraryWindow myConfigurationAsLibraryWindow =
                    new MyConfigurationAsLibraryWindow();

                myConfigurationAsLibraryWindow.Init(dataStore, true, false, this.Icon);
                myConfigurationAsLibraryWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Builds a library file. The template database (when the settings name one) is copied to a
        /// temp file, loaded as an SQLite (.lib) engine, filled with the current knowledge, labelled
        /// with the library definition, saved and closed, and then compressed into the file the user
        /// chose. The temp file is deleted in every case.
        /// </summary>
        private void OnGenerateLibrary()
        {
            // Both the license check and the dialog must succeed; a cancel at any step ends the
            // method with nothing created.
            if (Program.CheckFullKMForThisOperation())
            {
                MyConfigurationAsLibraryWindow myConfigurationAsLibraryWindow =
                    new MyConfigurationAsLibraryWindow();

                // Passing false as the first flag, unlike the menu handler above, opens the window
                // for entering the library definition used further down.
                myConfigurationAsLibraryWindow.Init(dataStore, false, false, this.Icon);
                bool? showDialogResult = myConfigurationAsLibraryWindow.ShowDialog();

                if (showDialogResult.HasValue && showDialogResult.Value)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();

                    // The suggested file name comes from the library name the user just typed.
                    saveFileDialog.FileName   = GetQualityCertificateDefaultName(myConfigurationAsLibraryWindow.LibraryName);
                    saveFileDialog.DefaultExt = LIB_EXTENSION;
                    saveFileDialog.Filter     = LIB_SAVEAS_FILTER;

                    DialogResult result = saveFileDialog.ShowDialog();

                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        CAKEEngine certificateCakeEngine = null;

                        string certificateLocation = string.Empty;

                        try
                        {
                            string destLibraryLocation =
                                saveFileDialog.FileName;
                            // GetTempFileName already creates an empty file, which is why the
                            // template copy below must allow overwriting.
                            certificateLocation =
                                System.IO.Path.GetTempFileName();

                            bool fileHasBeenCopied = false;

                            try
                            {
                                // Without a template the empty temp file is the library's new SQLite database.
                                if (!string.IsNullOrEmpty(Settings.Default.BD_FOR_GENERATING_LIB))
                                {
                                    System.IO.File.Copy(Settings.Default.BD_FOR_GENERATING_LIB,
                                                         certificateLocation, true);
                                }
                                // Set true both after a successful copy and when no template is
                                // set, so only a failed copy stops the build.
                                fileHasBeenCopied = true;
                            }
                            catch (Exception ex)
                            {
                                GenericLog.GetInstance().WriteException(ex);

                                // A failed copy is logged and reported; the finally block still
                                // tries to delete the temp file.
                                MessageBox.Show(string.Format(Properties.Resources
                                                                .MyLibrary_CannotCopyFileToTempPath_Format,
                                                               certificateLocation),
                                                 Program.AssemblyTitle, MessageBoxButton.OK,
                                                 MessageBoxImage.Warning);
                            }

                            if (fileHasBeenCopied)
                            {
                                // From here the wait cursor and status text are shown. Every
                                // failure branch clears them, and the finally block clears them
                                // again on all paths.
                                Mouse.OverrideCursor = Cursors.Wait;

                                SetStatus(Properties.Resources.CreatingLibrary);

                                CAKERetrieval            retrieval                    = null;
                                RetrievalConfiguration retConfig                   = null;
                                IndexerConfiguration     indxConfig                   = null;
                                Indexer.Indexer          certificateCakeEngineIndexer = null;
                                DateTime               lastTrainingDate             = DateTime.MinValue;
                                string configMatchingDefinitionName                 = string.Empty;

                                CAKEConnectionData connectionData = new CAKEConnectionData();
                                // The connection points at the temp file as a Cake_Lib database,
                                // so the new engine reads and writes that file.
                                connectionData.ConnectionType = CAKEDBConnectionType.Cake_Lib;
                                connectionData.DataBase       = certificateLocation;

                                bool loadEngineHasFailed = false;

                                try
                                {
                                    // Loads the temp database as a separate engine, passing the
                                    // current engine as a reference; of the out values, only the
                                    // engine itself is used afterward.
                                    DataStore.CreateCakeEngineAndLoad(connectionData, 0, 0,
                                                                       true,
                                                                       false,
                                                                       false, dataStore.Engine,
                                                                       false,
                                                                       false,
                                                                       out certificateCakeEngine,
                                                                       out retrieval,
                                                                       out indxConfig,
                                                                       out certificateCakeEngineIndexer,
                                                                       out lastTrainingDate,
                                                                       out configMatchingDefinitionName,
                                                                       out retConfig,
                                                                       null);
                                }
                                catch (Exception ex)
                                {
                                    Mouse.OverrideCursor = null;
                                    SetStatus(null);

                                    // Records that the load threw, so the "cannot create engine"
                                    // message below is not shown on top of this error.
                                    loadEngineHasFailed = true;

                                    GenericLog.GetInstance().WriteException(ex);

                                    MessageBox.Show
                                                   (Properties.Resources
                                                      .MyLibrary_ExceptionWhenTryingToLoadCertificateEngineToCreate,
                                                     Program.AssemblyTitle, MessageBoxButton.OK,
                                                     MessageBoxImage.Error);
                                }

                                if (certificateCakeEngine != null)
                                {
                                    // Marks the loaded engine as a library engine before anything
                                    // is copied into it.
                                    certificateCakeEngine.IsLibEngine = true;

                                    //Configure notifications
                                    certificateCakeEngine.ProcessStarted +=
                                        AppendEngineNotification_GenerateLibrary;

                                    // Left null when Program.Ralsaren is false, and languages are
                                    // then copied as sources.
                                    List<Language> languagesSelectedList = null;
                                    bool languagesAsSource = true;

                                    // Under Program.Ralsaren, the other visible languages from the
                                    // settings are copied as targets rather than as sources.
                                    if (Program.Ralsaren)
                                    {
                                        languagesAsSource = false;
                                        languagesSelectedList = MultiLanguageConfigurationWindow.GetOtherVisibleLanguagesFromSettings
                                            (dataStore.Engine);
                                    }

                                    ThingsToCopy thingsToCopy = new ThingsToCopy();
                                    // Selects everything in the current engine for copying,
                                    // limited to the given language list when one is set.
                                    thingsToCopy.FulfillWithEverything(dataStore.Engine, true, languagesSelectedList);
                                    
                                    NotOntologySourceAndTargetCorrespondence notOntologySourceAndTargetCorrespondence;

                                    Stopwatch watch = new Stopwatch();
                                    // Only CopyEntities is timed; the elapsed time goes into the
                                    // report written after compression.
                                    watch.Start();

                                    // Copies the selected knowledge from the live engine into the
                                    // library engine in Library mode; the ref lets the call change
                                    // the target reference, and the ontology correspondence output
                                    // is not used.
                                    bool succeeded = dataStore.Engine.CopyEntities(ref certificateCakeEngine,
                                                                                  CopyEntitiesMode.Library,
                                                                                  thingsToCopy,
                                                                                  false,
                                                                                  false, false,
                                                                                  false,
                                                                                  false,
                                                                                  true, true,
                                                                                  false,
                                                                                  languagesAsSource,
                                                                                  false,
                                                                                  0,
                                                                                  out notOntologySourceAndTargetCorrespondence, true);

                                    watch.Stop();

                                    if (succeeded)
                                    {
                                        // The library definition is written only after a
                                        // successful copy, from the description, type, name and
                                        // version entered in the window.
                                        succeeded = certificateCakeEngine.SetThisLibraryDefinition
                                            (myConfigurationAsLibraryWindow.Description,
                                             myConfigurationAsLibraryWindow.LibType,
                                             myConfigurationAsLibraryWindow.LibraryName,
                                             myConfigurationAsLibraryWindow.Version);

                                        if (succeeded)
                                        {
                                            CFVerbose cfv = null;
                                            FederatedConnectionVerbose fcv = null;
                                            // Saves the library engine to the temp database. The
                                            // verbose outputs are not read, and the save result is
                                            // not checked before compression.
                                            certificateCakeEngine.SaveIncremental
                                                (KMSavingMode.Normal, ref cfv, ref fcv);

                                            if (certificateCakeEngine != null)
                                            {
                                                // The library engine is disposed before the temp
                                                // database it was loaded from is compressed.
                                                certificateCakeEngine.Dispose(true);
                                            }

                                            // Compresses the temp database into the path the user
                                            // chose; the final library file exists only when this
                                            // returns true.
                                            if (SevenZipBase.CompressFileToTheGivenPath
                                                (certificateLocation,
                                                 destLibraryLocation))
                                            {
                                                // The report is built from the live engine's copy
                                                // verbose collections plus the copy time, under the
                                                // library report header.
                                                StringBuilder stringBuilder = CopyToExtensions.GetStringVerboseFromCopyToVerbose
                                                    (dataStore.Engine.VerboseOfCopyToProcess,
                                                     dataStore.Engine.VerboseOfNotOntologyV17,
                                                     dataStore.Engine.VerboseOfItemsToDelete,
                                                     Properties.Resources.LIB_GENERATE_REPORT_HEADER,
                                                     watch);

                                                // Writes the report as a CopyTo log file before the
                                                // success message is shown.
                                                FileUtils.CreateFile_UnsavedChangesOrCopyToVerbose
                                                    (stringBuilder.ToString(),
                                                     KM_LogFileTypeToCreate.CopyTo);

                                                Mouse.OverrideCursor = null;
                                                SetStatus(null);

                                                MessageBox.Show(string.Format
                                                                        (Properties.Resources.MyLibrary_Successful_Format,
                                                                          destLibraryLocation),
                                                                 Program.AssemblyTitle,
                                                                 MessageBoxButton.OK,
                                                                 MessageBoxImage.Information);
                                            }
                                            else
                                            {
                                                // In this branch the cursor and status are not
                                                // cleared here; the finally block resets them after
                                                // the message closes.
                                                MessageBox.Show
                                                               (Properties.Resources
                                                                  .MyLibrary_Error_CompressingFile,
                                                                 Program.AssemblyTitle,
                                                                 MessageBoxButton.OK,
                                                                 MessageBoxImage.Information);
                                            }
                                        }
                                        else
                                        {
                                            Mouse.OverrideCursor = null;
                                            SetStatus(null);

                                            MessageBox.Show(Properties.Resources.MyLibrary_Error_SetLibDef,
                                                             Program.AssemblyTitle,
                                                             MessageBoxButton.OK,
                                                             MessageBoxImage.Information);
                                        }
                                    }
                                    else
                                    {
                                        Mouse.OverrideCursor = null;
                                        SetStatus(null);

                                        MessageBox.Show(Properties.Resources.MyLibrary_CannotCopy,
                                                         Program.AssemblyTitle,
                                                         MessageBoxButton.OK, MessageBoxImage.Warning);
                                    }
                                }
                                else if (!loadEngineHasFailed)
                                {
                                    Mouse.OverrideCursor = null;
                                    SetStatus(null);

                                    MessageBox.Show
                                                   (Properties.Resources
                                                      .MyLibrary_CannotCreateEngine,
                                                     Program.AssemblyTitle, MessageBoxButton.OK,
                                                     MessageBoxImage.Warning);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception not handled above is logged and reported with one
                            // generic message.
                            GenericLog.GetInstance().WriteException(ex);

                            MessageBox.Show(Properties.Resources.MyLibrary_CannotGenerateLibrary_Exception,
                                             Program.AssemblyTitle, MessageBoxButton.OK,
                                             MessageBoxImage.Warning);
                        }
                        finally
                        {
                            Mouse.OverrideCursor = null;
                            SetStatus(null);

                            // The library engine is unsubscribed and disposed here as well, so the
                            // engine is released even when an exception skipped the steps above.
                            if (certificateCakeEngine != null)
                            {
                                //Unconfigure notifications
                                certificateCakeEngine.ProcessStarted -=
                                    AppendEngineNotification_GenerateLibrary;

                                certificateCakeEngine.Dispose(true);
                            }

                            try
                            {
                                // The temp database is deleted on every path; a failed delete is
                                // logged and not shown to the user.
                                System.IO.File.Delete(certificateLocation);
                            }
                            catch (Exception ex)
                            {
                                GenericLog.GetInstance().WriteException(ex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick a library and loads its knowledge into the current engine;
        /// visitDomain is passed through unchanged to the loader.
        /// </summary>
        private void ImportKnowledge(bool visitDomain)
        {
            if (Program.CheckFullKMForThisOperation())
            {
                LibrarySelectorWindow librarySelectorWindow = new LibrarySelectorWindow();

                // The selector gets this window as its owner through the last argument.
                librarySelectorWindow.Init(dataStore, false, false, true, this);
                bool? showDialogResult = librarySelectorWindow.ShowDialog();

                if (showDialogResult.HasValue && showDialogResult.Value)
                {
                    Library library = librarySelectorWindow.SelectedLibrary;

                    // A confirmed dialog with no library selected does nothing.
                    if (library != null)
                    {
                        LibrariesUserControl_v17.LoadKnowledgeFromExternalSource(dataStore.Engine,
                                                                                  library, true,
                                                                                  visitDomain,
                                                                                  true, dataStore);
                    }
                }
            }
        }

        #endregion

        #region Repository option

        /// <summary>
        /// Runs the copy-database wizard. It is blocked while any knowledge interface is loaded,
        /// and unsaved engine changes must be saved first.
        /// </summary>
        private void RepositoryTBCopyTo_Click()
        {
            if (Program.CheckFullKMForThisOperation())
            {
                // The check happens before anything else, and the method returns at once after the
                // warning.
                if (Program.AnyKnowledgeInterfaceHasBeenLoaded)
                {
                    MessageBox.Show(this,
                                    Properties.Resources.COPYTO_IS_FROZEN_DUE_TO_LOADED_KNOWLEDGE_INTERFACES,
                                    Program.AssemblyTitle, MessageBoxButton.OK,
                                    MessageBoxImage.Warning);

                    return;
                }

                // Stays None unless the wizard runs, so an exception or a declined save leads to
                // no message below.
                DialogResult dialogResult = System.Windows.Forms.DialogResult.None;

                CopyDatabaseController copyDatabaseController = null;

                bool canCopy = false;

                try
                {
                    // Here canCopy first holds whether the engine has unsaved changes; the
                    // branches below turn it into permission to copy.
                    canCopy = dataStore.ChangesInEngine();

                    if (canCopy)
                    {
                        // With unsaved changes the user must agree to save; on Yes the copy goes
                        // ahead only if SaveEngine reports success, and on No it is cancelled
                        // without a message.
                        if (MessageBox.Show(this, Properties.Resources.SAVE_CHANGES_BEFORE_COPY_DATABASE, Program.AssemblyTitle,
                                MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
                        {
                            canCopy = SaveEngine();
                        }
                        else
                        {
                            canCopy = false;
                        }
                    }
                    else
                    {
                        canCopy = true;
                    }

                    if (canCopy)
                    {
                        // The controller's status and progress events are wired to this window's
                        // handlers before the wizard opens, so the copy shows progress in the
                        // ribbon window.
                        copyDatabaseController = new CopyDatabaseController(dataStore, this);

                        copyDatabaseController.SetStatus += CopyController_SetStatus;

                        copyDatabaseController.InitializeProgressBar +=
                            CopyController_InitializeProgressBar;

                        copyDatabaseController.NextProgressBarValue +=
                            CopyController_NextProgressBarValue;

                        copyDatabaseController.FinalizeProgressBar += CopyController_FinalizeProgressBar;

                        // ShowWizard returns the dialog result that decides which outcome below
                        // runs.
                        dialogResult = copyDatabaseController.ShowWizard();
                    }
                    else
                    {
                        canCopy = true;
                    }
                }
                catch (Exception exception)
                {
                    // Exceptions are only logged; dialogResult keeps the value it had, usually
                    // None, so no message follows.
                    LogV15.GetInstance().WriteException(exception);
                }

                // Only OK refreshes the rules UI and writes the copy report; Cancel and None end
                // silently.
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    RefreshRulesUIAfterCopyTo();

                    MessageBox.Show(this, Properties.Resources.ENGINE_COPIED_OK, Program.AssemblyTitle,
                                     MessageBoxButton.OK, MessageBoxImage.Asterisk);

                    Stopwatch copyToStopwatch = null;

                    if (copyDatabaseController != null)
                    {
                        // The controller's CopyTo timer supplies the duration in the report; if no
                        // controller exists, null is passed.
                        copyToStopwatch = copyDatabaseController.CopyTo_Timer;
                    }

                    StringBuilder stringBuilder = CopyToExtensions.GetStringVerboseFromCopyToVerbose(
                        dataStore.Engine.VerboseOfCopyToProcess,
                        dataStore.Engine.VerboseOfNotOntologyV17,
                        dataStore.Engine.VerboseOfItemsToDelete, Properties.Resources.COPY_TO_REPORT_HEADER,
                        copyToStopwatch);

                    // A null report builder is replaced with an empty one, so the log file is
                    // still created, just empty.
                    if (stringBuilder == null)
                    {
                        stringBuilder = new StringBuilder();
                    }

                    // The report is saved as a RepositoryView log file.
                    FileUtils.CreateFile_UnsavedChangesOrCopyToVerbose(stringBuilder.ToString(),
                                                                        KM_LogFileTypeToCreate
                                                                           .RepositoryView);
                }
                else if (dialogResult == System.Windows.Forms.DialogResult.Abort)
                {
                    // Abort from the wizard means the copy failed, and it gets a warning rather
                    // than the success path.
                    MessageBox.Show(this, Properties.Resources.CANNOT_COPY_ENGINE, Program.AssemblyTitle,
                                     MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        #endregion
    }
}
