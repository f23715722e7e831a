/*
 * Wires the ribbon and backstage buttons of the main window to tool windows, saving, license and
 * language settings, and backstage information text. Each routed click handler hands off to a
 * parameterless overload. That overload shows a wait cursor, creates the tool, calls Init with the
 * shared dataStore, registers it as an owned form or window, and shows it. Saving runs from
 * BackstageRBSave_Click through SaveAndReloadEngine to SaveEngine. SaveEngine attaches progress
 * handlers to the engine and dataStore only while dataStore.Save runs, then refreshes cached user
 * controls, owned forms and the RBS engine. The read-only properties build backstage text, and
 * some of them also show or collapse their own display elements when read.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Windows.Threading;
using Cake.DomainReuser.About;
using Cake.DomainReuser.Domain.CakeElementsWithSuperType;
using Cake.DomainReuser.Domain.InferenceRules.Formalizations;
using Cake.DomainReuser.Domain.InferenceRules.Formalizations.Metaproperties;
using Cake.DomainReuser.Domain.InferenceRules.v17;
using Cake.DomainReuser.Domain.LightOntology.Semantics;
using Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts;
using Cake.DomainReuser.Subdomains.InferenceRuleGroups;
using Cake.DomainReuser.Subdomains.InferenceRuleGroups.InferenceRuleGroups;
using Cake.DomainReuser.Changes_federation;
using Cake.DomainReuser.Changes_federation.Report;
using Cake.DomainReuser.IndexingAndSearch.Indexing.CheckIntegrity.v17;
using Cake.DomainReuser.Subdomains.Thesaurus;
using Core.Logging;
using Fluent;
using System.ComponentModel;
using System.Configuration;
using System.Runtime.CompilerServices;
using System.Windows.Markup;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.RBS.PL.RBS;
using Cake.SplashScreen.SplashScreen_v18;
using Cake.Utilities;
using KnowledgeManager.PL;
using Privara.Licensing.UI;
using Privara.Licensing.UI.LicenseSelection;
using Privara.Settings;

namespace Cake.DomainReuser
{
    public partial class FluentRibbonKnowledgeMANAGERMenu : Fluent.RibbonWindow, INotifyPropertyChanged
    {

        #region Search, Index and Patterns

        
        /// <summary>
        /// Opens the same ClusterSelectorForm used by SemanticClustersButtonButton_Click; the
        /// SemanticType passed to Init is the only argument that differs. The cursor is reset
        /// before Show, so the wait cursor does not cover the form's first display.
        /// </summary>
        private void RelationshipTypesButton_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            ClusterSelectorForm thesaurusCleaner = null;
            thesaurusCleaner = new ClusterSelectorForm();
            thesaurusCleaner.Init(dataStore, SemanticType.SEMANTIC_RELATIONSHIP_TYPE);
            this.AddNewOtherKnowledgeManagerOwnedForm(thesaurusCleaner);
            Mouse.OverrideCursor = null;
            thesaurusCleaner.Show();

        }
        /// <summary>
        /// Opentns the windjow to edit patterns
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>


      

        private void TextualPatternsButton_Click(object sender, RoutedEventArgs e)
        {
            // Delegates to the parameterless overload, so the same logic can be called without
            // event arguments.
            TextualPatternsButton_Click();
        }


        private void TextualPatternsButton_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            Patterns_Window patternsWindow = new Patterns_Window();
            // Both wizard events are subscribed before Init, so anything the window raises during
            // Init or afterwards already reaches this window's handlers.
            patternsWindow.OnShowWizardForPatternNeeded += standardPatterns_OnShowWizardForPatternNeeded;
            patternsWindow.OnShowWizardForPatternOnlyStepN += standardPatterns_OnShowWizardForPatternOnlyStepN;
            patternsWindow.Init(dataStore, this, null, false, true, false, false, false, null);
            this.AddNewOtherKnowledgeManagerOwnedWindow(patternsWindow);
            patternsWindow.Show();
            // The cursor is reset only after Show, so the wait cursor covers construction, Init
            // and the first display of the patterns window.
            Mouse.OverrideCursor = null;
        }

        private void PatternsIntegrityButton_Click(object sender, RoutedEventArgs e)
        {
            PatternsIntegrityButton_Click();
        }
        private void PatternsIntegrityButton_Click()
        {
            // Same open sequence as the other tool buttons: wait cursor, create, Init with
            // dataStore, register as owned window, show, reset cursor.
            Mouse.OverrideCursor = Cursors.Wait;
            CheckIntegrityWpfWindow checkIntegrityWindow = new CheckIntegrityWpfWindow();
            checkIntegrityWindow.Init(dataStore);
            this.AddNewOtherKnowledgeManagerOwnedWindow(checkIntegrityWindow);
            checkIntegrityWindow.Show();
            Mouse.OverrideCursor = null;
        }
        private void PatternsTestButton_Click(object sender, RoutedEventArgs e)
        {
            PatternsTestButton_Click();
        }

        private void PatternsTestButton_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            // Init takes a long run of positional flags whose meaning is defined by IndexTestForm;
            // keep their order when changing any of them.
            IndexTestForm _indexTestForm = new IndexTestForm();
            _indexTestForm.Init(dataStore, false, false, false, true, false, false, true, true, true, true, false, false, true, false); //PREPROD for lemmatization

            this.AddNewOtherKnowledgeManagerOwnedForm(_indexTestForm);
            _indexTestForm.Show();
            Mouse.OverrideCursor = null;
        }
       
        /// <summary>
        /// Event handler for the button that displays the window to edit the semantic clusters in the thesaurus 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SemanticClustersButtonButton_Click(object sender, RoutedEventArgs e)
        {
            SemanticClustersButtonButton_Click();
        }


        private void SemanticClustersButtonButton_Click()
        {
            // Unlike the relationship-types button, this one passes SemanticType.SEMANTIC_CLUSTER
            // to the shared ClusterSelectorForm.
            Mouse.OverrideCursor = Cursors.Wait;

            ClusterSelectorForm thesaurusCleaner = null;
            thesaurusCleaner = new ClusterSelectorForm();
            thesaurusCleaner.Init(dataStore, SemanticType.SEMANTIC_CLUSTER);
            this.AddNewOtherKnowledgeManagerOwnedForm(thesaurusCleaner);
            Mouse.OverrideCursor = null;
            thesaurusCleaner.Show();

        }
        #endregion

        #region Inference Rules & Pattern Groups

        /// <summary>
        /// Oepn the windoew to edit the groups of inference rules
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PatternGroupsButton_Click(object sender, RoutedEventArgs e)
        {
            PatternGroupsButton_Click();
        }

        private void PatternGroupsButton_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            SelectPatternsGroupsForm _selectPatternGroupForm = null;
            _selectPatternGroupForm = new SelectPatternsGroupsForm();
            // dataStore is the only non-null, non-false argument; the other arguments are left at
            // null or false.
            _selectPatternGroupForm.Init(dataStore, null, false, null);
            this.AddNewOtherKnowledgeManagerOwnedForm(_selectPatternGroupForm);

            Mouse.OverrideCursor = null;
            _selectPatternGroupForm.Show();

        }


        #endregion
        

        
        #region backstage support options

        private void BackstageRBSave_Click(object sender, RoutedEventArgs e)
        {
            BackstageRBSave_Click();
        }


        /// <summary>
        /// Entry point for saving from the backstage. SaveEngine handles most save errors itself
        /// and reports them. This catch only gets exceptions thrown outside SaveEngine's own try
        /// blocks, such as those from the GUI refresh after a successful save.
        /// </summary>
        private void BackstageRBSave_Click()
        {
            bool saveOK = false;
            // Passed by ref to CreateUnsavedChangesLog in the finally block. The catch block runs
            // before finally, so while the question dialog is built this still holds string.Empty.
            string unSavedLogFileNameAmndPath = string.Empty;
            try
            {
                saveOK = SaveAndReloadEngine();
                
            }
            catch (Exception except)
            {

                ExitApplicationQuestion exitApplicationQuestionQuestion = new ExitApplicationQuestion(false);
                string whyCouldNotExit;
                whyCouldNotExit = unSavedLogFileNameAmndPath;
                exitApplicationQuestionQuestion.Init(dataStore, whyCouldNotExit, true, except.Message, true);
                // A No answer sets this window's DialogResult to false; any other answer leaves it
                // unchanged.
                if (exitApplicationQuestionQuestion.ShowDialog() == System.Windows.Forms.DialogResult.No)
                {
                    DialogResult = false;
                }

            }
            finally
            {
                // Runs after success, a reported failure, or an exception alike, so the
                // unsaved-changes log step is never skipped.
                CreateUnsavedChangesLog(ref unSavedLogFileNameAmndPath);
            }
        }

        /// <summary>
        /// Saves and Reload Engine
        /// </summary>
        private bool SaveAndReloadEngine()
        {
            // Returns SaveEngine's result unchanged; all refresh and reload steps after a save
            // live inside SaveEngine.
            bool saveOk = SaveEngine();
            return saveOk;

        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "<Pending>")]
        private bool SaveEngine()
        {
            bool saveValue = false;
            // Once any knowledge interface has been loaded, saving is refused with a warning. The
            // method returns false without subscribing handlers or touching the engine.
            if (Program.AnyKnowledgeInterfaceHasBeenLoaded)
            {
                MessageBox.Show(this, Properties.Resources.CHANGES_ARE_FROZEN_DUE_TO_LOADED_KNOWLEDGE_INTERFACES, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                string errorAuxAsString = null;
                string excecptionAuxAsString = null;
                CFVerbose verboseErrorsAux = null;
                // Set only when the federation confirmation dialog is not accepted. It skips the
                // save and every result message, so a cancel is silent and returns false.
                bool cancelSaveTransaction = false;
                // Tracks whether the finally block still has to close the splash screen. It is
                // cleared right after the normal close, so finally closes the splash only when an
                // exception struck between showing and closing it.
                bool splashScreenShown = false;

                try
                {
                    // The four engine events and three dataStore events drive the status bar and
                    // progress bar during the save. The finally block detaches the same seven
                    // handlers, so repeated saves do not stack duplicate subscriptions.
                    dataStore.Engine.FederationMessage += Engine_FederationStatus;
                    dataStore.Engine.ProcessStarted += Engine_ProcessStarted;
                    dataStore.Engine.ProcessNextItem += Engine_ProcessNextItem;
                    dataStore.Engine.ProcessFinished += Engine_ProcessFinished;

                    dataStore.PatternExamplesProcessStarted += Engine_ProcessStarted;
                    dataStore.PatternExamplesProcessNextItem += Engine_ProcessNextItem;
                    dataStore.PatternExamplesProcessFinished += Engine_ProcessFinished;

                    bool atLeastOneDBFederated = dataStore.Engine.IsThereAnyActiveFederatedDatabase;
                    // Default mode; it changes only when a federated database is active and the
                    // user accepts the confirmation dialog.
                    KMSavingMode typeOfSave = KMSavingMode.SaveAndNoFederateDatabases;
                    if (atLeastOneDBFederated)
                    {

                        FederatedDatabasesConfirmationWindow confirmationWindow = new FederatedDatabasesConfirmationWindow();
                        confirmationWindow.Init(dataStore, GenericConfigurationType.Federator, this);
                        bool? resultConfirmDialog = confirmationWindow.ShowDialog();
                        // ShowDialog returns a nullable bool. Only true takes the chosen saving
                        // mode; false or null (dialog closed) cancels the whole save.
                        if (resultConfirmDialog != null && resultConfirmDialog.Value)
                        {
                            typeOfSave = confirmationWindow.SelectedKMSavingMode;
                        }
                        else
                        {
                            cancelSaveTransaction = true;
                        }
                    }

                    if (!cancelSaveTransaction)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        // The splash screen appears only when the user chose to save and federate,
                        // not for a plain save.
                        if (atLeastOneDBFederated && KMSavingMode.SaveAndFederateDatabases == typeOfSave)
                        {
                            Cake.SplashScreen.SplashScreen_v18.SplashScreen.ShowSplashScreen(AppType.AppTypeEnum.m_eCAKEndAutomaticFederation, Properties.Resources.SAVING_AND_FEDERATING_CHANGES, string.Empty, string.Empty, string.Empty, string.Empty);
                            splashScreenShown = true;
                        }
                        // verboseErrorsAux is passed by ref. If Save fills it, the federation
                        // report window opens after the result message, whether or not the save
                        // succeeded.
                        saveValue = dataStore.Save(typeOfSave, ref verboseErrorsAux);
                        if (atLeastOneDBFederated && KMSavingMode.SaveAndFederateDatabases == typeOfSave)
                        {
                            Cake.SplashScreen.SplashScreen_v18.SplashScreen.CloseForm();
                            splashScreenShown = false;
                            Thread.Sleep(250);
                        }
                    }

                }
                catch (DbException errorEx)
                {
                    // DbException is caught before the general Exception, so database errors fill
                    // excecptionAuxAsString, which picks the indexer-connection message. All other
                    // errors fill errorAuxAsString.
                    saveValue = false;
                    LogV15.GetInstance().WriteException(errorEx);
                    excecptionAuxAsString = errorEx.Message;
                }
                catch (Exception errorEx)
                {
                    saveValue = false;
                    LogV15.GetInstance().WriteException(errorEx);
                    errorAuxAsString = errorEx.Message;
                }
                finally
                {

                    // Runs on every path, including a cancelled confirmation where the wait cursor
                    // was never set.
                    Mouse.OverrideCursor = null;

                    if (splashScreenShown)
                    {
                        Cake.SplashScreen.SplashScreen_v18.SplashScreen.CloseForm();
                    }

                    dataStore.Engine.FederationMessage -= Engine_FederationStatus;
                    dataStore.Engine.ProcessStarted -= Engine_ProcessStarted;
                    dataStore.Engine.ProcessNextItem -= Engine_ProcessNextItem;
                    dataStore.Engine.ProcessFinished -= Engine_ProcessFinished;

                    dataStore.PatternExamplesProcessStarted -= Engine_ProcessStarted;
                    dataStore.PatternExamplesProcessNextItem -= Engine_ProcessNextItem;
                    dataStore.PatternExamplesProcessFinished -= Engine_ProcessFinished;

                }

                //Now we have to update the entire GUI if was saved correctly
                if (!cancelSaveTransaction)
                {
                    // Refresh order after a successful save: RBS rules control, optional removal
                    // of cached SCM controls, active control, other WPF controls, artifacts, owned
                    // forms, then RBS engine re-init, and only then the success message.
                    if (saveValue)
                    {

                        // The cached control is looked up by its ribbon element key. The as-cast
                        // yields null for another control type, and the null-conditional call then
                        // skips Refresh.
                        if (stackUserControl != null && stackUserControl.Count > 0 && stackUserControl.ContainsKey(LibrariesTBRBSRules))
                        {
                            var rbsUC = stackUserControl[LibrariesTBRBSRules] as RBSRulesUserControl_Winforms;
                            rbsUC?.Refresh();
                        }

                        if (dataStore.ReCreateAllStrucutresFromThesaurusAfterSaveKM == true)
                        {
                            // Removal happens before RefreshOtherWpfUserControls, so the removed
                            // controls are not refreshed; they are simply gone from the stacks.
                            ClearSCMControlsInStacks();
                        }

                        RefreshActiveUsercontrol();
                        RefreshOtherWpfUserControls();
                        // The flag is reset only after both refresh calls, so it is still true
                        // while they run and a later save does not clear the stacks again unless
                        // something sets it anew.
                        if (dataStore.ReCreateAllStrucutresFromThesaurusAfterSaveKM == true)
                        {
                            dataStore.ReCreateAllStrucutresFromThesaurusAfterSaveKM = false;
                        }

                        ArtifactsUserControl artifactsUC = GetWpfUserControlFromStack<ArtifactsUserControl>(ArtifactsTBArtifacts);
                        artifactsUC?.LoadArtifactInformation(true);
                        RefreshOtherKnowledgeManagerOwnedForms();
                        if (dataStore.RBSENGINE != null)
                        {
                            // The RBS engine is re-initialised only if one already exists; a null
                            // RBSENGINE is left null.
                            dataStore.InitRBSEngine(false, true);
                        }
                        MessageBox.Show(this, Properties.Resources.CHANGES_SAVED_OK, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else if (!string.IsNullOrWhiteSpace(errorAuxAsString))
                    {
                        MessageBox.Show(this, string.Format(Properties.Resources.CANNOT_SAVE_CHANGES_ESPECIFIC, errorAuxAsString), Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else if (!string.IsNullOrWhiteSpace(excecptionAuxAsString))
                    {
                        MessageBox.Show(this, string.Format(Properties.Resources.CANNOT_RECREATE_INDEXER_CONNECTION_PROBLEM_TRY_AGAIN_FORMAT, excecptionAuxAsString), Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        MessageBox.Show(this, Properties.Resources.CANNOT_SAVE_CHANGES, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                    }

                    if (verboseErrorsAux != null)
                    {
                        // Opened modally after the result message, so the user sees the per-item
                        // federation report last.
                        ChangesFederationReportWindow report = new ChangesFederationReportWindow();
                        report.Init(verboseErrorsAux);
                        report.ShowDialog();
                    }
                }

            }
            return saveValue;
        }

        /// <summary>
        /// Cleans the 2 stack's SCM uc
        /// </summary>
        void ClearSCMControlsInStacks()
        {
            // Removes four viewpoint keys from each plain stack and one key from each split-button
            // stack, for both WinForms and WPF caches. Only stackUserControl is null-checked; any
            // exception from the other stacks is logged to CoreLog and not rethrown.
            try
            {
                if (stackUserControl != null)
                {
                    stackUserControl.Remove(ConceptualModelTBOrganizationalViewpoint);
                    stackUserControl.Remove(ConceptualModelTBPbsViewpoint);
                    stackUserControl.Remove(ConceptualModelTBMetadata_Values);
                    stackUserControl.Remove(ConceptualModelTBMetadata_Instances);

                    stackUserControlInSplitButton.Remove(ConceptualModelTBOtherThesaurusViewpoints);

                    stackWpfUserControl.Remove(ConceptualModelTBOrganizationalViewpoint);
                    stackWpfUserControl.Remove(ConceptualModelTBPbsViewpoint);
                    stackWpfUserControl.Remove(ConceptualModelTBMetadata_Values);
                    stackWpfUserControl.Remove(ConceptualModelTBMetadata_Instances);

                    stackWpfUserControlInSplitButton.Remove(ConceptualModelTBOtherThesaurusViewpoints);


                }
            }
            catch (Exception excep)
            {
                Core.Logging.CoreLog.GetInstance().WriteException(excep);
            }
        }

        void thesaurusViewpoint_FinalSelectedTermInThesaurus(Term finalSelectedTerm)
        {
            // Stores the term from the thesaurus viewpoint event in the window field of the same
            // name.
            this.finalSelectedTerm = finalSelectedTerm;
        }
        /// <summary>
        /// Restores the visual context to left parts of the GUI
        /// </summary>
        private void Engine_ProcessFinished(object sender, EventArgs e)
        {
            // Shared by the engine and by dataStore's pattern-example events. It clears the status
            // text and finishes the progress bar that Engine_ProcessStarted set up.
            SetStatus(string.Empty);
            FinalizeProgressBar();
        }

        private void Engine_ProcessNextItem(object sender, EventArgs e)
        {
            // Advances the progress bar by one step per processed item, within the maximum given
            // to Engine_ProcessStarted.
            NextProgressBarValue();
        }

        void Engine_ProcessStarted(object sender, string status, int maxElements)
        {
            // The status text and maximum element count come from whichever source raised the
            // event, engine or pattern examples.
            SetStatus(status);
            InitializeProgressBar(maxElements);
        }

        /// <summary>
        /// Sets the information about teh federation in the right part of the StatusBar
        /// </summary>
        private void Engine_FederationStatus(object sender, string status)
        {
            SetFederationStatus(status);
        }

        /// <summary>
        /// Base method to refresh 
        /// </summary>
        /// <param name="userControl"></param>
        private void RefreshWpfUserControl_Base(System.Windows.Controls.UserControl userControl)
        {
            // Null is ignored. The type checks are separate ifs rather than else-ifs, so a control
            // matching several types gets each action, and a control of any other type is left
            // untouched.
            if (userControl != null)
            {
                if (userControl is CakeElementWithSuperTypeUserControl)
                {
                    ((CakeElementWithSuperTypeUserControl)userControl).RefreshAfterSave();
                }

                if (userControl is PatternMetapropertiesWPF)
                {
                    ((PatternMetapropertiesWPF)userControl).LoadDatagrid();
                }

                if (userControl is ThesaurusUC)
                {
                    ((ThesaurusUC)userControl).Refresh();
                }
            }
        }

        /// <summary>
        /// Refresh all User Controls in the collection stack modidy by this application
        /// </summary>
        void RefreshOtherWpfUserControls()
        {
            // Walks every cached WPF control, not just the visible one, so controls the user has
            // not opened since the save are also brought up to date.
            if (stackWpfUserControl != null && stackWpfUserControl.Count > 0)
            {
                foreach (System.Windows.Controls.UserControl userControl in stackWpfUserControl.Values)
                {
                    RefreshWpfUserControl_Base(userControl);
                }
            }

        }


        #region De-acquire Ok and Close

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "We are assigning and we have to use, so we are not disposing the object.")]
        void RefreshActiveUsercontrol()
        {
            // The direct cast requires the hosted child to be a System.Windows.Forms.UserControl;
            // the WPF side is handled separately below.
            if (WindowsFormsUserControl.Child != null)
            {

                System.Windows.Forms.UserControl auxUC;
                auxUC = (System.Windows.Forms.UserControl)WindowsFormsUserControl.Child;
                auxUC?.Refresh();
                auxUC = null;

            }


            if (WpfUserControl != null && WpfUserControl.Children != null && WpfUserControl.Children.Count > 0)
            {
                // Only the first child of the WPF host is treated as the active control.
                System.Windows.Controls.UserControl userControlAux = (System.Windows.Controls.UserControl)WpfUserControl.Children[0];
                if (userControlAux != null)
                {
                    // Invoke blocks until EmptyDelegate has run at Render priority on the
                    // control's dispatcher, so queued work of higher priority is processed before
                    // the refresh below.
                    userControlAux.Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);
                    RefreshWpfUserControl_Base(userControlAux);
                }


            }

        }

        #endregion
        #region License Configuration



        private void BackstageConfigureLicense_Click(object sender, RoutedEventArgs e)
        {


            // Starts from a default LicenseInfo and fills it from the XML configuration only when
            // settings exist, so the dialog always gets a non-null object.
            LicenseInfo licenseInfoAsObject = new LicenseInfo();
            if (BasicLicenseInfoXmlConfigurationFile.HasSettings) BasicLicenseInfoXmlConfigurationFile.ReadLicenseInfo(ref licenseInfoAsObject);

            LicenseSelectionWindow ventana = new LicenseSelectionWindow(); //la ventana demodal
            bool practiceMode = false;
            ventana.Init(licenseInfoAsObject, practiceMode);//le paso al Init la informcacion de la licencia para que la pouclee en sus userControls, aquellos que usan esa informacion
            ventana.Owner = this;
            // The window is modal to this one because Owner is set before ShowDialog.
            bool? resultDialog = ventana.ShowDialog();

            if (resultDialog != null && resultDialog.Value == true)
            {
                // Saves licenseInfoAsObject itself, so only the changes the dialog made to the
                // instance passed to Init are stored. The user is told a restart is needed for
                // them to apply.
                BasicLicenseInfoXmlConfigurationFile.SaveLicenseInfo(licenseInfoAsObject);
                MessageBox.Show(Properties.Resources.LICENSE_CHANGE_RESTART, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }
        #endregion license configuration

        #region log files
        private void BackStageRBLogFile_Click(object sender, RoutedEventArgs e)
        {
            Program.OpenLogFile(this);
        }

        private void BackStageRBOpenDirectoryUnsavedLogFiles_Click(object sender, RoutedEventArgs e)
        {
            // The bool argument is the only difference from the copy-to-files handler below.
            Program.OpenDirectoryAssemblyFolder(this, false);
        }

        
        private void BackStageRBOpenDirectoryCopyToFiles_Click(object sender, RoutedEventArgs e)
        {
            Program.OpenDirectoryAssemblyFolder(this, true);
        }

        #endregion
        #endregion
        #region // Help



        /// <summary>
        /// Returns null when dataStore or its Engine is missing, unlike the server and user
        /// properties, which then fall back to the "None" text.
        /// </summary>
        public string DatabaseName
        {

            get
            {
                string valueDatabase = null;
                if (dataStore != null && dataStore.Engine != null)
                {
                    valueDatabase = ( string.Format(RibbonMenuResources.BackstageConnectionInfoDatabaseName, dataStore.Engine.DBSource));
                }
                return valueDatabase;
            }
        }

        public string DatabaseType
        {
            get
            {
                string valueDatabase = null;
                if (dataStore != null && dataStore.Engine != null)
                {
                    valueDatabase =
                        (string.Format(RibbonMenuResources.BackstageConnectionInfoDatabaseType,
                            dataStore.Engine.DBConnectionMethod));
                }
                return valueDatabase;
            }
        }


        public string DatabaseServer
        {
            get
            {
                // Starts from the "None" text and replaces it only for a non-blank server name.
                string valueDBServer = string.Format(RibbonMenuResources.BackstageConnectionInfoDatabaseServer, RibbonMenuResources.None);

                if (dataStore != null && dataStore.Engine != null && !string.IsNullOrWhiteSpace(dataStore.Engine.DBServer))
                {
                    valueDBServer = string.Format(RibbonMenuResources.BackstageConnectionInfoDatabaseServer, dataStore.Engine.DBServer);

                }
                else
                {
                    // Reading this property collapses the DbServer element as a side effect; the
                    // getter never makes it visible again.
                    DbServer.Visibility = Visibility.Collapsed;
                }
                return (valueDBServer);
            }
        }

        public string DatabaseUser
        {
            get
            {
                string valueDBUser = string.Format(RibbonMenuResources.BackstageConnectionInfoDatabaseUser, RibbonMenuResources.None);
                if (dataStore != null && dataStore.Engine != null && !string.IsNullOrWhiteSpace(dataStore.Engine.DBUser))
                {
                    valueDBUser = (string.Format(RibbonMenuResources.BackstageConnectionInfoDatabaseUser, dataStore.Engine.DBUser));
                }
                else
                {
                    // Same side effect as DatabaseServer, applied to DbUser when the user name is
                    // blank.
                    DbUser.Visibility = Visibility.Collapsed;
                }
                return (valueDBUser);
            }
        }
        public string ActiveUserAsString
        {
            get
            {
                // Prefers the database user's login, adding the permission text in parentheses
                // when there is one. For example, login u1 with permission text Reader gives the
                // formatted active-user text followed by " (Reader)". Without a login it falls
                // back to the AD user, which may get an Admin suffix, and otherwise to the "None"
                // text.
                string defaultUserAsString = string.Format(RibbonMenuResources.BackstageConnectionInfoActiveUser, RibbonMenuResources.None);

                if (dataStore != null && dataStore.Engine != null && dataStore.Engine.ActiveUser != null &&
                    !string.IsNullOrWhiteSpace(dataStore.Engine.ActiveUser.Login))
                {
                    defaultUserAsString = string.Format(RibbonMenuResources.BackstageConnectionInfoActiveUser, dataStore.Engine.ActiveUser.Login);
                    string permissionAsText = dataStore.Engine.ActiveUser.Permission.GetDisplayPermissionText();
                    if (!string.IsNullOrWhiteSpace(permissionAsText))
                    {
                        defaultUserAsString = string.Format("{0} ({1})", defaultUserAsString, permissionAsText);
                    }
                }
                else if(dataStore!=null && dataStore.Engine!=null && !string.IsNullOrWhiteSpace(dataStore.Engine.ActiveADUser))
                {
                    defaultUserAsString = string.Format(RibbonMenuResources.BackstageConnectionInfoActiveUserFromAD, dataStore.Engine.ActiveADUser);
                    defaultUserAsString = AppendAdminColetillaIfNeeded(defaultUserAsString);
                }

                return defaultUserAsString;
            }
        }

        /// <summary>
        /// Returns the Username
        /// </summary>
        /// <returns></returns>
        string GetCurrentUserName_Smart()
        {
            // dataStore and Engine are used without null checks, unlike the backstage properties.
            // An ActiveUser with a blank login does not fall back to the AD user.
            string valueUsername = string.Empty;
            if (dataStore.Engine.ActiveUser != null)
            {
                valueUsername = dataStore.Engine.ActiveUser.Login;

            }
            else
            {
                valueUsername = dataStore.Engine.ActiveADUser;
            }

            if (!string.IsNullOrWhiteSpace(valueUsername))
            {
                //Remove domain if any
                int indexOfBracket = valueUsername.IndexOf('\\');
                if (0 < indexOfBracket && indexOfBracket < valueUsername.Length)
                {
                    valueUsername = valueUsername.Substring(indexOfBracket + 1);
                }
            }
            return valueUsername;
        }

        string AppendAdminColetillaIfNeeded(string input)
        {
            // Appends " (Admin)" only for an admin user and non-blank input; otherwise the input
            // is returned as is.
            if (IsAdminUser && !string.IsNullOrWhiteSpace(input))
            {
                input = string.Format("{0} (Admin)", input);
            }
            return input;
        }

        public string EngineLanguage
        {

            get
            {
                // Built by concatenation rather than string.Format, so the resource text must
                // already end with its own separator.
                string valueLanguage = RibbonMenuResources.BackstageConnectionInfoLanguage + RibbonMenuResources.None;
                if (dataStore != null && dataStore.Engine != null && dataStore.Engine.WorkingLanguage != null)
                {
                    valueLanguage = RibbonMenuResources.BackstageConnectionInfoLanguage + dataStore.Engine.WorkingLanguage.WordLanguage;

                }
                return (valueLanguage);
            }
        }

        public string IndexerConfiguration
        {


            get
            {


                string valueIndexerConfig = RibbonMenuResources.BackstageConnectionInfoIndexerConfifuration + RibbonMenuResources.None;
                if (dataStore != null && dataStore.Indexer != null && dataStore.Indexer.IndexerConfiguration != null)
                {
                    // Constant is used as the format string and receives the configuration's
                    // internal code and name, in that order.
                    valueIndexerConfig = RibbonMenuResources.BackstageConnectionInfoIndexerConfifuration + string.Format(Constant, dataStore.Indexer.IndexerConfiguration.InternalCode, dataStore.Indexer.IndexerConfiguration.Name);
                }
                return (valueIndexerConfig);
            }
        }

        public string LicenseDescription
        {
            get
            {
                // Program.LLevel is read without a null check, as in the other license properties.
                return Program.LLevel.Description;
            }
        }

        public string LicenseBorrowed
        {
            get
            {

                string valueBorrowed = string.Empty;
                DateTime? borrowValue = Program.LLevel.BorrowEnd;
                if (borrowValue.HasValue)
                {
                    // Shows or collapses the borrowed-license text block on each read. It returns
                    // an empty string when the license is not borrowed.
                    textBlockLicenseBorrowed.Visibility = Visibility.Visible;
                    valueBorrowed = borrowValue.Value.ToShortDateString() + " " + borrowValue.Value.ToShortTimeString();
                    valueBorrowed = string.Format(RibbonMenuResources.LicenseBorrowedFormat, valueBorrowed);
                }
                else
                {
                    textBlockLicenseBorrowed.Visibility = Visibility.Collapsed;

                }
                return valueBorrowed;
            }
        }



        public string LicenseExpiration
        {
            get
            {
                // Three cases: no expiration formats "N/A" into the expiration text;
                // DateTime.MaxValue returns the permanent-license message unformatted; any other
                // date is shown as a short date inside the expiration format.
                string valueExpiration = "N/A";
                DateTime? expirationValue = Program.LLevel.Expiration;
                if (expirationValue.HasValue)
                {
                    if (DateTime.MaxValue == expirationValue.Value)
                    {
                        valueExpiration = (Cake.DomainReuser.Properties.RibbonMenuResources.LicensePermanentMsg); 
                    }
                    else
                    {
                        valueExpiration = expirationValue.Value.ToShortDateString();
                        valueExpiration = string.Format(RibbonMenuResources.LicenseExpirationFormat, valueExpiration);
                    }
                }
                else
                {
                    valueExpiration = string.Format(RibbonMenuResources.LicenseExpirationFormat, valueExpiration);
                }
                return valueExpiration;
            }
        }

        private void EnglishLanguage_Click(object sender, RoutedEventArgs e)
        {
            ChangeLanguage_Common("en");
        }

        private void SpanishLanguage_Click(object sender, RoutedEventArgs e)
        {
            ChangeLanguage_Common("es");
        }


        private void ChangeLanguage_Common(string languageNAme)
        {
            // The flag is set before Close so the closing logic can see that a language change is
            // under way.
            Program.reConnectWithAnotherLanguage = true;
            this.Close();
            // Read after Close returns, so whatever set this field during the closing sequence
            // decides whether the UI language is switched.
            if (!userCancelledWhenClosingAppAfterChangingLanguage)
            {
                UILanguage.ChangeLanguageUIForKM(languageNAme, false);
            }
        }

        void GetLanguageGUIName()
        {
            // Tries the saved UI language setting first, then the thread's current UI culture.
            // Only "en" and "es" are recognised. For example, a setting of "fr" fails, and a UI
            // culture of "es" then selects Spanish.
            bool found = false;
            string languageCodeAsString = string.Empty;

            //STEP 1: Try to use the KM settings
            if (!string.IsNullOrWhiteSpace(Settings.Default.UILanguage))
            {
                found = GetLanguageFromSettings(Settings.Default.UILanguage, @"..\New Images\UnitedKingdomLanguage.ico", @"..\New Images\SpainLanguage.ico");
                languageCodeAsString = Settings.Default.UILanguage;
            }

            //STEP 2: Clear cut, fallbackt to DotNetFxSettings
            if (!found)
            {
                found = GetLanguageFromSettings(Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName, @"..\New Images\UnitedKingdomLanguage.ico", @"..\New Images\SpainLanguage.ico");
                languageCodeAsString = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            }
            // The thread culture and UI culture are set only when a supported code was found, and
            // both are set to the same culture.
            if (found && !string.IsNullOrWhiteSpace(languageCodeAsString))
            {
                Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo(languageCodeAsString);
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            }
        }

        bool GetLanguageFromSettings(string languageCodeAsString, string EnglishPathImage, string SpanishPathImage)
        {
            bool found = false;

            // StringComparison.CurrentCulture is case-sensitive, so "EN" or "en-US" do not match.
            if (string.Compare(languageCodeAsString, "en", StringComparison.CurrentCulture) == 0)
            {
                // The existing Header text is used as the format string, so it needs a {0}
                // placeholder for the language name to appear; the formatted result replaces the
                // Header.
                LanguageSelector.Header = string.Format((LanguageSelector.Header).ToString(), RibbonMenuResources.BackstageSPEnglishLanguague);
                LanguageSelector.Icon = EnglishPathImage;
                LanguageSelector.LargeIcon = EnglishPathImage;
                EnglishLanguague.IsChecked = true;
                found = true;
            }
            else if (string.Compare(languageCodeAsString, "es", StringComparison.CurrentCulture) == 0)
            {
                LanguageSelector.Header = string.Format((LanguageSelector.Header).ToString(), RibbonMenuResources.BackstageSPSpanishLanguague);
                LanguageSelector.Icon = SpanishPathImage;
                LanguageSelector.LargeIcon = SpanishPathImage;
                SpanishLanguague.IsChecked = true;
                found = true;
            }

            return found;

        }

        public string VersionProduct
        {
            get
            {
                // Combines the commercial version with the assembly version through the
                // VersionTitleAndBuildNumberFormat resource.
                return string.Format(Properties.Resources.VersionTitleAndBuildNumberFormat, Program.Commercial_SW_Version, Program.AssemblyVersion.ToString());
            }
        }

        public string CopyrightProduct
        {
            get
            {
                return Program.AssemblyCopyright;
            }
        }



        private void AboutUs_Click(object sender, RoutedEventArgs e)
        {
            // Opened modally without an Owner.
            About.About _aboutWindow = new About.About();
            _aboutWindow.ShowDialog();
        }


        private void RibbonWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every close of this window passes through here, including backstage Exit and
            // language changes. A false answer from BackstageRBExit_Click cancels the close.
            bool _exitAnswer = BackstageRBExit_Click();
            if (! _exitAnswer)
            { 
                e.Cancel = true;
            }
        }

        private void BackstageRBExit_Click(object sender, RoutedEventArgs e)
        {
            // Close raises Closing, so RibbonWindow_Closing decides whether the window actually
            // closes.
            Close();
        }
        #endregion
    }
}
