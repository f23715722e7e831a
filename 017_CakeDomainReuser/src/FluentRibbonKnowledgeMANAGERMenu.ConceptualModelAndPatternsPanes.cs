/*
 * Handles the ribbon commands of the conceptual model and patterns panes: a hierarchical export of
 * semantic clusters with a timestamped log, a modal statistics window, the classification code
 * report, importing and clearing classification codes on thesaurus terms, and the sentence
 * pattern, complex pattern, suggestion and integrity panes. The routed click handlers forward to
 * parameterless methods. Most pane methods follow one sequence: set the wait cursor and SetBusy,
 * take the control cached under the ribbon button with GetUserControlFromStack or
 * GetWpfUserControlFromStack, or create and Init it, then call AddUserControlToStack and
 * ChangeOption, and finally SetIdle and clear the cursor. The methods share the dataStore field
 * and the global Mouse.OverrideCursor.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Subdomains.Thesaurus.Suggestions;
using Cake.DomainReuser.Domain.InferenceRules;
using Cake.DomainReuser.Domain.InferenceRules.v17;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard;
using Cake.DomainReuser.Domain.InferenceRules.NewComplexInferenceRuleWizard;
using Cake.DomainReuser.Domain.InferenceRules.Complex;
using Cake.DomainReuser.Domain.InferenceRules.Standard;
using Cake.DomainReuser.Subdomains.Thesaurus;
using Cake.DomainReuser.Subdomains.Thesaurus.Statistics;
using Cake.DomainReuser.Subdomains.Thesaurus.Statistics.WpfStatistics;
using Cake.DomainReuser.Subdomains.Thesaurus.ClassificationCodeReport;
using Cake.DomainReuser.IndexingAndSearch.Indexing.CheckIntegrity.v17;
using Cake.Engine;
using Cake.Utilities;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Interop;
using System.Diagnostics;
using Cake.DomainReuser;

namespace Cake.DomainReuser {
  /// <summary>
  /// This partial part of the main form centralizes every
  /// action that can be made within the Conceptual Model and Patterns Panes
  /// </summary>
  public partial class FluentRibbonKnowledgeMANAGERMenu : Fluent.RibbonWindow, INotifyPropertyChanged {

    #region Conceptual Model Pane Event

    /// <summary>
    /// Manages Semantic Cluster Csv hierarchical export process
    /// </summary>
    private void ConceptualModelSemanticClusterTBExport_Click() {
      // These counts are filled through the out parameters of ExportHierarchicalFileWithTerms.
      // They are then used in the log and in the success message.
      int clustersCount = 0;
      int termsCount = 0;
      // The wait cursor is already set while the save dialog is open. It is set again after the
      // user confirms, and it is cleared at the end of the method on both branches.
      System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
      // The repository progress events are subscribed only for the length of this export. The
      // finally block, or the cancel branch, removes the same handlers, so a repeated export does
      // not call each handler twice.
      dataStore.Vocabulary.ThesaurusRepository.ProcessFinished += new EventHandler(ThesaurusRepository_ProcessFinished);
      dataStore.Vocabulary.ThesaurusRepository.ProcessStarted += new ThesaurusLibrary.ThesaurusRepository.ProcessStartedEventHandler(ThesaurusRepository_ProcessStarted);
      dataStore.Vocabulary.ThesaurusRepository.SetStatus += new ThesaurusLibrary.ThesaurusRepository.SetStatusEventHandler(ThesaurusRepository_SetStatus);
      SaveFileDialog saveFileDialog = new SaveFileDialog();
      saveFileDialog.FileName = string.Empty;
      saveFileDialog.Filter = Properties.Resources.OpenFileDialogImportFilter;
      saveFileDialog.Title = Properties.Resources.OpenFileDialogExportFilter;
      saveFileDialog.DereferenceLinks = false; // Resolve links if the file is a shortcut; looks that is true by default.
      // Only an explicit true continues with the export. Both false and null go to the else
      // branch, which removes the handlers attached above.
      bool? result = saveFileDialog.ShowDialog(this);
      if (result == true) {
        // The log name is built from the chosen file name without its folder, cut at the first
        // dot. For example, "clusters.v2.csv" gives "clusters-".
        string[] splitedFilename = saveFileDialog.SafeFileName.Split(new char[] { '.' });
        string filename = $"{splitedFilename[0]}-";
        SetStatus(string.Format(Properties.Resources.EXPORT_PROCESS_ACTIVE));
        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
        try {
          //We create the log
          string logFilename = $"{filename}{DateTime.Now.ToString("yyyyMMddHHmmssff")}.log";
          string logFilePath = null;
          // The log is written to the executing assembly's folder, not next to the exported file.
          // Both result dialogs name that folder to the user.
          logFilePath = System.IO.Path.Combine(GenericLog.GetExecutingAssemblyFolder(), logFilename);
          //We export the cluster and their terms to the given filename
          string errors = string.Empty;
          bool? genPredConcExportedToXML = default(bool?);

          //We ask whether the terms are also exported in the cluster hierarchy
          DateTime startTime = DateTime.Now;
          // The start time is taken before this Yes/No question. The elapsed time in the log
          // therefore includes the time the user takes to answer.
          Window ownerWindow = Window.GetWindow(this);
          MessageBoxResult dialogResult = MessageBox.Show(ownerWindow, Properties.Resources.ExportTermsAlsoInClusterHierarchyQuestion, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Information);
          // Yes exports the terms inside the cluster hierarchy. No exports the clusters only, and
          // the term count line is then left out of the log.
          bool exportTerms = dialogResult == MessageBoxResult.Yes;

          // The export writes to the full path chosen in the dialog. Its return value decides
          // which result dialog is shown, and its out values feed the log.
          bool exported = dataStore.Semantic.ExportHierarchicalFileWithTerms(saveFileDialog.FileName, dataStore.Engine, exportTerms, out errors, out genPredConcExportedToXML, out clustersCount, out termsCount);
          DateTime endTime = DateTime.Now;
          //We create the log
          String logMessage = string.Empty;
          String separator = "_____________________________________________________________";
          // On failure, the error header goes first, but the cluster count is still logged from
          // whatever the export reported.
          if (! exported) {
            logMessage += Properties.Resources.ERROR_IMPORTING_CLUSTERS;
          }
          logMessage += string.Format(Properties.Resources.ExportedClusters, clustersCount) + Environment.NewLine;
          if (exportTerms) {
            logMessage += string.Format(Properties.Resources.ExportedTerms, termsCount) + Environment.NewLine;
          }
          if (!string.IsNullOrWhiteSpace(errors)) {
            logMessage += separator + Environment.NewLine;
            logMessage += errors;
            logMessage += separator + Environment.NewLine;

          }
          // Elapsed seconds are cut down by the int cast, so 2.9 seconds is logged as 2.
          logMessage += string.Format(Properties.Resources.ELAPSED_TIME_FORMAT, (int) (endTime - startTime).TotalSeconds);
          // The whole message is written in a single append to the log path built above.
          FileUtils.AppendStringToLogFile(logFilePath, logMessage);

          SetStatus(string.Format(Properties.Resources.FINISH_EXPORT_PROCESS_ACTIVE));

          // Both outcomes offer to open the log. If Process.Start fails, the exception is logged
          // and the user sees a warning; the exception is not rethrown.
          if (exported) {
            if (MessageBox.Show(this, string.Format(Properties.Resources.ExportedClusters, clustersCount) + LineFeedCharacter + string.Format(Properties.Resources.IMPORT_QUESTION_LOG, GenericLog.GetExecutingAssemblyFolder()), Program.AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
              try {
                Process.Start(logFilePath);
              }
              catch (Exception e) {
                Cake.Utilities.LogV15.GetInstance().WriteException(e);
                MessageBox.Show(this, Properties.Resources.CANNOT_SHOW_IMPORT_LOG, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
              }
            }
          }
          else {
            if (MessageBox.Show(this, Properties.Resources.ERROR_IMPORTING_CLUSTERS + LineFeedCharacter + string.Format(Properties.Resources.IMPORT_QUESTION_LOG, GenericLog.GetExecutingAssemblyFolder()), Program.AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes) {
              try {
                Process.Start(logFilePath);
              }
              catch (Exception e) {
                Cake.Utilities.LogV15.GetInstance().WriteException(e);
                MessageBox.Show(this, Properties.Resources.CANNOT_SHOW_IMPORT_LOG, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
              }
            }
          }
        }
        catch (Exception e) {
          // Any exception from the question, the export or the log writing ends up here. It is
          // logged and shown, and the finally block still resets the status, the progress bar, the
          // handlers and the cursor.
          Cake.Utilities.LogV15.GetInstance().WriteException(e);
          MessageBox.Show(this, e.Message, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Error);
        }
        finally {
          SetStatus(Properties.Resources.Status_Ready);
          FinalizeProgressBar();
          DetachThesaurusRepositoryHandlers();
          System.Windows.Input.Mouse.OverrideCursor = null;
        }
      }
      else {
        // Even when the dialog is cancelled, the handlers attached at the start are removed, so
        // they do not pile up over repeated attempts.
        DetachThesaurusRepositoryHandlers();
      }
      // The cursor is cleared here as well, so the cancel branch also leaves a normal cursor.
      System.Windows.Input.Mouse.OverrideCursor = null;
    }

    /// <summary>
    /// Manages the statistical data analysis of the given SKOSense ontology
    /// </summary>
    private void ConceptualModelTBDashboard_Click(object sender, RoutedEventArgs e) {
      ConceptualModelTBDashboard_Click();
    }

    /// <summary>
    /// Manages the statistical data analysis of the given SKOSense ontology
    /// </summary>
    private void ConceptualModelTBDashboard_Click() {
      // The busy state and cursor are cleared before ShowDialog, because the statistics window is
      // modal and blocks this method until the user closes it.
      System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
      SetBusy();
      StatisticWindow statisticForm = new StatisticWindow();
      statisticForm.Init(dataStore);
      // Setting the owner keeps the modal statistics window tied to the main window.
      statisticForm.Owner = this;
      SetIdle();
      System.Windows.Input.Mouse.OverrideCursor = null;
      statisticForm.ShowDialog();
    }

    /// <summary>
    /// Manages the classifications codes report
    /// </summary>
    private void ConceptualModelTBClassificationCodes_Click(object sender, RoutedEventArgs e) {
      ConceptualModelTBClassificationCodes_Click();
    }

    /// <summary>
    /// Manages the classifications codes report
    /// </summary>
    private void ConceptualModelTBClassificationCodes_Click() {
      System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
      SetBusy();
      // The report control is cached under its ribbon button, so Init runs only when the control
      // is first created. Later clicks show the same instance without initialising it again.
      ClassificationCodeReport classificationCodeReportControl = GetUserControlFromStack<ClassificationCodeReport>(ConceptualModelTBClassificationCodes);
      if (classificationCodeReportControl == null) {
        classificationCodeReportControl = new ClassificationCodeReport();
        classificationCodeReportControl.Init(dataStore);
      }
      AddUserControlToStack(ConceptualModelTBClassificationCodes, classificationCodeReportControl);
      // ChangeOption receives the control, the button that opened it and the conceptual model
      // ribbon item, and switches the displayed pane.
      ChangeOption(classificationCodeReportControl, ConceptualModelTBClassificationCodes, ConceptualModelRTI);
      SetIdle();
      System.Windows.Input.Mouse.OverrideCursor = null;
    }

    /// <summary>
    /// Manages the import of classifications codes
    /// </summary>
    private void ConceptualModelTBImportClassificationCodes_Click(object sender, RoutedEventArgs e) {
      ConceptualModelTBImportClassificationCodes_Click();
    }

    /// <summary>
    /// Manages the import of classifications codes
    /// </summary>
    private void ConceptualModelTBImportClassificationCodes_Click() {
      bool importResult = false;
      bool cancel = false;
      string filename = null;
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.FileName = string.Empty;
      openFileDialog.Filter = Properties.Resources.OpenFileDialogImportClassificationCodesFilter;
      openFileDialog.DereferenceLinks = false; // Resolve links if the file is a shortcut; looks that is true by default.
      // No owner window is passed here, unlike the export's save dialog.
      bool? clickOkights = openFileDialog.ShowDialog();
      // True runs the import. False counts as a cancel and shows no message. Null is not a cancel
      // and leaves importResult false, so the failure message is shown.
      if (clickOkights.HasValue == true) {
        if (clickOkights.Value == true) {
          filename = openFileDialog.FileName;
          // ImportCode returns false when the file is missing or the import throws.
          importResult = ImportCode(filename);
        }
      }
      if (clickOkights == false) {
        cancel = true;
      }
      if (!cancel) {
        if (importResult) {
          MessageBox.Show(this, Properties.Resources.IMPORTING_CLASSIFICATION_CODES_FINISHED_OK, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
        }
        else {
          MessageBox.Show(this, Properties.Resources.IMPORTING_CLASSIFICATION_CODES_FINISHED_KO, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
        }
      }

    }

    /// <summary>
    /// Imports classification codes from catIds
    /// It's format is:
    /// 003.002.090|scarsodairi
    /// 003.002.045|scarsodai
    /// 003.002.167|coperta di euro
    /// One per line
    /// </summary>
    /// <param name="path">GivenPath</param>
    private bool ImportCode(string path) {
      // If the file does not exist, the method returns false without touching the status bar or
      // the cursor.
      bool result = false;
      if (File.Exists(path)) {
        StreamReader streamReader = null;
        try {
          Mouse.OverrideCursor = Cursors.Wait;
          SetStatus(string.Format(Properties.Resources.IMPORTING_CLASSIFICATION_CODE_FORMAT, 0));
          streamReader = new StreamReader(path);
          // The terms are loaded once and scanned for every line, so the work grows with lines
          // times terms. If the repository returns null or no terms, no line is read, yet the
          // import still reports success.
          CakeIntegerDictionary<Term> allTerms = dataStore.Vocabulary.ThesaurusRepository.AllTerms();
          if (allTerms != null && allTerms.Count > 0) {
            List<Term> termList = allTerms.Values.ToList();
            String line;
            String catId;
            String normalizedTermName;
            string[] splittedLine;
            // The counter starts at 1, so the status shows the number of the line currently being
            // read.
            int iLines = 1;
            while (!streamReader.EndOfStream) {
              SetStatus(string.Format(Properties.Resources.IMPORTING_CLASSIFICATION_CODE_FORMAT, iLines));
              // Each line is trimmed. A line without the separator is skipped, and the counter
              // still advances.
              line = streamReader.ReadLine().Trim();
              if (line.Contains(CatIdImportSeparator)) {//If the line has no symbol => We have to ignore the line
                // With RemoveEmptyEntries, a line with one side empty yields a single piece and
                // fails the length check. Pieces after the second are ignored. The first piece is
                // the cat id, and the second, in lower case, is the term name.
                splittedLine = line.Split(CatIdImportSeparators, StringSplitOptions.RemoveEmptyEntries);
                if (splittedLine != null && splittedLine.Length > 1) {
                  catId = splittedLine[0];
                  normalizedTermName = splittedLine[1].ToLower();
                  // Names shorter than two characters are skipped, on both the line side and the
                  // term side. Without this, a one-letter term would match by containment inside
                  // almost every imported name.
                  if (normalizedTermName.Length >= 2) {
                    HashSet<string> allCatIds;
                    foreach (Term term in termList) {
                      if (term.NormalizedName.Length >= 2) {
                        //The exactly same name
                        if (string.Compare(normalizedTermName, term.NormalizedName, true) == 0) {
                          allCatIds = term.GetSortedCatIdsFromClassificationCode();
                          // A term that already carries this cat id is left unchanged. Importing
                          // the same file twice therefore adds no duplicate codes and no duplicate
                          // history lines.
                          if (allCatIds == null || (allCatIds != null && !allCatIds.Contains(catId))) {
                            term.InsertCatIdsToClassificationCodeAtStart(catId);
                            // New history lines go above the existing note, so the note reads
                            // newest first.
                            if (!string.IsNullOrWhiteSpace(term.HistoryNote)) {
                              term.HistoryNote = string.Format(Properties.Resources.MAIN_CLASSIFICATION_CODE_HISTORY_LINE_FORMAT, catId) + Environment.NewLine + term.HistoryNote;
                            }
                            else {
                              term.HistoryNote = string.Format(Properties.Resources.MAIN_CLASSIFICATION_CODE_HISTORY_LINE_FORMAT, catId);
                            }
                          }
                        }
                        else {
                          /*The name of the Term appears in the imported line*/
                          if (normalizedTermName.Contains(term.NormalizedName.ToLower())) {
                            allCatIds = term.GetSortedCatIdsFromClassificationCode();
                            if (allCatIds == null || (allCatIds != null && !allCatIds.Contains(catId))) {
                              term.AddCatIdsToClassificationCode(catId);
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
              iLines++;
            }
          }
          // Success means every line was read without an exception, even if no term matched.
          result = true;
        }
        catch (Exception e) {
          // A failure partway through keeps the changes already made to earlier terms. The method
          // logs the exception and returns false.
          Cake.Utilities.LogV15.GetInstance().WriteException(e);
          result = false;
        }
        finally {
          Mouse.OverrideCursor = null;
          if (streamReader != null) {
            // The reader is closed in finally, so the file is released on both success and failure
            // before the status returns to ready.
            streamReader.Close();
            streamReader = null;
          }
          SetStatus(Properties.Resources.Status_Ready);
        }
      }
      return result;
    }

    /// <summary>
    /// Manages the clear of all classifications codes
    /// </summary>
    private void ConceptualModelTBClearAllClassificationCodes_Click(object sender, RoutedEventArgs e) {
      ConceptualModelTBClearAllClassificationCodes_Click();
    }

    /// <summary>
    /// Manages the clear of all classifications codes
    /// </summary>
    private void ConceptualModelTBClearAllClassificationCodes_Click() {
      bool deleteResult = false;
      bool cancel = false;
      // Only Yes clears the codes. No counts as a cancel and shows no result message.
      if (MessageBox.Show(this, Properties.Resources.CLEAR_ALL_CLASSIFICATION_CODES_QUESTION, Program.AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
        deleteResult = DeleteAllClassificationCodes();
      }
      else {
        cancel = true;
      }
      if (!cancel) {
        if (deleteResult) {
          MessageBox.Show(this, Properties.Resources.CLASSIFICATION_CODE_DELETIONS_FINISHED_OK, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
        }
        else {
          MessageBox.Show(this, Properties.Resources.CLASSIFICATION_CODE_DELETIONS_FINISHED_KO, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
        }
      }
    }

    /// <summary>
    /// Clears the classification code and the history note of every term
    /// </summary>
    private bool DeleteAllClassificationCodes() {
      // Returns false when the repository gives null or no terms, or when setting a term throws.
      bool result = false;
      try {
        Mouse.OverrideCursor = Cursors.Wait;
        CakeIntegerDictionary<Term> allTerms = dataStore.Vocabulary.ThesaurusRepository.AllTerms();
        if (allTerms != null && allTerms.Count > 0) {
          foreach (Term term in allTerms.Values) {
            // Both fields are set to empty strings rather than null. The whole history note is
            // cleared, including text not written by the classification code import.
            term.ClassificationCode = string.Empty;
            term.HistoryNote = string.Empty;
          }
          result = true;
        }
      }
      catch (Exception e) {
        Cake.Utilities.LogV15.GetInstance().WriteException(e);
      }
      finally {
        Mouse.OverrideCursor = null;
      }
      return result;
    }
    #endregion

    #region Patterns Pane Event

    /// <summary>
    /// Manages the new shown of sentence patterns
    /// </summary>
    private void PatternsTBSentencePatterns_Click(object sender, RoutedEventArgs e) {
      // The routed handler opens the WPF pane. PatternsTBSentencePatterns_Click_WinForms builds a
      // StandardInferencesRules pane and caches it under the same button.
      PatternsTBSentencePatterns_Click_Wpf();
    }

    /// <summary>
    /// Manages the new shown of sentence patterns
    /// </summary>
    private void PatternsTBSentencePatterns_Click_Wpf() {
      Mouse.OverrideCursor = Cursors.Wait;
      SetBusy();
      // The event handlers are attached only when the control is first created, so a cached
      // control is never subscribed twice.
      Patterns_WpfUserControl standardSentencePatternsUserControl = GetWpfUserControlFromStack<Patterns_WpfUserControl>(PatternsTBSentencePatterns);
      if (standardSentencePatternsUserControl == null) {
        standardSentencePatternsUserControl = new Patterns_WpfUserControl();
        standardSentencePatternsUserControl.OnShowWizardForPatternNeeded += new Patterns_WpfUserControl.ShowWizardForPatternEventHandler(standardPatterns_OnShowWizardForPatternNeeded);
        standardSentencePatternsUserControl.OnShowWizardForPatternOnlyStepN += new Patterns_WpfUserControl.ShowWizardForPatternOnlyStepNEventHandler(standardPatterns_OnShowWizardForPatternOnlyStepN);
        standardSentencePatternsUserControl.RefreshOtherPatternForms += new EventHandler(RefreshOtherKnowledgeManagerOwnedForms_Event);
        // dataStore is passed by ref, so Init can replace the window's own reference. This call
        // differs from the complex pattern pane's Init only in the first flag.
        standardSentencePatternsUserControl.Init(ref dataStore, this, null, false, true, false, false);
      }
      AddUserControlToStack(PatternsTBSentencePatterns, standardSentencePatternsUserControl);
      ChangeOption(standardSentencePatternsUserControl, PatternsTBSentencePatterns, PatternsRTI);
      SetIdle();
      Mouse.OverrideCursor = null;
    }

    /// <summary>
    /// Manages the new shown of sentence patterns
    /// </summary>
    private void PatternsTBSentencePatterns_Click_WinForms() {
      Mouse.OverrideCursor = Cursors.Wait;
      SetBusy();
      // This variant looks up a WinForms StandardInferencesRules under the same button that the
      // WPF pane uses.
      StandardInferencesRules standardSentencePatternsUserControl = GetUserControlFromStack<StandardInferencesRules>(PatternsTBSentencePatterns);
      if (standardSentencePatternsUserControl == null) {
        standardSentencePatternsUserControl = new StandardInferencesRules();
        standardSentencePatternsUserControl.OnShowWizardForPatternNeeded += new InferenceRules.ShowWizardForPatternEventHandler(standardPatterns_OnShowWizardForPatternNeeded);
        standardSentencePatternsUserControl.OnShowWizardForPatternOnlyStepN += new InferenceRules.ShowWizardForPatternOnlyStepNEventHandler(standardPatterns_OnShowWizardForPatternOnlyStepN);
        standardSentencePatternsUserControl.RefreshOtherPatternForms += new EventHandler(RefreshOtherKnowledgeManagerOwnedForms_Event);
        standardSentencePatternsUserControl.Init(dataStore, this, null, true, false, false);
      }
      AddUserControlToStack(PatternsTBSentencePatterns, standardSentencePatternsUserControl);
      ChangeOption(standardSentencePatternsUserControl, PatternsTBSentencePatterns, PatternsRTI);
      SetIdle();
      Mouse.OverrideCursor = null;
    }

    /// <summary>
    /// Manages the new add on sentence patterns
    /// </summary>
    private void PatternsTBAddSentencePattern_Click(object sender, RoutedEventArgs e) {
      PatternsTBAddSentencePattern_Click();
    }

    /// <summary>
    /// Manages the new add on sentence patterns
    /// </summary>
    private void PatternsTBAddSentencePattern_Click() {
      try {
        Mouse.OverrideCursor = Cursors.Wait;
        SetBusy();
        // The wizard opens only when NeedsUserControlReCreateIndexing(true) returns true.
        // Otherwise the method just clears the busy state in finally.
        bool reCreateIndexing = NeedsUserControlReCreateIndexing(true);
        if (reCreateIndexing) {
          // The controller's progress and status events are forwarded to this window's progress
          // bar and status bar while the wizard runs.
          NewStandardBoilerPlateWizardControllerInForms addNewSentencePatternController = new NewStandardBoilerPlateWizardControllerInForms(dataStore);
          addNewSentencePatternController.InitProgressNeeded += new NewBaseBoilerPlateWizardController.InitProgressEventHandler(InitializeProgressBar);
          addNewSentencePatternController.NextProgressBarValueNeeded += new NewBaseBoilerPlateWizardController.NextProgressBarValueEventHandler(NextProgressBarValue);
          addNewSentencePatternController.FinalizeProgressBarValueNeeded += new NewBaseBoilerPlateWizardController.FinalizeProgressBarValueEventHandler(FinalizeProgressBar);
          addNewSentencePatternController.SetStatusNeeded += new NewBaseBoilerPlateWizardController.SetStatusEventHandler(SetStatus);
          // ShowWizard returns only after the user closes the wizard.
          System.Windows.Forms.DialogResult dialogResult = addNewSentencePatternController.ShowWizard();
          // On OK, only the busy state is toggled. Unlike the complex pattern wizard, no pane is
          // refreshed here.
          if (dialogResult == System.Windows.Forms.DialogResult.OK) {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            SetIdle();
            Mouse.OverrideCursor = null;
          }
        }
      }
      catch (Exception e) {
        Cake.Utilities.LogV15.GetInstance().WriteException(e);
      }
      finally {
        // finally resets the busy state and cursor even when the wizard or the controller throws.
        // The exception itself is only logged.
        SetIdle();
        Mouse.OverrideCursor = null;
      }
    }

    private void UpdatePatternDataGridsAfterAddingANewOne(NewStandardBoilerPlateWizardControllerInForms addNewSentencePatternController) {
      // The direct cast throws if the host holds a control of another type. The null check covers
      // only an empty host.
      StandardInferencesRules editSentencePatternsUC = (StandardInferencesRules)WindowsFormsUserControl.Child;
      if (editSentencePatternsUC != null) {
        editSentencePatternsUC.Refresh(addNewSentencePatternController.EditingInferenceRule);
      }
    }

    /// <summary>
    /// Manages the new shown of complex patterns
    /// </summary>
    private void PatternsTBComplexPatterns_Click(object sender, RoutedEventArgs e) {
      // The routed handler opens the WPF complex pattern pane, which is created with no wizard or
      // refresh handlers.
      PatternsTBComplexPatterns_Click_Wpf();
    }

    /// <summary>
    /// Manages the new shown of complex patterns
    /// </summary>
    private void PatternsTBComplexPatterns_Click_Wpf() {
      Mouse.OverrideCursor = Cursors.Wait;
      SetBusy();
      Patterns_WpfUserControl complexPatternsUserControl = GetWpfUserControlFromStack<Patterns_WpfUserControl>(PatternsTBComplexPatterns);
      if (complexPatternsUserControl == null) {
        complexPatternsUserControl = new Patterns_WpfUserControl();
        complexPatternsUserControl.Init(ref dataStore, this, null, true, true, false, false);
      }
      AddUserControlToStack(PatternsTBComplexPatterns, complexPatternsUserControl);
      ChangeOption(complexPatternsUserControl, PatternsTBComplexPatterns, PatternsRTI);
      SetIdle();
      Mouse.OverrideCursor = null;
    }

    /// <summary>
    /// Manages the new shown of complex patterns
    /// </summary>
    private void PatternsTBComplexPatterns_Click_WinForms() {
      // This WinForms variant changes only the cursor. It never calls SetBusy or SetIdle.
      Mouse.OverrideCursor = Cursors.Wait;
      ComplexInferencesRules complexPatternsUserControl = GetUserControlFromStack<ComplexInferencesRules>(PatternsTBComplexPatterns);
      if (complexPatternsUserControl == null) {
        complexPatternsUserControl = new ComplexInferencesRules();
        complexPatternsUserControl.Init(dataStore, null, true, false, false);
      }
      AddUserControlToStack(PatternsTBComplexPatterns, complexPatternsUserControl);
      ChangeOption(complexPatternsUserControl, PatternsTBComplexPatterns, PatternsRTI);
      Mouse.OverrideCursor = null;
    }

    /// <summary>
    /// Manages the new add of complex patterns
    /// </summary>
    private void PatternsTBAddComplexPattern_Click(object sender, RoutedEventArgs e) {
      PatternsTBAddComplexPattern_Click();
    }

    /// <summary>
    /// Manages the new add of complex patterns
    /// </summary>
    private void PatternsTBAddComplexPattern_Click() {
      try {
        Mouse.OverrideCursor = Cursors.Wait;
        SetBusy();
        // As with sentence patterns, the wizard is shown only when indexing needs no rebuild check
        // to block it.
        bool reCreateIndexing = NeedsUserControlReCreateIndexing(true);
        if (reCreateIndexing) {
          // The complex controller receives this window as well as dataStore; its first argument
          // is null.
          NewComplexBoilerPlateWizardController addNewComplexPatternController = new NewComplexBoilerPlateWizardController(null, dataStore, this);
          addNewComplexPatternController.InitProgressNeeded += new NewBaseBoilerPlateWizardController.InitProgressEventHandler(InitializeProgressBar);
          addNewComplexPatternController.NextProgressBarValueNeeded += new NewBaseBoilerPlateWizardController.NextProgressBarValueEventHandler(NextProgressBarValue);
          addNewComplexPatternController.FinalizeProgressBarValueNeeded += new NewBaseBoilerPlateWizardController.FinalizeProgressBarValueEventHandler(FinalizeProgressBar);
          addNewComplexPatternController.SetStatusNeeded += new NewBaseBoilerPlateWizardController.SetStatusEventHandler(SetStatus);
          System.Windows.Forms.DialogResult dialogResult = addNewComplexPatternController.ShowWizard();
          if (dialogResult == System.Windows.Forms.DialogResult.OK) {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            // If the host already shows ComplexInferencesRules, it is refreshed directly.
            // Otherwise the complex patterns button is clicked in code to open the pane first, and
            // then the refresh is attempted.
            if (WindowsFormsUserControl.Child != null && WindowsFormsUserControl.Child.GetType() == typeof(ComplexInferencesRules)) {
              SelectedAddNewComplexPattern(addNewComplexPatternController);
            }
            else {
              PatternsTBComplexPatterns.InvokeClick();
              SelectedAddNewComplexPattern(addNewComplexPatternController);
            }
            SetIdle();
            Mouse.OverrideCursor = null;
          }
        }
      }
      catch (Exception e) {
        Cake.Utilities.LogV15.GetInstance().WriteException(e);
      }
      finally {
        SetIdle();
        Mouse.OverrideCursor = null;
      }
    }

    private void SelectedAddNewComplexPattern(NewComplexBoilerPlateWizardController addNewComplexPatternController) {
      // Same direct cast as for sentence patterns: it throws if the host holds another control
      // type, and it does nothing when the host is empty.
      ComplexInferencesRules editComplexPatternsUC = (ComplexInferencesRules)WindowsFormsUserControl.Child;
      if (editComplexPatternsUC != null) {
        editComplexPatternsUC.Refresh(addNewComplexPatternController.EditingInferenceRule);
      }
    }
    /// <summary>
    /// Manages the new shown of suggestions patterns
    /// </summary>
    private void PatternsTBSuggestions_Click(object sender, RoutedEventArgs e) {
      PatternsTBSuggestions_Click();
    }
    /// <summary>
    /// Manages the new shown of suggestions patterns
    /// </summary>
    private void PatternsTBSuggestions_Click() {
      Mouse.OverrideCursor = Cursors.Wait;
      SetBusy();
      // The suggestion control is created once and cached under its button. Its wizard and refresh
      // events are wired only at creation, and it is initialised with SuggestionType.Pattern.
      Suggestions suggestionsControl = GetUserControlFromStack<Suggestions>(PatternsTBSuggestions);
      if (suggestionsControl == null) {
        suggestionsControl = new Suggestions();
        suggestionsControl.NewInferenceRuleWizardNeeded += new Suggestions.NewInferenceRuleWizardEventHandler(OnNewInferenceRuleWizardNeeded);
        suggestionsControl.OnRefreshPendingSuggestions += new Suggestions.RefreshPendingSuggestionsEventHandler(RefreshPendingSuggestions);
        suggestionsControl.Init(dataStore, Engine.Enums.SuggestionType.Pattern, false);
      }
      AddUserControlToStack(PatternsTBSuggestions, suggestionsControl);
      ChangeOption(suggestionsControl, PatternsTBSuggestions, PatternsRTI);
      SetIdle();
      Mouse.OverrideCursor = null;
    }

    /// <summary>
    /// Manages the new shown of integrity verifying patterns
    /// </summary>
    private void PatternsTBIntegrity_Click(object sender, RoutedEventArgs e) {
      PatternsTBIntegrity_Click_Wpf();
    }

    /// <summary>
    /// Manages the new shown of integrity verifying patterns
    /// </summary>
    private void PatternsTBIntegrity_Click_Wpf() {
      Mouse.OverrideCursor = Cursors.Wait;
      SetBusy();
      // When NeedsUserControlReCreateIndexing(false) returns false, no pane is shown, but the busy
      // state and cursor are still cleared.
      bool reCreateIndexing = NeedsUserControlReCreateIndexing(false);
      if (reCreateIndexing) {
        CheckIntegrityWpfUserControl checkIntegrityWpfUserControl = GetWpfUserControlFromStack<CheckIntegrityWpfUserControl>(PatternsTBIntegrity);
        if (checkIntegrityWpfUserControl == null) {
          checkIntegrityWpfUserControl = new CheckIntegrityWpfUserControl();
          checkIntegrityWpfUserControl.Init(dataStore, null, true);
        }
        else {
          // A cached integrity control reloads its patterns on each visit, so patterns added or
          // edited since the last view are checked. A new control gets them through Init.
          checkIntegrityWpfUserControl.RefreshPatterns();
        }
        AddUserControlToStack(PatternsTBIntegrity, checkIntegrityWpfUserControl);
        ChangeOption(checkIntegrityWpfUserControl, PatternsTBIntegrity, PatternsRTI);
      }
      SetIdle();
      Mouse.OverrideCursor = null;
    }
    #endregion

  }



}
