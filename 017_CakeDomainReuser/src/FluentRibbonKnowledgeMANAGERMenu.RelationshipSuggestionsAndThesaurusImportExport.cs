/*
 * Handles the knowledge manager window's ribbon actions for two suggestion views (relationship
 * types and lessons learned), for thesaurus import, and for thesaurus export to a file or to a
 * server. The window caches each suggestion view per ribbon button in its control stack, creating
 * it once and reusing it on later clicks. Thesaurus import attaches repository callbacks that
 * drive the status bar and progress bar. It then asks about semantics, target view and language as
 * the file's format requires, runs the repository import with a timestamped log, and refreshes the
 * views tied to the thesaurus buttons. The server export writes the domain of a chosen division to
 * a temporary JSON file, uploads its bytes and deletes the file afterwards.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.CakeElementsWithSuperType;
using Cake.DomainReuser.Domain.LightOntology.Semantics;
using Cake.DomainReuser.Properties;
using Cake.DomainReuser.Subdomains.Thesaurus;
using Cake.DomainReuser.Subdomains.Thesaurus.Export;
using Cake.DomainReuser.Subdomains.Thesaurus.Suggestions;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.SpecialSentenceManager.UI;
using Cake.Utilities;
using Core;
using DevExpress.Xpf.Bars;
using Fluent;
using KnowledgeManager.PL.TokenEditorComboBox;
using Microsoft.Win32;
using Newtonsoft.Json;
using TBS.IndexingOutput.DAL;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using Button = Fluent.Button;
using ComboBox = System.Windows.Controls.ComboBox;
using Control = System.Windows.Controls.Control;
using Label = System.Windows.Controls.Label;
using TextBox = System.Windows.Controls.TextBox;
using UserControl = System.Windows.Controls.UserControl;
using MessageBox = System.Windows.MessageBox;
using Cursors = System.Windows.Input.Cursors;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using DevExpress.Xpf.Core;

namespace Cake.DomainReuser
{
    /// <summary>
    /// Lógica de interacción para FluentRibbonKnowledgeMANAGERMenu.xaml
    /// </summary>
    public partial class FluentRibbonKnowledgeMANAGERMenu : Fluent.RibbonWindow
    {
        #region RelationshipSuggestions

        /// <summary>
        /// Create usercontrol containing template view with semantic information managemnet.
        /// </summary>
        /// <param name="symmetricRelationshipTypeType"></param>
        /// <returns></returns>
        private CakeElementWithSuperTypeUserControl CreateCakeElementWithSuperTypeUserControl(SymmetricRelationshipTypeType symmetricRelationshipTypeType)
        {
            // Builds the semantics editor for the given relationship type kind and wraps it in a
            // CakeElementWithSuperTypeUserControl through a configuration object; the caller
            // receives the wrapper, not the inner SemanticsUserControl.
            CakeElementWithSuperTypeUserControl userControlInstance = null;

            SemanticsUserControl semantics = new SemanticsUserControl();
            // Init comes before the event subscriptions below, and the control is bound to the
            // window's shared dataStore with term semantics.
            semantics.Init(dataStore, SemanticType.Term,symmetricRelationshipTypeType);
            // When the semantics control reports a change to non-symmetric semantics, the window
            // rebuilds the thesaurus view menu items so that the new semantics show up there.
            semantics.RefreshContextMenuWithSemanticsNotsymetrics += semantics_RefreshContextMenuWithSemanticsNotsymetrics;
            // Status, progress bar and splash requests from the semantics control are routed to
            // the window's own methods, so long operations inside it report through the main
            // window's status area.
            semantics.SetStatusNeeded += SetStatus;
            semantics.InitProgressNeeded += InitializeProgressBar;
            semantics.NextProgressBarValueNeeded += NextProgressBarValue;
            semantics.FinalizeProgressBarValueNeeded += FinalizeProgressBar;
            semantics.SplashNeeded += SplashNeeded;

            // The resource strings and boolean flags are passed positionally; their order must
            // match the configuration constructor, because swapping two bools would still compile.
            CakeElementWithSuperTypeUserControlConfiguration configuration = new CakeElementWithSuperTypeUserControlConfiguration(Properties.Resources.CheckBox_RelationShip, Properties.Resources.RSHPTYPESWITHTERMS, true, false, false, semantics, true, true);

            userControlInstance = new CakeElementWithSuperTypeUserControl();
            userControlInstance.Init(configuration);

            return userControlInstance;
        }

        /// <summary>
        /// handler event : refresh soure - dest and context menu in elements subtrees grids.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void semantics_RefreshContextMenuWithSemanticsNotsymetrics(object sender, EventArgs e)
        {
            // Raised by semantics controls created in CreateCakeElementWithSuperTypeUserControl;
            // rebuilding the menu keeps the thesaurus view items in step with newly defined
            // non-symmetric semantics.
            this.CreateThesaurusViewMenuItemsWithNotSymetricalSemantics();
        }

        /// <summary>
        /// Handler event to create Suggestion list window 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConceptualModelTBRelationshipsSuggestions_Click(object sender, RoutedEventArgs e)
        {
            // The routed-event handler only forwards to the parameterless overload so the same
            // action can also be started from code without event arguments.
            ConceptualModelTBRelationshipsSuggestions_Click();
        }

        /// <summary>
        /// Shows the relationship type suggestions view, with a wait cursor and the busy state kept
        /// on while the control is looked up or created and attached.
        /// </summary>
        private void ConceptualModelTBRelationshipsSuggestions_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            this.SetBusy();

            // The stack is keyed by the ribbon button, so a second click returns the control built
            // on the first click, with its state kept.
            Suggestions userControlInstance = this.GetUserControlFromStack<Suggestions>(ConceptualModelTBRelationshipsSuggestions);
            if (userControlInstance == null)
            {
                // First click only: the control is created, subscribed to
                // RefreshPendingSuggestions and initialised once, so the handler is never attached
                // twice to the same instance.
                userControlInstance = new Suggestions();
                userControlInstance.OnRefreshPendingSuggestions += RefreshPendingSuggestions;

                userControlInstance.Init(dataStore, SuggestionType.RelationshipType, false);
            }

            // Add is called on every click, not only after creation, so the cached control is
            // re-registered for this button before ChangeOption displays it.
            this.AddUserControlToStack(ConceptualModelTBRelationshipsSuggestions, userControlInstance);
            this.ChangeOption(userControlInstance, ConceptualModelTBRelationshipsSuggestions, ConceptualModelRTI);

            // Idle state and the default cursor are restored only at the end; an exception before
            // this point would leave the wait cursor set.
            SetIdle();
            Mouse.OverrideCursor = null;
        }
        #endregion

        #region LessonsLearned

        /// <summary>
        /// Handler event to create Suggestion list window 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConceptualModelTBLessonsLearned_Click(object sender, RoutedEventArgs e)
        {
            ConceptualModelTBLessonsLearned_Click();
        }

        /// <summary>
        /// Same flow as the relationship suggestions view, but keyed by the lessons learned button
        /// and initialised with SuggestionType.LessonsLearned, so each button keeps its own
        /// Suggestions instance.
        /// </summary>
        private void ConceptualModelTBLessonsLearned_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            this.SetBusy();

            Suggestions userControlInstance = this.GetUserControlFromStack<Suggestions>(ConceptualModelTBLessonsLearned);
            if (userControlInstance == null)
            {
                userControlInstance = new Suggestions();
                userControlInstance.OnRefreshPendingSuggestions += RefreshPendingSuggestions;
                userControlInstance.Init(dataStore, SuggestionType.LessonsLearned, false);
            }

            this.AddUserControlToStack(ConceptualModelTBLessonsLearned, userControlInstance);
            this.ChangeOption(userControlInstance, ConceptualModelTBLessonsLearned, ConceptualModelRTI);

            SetIdle();
            Mouse.OverrideCursor = null;
        }
        #endregion
        #region Thesaurus import export

        /// <summary>
        /// Shows a modal string selector listing the given languages by WordLanguage. It returns
        /// the single selected language, appends any multi-selected languages to selectedLanguages,
        /// and sets cancel to true when the dialog is not confirmed, in which case it returns null.
        /// cancel is never reset to false here, so callers must pass it in as false.
        /// </summary>
        internal static Cake.Engine.Language ShowLanguageSelector(System.Windows.Window selectorOwner, List<Cake.Engine.Language> lenguagesToUse, ref bool cancel, ref List<Cake.Engine.Language> selectedLanguages, Cake.Engine.Language itemToSelect = null)
        {
            Cake.Engine.Language returnValue = null;

            Cake.Utilities.GenericStringSelectorWindow w = new Cake.Utilities.GenericStringSelectorWindow();
            w.Owner = selectorOwner;
            w.Icon = Cake.Utilities.WindowExtension.GetCurrentExeIconForWPF();
            // selectedLanguages is created when null and handed back through ref, so callers can
            // pass null and still read the list afterwards; an existing list is appended to, not
            // cleared.
            if (selectedLanguages == null)
            {
                selectedLanguages = new List<Cake.Engine.Language>();
            }

            // Languages are keyed by WordLanguage, and the first language with a given name wins;
            // for example, two languages both named "en" and one named "es" give two entries, and
            // "en" maps to the first one.
            Dictionary<string, Cake.Engine.Language> data = new Dictionary<string, Cake.Engine.Language>();
            if (lenguagesToUse != null && lenguagesToUse.Count > 0)
            {
                foreach(Cake.Engine.Language l in lenguagesToUse)
                {
                    // Without this check Dictionary.Add would throw on a second language with the
                    // same WordLanguage.
                    if(!data.ContainsKey(l.WordLanguage))
                    {
                        data.Add(l.WordLanguage, l);
                    }
                }
            }

            string itemToSelectAsString = null;
            if (itemToSelect != null)
            {
                itemToSelectAsString = itemToSelect.WordLanguage;
            }
            // The dialog only sees strings; the chosen strings are mapped back to Language objects
            // through the data dictionary below.
            w.Init(data.Keys.ToList(), Properties.Resources.LanguageColumn, Properties.Resources.Languages, itemToSelectAsString, false);

            // ShowDialog returns a nullable bool, so comparing with true treats both false and
            // null as a cancel.
            if (w.ShowDialog() == true)
            {
                if(!string.IsNullOrWhiteSpace(w.SelectedAttribute))
                {
                    Cake.Engine.Language attachedElement = null;

                    // TryGetValue guards against a selected string that is not one of the offered
                    // keys; such a string is ignored and returnValue stays null.
                    if (data.TryGetValue(w.SelectedAttribute, out attachedElement))
                    {
                        if (attachedElement != null)
                        {
                            returnValue = attachedElement;
                        }
                    }
                }
                // The multi-selection is read independently of the single selection, so a
                // confirmed dialog can fill selectedLanguages, set returnValue, do both, or do
                // neither.
                if (w.SelectedAttributes != null && w.SelectedAttributes.Count > 0)
                {
                    Cake.Engine.Language attachedElement = null;

                    foreach (string attributeString in w.SelectedAttributes)
                    {
                        if (data.TryGetValue(attributeString, out attachedElement))
                        {
                            if (attachedElement != null)
                            {
                                selectedLanguages.Add(attachedElement);
                            }
                        }
                    }
                }
            }
            else
            {
                cancel = true;
            }

            return returnValue;
        }


        /// <summary>
        /// Handler event to import thesaurus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConceptualModelTBImport_Click(object sender, RoutedEventArgs e)
        {
            this.ConceptualModelTBImport_Click();
        }

        public void ConceptualModelTBImport_Click()
        {
            // The repository handlers are attached here, before the file dialog, and detached in
            // the finally block below, or at the end when the user closes the dialog without
            // choosing a file, so a later import never adds them a second time.
            dataStore.Vocabulary.ThesaurusRepository.ProcessFinished += ThesaurusRepository_ProcessFinished;
            dataStore.Vocabulary.ThesaurusRepository.ProcessStarted += ThesaurusRepository_ProcessStarted;
            dataStore.Vocabulary.ThesaurusRepository.SetStatus += ThesaurusRepository_SetStatus;
            this.BarVisibilityInThesaurusImport = true;

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = string.Empty;
            ofd.Filter = Properties.Resources.OpenFileDialogImportFilter;
            ofd.Title = Properties.Resources.OpenFileDialogImportTitle;
            ofd.DereferenceLinks = false;

            // ShowDialog returns a nullable bool and the cast assumes it has a value; false means
            // the user closed the dialog without choosing a file.
            if ((bool)ofd.ShowDialog(this))
            {
                // The log name prefix is the part of the file name before its first dot; for
                // example "terms.v2.xml" gives "terms-".
                string[] sarrayThesaurusFile = ofd.SafeFileName.Split('.');
                string strLogBuffer = sarrayThesaurusFile[0] + "-";
                this.SetStatus(string.Format(Properties.Resources.EXPORT_PROCESS_ACTIVE));
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    int numAddedTerms, numAddedRelationships, numAddedAbbreviations;
                    numAddedTerms = numAddedRelationships = numAddedAbbreviations = 0;
                    bool defineNewSemantics = false;
                    bool cancel = false;
                    // Two formats trigger a question. Formats that can define new semantics get a
                    // Yes/No question, and No still imports, only without new semantics.
                    // Hierarchical formats get an OK/Cancel question about the selected thesaurus
                    // view, and Cancel stops the import.
                    if (dataStore.Vocabulary.ThesaurusRepository.FormatCanDefineNewSemantics(ofd.FileName))
                    {
                        if (MessageBox.Show(this, string.Format(Properties.Resources.IMPORT_NEW_SEMANTICITEMS,Path.GetFileName( ofd.FileName)), this.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) 
                            == MessageBoxResult.Yes)
                        {
                            defineNewSemantics = true;
                        }
                    }
                    else
                    {
                        if (dataStore.Vocabulary.ThesaurusRepository.FormatHierarchycallyExtension(ofd.FileName))
                        {
                            //Thesaurus view
                            if(MessageBox.Show(this,string.Format(Properties.Resources.IMPORT_THIS_FILE_IN_SELECTED_THESAURUS_VIEW,Path.GetFileName( ofd.FileName)),this.Title,MessageBoxButton.OKCancel,MessageBoxImage.Question) == MessageBoxResult.Cancel)
                            {
                                cancel = true;
                            }
                        }
                    }

                    if (cancel == false)
                    {
                        // The working language is the default target; the language selector below
                        // can only replace it when Program.Imola is set.
                        Cake.Engine.Language languageToUse = dataStore.Engine.WorkingLanguage;
                        if (Program.Imola)
                        {
                            List<Cake.Engine.Language> lenguagesToUse = new List<Cake.Engine.Language>();
                            lenguagesToUse.Add(dataStore.Engine.WorkingLanguage);
                            if (Program.Imola)
                            {
                                lenguagesToUse.Add(dataStore.Engine.PivotLanguage);
                            }

                            // The wait cursor is cleared while the modal language selector is open
                            // and set again only if the user confirms it.
                            Mouse.OverrideCursor = null;

                            List<Cake.Engine.Language> selectedLanguages = null;
                            // A cancelled selector sets cancel through ref, which skips the import
                            // block below without an error message.
                            Cake.Engine.Language result = ShowLanguageSelector(this, lenguagesToUse, ref cancel, ref selectedLanguages);
                            if (!cancel)
                            {
                                languageToUse = result;

                                Mouse.OverrideCursor = Cursors.Wait;
                            }

                        }
                        if (!cancel)
                        {
                            // The timestamp pattern yields 16 digits, from the year down to
                            // hundredths of a second, so the log name looks like "terms-" followed
                            // by those digits and ".log", written next to the executing assembly.
                            string strLogBufferToUse = strLogBuffer + DateTime.Now.ToString("yyyyMMddHHmmssff") + ".log";
                            string fileToOpenLog = null;
                            fileToOpenLog = Path.Combine(Cake.Engine.GenericLog.GetExecutingAssemblyFolder(),strLogBufferToUse);
                            // The import reports the added term, relationship and abbreviation
                            // counts through out parameters, writes its log to fileToOpenLog and
                            // raises the repository events attached above while it runs.
                            dataStore.Vocabulary.ThesaurusRepository.ImportProcess(ofd.FileName,languageToUse, out numAddedTerms, out numAddedRelationships, out numAddedAbbreviations, fileToOpenLog, defineNewSemantics);
                            // The three thesaurus viewpoint buttons have their cached views
                            // refreshed so that the imported terms appear in them.
                            RefreshUserControlAfterImportThesaurus(this.ConceptualModelTBOrganizationalViewpoint);
                            RefreshUserControlAfterImportThesaurus(this.ConceptualModelTBPbsViewpoint);
                            RefreshUserControlAfterImportThesaurus(this.ConceptualModelTBOtherThesaurusViewpoints);
                            // New semantics change the non-symmetric menu items and the
                            // relationship type views, so these are rebuilt only when the user
                            // chose to define them.
                            if(defineNewSemantics)
                            {
                                CreateThesaurusViewMenuItemsWithNotSymetricalSemantics();
                                RefreshUserControlAfterImportThesaurus(this.RelationshipTypeViewSplitButton);
                            }

                            this.SetStatus(string.Format(Properties.Resources.FINISH_EXPORT_PROCESS_ACTIVE));
                            // The summary message fills the format with the three counts from
                            // ImportProcess and then asks whether to open the log folder's file.
                            if (MessageBox.Show(this, string.Format(Properties.Resources.IMPORT_NUM_ADD_TERMS_AND_RELATIONSHIPS, numAddedTerms, numAddedRelationships, numAddedAbbreviations) + LineFeedCharacter +
                            string.Format(Properties.Resources.IMPORT_QUESTION_LOG, Cake.Engine.GenericLog.GetExecutingAssemblyFolder()), Program.AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                try
                                {
                                    // Process.Start with a file path opens the log in the program
                                    // associated with its extension; a failure here is logged and
                                    // reported without undoing the import.
                                    System.Diagnostics.Process.Start(fileToOpenLog);
                                }
                                catch(Exception exc)
                                {
                                    Cake.Utilities.LogV15.GetInstance().WriteException(exc);
                                    MessageBox.Show(this, Properties.Resources.CANNOT_SHOW_IMPORT_LOG, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // The cursor is reset before the error message box so the user does not see a
                    // wait cursor over it.
                    Mouse.OverrideCursor = null;
                    Cake.Utilities.LogV15.GetInstance().WriteException(exc);
                    System.Windows.MessageBox.Show(this, exc.Message, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                finally
                {
                    // The finally block runs on success, cancel and error alike, so the status,
                    // the progress bar and the import bar are always reset and the repository
                    // handlers are released once per import.
                    this.SetStatus(Properties.Resources.Status_Ready);
                    this.FinalizeProgressBar();
                    this.BarVisibilityInThesaurusImport = false;

                    DetachThesaurusRepositoryHandlers();
                    Mouse.OverrideCursor = null;
                }
                // These refreshes run after the finally block as well, so they also happen when
                // the user cancelled or the import failed.
                RefreshUserControlAfterImportThesaurus(this.ConceptualModelTBOrganizationalViewpoint);
                RefreshUserControlAfterImportThesaurus(this.ConceptualModelTBPbsViewpoint);
                RefreshUserControlAfterImportThesaurus(this.ConceptualModelTBOtherThesaurusViewpoints);
            }
            else
            {
                // Without a chosen file, no import ran, so only the bar and the handlers attached
                // at the top are undone.
                this.BarVisibilityInThesaurusImport = false;
                DetachThesaurusRepositoryHandlers();
            }
        }

        /// <summary>
        /// Refresh user control associated with toggle button
        /// </summary>
        /// <param name="toggleButton"></param>
        private void RefreshUserControlAfterImportThesaurus(Fluent.ToggleButton toggleButton)
        {
            // A null button is ignored. The button is looked up in both the WinForms and the WPF
            // control stacks, and both matches are refreshed if present.
            if (toggleButton != null)
            {
                System.Windows.Forms.UserControl userControl;
                if (this.stackUserControl.TryGetValue(toggleButton, out userControl))
                {
                    userControl.Refresh();
                }

                System.Windows.Controls.UserControl userControlWpf;
                if (this.stackWpfUserControl.TryGetValue(toggleButton, out userControlWpf))
                {
                    // The exact type is compared, so only a ThesaurusUC itself is refreshed; a
                    // subclass or any other WPF control stored for this button is left as is.
                    if(userControlWpf.GetType()==typeof(ThesaurusUC))
                    {
                        ((ThesaurusUC)userControlWpf).Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Refresh user control associated with split button
        /// </summary>
        /// <param name="splitButton"></param>
        private void RefreshUserControlAfterImportThesaurus(Fluent.SplitButton splitButton)
        {
            if (splitButton != null)
            {
                System.Windows.Forms.UserControl userControl;
                #region RefreshPending to change items suggestions color
                // The split button stacks are checked for null and emptiness before lookup, so
                // this overload can be called before any split button view was created.
                if (stackUserControlInSplitButton != null)
                {
                    if(stackUserControlInSplitButton.Count>0)
                    {
                        if (stackUserControlInSplitButton.TryGetValue(splitButton, out userControl))
                        {
                            userControl.Refresh();
                        }
                    }
                }

                System.Windows.Controls.UserControl userControlWpf;
                if (stackWpfUserControlInSplitButton != null)
                {
                    if (stackWpfUserControlInSplitButton.Count > 0)
                    {
                        if (stackWpfUserControlInSplitButton.TryGetValue(splitButton, out userControlWpf))
                        {
                            // Exact type checks again: only ThesaurusUC and
                            // CakeElementWithSuperTypeUserControl instances are refreshed, and any
                            // other WPF control is skipped.
                            if(userControlWpf.GetType()==typeof(ThesaurusUC))
                            {
                                ((ThesaurusUC)userControlWpf).Refresh();

                            }
                            else if (userControlWpf.GetType() == typeof(CakeElementWithSuperTypeUserControl))
                            {
                                ((CakeElementWithSuperTypeUserControl)userControlWpf).Refresh();
                            }                            
                        }
                    }
                }
                #endregion RefreshPending to change items suggestions color
            }
        }

        /// <summary>
        /// Thesaurus repository call-back to reports thesaurus process status
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="status"></param>
        private void ThesaurusRepository_SetStatus(object sender, string status)
        {
            // Empty or null status texts are dropped, so the status bar keeps the last non-empty
            // message.
            if (string.IsNullOrEmpty(status) == false)
            {
                this.SetStatus(status);
            }
        }

        /// <summary>
        /// Thesaurus repository call-back to reports init progress bar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="maxElements"></param>
        private void ThesaurusRepository_ProcessStarted(object sender, string status, int maxElements)
        {
            // The progress bar is sized with maxElements before the optional status text is shown.
            this.InitializeProgressBar(maxElements);
            if (string.IsNullOrEmpty(status) == false)
            {
                this.SetStatus(status);
            }
        }

        /// <summary>
        /// Thesaurus repository call-back to reports process next element.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThesaurusRepository_ProcessNextItem(object sender, EventArgs e)
        {
            this.NextProgressBarValue();
        }

        /// <summary>
        /// Thesaurus repository call-back to reports finalize progress bar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThesaurusRepository_ProcessFinished(object sender, EventArgs e)
        {
            this.FinalizeProgressBar();
        }

        /// <summary>
        /// Handler event to export thesaurus process.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConceptualModelTBExport_Click(object sender, RoutedEventArgs e)
        {
            this.ConceptualModelTBExport_Click();
        }

        /// <summary>
        /// Asks for the division whose thesaurus is exported, preselecting the division last saved
        /// in the settings. It returns the first selected token, or an empty string when the dialog
        /// is confirmed with no token, and sets userCancels only when the dialog is not confirmed.
        /// </summary>
        private string Acc_OpenDivisionSelector(ref bool userCancels)
        {
            string returnValue = string.Empty;

            List<Cake.Engine.IGenericContainer> divisionsSelected = null;

            //Init division selector with last division selected.
            string accCurrentDivision = Properties.Settings.Default.Acc_CurrentDivision;
            // A blank saved division leaves divisionsSelected null, so the selector opens with
            // nothing preselected.
            if (string.IsNullOrWhiteSpace(accCurrentDivision) == false)
            {
                divisionsSelected = new List<Cake.Engine.IGenericContainer>();
                divisionsSelected.Add(new GenericContainer(accCurrentDivision));
            }

            // The selectable divisions are this fixed list of seven names.
            ObservableCollection<Cake.Engine.IGenericContainer> placeList = new ObservableCollection<Cake.Engine.IGenericContainer>();
            placeList.Add(new GenericContainer("Agua"));
            placeList.Add(new GenericContainer("Energia"));
            placeList.Add(new GenericContainer("Industrial"));
            placeList.Add(new GenericContainer("Construccion"));
            placeList.Add(new GenericContainer("Ingenieria"));
            placeList.Add(new GenericContainer("Services"));
            placeList.Add(new GenericContainer("Comun"));


            GenericStringSelectorWindow_TokenEdit gssw = new GenericStringSelectorWindow_TokenEdit();
            gssw.Init(Program.AssemblyTitle, Properties.Resources.ACC_SELECT_DIVISION_FOR_EXPORTING_THESAURUS, dataStore, divisionsSelected,true,placeList,false);
            gssw.Owner = this;
            bool? resultOfWindow = gssw.ShowDialog();
            // Only an explicit true result counts as confirmation; false and null both mark the
            // action as cancelled.
            if (resultOfWindow.HasValue == true && resultOfWindow.Value == true)
            {
                List<string> divisionsToExportAsString = gssw.SelectedTokensAsString;
                if (divisionsToExportAsString != null && divisionsToExportAsString.Count > 0)
                {
                    // Only the first token is used even if several were selected, and only a
                    // non-blank choice is saved as the next default.
                    returnValue = divisionsToExportAsString.FirstOrDefault();
                    if (string.IsNullOrWhiteSpace(returnValue) == false)
                    {
                        Properties.Settings.Default.Acc_CurrentDivision = returnValue;
                        Properties.Settings.Default.Save();
                    }
                }
            }
            else
            {
                userCancels = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Exports the domain of one division to a uniquely named temporary JSON file, uploads its
        /// bytes with the GUID as identifier and reports the server's answer. The temporary file is
        /// removed in the finally block on every path, including cancel.
        /// </summary>
        private void ConceptualModelTB_Acc_CommitToElastic_Click(object sender, RoutedEventArgs e)
        {
            string tempZipFileShelfToExport = null;
            try
            {
                // The same GUID names the temporary file and identifies the upload on the server,
                // linking the two.
                string guidFragment = Guid.NewGuid().ToString();
           
                tempZipFileShelfToExport = System.IO.Path.Combine(System.IO.Path.GetTempPath(), string.Format("{0}{1}", guidFragment, ".json"));

                bool userCancels = false;
                string divisionName = Acc_OpenDivisionSelector(ref userCancels);
                // A cancelled division dialog ends the handler with no message; the finally block
                // still runs.
                if (userCancels == false)
                {
                    var result = MessageBox.Show(this, string.Format(Properties.Resources.ACC_EXPORTING_THESAURUS_FOR_DIVISION_QUESTION_FORMAT,divisionName), Program.AssemblyTitle, 
                        MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes);
                    if (result == MessageBoxResult.Yes)
                    {
                        // A false result means the domain was not written to the file, and nothing
                        // is sent to the server.
                        bool resultOfWrite = dataStore.Engine.Ralsaren_ExportDomainToFile(divisionName, tempZipFileShelfToExport);
                        if (resultOfWrite == true)
                        {

                            string serverReportedMessage = null;
                            // The whole file is read into memory and sent in one call.
                            var buffer = System.IO.File.ReadAllBytes(tempZipFileShelfToExport);

                            
                            var resultCommitToElastic = dataStore.AccSoapClient.StoreJsonIntoServer(guidFragment, divisionName,
                                buffer, out serverReportedMessage);

                            if (resultCommitToElastic)
                            {
                                MessageBox.Show(this, Properties.Resources.THESAURUS_EXPORTED_SUCCESSFULLY, Program.AssemblyTitle, MessageBoxButton.OK,
                                         MessageBoxImage.Asterisk);
                            }
                            else
                            {
                                var messageRes = string.Empty;
                                // The server's own message is shown when it returned a non-blank
                                // one; otherwise a generic failure text is used.
                                if (string.IsNullOrWhiteSpace(serverReportedMessage) == false)
                                {
                                    messageRes = string.Format(Properties.Resources.ACC_THESAURUS_SEND_FAILURE_FORMAT, serverReportedMessage);
                                }
                                else
                                {
                                    messageRes = Properties.Resources.ACC_THESAURUS_SEND_FAILURE;
                                }


                                MessageBox.Show(this,messageRes, Program.AssemblyTitle, MessageBoxButton.OK,
                                          MessageBoxImage.Asterisk);
                            }

                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.THESAURUS_NOT_WRITTEN_TO_FILE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                    }
                }

                return;
            }
            catch (Exception exc)
            {
                // Any exception from export, file read or upload is logged and reported with a
                // generic message that points to the log file.
                Cake.Engine.GenericLog.GetInstance().WriteException(exc);
                MessageBox.Show(Properties.Resources.THESAURUS_EXPORTED_ERROR_CHECK_LOG_FILE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            finally
            {
                // File.Delete does not throw for a missing file, so the delete is also fine when
                // the user cancelled before anything was written.
                if (string.IsNullOrWhiteSpace(tempZipFileShelfToExport) == false)
                {
                    System.IO.File.Delete(tempZipFileShelfToExport);
                }
            }
        }

        /// <summary>
        /// Handler to export thesaurus process
        /// </summary>
        private void ConceptualModelTBExport_Click()
        {
            // The export form is modal, so the busy state and the wait cursor last until the user
            // closes it.
            Mouse.OverrideCursor = Cursors.Wait;
            this.SetBusy();

            ExportForm exportForm = new ExportForm();
            exportForm.Init(dataStore);
            exportForm.ShowDialog();

            SetIdle();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Handler eventto prepare export for semantic cluster process.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConceptualModelSemanticClusterTBExport_Click(object sender, RoutedEventArgs e)
        {
            // Forwards to the parameterless overload, like the other ribbon handlers in this
            // window.
            ConceptualModelSemanticClusterTBExport_Click();
        }
        #endregion
    }
}
