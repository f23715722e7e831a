/*
 * Handles the main ribbon window's exit, status bar, progress bar and splash screen, the forms and
 * windows it owns, and its terminology and suggestion views. Worker code calls the protected
 * progress and status methods, which run the private _Internal versions on the UI thread through
 * the Dispatcher. Those versions change bound properties that raise PropertyChanged. Each view
 * handler shows a wait cursor and calls SetBusy. It then reuses the control cached for its ribbon
 * menu item, or builds one the first time. Next it records that control in the stack and switches
 * to it with ChangeOption, and finally calls SetIdle. On exit, any unsaved changes are offered for
 * saving and every owned form and window is closed.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.Terminology;
using Cake.DomainReuser.Domain.Terminology.NormalizationConflictiveTerms;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using Fluent;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.MultiLanguage;
using KnowledgeManager.PL.Terminology;
using KnowledgeManager.PL.Thesaurus;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Cake.DomainReuser {
    
    /// <summary>
    /// Interaction logic for FluentRibbonKnowledgeMANAGERMenu.xaml
    /// </summary>
    public partial class FluentRibbonKnowledgeMANAGERMenu : RibbonWindow, INotifyPropertyChanged {

        #region Private methods

        #region User control management

        /// <summary>
        /// Returns true when the exit can go ahead: after a Yes answer this is the result of
        /// SaveEngine, after No it is true, and when CreateUnsavedChangesLog reports nothing
        /// pending it is also true. A Cancel answer leaves it false. cancelRequested starts true
        /// and is cleared only by the No answer, so it decides whether DialogResult is set at the
        /// end.
        /// </summary>
        private bool BackstageRBExit_Click() {
            bool result = false;
            string wipLogPathName = string.Empty;
            bool cancelRequested = true;
           
            // The wait cursor covers the log check. It is cleared before the modal question is
            // shown, or in the branch where nothing needs saving.
            Mouse.OverrideCursor = Cursors.Wait;
            
            // Reset at the start so that a Cancel from an earlier exit attempt does not carry over
            // into this one.
            userCancelledWhenClosingAppAfterChangingLanguage = false;

            // CreateUnsavedChangesLog fills wipLogPathName by reference. The question dialog is
            // shown only when it returns true, and it receives that path.
            if (CreateUnsavedChangesLog(ref wipLogPathName)){
                ExitApplicationQuestion exitApplicationQuestion = new ExitApplicationQuestion(false);
                exitApplicationQuestion.Init(this.dataStore, wipLogPathName, false, string.Empty, this.allowCancelling);
                Mouse.OverrideCursor = null;
                System.Windows.Forms.DialogResult result2 = exitApplicationQuestion.ShowDialog();
                if (result2 == System.Windows.Forms.DialogResult.Yes)
                {
                    // The log file is written as an unsaved-changes log before SaveEngine runs, so
                    // the record of the pending changes exists whatever the save returns.
                    FileUtils.CreateFile_UnsavedChangesOrCopyToVerbose(wipLogPathName, KM_LogFileTypeToCreate.UnsavedChanges);
                    result = SaveEngine();
                    
                    ///REFRESH THE SPELLCHECKER IN CASE OF A CHANGE IN THE VOCABULARY
                    ///ASKS BEFORE RECALCULATING THE CAKE DICTIONARY FOR THE SPELLCHECKER
                    if (CapabilitiesKM.MustCheckChangesForSpellchecker && this.dataStore != null && this.dataStore.Engine != null)
                    {
                        string warningMessage = string.Empty;
                        // The warning text comes back by reference and is not used here. Only the
                        // boolean decides whether the user is asked about recalculating.
                        bool changesInVocabulary = this.dataStore.Engine.CakeDictionarySpellchecker.ThereHaveBeenChangesInTheVocabulary(ref warningMessage);
                        if (changesInVocabulary)
                        {
                            MessageBoxResult resultAskUser = MessageBox.Show(Cake.DomainReuser.Properties.Resources.AskIfRecalculateOntologyDictionaryWhenSave, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Question);
                            if (resultAskUser == MessageBoxResult.Yes)
                            {
                                // Runs only when the capability flag is on, an engine exists, the
                                // vocabulary changed and the user answers Yes. Any other
                                // combination leaves the spellchecker dictionary as it is.
                                RecalculateCakeDictionaryForSpellchecker();
                            }                            
                        }                                               
                    }
                    
                }
                else if (result2 == System.Windows.Forms.DialogResult.No)
                {
                    // The No answer discards the work: the pending file, if one is recorded, is
                    // removed before the exit goes ahead.
                    if (!string.IsNullOrWhiteSpace(this.filePathToDeleteInCaseOfCancelSave)) {
                        try {
                            // A failed delete is swallowed, so the field keeps its path. The exit
                            // goes on regardless.
                            File.Delete(this.filePathToDeleteInCaseOfCancelSave);
                            // Cleared only after a successful delete, so the same path is not
                            // deleted again later.
                            this.filePathToDeleteInCaseOfCancelSave = null;
                        }
                        catch {
                        }
                    }
                    // Discarding counts as a successful exit, and cancelRequested false keeps
                    // DialogResult from being set below.
                    result = true;
                    cancelRequested = false;
                }
                else if (result2 == System.Windows.Forms.DialogResult.Cancel) {

                    // Cancel sets this flag only in multi-language mode. result stays false, so
                    // the caller sees the exit as refused.
                    userCancelledWhenClosingAppAfterChangingLanguage = result2 == System.Windows.Forms.DialogResult.Cancel && CapabilitiesKM.IsMultilanguageMode;

                }
            }
            else {
                result = true;
                Mouse.OverrideCursor = null;
            }
            // Runs on every path, Cancel included, so owned forms and windows are closed even when
            // the main window stays open.
            DeleteOtherKnowledgeManagerOwnedForms();

            if (result && cancelRequested) {
                // Reached after a Yes answer whose save succeeded, or when there was nothing to
                // save. The No path and failed saves leave DialogResult untouched.
                DialogResult = false;
            }
            return result;
        }
        
        /// <summary>
        /// Returns the status of the connection to database.
        /// </summary>
        public string ConnectionStatus
        {
            // Returns null when there is no data store or engine. Otherwise it picks one of four
            // resource formats by whether DBUser and DBServer are blank. For example, a user with
            // an empty server uses the no-server format with user and source only.
            get
            {
                string result = null;

                if (dataStore != null && dataStore.Engine != null)
                {
                    // Both present: the full format takes user, source, connection method and
                    // server, in that order.
                    if (!string.IsNullOrWhiteSpace(dataStore.Engine.DBUser) && !string.IsNullOrWhiteSpace(dataStore.Engine.DBServer))
                    {
                        result = string.Format(Cake.DomainReuser.Properties.Resources.CONNECTION_STATUS_FORMAT, dataStore.Engine.DBUser, dataStore.Engine.DBSource, dataStore.Engine.DBConnectionMethod, dataStore.Engine.DBServer);
                    }
                    else if (string.IsNullOrWhiteSpace(dataStore.Engine.DBUser) && !string.IsNullOrWhiteSpace(dataStore.Engine.DBServer))
                    {
                        result = string.Format(Cake.DomainReuser.Properties.Resources.CONNECTION_STATUS_NO_USER_FORMAT, dataStore.Engine.DBSource, dataStore.Engine.DBServer);
                    }
                    else if (!string.IsNullOrWhiteSpace(dataStore.Engine.DBUser) && string.IsNullOrWhiteSpace(dataStore.Engine.DBServer))
                    {
                        result = string.Format(Cake.DomainReuser.Properties.Resources.CONNECTION_STATUS_NO_SERVER_FORMAT, dataStore.Engine.DBUser, dataStore.Engine.DBSource);
                    }
                    else
                    {
                        // Neither user nor server is set, so only the data source is shown.
                        result = string.Format(Cake.DomainReuser.Properties.Resources.CONNECTION_STATUS_NO_SERVER_NO_USER_FORMAT, dataStore.Engine.DBSource);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Returns the current message within the status bar.
        /// </summary>
        public string Status
        {
            get
            {
                return this.statusLabel;
            }
            // A null or whitespace value is replaced by the Ready text, so the status bar is never
            // blank.
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    value = Cake.DomainReuser.Properties.Resources.Status_Ready;
                }
                this.statusLabel = value;
                this.OnPropertyChanged("Status");
                // The message also goes to the splash screen, but only while SplashNeeded_Internal
                // has marked it as showing.
                if (this._showingSplash) Cake.SplashScreen.SplashScreen_v18.SplashScreen.SetStatus(value);
            }
        }

        /// <summary>
        /// gets or set the FederationStatus
        /// </summary>
        public string FederationStatus {
            get {
                return this._federationStatus;
            }
            // Unlike Status, this always forwards the value to the splash screen, whether or not
            // the splash is flagged as showing.
            set
            {
                this._federationStatus = value;
                this.OnPropertyChanged("FederationStatus");
                Cake.SplashScreen.SplashScreen_v18.SplashScreen.SetStatus(value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the current progress bar.
        /// </summary>
        public double ProgressBarValue
        {
            get
            {
                return this.pbValue;
            }
            // The bar itself works on a 0–100 scale set by InitializeProgressBar_Internal. Raw
            // counts are held in RealMaximum, not here.
            set
            {
                this.pbValue = value;
                this.OnPropertyChanged("ProgressBarValue");
            }
        }

        /// <summary>
        /// Gets or sets the minimun value of the progress bar.
        /// </summary>
        public double ProgressBarMinimum
        {
            get
            {
                return this.pbMin;
            }
            set
            {
                this.pbMin = value;
                this.OnPropertyChanged("ProgressBarMinimum");
            }
        }

        /// <summary>
        /// Gets or sets the maximun value of the progress bar.
        /// </summary>
        public double ProgressBarMaximum
        {
            get
            {
                return this.pbMax;
            }
            set
            {
                this.pbMax = value;
                this.OnPropertyChanged("ProgressBarMaximum");
            }
        }

        /// <summary>
        /// Bound visibility of the progress bar. It is set to Visible or Collapsed on initialise
        /// and to Hidden on finalise; Hidden keeps the bar's layout space.
        /// </summary>
        public System.Windows.Visibility ProgressBarVisibility
        {
            get
            {
                return this.pbVisibility;
            }
            set
            {
                this.pbVisibility = value;
                this.OnPropertyChanged("ProgressBarVisibility");
            }
        }
        
        /// <summary>
        /// Initializes the progress bar.
        /// </summary> 
        /// <param name="maximum">Stablishes the maximum value of the progress bar.</param>
        protected void InitializeProgressBar(int maximum)
        {
            // Dispatcher.Invoke is synchronous, so the calling thread waits until the UI thread
            // has run the initialisation at Background priority. This lets worker threads drive
            // bound properties.
            Dispatcher.Invoke(
                DispatcherPriority.Background,
                new Action(delegate ()
                { InitializeProgressBar_Internal(maximum); }));
        }

        /// <summary>
        /// Sets the next progress bar value.
        /// </summary>
        protected void NextProgressBarValue()
        {
            // Called once per processed item. The internal version advances the bar only every
            // RealPorcentageIncrement calls.
            Dispatcher.Invoke(
                DispatcherPriority.Background,
                new Action(delegate () { NextProgressBarValue_Internal(); }));
        }

        /// <summary>
        /// Finalizes the progress bar.
        /// </summary>
        protected void FinalizeProgressBar()
        {
            // Restores the status text saved at initialisation, hides the bar and clears the wait
            // cursor, all on the UI thread.
            Dispatcher.Invoke(
                DispatcherPriority.Background,
                new Action(delegate ()
                { FinalizeProgressBar_Internal(); }));
        }


        /// <summary>
        /// Shows the splash screen for true and closes it for false. The call is marshalled to the
        /// UI thread and waits for it to finish.
        /// </summary>
        protected void SplashNeeded(bool show)
        {
            Dispatcher.Invoke(
                DispatcherPriority.Background,
                new Action(delegate ()
                { SplashNeeded_Internal(show); }));
        }

        /// <summary>
        /// Thread-safe entry to the Status setter, so a blank value still becomes the Ready text.
        /// </summary>
        protected void SetStatus(string status)
        {
            Dispatcher.Invoke(
                DispatcherPriority.Background,
                new Action(delegate ()
                { SetStatus_Internal(status); }));
        }

        protected void SetFederationStatus(string status)
        {
            Dispatcher.Invoke(
                DispatcherPriority.Background,
                new Action(delegate ()
                {
                    // Goes through the property, so bindings are notified and the splash screen
                    // gets the text.
                    this.FederationStatus = status;
                }));
        }

        /// <summary>
        /// The value is taken modulo the bar maximum by the internal version, so counts above 100
        /// wrap around.
        /// </summary>
        protected void SetProgressBarValue(int newValue)
        {
            Dispatcher.Invoke(
                DispatcherPriority.Background,
                new Action(delegate ()
                { SetProgressBarValue_Internal(newValue); }));
        }

        /// <summary>
        /// Initializes the progress bar.
        /// </summary> 
        /// <param name="maximum">Stablishes the maximum value of the progress bar.</param>
        private void InitializeProgressBar_Internal(int maximum)
        {
            // Case-insensitive compare: the status is swapped for the Processing text only if it
            // is currently Ready. A custom message stays visible during the run, and an empty
            // oldMessage stops finalisation from overwriting it.
            if (string.Compare(this.Status, Cake.DomainReuser.Properties.Resources.Status_Ready, true) == 0) {
                this.oldMessage = this.statusLabel;
                this.Status = Cake.DomainReuser.Properties.Resources.Processing;
            }
            else {
                this.oldMessage = string.Empty;
            }

            this.RealMaximum = maximum;
            // Number of NextProgressBarValue calls per visible step. For example, with maximum 500
            // and Porcentage 5 it is 2500 / 100 = 25, so every 25th call moves the bar by 5.
            this.RealPorcentageIncrement = (maximum * this.Porcentage) / 100;
            this.ProgressBarMaximum = 100;
            this.ProgressBarMinimum = 0;
            this.ProgressBarValue = 0;

            // During a thesaurus import the bar is collapsed, so progress is still counted but not
            // shown.
            if (!this.BarVisibilityInThesaurusImport) {
                this.ProgressBarVisibility = System.Windows.Visibility.Visible;
            }
            else {
                this.ProgressBarVisibility = System.Windows.Visibility.Collapsed;
            }

            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
        }
        
        private void SetProgressBarValue_Internal(int newValue)
        {
            // For example, newValue 250 with maximum 100 shows 50. The cursor is forced back to
            // Wait because other code may have cleared it.
            this.ProgressBarValue = newValue % this.ProgressBarMaximum;
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
        }

        /// <summary>
        /// Sets the next progress bar value.
        /// </summary>
        private void NextProgressBarValue_Internal()
        {
            // Index counts calls since the last visible step and is reset after each step and in
            // finalisation.
            this.Index++;
            if (this.Index >= this.RealPorcentageIncrement) {
                // Adds one step and wraps at the maximum, so a long run cycles the bar rather than
                // stopping at full.
                this.ProgressBarValue = (this.ProgressBarValue + this.Porcentage) % this.ProgressBarMaximum;
                this.Index = 0;
            }
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
        }

        /// <summary>
        /// Finalizes the progress bar.
        /// </summary>
        private void FinalizeProgressBar_Internal()
        {
            // Only a status saved by initialisation is restored. When the status was not Ready at
            // the start, oldMessage is empty and the current text stays.
            if (!string.IsNullOrWhiteSpace(this.oldMessage)) {
                this.Status = this.oldMessage;
            }

            // Index is reset so the next run counts from zero. Hidden rather than Collapsed keeps
            // the status bar layout stable.
            this.Index = 0;
            this.ProgressBarVisibility = System.Windows.Visibility.Hidden;
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        
        private void SetStatus_Internal(string status) {
            this.Status = status;
        }

        private void SplashNeeded_Internal(bool show) {
            // The flag is set before showing and cleared before closing, so the Status setter
            // knows whether to mirror messages to the splash screen.
            if (show) {
                _showingSplash = true;
                Cake.SplashScreen.SplashScreen_v18.SplashScreen.ShowSplashScreen(Cake.SplashScreen.SplashScreen_v18.AppType.AppTypeEnum.Cake, "", "", "", "", "");
            }
            else {
                _showingSplash = false;
                Cake.SplashScreen.SplashScreen_v18.SplashScreen.CloseForm();
            }
        }

        #region OtherForms management

        /// <summary>
        /// Registered forms are refreshed by RefreshOtherKnowledgeManagerOwnedForms and closed on
        /// exit by DeleteOtherKnowledgeManagerOwnedForms.
        /// </summary>
        internal void AddNewOtherKnowledgeManagerOwnedForm(KnowledgeManagerBaseForm otherKnowledgeManagerOwnedForm) {
            this.otherKnowledgeManagerOwnedForms.Add(otherKnowledgeManagerOwnedForm);
        }

        internal void AddNewOtherKnowledgeManagerOwnedWindow(Window otherKnowledgeManagerOwnedWindow)
        {
            this.otherKnowledgeManagerOwnedWindows.Add(otherKnowledgeManagerOwnedWindow);
        }

        /// <summary>
        /// Always takes index 0 and removes it after closing, so the list can shrink safely while
        /// looping. If Close already removed the item, Remove does nothing and the count still
        /// falls.
        /// </summary>
        private void DeleteOtherKnowledgeManagerOwnedForms()
        {
            if (this.otherKnowledgeManagerOwnedForms != null && this.otherKnowledgeManagerOwnedForms.Count > 0) {
                while (this.otherKnowledgeManagerOwnedForms.Count > 0)
                {
                    KnowledgeManagerBaseForm otherKnowledgeManagerOwnedFormToDelete = this.otherKnowledgeManagerOwnedForms[0];
                    otherKnowledgeManagerOwnedFormToDelete.Close();
                    this.otherKnowledgeManagerOwnedForms.Remove(otherKnowledgeManagerOwnedFormToDelete);
                }
            }
            if (this.otherKnowledgeManagerOwnedWindows != null && this.otherKnowledgeManagerOwnedWindows.Count > 0) {
                while (this.otherKnowledgeManagerOwnedWindows.Count > 0)
                {
                    Window otherKnowledgeManagerOwnedWindowToDelete = this.otherKnowledgeManagerOwnedWindows[0];
                    otherKnowledgeManagerOwnedWindowToDelete.Close();
                    this.otherKnowledgeManagerOwnedWindows.Remove(otherKnowledgeManagerOwnedWindowToDelete);
                }
            }
        }
        
        /// <summary>
        /// Event adapter so that child controls' RefreshOtherTerminologyForms events can refresh
        /// every registered owned form.
        /// </summary>
        private void RefreshOtherKnowledgeManagerOwnedForms_Event(object sender, EventArgs e)
        {
            RefreshOtherKnowledgeManagerOwnedForms();
        }

        /// <summary>
        /// Refreshes registered WinForms forms only. Owned WPF windows are not touched here.
        /// </summary>
        private void RefreshOtherKnowledgeManagerOwnedForms()
        {
            if (this.otherKnowledgeManagerOwnedForms != null && this.otherKnowledgeManagerOwnedForms.Count > 0) {
                foreach (KnowledgeManagerBaseForm otherKnowledgeManagerOwnedForm in this.otherKnowledgeManagerOwnedForms)
                {
                    otherKnowledgeManagerOwnedForm.Refresh();
                }
            }
        }

        #endregion OtherForms management      
        #endregion User control management

        #region Terminology subdomain

        #region TB

        private void ViewTerminologyButton_Click(object sender, RoutedEventArgs e)
        {
            // Ribbon event adapter. The parameterless overload holds the logic so other code can
            // call it without event arguments.
            ViewTerminologyButton_Click();
        }

        /// <summary>
        /// Executes the corresponding action when the button TerminologyButton is pressed.
        /// </summary>
        private void ViewTerminologyButton_Click()
        {
            // Reopens the first checked terminology menu item, checked in this fixed order. When
            // none is checked it falls back to the transformation-tab case or to the plain terms
            // view.
            if (this.TerminologyButton.IsChecked)
            {
                this.TerminologyTBTerms_Click();
            }
            else if (this.TerminologyUnclassifiedTerms.IsChecked)
            {
                this.TerminologyTBUnclassifiedTerms_Click();
            }
            else if (this.TerminologyFrequencies.IsChecked)
            {
                this.TerminologyFrequencies_Click();
            }
            else if (this.TerminologyNegativeTerms.IsChecked)
            {
                this.TerminologyNegativeTerms_Click();
            }
            else if (this.TerminologySTOPWORDTerms.IsChecked)
            {
                this.TerminologyStopWordTerms_Click();
            } 
                       
            //MANAGE TO SHOW ALL THE TERMINOLOGY IN CASE OF PREVIOUS 
            //FILTERING BY CONCEPTUAL MODEL OF IMPORT TAB
            else if (this.TransformationTabSelected)
            {
                // Shows the full terminology first, then selects the inverse-indexer tab and runs
                // the transformations view. It rebuilds clusters from substitutes and clears the
                // reload flag, and returns early so the default branch does not run again.
                this.TerminologyTBTerms_Click();
                this.InverseIndexerRTI.IsSelected = true;
                this.TransformationsTB_Click_Wpf();
                firstClick = false;
                Cake.DomainReuser.BLL.InverseIndexer.ClusterFromSubstitutes.CreateClusterFromSubstitute(this.dataStore.Engine, Cake.DomainReuser.Properties.Resources.ISEMPTY);
                Program.SetReloadFromTransformationTab = false;
                return;
            }
            else {
                this.TerminologyTBTerms_Click();    
            }
        }

        private void TerminologyTBTerms_Click(object sender, RoutedEventArgs e)
        {
            TerminologyTBTerms_Click();
        }

        /// <summary>
        /// Executes the corresponding action when the button TerminologyTBTerms is pressed.
        /// </summary>
        private void TerminologyTBTerms_Click()
        {
            // The wait cursor and SetBusy are set up here and undone together at the end of the
            // method, on every branch.
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            if (Program.Zaldatix || Program.Ralsaren) {
                // Zaldatix always uses the multi-language view. Ralsaren uses it only for admin
                // users and otherwise gets the single-language grid.
                bool viewMode = Program.Zaldatix || (Program.Ralsaren && IsAdminUser);                
                List<Language> otherLanguagesWithGestSystemGeneratedFromConfigurationSettingsWindow = null;

                if (Program.Ralsaren || Program.Zaldatix)
                {
                    // The extra languages come from the multi-language settings and are passed
                    // only to the multi-language control when it is first built.
                    otherLanguagesWithGestSystemGeneratedFromConfigurationSettingsWindow = MultiLanguageConfigurationWindow.GetOtherVisibleLanguagesFromSettings(this.dataStore.Engine);
                }
                
                ///CREATING AND INITIALIZING THE TERMINOLOGIES CONTROL LIST
                if (viewMode) {
                    // The cached control is keyed by the TerminologyViewZALDATIX menu item. A
                    // reused control is not refreshed here, unlike the SelectTermsUC views below.
                    Cake.DomainReuser.Domain.Terminology.DevExpressV18.TermsByLanguagesUserControlDevexpress uc =
                        this.GetWpfUserControlFromStack<Cake.DomainReuser.Domain.Terminology.DevExpressV18.TermsByLanguagesUserControlDevexpress>(this.TerminologyViewZALDATIX);
                    if (uc == null)
                    {
                        uc = new Cake.DomainReuser.Domain.Terminology.DevExpressV18.TermsByLanguagesUserControlDevexpress();
                        uc.Init(this, this.dataStore, this.dataStore.Engine.WorkingLanguage, otherLanguagesWithGestSystemGeneratedFromConfigurationSettingsWindow);
                    }

                    this.ManageTerminologyViewOptions(this.Terminology);
                    this.AddUserControlToStack(this.TerminologyViewZALDATIX, uc);
                    this.ChangeOption(uc, this.TerminologyViewZALDATIX, this.TerminologyRTI);
                }
                else {
                    // The single-language grid shares the same menu-item key as the multi-language
                    // control. The generic lookup type decides which of the two is returned.
                    var uc = this.GetWpfUserControlFromStack<Cake.DomainReuser.Domain.Terminology.DevExpressV18.TermsDatagridDevexpress>(this.TerminologyViewZALDATIX);
                    if (uc == null)
                    {
                        uc = new Cake.DomainReuser.Domain.Terminology.DevExpressV18.TermsDatagridDevexpress();
                        // A fixed name marks the single-language instance. Its Init call gets
                        // false as the last argument.
                        uc.Name = "termsUserControlName_singleLanguage";
                        uc.Init(this, this.dataStore, this.dataStore.Engine.WorkingLanguage, false);
                    }

                    this.ManageTerminologyViewOptions(this.Terminology);
                    this.AddUserControlToStack(this.TerminologyViewZALDATIX, uc);
                    this.ChangeOption(uc, this.TerminologyViewZALDATIX, this.TerminologyRTI);
                }
                                    
                // The ZALDATIX view item is checked after ManageTerminologyViewOptions has checked
                // the Terminology item.
                this.TerminologyViewZALDATIX.IsChecked = true;
            }
            else {
                // On other builds the terms list is a SelectTermsUC cached under the Terminology
                // menu item.
                SelectTermsUC uc = this.GetWpfUserControlFromStack<SelectTermsUC>(this.Terminology);
                if (uc == null)
                {
                    uc = new SelectTermsUC();
                    // Handlers are attached only when the control is first built, so reuse never
                    // doubles a subscription. This is the one view that also wires thesaurus
                    // refresh on removal and integrity refresh.
                    uc.ViewTermInArtifacts += new TermsDatagrid.ViewTermInArtifactsEventHandler(this.ViewTermInArtifacts);
                    uc.RemoveThesaurusTerm += new EventHandler(this.RefreshThesaurusControlAfterRemoveTermFromTerminology);
                    uc.RefreshOtherTerminologyForms += new EventHandler(this.RefreshOtherKnowledgeManagerOwnedForms_Event);
                    uc.RefreshIntegrity += new EventHandler(this.NeedsRefreshingIntegrity);
                    // Same flag pattern as the unclassified and frequencies views: this one passes
                    // false, true, false for the three leading booleans.
                    uc.Init(this.dataStore, false, true, false, EnumThesaurusSelector.ZALDATIX, null, false, false);
                }
                else {
                    // A cached control is refreshed so it reflects changes made since it was last
                    // shown.
                    uc.Refresh();
                }

                this.ManageTerminologyViewOptions(this.Terminology);
                this.AddWpfUserControlToStack(this.Terminology, uc);
                this.ChangeOption(uc, this.TerminologyView, this.Terminology, this.TerminologyRTI);
            }

            SetIdle();
            Mouse.OverrideCursor = null;
        }

        private void TerminologyTBUnclassifiedTerms_Click(object sender, RoutedEventArgs e)
        {
            TerminologyTBUnclassifiedTerms_Click();
        }

        
        /// <summary>
        /// Executes the corresponding action when the button TerminologyTBUnclassifiedTerms is pressed.
        /// </summary>
        private void TerminologyTBUnclassifiedTerms_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            SelectTermsUC uc = this.GetWpfUserControlFromStack<SelectTermsUC>(this.TerminologyUnclassifiedTerms);
            if (uc == null)
            {
                uc = new SelectTermsUC();
                uc.ViewTermInArtifacts += new TermsDatagrid.ViewTermInArtifactsEventHandler(this.ViewTermInArtifacts);
                uc.RefreshOtherTerminologyForms += new EventHandler(this.RefreshOtherKnowledgeManagerOwnedForms_Event);
                // Differs from the terms view's Init only in its first boolean, which is true
                // here.
                uc.Init(this.dataStore, true, true, false, EnumThesaurusSelector.ZALDATIX, null, false, false);
            }
            else {
                uc.Refresh();
            }

            this.ManageTerminologyViewOptions(this.TerminologyUnclassifiedTerms);
            this.AddWpfUserControlToStack(this.TerminologyUnclassifiedTerms, uc);
            this.ChangeOption(uc, this.TerminologyView, this.TerminologyUnclassifiedTerms, this.TerminologyRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        private void TerminologyFrequencies_Click(object sender, RoutedEventArgs e)
        {
            TerminologyFrequencies_Click();
        }

        /// <summary>
        /// Executes the corresponding action when the button TerminologyFrequencies is pressed.
        /// </summary>
        private void TerminologyFrequencies_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            SelectTermsUC uc = this.GetWpfUserControlFromStack<SelectTermsUC>(this.TerminologyFrequencies);
            if (uc == null)
            {
                uc = new SelectTermsUC();
                uc.ViewTermInArtifacts += new TermsDatagrid.ViewTermInArtifactsEventHandler(this.ViewTermInArtifacts);
                uc.RefreshOtherTerminologyForms += new EventHandler(this.RefreshOtherKnowledgeManagerOwnedForms_Event);
                // Differs from the terms view's Init only in its third boolean, which is true
                // here.
                uc.Init(this.dataStore, false, true, true, EnumThesaurusSelector.ZALDATIX, null, false, false);
            }
            else {
                uc.Refresh();
            }

            this.ManageTerminologyViewOptions(this.TerminologyFrequencies);
            this.AddWpfUserControlToStack(this.TerminologyFrequencies, uc);
            this.ChangeOption(uc, this.TerminologyView, this.TerminologyFrequencies, this.TerminologyRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        private void TerminologyNegativeTerms_Click(object sender, RoutedEventArgs e)
        {
            TerminologyNegativeTerms_Click();
        }

        /// <summary>
        /// Executes the corresponding action when the button TerminologyNegativeTerms is pressed.
        /// </summary>
        private void TerminologyNegativeTerms_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            SelectTermsUC uc = this.GetWpfUserControlFromStack<SelectTermsUC>(this.TerminologyNegativeTerms);
            if (uc == null)
            {
                uc = new SelectTermsUC();
                uc.ViewTermInArtifacts += new TermsDatagrid.ViewTermInArtifactsEventHandler(this.ViewTermInArtifacts);
                uc.RefreshOtherTerminologyForms += new EventHandler(this.RefreshOtherKnowledgeManagerOwnedForms_Event);
                // Uses InitNegativeTerms rather than the general Init, and has the same caching
                // and refresh pattern as the other SelectTermsUC views.
                uc.InitNegativeTerms(this.dataStore, EnumThesaurusSelector.ZALDATIX);
            }
            else {
                uc.Refresh();
            }

            this.ManageTerminologyViewOptions(this.TerminologyNegativeTerms);
            this.AddWpfUserControlToStack(this.TerminologyNegativeTerms, uc);
            this.ChangeOption(uc, this.TerminologyView, this.TerminologyNegativeTerms, this.TerminologyRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        private void TerminologySTOPWORDTerms_Click(object sender, RoutedEventArgs e) {
            TerminologyStopWordTerms_Click();
        }

        /// <summary>
        /// Executes the corresponding action when the button TerminologySTOPWORDTerms is pressed.
        /// </summary>
        private void TerminologyStopWordTerms_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();

            ///INITIALIZING THE WORD TERMINOLOGIES CONTROL LIST
            SelectTermsUC uc = this.GetWpfUserControlFromStack<SelectTermsUC>(this.TerminologySTOPWORDTerms);
            if (uc == null)
            {
                uc = new SelectTermsUC();
                uc.ViewTermInArtifacts += new TermsDatagrid.ViewTermInArtifactsEventHandler(this.ViewTermInArtifacts);
                uc.RefreshOtherTerminologyForms += new EventHandler(this.RefreshOtherKnowledgeManagerOwnedForms_Event);
                // Uses InitStopWordTerms rather than the general Init. Otherwise it matches the
                // negative-terms view.
                uc.InitStopWordTerms(this.dataStore, EnumThesaurusSelector.ZALDATIX);
            }
            else
            {
                uc.Refresh();
            }

            this.ManageTerminologyViewOptions(this.TerminologySTOPWORDTerms);
            this.AddWpfUserControlToStack(this.TerminologySTOPWORDTerms, uc);
            this.ChangeOption(uc, this.TerminologyView, this.TerminologySTOPWORDTerms, this.TerminologyRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        private void ViewTermInArtifacts(DataStore ds, Term selectedTerm)
        {
            ArtifactsOfTerm artifactsOfTermForm = new ArtifactsOfTerm();
            artifactsOfTermForm.Init(ds, selectedTerm);
            // The wait cursor is cleared before the modal dialog, because ShowDialog blocks until
            // the dialog closes.
            Mouse.OverrideCursor = null;
            artifactsOfTermForm.ShowDialog();
        }

        private void RefreshThesaurusControlAfterRemoveTermFromTerminology(object sender, EventArgs e)
        {
            // Collects only the thesaurus viewpoint controls that were already built and cached.
            // Two come from stackUserControl and one from the split-button stack, and each is
            // refreshed.
            if (this.stackUserControl != null)
            {
                System.Windows.Forms.UserControl uc = null;
                List<System.Windows.Forms.UserControl> otherUcToRefresh = new List<System.Windows.Forms.UserControl>();
                if (this.stackUserControl.TryGetValue(this.ConceptualModelTBOrganizationalViewpoint, out uc))
                {                    
                    otherUcToRefresh.Add(uc);
                }
                if (this.stackUserControl.TryGetValue(this.ConceptualModelTBPbsViewpoint, out uc))
                {
                    otherUcToRefresh.Add(uc);
                }
                if (this.stackUserControlInSplitButton.TryGetValue(this.ConceptualModelTBOtherThesaurusViewpoints, out uc))
                {
                    otherUcToRefresh.Add(uc);
                }

                if (otherUcToRefresh != null && otherUcToRefresh.Count > 0)
                {
                    foreach (System.Windows.Forms.UserControl otherUc in otherUcToRefresh)
                    {
                        otherUc.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Drops the cached terms, unclassified and frequencies controls so the next click on those
        /// items builds them again. It then closes every owned form and window.
        /// </summary>
        private void RefreshTermsDatagrid(object sender, EventArgs e)
        {
            // Only the menu-item-button stack is cleared here. Controls cached in the other stacks
            // are left in place.
            if (this.stackUserControlInMenuItemButton != null)
            {
                System.Windows.Forms.UserControl uc = null;
                if (this.stackUserControlInMenuItemButton.TryGetValue(this.Terminology, out uc))
                {
                    this.stackUserControlInMenuItemButton.Remove(this.Terminology);
                }
                if (this.stackUserControlInMenuItemButton.TryGetValue(this.TerminologyUnclassifiedTerms, out uc))
                {
                    this.stackUserControlInMenuItemButton.Remove(this.TerminologyUnclassifiedTerms);
                }
                if (this.stackUserControlInMenuItemButton.TryGetValue(this.TerminologyFrequencies, out uc))
                {
                    this.stackUserControlInMenuItemButton.Remove(this.TerminologyFrequencies);
                }
            }
            if (this.otherKnowledgeManagerOwnedForms != null && this.otherKnowledgeManagerOwnedForms.Count > 0)
            {
                // The forms are closed but stay in the owned-forms list. Closing them does not
                // remove them from it here.
                foreach (System.Windows.Forms.Form otherKnowledgeManagerOwnedForm in this.otherKnowledgeManagerOwnedForms)
                {
                    otherKnowledgeManagerOwnedForm.Close();
                }
            }
            if (this.otherKnowledgeManagerOwnedWindows != null && this.otherKnowledgeManagerOwnedWindows.Count > 0)
            {
                foreach (Window otherKnowledgeManagerOwnedWindow in this.otherKnowledgeManagerOwnedWindows)
                {
                    otherKnowledgeManagerOwnedWindow.Close();
                }
            }
        }

        private void ManageTerminologyViewOptions(Fluent.MenuItem menuItem)
        {
            // The TerminologyView split button takes the chosen item's header and icon, so the
            // ribbon shows which view is active.
            this.TerminologyView.Header = menuItem.Header;
            this.TerminologyView.LargeIcon = menuItem.Icon;
            this.TerminologyView.Icon = menuItem.Icon;
            // The gallery is deselected before the chosen item is checked. In the other order the
            // new check would be cleared.
            DeselectMenuItemsChecked(this.TerminologyGalleryViewpoints);
            menuItem.IsChecked = true;
        }

        /// <summary>
        /// needs refreshing terminology normalization control
        /// </summary>
        private void NeedsRefreshingIntegrity(object sender, EventArgs e)
        {
            // Refreshes each open NormalizationConflictiveTermsForm among the owned forms, and
            // then the integrity control cached under TerminologyTBTermsIntegrity if it has been
            // built.
            if (this.otherKnowledgeManagerOwnedForms != null && this.otherKnowledgeManagerOwnedForms.Count > 0)
            {
                NormalizationConflictiveTermsForm normalizationConflictiveTermsForm = null;
                foreach (KnowledgeManagerBaseForm otherKnowledgeManagerOwnedForm in this.otherKnowledgeManagerOwnedForms)
                {
                    if (otherKnowledgeManagerOwnedForm is NormalizationConflictiveTermsForm)
                    {
                        normalizationConflictiveTermsForm = (NormalizationConflictiveTermsForm)otherKnowledgeManagerOwnedForm;
                        normalizationConflictiveTermsForm.RefreshContent();
                    }
                }
            }

            NormalizationConflictiveTermsUserControl normalizationConflictiveTermsUC = this.GetUserControlFromStack<NormalizationConflictiveTermsUserControl>(this.TerminologyTBTermsIntegrity);
            if (normalizationConflictiveTermsUC != null)
            {
                normalizationConflictiveTermsUC.RefreshContent();
            }
        }

        #endregion TB

        #region TBTerms Suggestion

        private void TerminologyTBTermSuggestions_Click(object sender, RoutedEventArgs e)
        {
            TerminologyTBTermSuggestions_Click();
        }

        /// <summary>
        /// Executes the corresponding action when the button TerminologyTBTermSuggestions is pressed.
        /// </summary>
        private void TerminologyTBTermSuggestions_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            // Suggestions is cached under its own ribbon item. A reused instance is not refreshed
            // here, unlike the SelectTermsUC views.
            Cake.DomainReuser.Subdomains.Thesaurus.Suggestions.Suggestions uc = this.GetUserControlFromStack<Cake.DomainReuser.Subdomains.Thesaurus.Suggestions.Suggestions>(this.TerminologyTBTermSuggestions);
            if (uc == null)
            {
                uc = new Cake.DomainReuser.Subdomains.Thesaurus.Suggestions.Suggestions();
                // Subscribed only at creation, so pending-suggestion refreshes are wired once per
                // instance.
                uc.OnRefreshPendingSuggestions += new Cake.DomainReuser.Subdomains.Thesaurus.Suggestions.Suggestions.RefreshPendingSuggestionsEventHandler(RefreshPendingSuggestions);
                uc.Init(this.dataStore, SuggestionType.Terminology, false);
            }
            this.AddUserControlToStack(this.TerminologyTBTermSuggestions, uc);

            this.ChangeOption(uc, this.TerminologyTBTermSuggestions, this.TerminologyRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

       
        #endregion TBTerms Suggestion

        #endregion Terminology subdomain

        #region ConceptualModel subdomain

        /// <summary>
        /// Ribbon event adapter for the cluster-import action. It forwards to the parameterless
        /// method.
        /// </summary>
        private void ConceptualModelForClusteTBImport_Click(object sender, RoutedEventArgs e) {
            this.ConceptualModelForClusterTBImport_Click();
        }

        #endregion ConceptualModel subdomain

        #endregion Private methods
    }
}
