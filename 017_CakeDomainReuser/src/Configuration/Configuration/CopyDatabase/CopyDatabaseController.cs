/*
 * Runs a modal wizard that copies the loaded database into another database chosen on a connection
 * form, either completely or as a selection of entities. The steps do not run in a loop. Each
 * step's Show method opens its form, maps the dialog result to a next step number and calls
 * ShowWizard again, so the wizard moves forward through nested calls. The outermost caller gets
 * whatever the innermost step returns. State shared across steps lives in fields: step 1 sets
 * copyComplete and databaseCleared, step 2 stores the selection, and step 3 reads them to copy,
 * save and release the target engine. Progress events from both engines are passed on through the
 * controller's own status and progress bar events.
 */
using System;
using Privara;
using Cake.DomainReuser.BLL;
using Cake.Utilities;
using System.Windows.Input;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Indexer;
using System.Windows;
using System.Windows.Forms;
using KnowledgeManager.PL.Base;
using System.Diagnostics;
using System.Linq;

namespace Cake.DomainReuser.Configuration.Configuration.CopyDatabase
{
    /// <summary>
    /// One instance holds the wizard's choices across all steps. Reusing an instance hands the
    /// earlier choices back to the step 1 and step 2 forms through their Init calls. A new instance
    /// starts with copyComplete true and databaseCleared false.
    /// </summary>
    public class CopyDatabaseController
    {
        /// <summary>
        /// variable owner
        /// </summary>
        private System.Windows.Window owner = null;

        /// <summary>
        /// variable databaseCleared
        /// </summary>
        private bool databaseCleared = false;

        /// <summary>
        /// copy complete or partial
        /// </summary>
        private bool copyComplete = true;

        /// <summary>
        /// variable informationCopyPartial
        /// </summary>
        private CopyPartial informationCopyPartial;

        /// <summary>
        /// bool if copying version 1.6 >= >= version 1.6
        /// </summary>
        private bool _copyingV16 = false;

        /// <summary>
        /// indicates if copying to another database not an ontology
        /// </summary>
        private bool _copyNotOntology = true;

        /// <summary>
        /// indicates if previous step is visible (a database is selected to show)
        /// </summary>
        private bool _previousStepVisible = true;

        /// <summary>
        /// variable informationCopyEntities
        /// </summary>
        private CopyPartialEntities informationCopyEntities;

        /// <summary>
        /// variable dataStore
        /// </summary>
        private DataStore dataStore;

        /// <summary>
        /// variable CopyTo_Timer
        /// </summary>
        public Stopwatch CopyTo_Timer = new Stopwatch();

        /// <summary>
        /// variable NEWcopyPartial
        /// </summary>
        private bool NEWcopyPartial = true;
        /// <summary>
        /// variable InformationCopyPartial
        /// </summary>
        public CopyPartial InformationCopyPartial
        {
            get { return informationCopyPartial; }
            set { informationCopyPartial = value; }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="CopyDatabaseController"/> class.
        /// </summary>
        /// <param name="dataStore">data store.</param>
        /// <param name="owner">window owner</param>
        public CopyDatabaseController(DataStore dataStore, System.Windows.Window owner)
        {
            this.dataStore = dataStore;
            this.owner = owner;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            // Drops only the partial-copy choices. The entity selection, the data store, the flags
            // and any event subscribers stay on the instance.
            this.informationCopyPartial = null;
        }

        /// <summary>
        /// Shows the wizard.
        /// </summary>
        /// <returns>accept, cancel</returns>
        public System.Windows.Forms.DialogResult ShowWizard()
        {
            // Passing None makes ShowWizard dispatch on step 1 instead of ending at once.
            return ShowWizard(1, System.Windows.Forms.DialogResult.None);
        }

        /// <summary>
        /// variable CM_CopyCompleteDeletingTargetDb_ShowWizard
        /// </summary>
        public System.Windows.Forms.DialogResult CM_CopyCompleteDeletingTargetDb_ShowWizard()
        {
            // copyComplete keeps its value, which is true on a new instance. Step 3 therefore runs
            // CopyTo_CompleteV18 into a cleared target, and a Retry there goes back to step 1.
            databaseCleared = true;
            _copyNotOntology = false;
            _previousStepVisible = false;
            _copyingV16 = true;
            return ShowWizard(3, System.Windows.Forms.DialogResult.None);
        }

        /// <summary>
        /// Shows the wizard.
        /// </summary>
        /// <param name="currentStep">The current step.</param>
        /// <param name="partialResult">The dialog result.</param>
        /// <returns>accept, cancel</returns>
        public System.Windows.Forms.DialogResult ShowWizard(int currentStep, System.Windows.Forms.DialogResult partialResult)
        {
            System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.None;

            try
            {
                // Only Cancel and OK end the wizard here. None, Retry, Abort and any other value
                // go to the step switch. For example, Retry with currentStep 2 opens step 2 again,
                // while a step outside 1 to 3 leaves the result None.
                if (partialResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    result = this.Cancel();
                }
                else if (partialResult == System.Windows.Forms.DialogResult.OK)
                {
                    result = this.Accept();
                }
                else
                {

                    switch (currentStep)
                    {
                        case 1:
                            result = this.ShowWizard_Step1_CopyOption();
                            break;
                        case 2:
                            result = this.ShowWizard_Step2_OptionCopyPartialDatabase();
                            break;
                        case 3:
                            result = this.ShowWizard_Step3_ConnectionDatabase();
                            break;
                    }
                }
            }
            catch (Exception excp)
            {
                // Exceptions are logged and not rethrown. A step that fails this way reaches the
                // caller as None.
                LogV15.GetInstance().WriteException(excp);
            }

            return result;
        }

        /// <summary>
        /// Step result process.
        /// </summary>
        /// <param name="currentStep">The current step.</param>
        /// <param name="stepResult">The step result.</param>
        /// <param name="stepControl">The control.</param>
        /// <returns>wizard result</returns>
        private System.Windows.Forms.DialogResult StepResultProcess(int currentStep, System.Windows.Forms.DialogResult stepResult, KnowledgeManagerBaseForm stepControl)
        {
            // Sends an already shown step control to the matching result handler, then re-enters
            // ShowWizard with the updated step and result. A control of an unexpected type, or a
            // null control in step 3, gives Retry with the step unchanged, so ShowWizard opens
            // that same step again.
            System.Windows.Forms.DialogResult wizardResult = System.Windows.Forms.DialogResult.None;

            switch (currentStep)
            {
                case 1:
                    if (stepControl != null && stepControl.GetType() != typeof(Step1_CopyOption))
                    {
                        wizardResult = System.Windows.Forms.DialogResult.Retry;
                    }
                    else
                    {
                        this.StepResultProcess_Step1_CopyOption(ref currentStep, stepResult, (Step1_CopyOption)stepControl, ref wizardResult);
                    }

                    break;
                case 2:
                    if (stepControl != null && stepControl.GetType() != typeof(Step2_OptionCopyPartial))
                    {
                        wizardResult = System.Windows.Forms.DialogResult.Retry;
                    }
                    else if (!NEWcopyPartial)
                    {
                        this.StepResultProcess_Step2_OptionCopyPartialDatabaseOLD(ref currentStep, stepResult, (Step2_OptionCopyPartial)stepControl, ref wizardResult);
                    }
                    else
                    {
                        this.StepResultProcess_Step2_OptionCopyPartialDatabase(ref currentStep, stepResult, (Step2_SelectivePartialCopyForm)stepControl, ref wizardResult);
                    }

                    break;
                case 3:
                    if (stepControl == null)
                    {
                        wizardResult = System.Windows.Forms.DialogResult.Retry;
                    }
                    else
                    {
                        this.StepResultProcess_Step3_ConnectionDatabase(ref currentStep, stepResult, ref wizardResult);
                    }

                    break;
            }

            return this.ShowWizard(currentStep, wizardResult);
        }

        //variable FinalizeProgressBar
        public delegate void FinalizeProgressBarEventHandler();

        //variable InitializeProgressBar
        public delegate void InitializeProgressBarEventHandler(int maxElements, bool booleano);

        // variable NextProgressBarValue
        public delegate void NextProgressBarValueEventHandler();

        // variable SetStatus
        public delegate void SetStatusEventHandler(string status);

        // variable SetStatus
        public event SetStatusEventHandler SetStatus;

        // variable InitializeProgressBar
        public event InitializeProgressBarEventHandler InitializeProgressBar;

        // variable FinalizeProgressBar
        public event FinalizeProgressBarEventHandler FinalizeProgressBar;

        // variable NextProgressBarValue
        public event NextProgressBarValueEventHandler NextProgressBarValue;

        /// <summary>
        /// Cancels this instance.
        /// </summary>
        /// <returns>cancel</returns>
        protected virtual System.Windows.Forms.DialogResult Cancel()
        {
            // Overridable hook. When a step reports Cancel, ShowWizard returns whatever this
            // method gives.
            return System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Accepts this instance.
        /// </summary>
        /// <returns>OK</returns>
        protected virtual System.Windows.Forms.DialogResult Accept()
        {
            // Step 3 runs the copy only if this returns OK. An override that returns any other
            // value skips the copy, and that value is returned as it is.
            return System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Shows the wizard_ step1_ copy option.
        /// </summary>
        /// <returns>wizard result</returns>
        private System.Windows.Forms.DialogResult ShowWizard_Step1_CopyOption()
        {
            System.Windows.Forms.DialogResult wizardResult = System.Windows.Forms.DialogResult.None;
            int currentStep = 1;
            Step1_CopyOption form = null;

            try
            {
                form = new Step1_CopyOption();

                // Hands the stored choices to the form. This matters when step 1 is opened again
                // after going back from a later step.
                form.Init(this.dataStore, this.copyComplete, this.databaseCleared);

                System.Windows.Forms.DialogResult step1Result = form.ShowDialog();
                // Example: OK with Complete true sets currentStep to 3 and leaves wizardResult as
                // None, so the call below opens step 3.
                this.StepResultProcess_Step1_CopyOption(ref currentStep, step1Result, form, ref wizardResult);

                // This nested call shows every later step and returns the wizard's final result.
                // This method therefore returns only after the whole wizard has ended.
                wizardResult = this.ShowWizard(currentStep, wizardResult);
            }
            catch (Exception excepcion)
            {
                LogV15.GetInstance().WriteException(excepcion);


                // Clears any override cursor so the warning appears with the normal pointer.
                System.Windows.Input.Mouse.OverrideCursor = null;

                System.Windows.MessageBox.Show(this.owner, Resources.CANNOT_GOTO_STEP3, Cake.DomainReuser.Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                // The result of Cancel() is not stored. The method returns whatever wizardResult
                // held when the exception happened.
                this.Cancel();
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
                if (form != null)
                {
                    form.ResumeLayout(false);
                }
            }

            return wizardResult;
        }

        /// <summary>
        /// Steps the result process_ step1_ copy option.
        /// </summary>
        /// <param name="currentStep">The current step.</param>
        /// <param name="stepResult">The step result.</param>
        /// <param name="step1CopyOption">The step1  copy option.</param>
        /// <param name="wizardResult">The wizard result.</param>
        private void StepResultProcess_Step1_CopyOption(ref int currentStep, System.Windows.Forms.DialogResult stepResult, Step1_CopyOption step1CopyOption, ref System.Windows.Forms.DialogResult wizardResult)
        {
            // A null form gives Retry and leaves the step unchanged.
            if (step1CopyOption == null)
            {
                wizardResult = System.Windows.Forms.DialogResult.Retry;
                return;
            }

            try
            {
                // Only OK stores the form's choices. Any result other than OK or Cancel leaves
                // currentStep at 1 and wizardResult at None, so the caller opens step 1 again.
                if (stepResult == System.Windows.Forms.DialogResult.OK)
                {
                    this.copyComplete = step1CopyOption.Complete;
                    this.databaseCleared = step1CopyOption.DatabaseCleared;
                    // A complete copy skips the entity selection and goes from step 1 to step 3. A
                    // partial copy goes from step 1 to step 2.
                    if (this.copyComplete)
                    {
                        currentStep = 3;
                    }
                    else
                    {
                        currentStep = 2;
                    }
                }
                else if (stepResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    wizardResult = this.Cancel();
                }

            }
            catch (Exception excepcion)
            {
                LogV15.GetInstance().WriteException(excepcion);

                // If reading Complete failed, copyComplete still holds its earlier value. The
                // message then follows the last stored choice rather than the form's.
                if (this.copyComplete)
                {
                    System.Windows.MessageBox.Show(this.owner, Resources.CANNOT_GOTO_STEP3, Cake.DomainReuser.Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    System.Windows.MessageBox.Show(this.owner, Resources.CANNOT_GOTO_STEP2, Cake.DomainReuser.Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Shows the wizard_ step2_ copy partial database.
        /// </summary>
        /// <returns>wizard result</returns>
        private System.Windows.Forms.DialogResult ShowWizard_Step2_OptionCopyPartialDatabaseOLD()
        {
            // Shows the older option form for step 2 without checking NEWcopyPartial. It maps the
            // result with the same handler and moves on with the same nested ShowWizard call as
            // the false branch of ShowWizard_Step2_OptionCopyPartialDatabase.
            System.Windows.Forms.DialogResult wizardResult = System.Windows.Forms.DialogResult.None;
            int currentStep = 2;
            Step2_OptionCopyPartial form = null;

            try
            {
                form = new Step2_OptionCopyPartial();

                System.Windows.Forms.DialogResult step2Result = form.ShowDialog();
                this.StepResultProcess_Step2_OptionCopyPartialDatabaseOLD(ref currentStep, step2Result, form, ref wizardResult);

                wizardResult = this.ShowWizard(currentStep, wizardResult);
            }
            catch (Exception excepcion)
            {
                LogV15.GetInstance().WriteException(excepcion);

                System.Windows.MessageBox.Show(this.owner, Resources.CANNOT_GOTO_STEP3, Cake.DomainReuser.Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);

                this.Cancel();
            }
            finally
            {
                if (form != null)
                {
                    form.Dispose();
                }
            }

            return wizardResult;
        }

        /// <summary>
        /// Steps the result process_ step2_ copy partial database.
        /// </summary>
        /// <param name="currentStep">The current step.</param>
        /// <param name="stepResult">The step result.</param>
        /// <param name="step2_OptionCopyPartial">The step2_ option copy partial.</param>
        /// <param name="wizardResult">The wizard result.</param>
        private void StepResultProcess_Step2_OptionCopyPartialDatabaseOLD(ref int currentStep, System.Windows.Forms.DialogResult stepResult, Step2_OptionCopyPartial step2_OptionCopyPartial, ref System.Windows.Forms.DialogResult wizardResult)
        {
            // Retry goes back one step, from 2 to 1. Cancel ends the wizard, and OK keeps the
            // form's CopyPartial and moves to step 3. Any other result keeps step 2, so it is
            // shown again.
            if (step2_OptionCopyPartial == null)
            {
                wizardResult = System.Windows.Forms.DialogResult.Retry;
                return;
            }

            try
            {
                switch (stepResult)
                {
                    case System.Windows.Forms.DialogResult.Retry:
                        currentStep--;

                        break;
                    case System.Windows.Forms.DialogResult.Cancel:
                        wizardResult = this.Cancel();

                        break;
                    case System.Windows.Forms.DialogResult.OK:
                        // Kept for step 3, which reads its Thesaurus flag when saving the target.
                        this.informationCopyPartial = step2_OptionCopyPartial.InformationCopyPartial;
                        currentStep = 3;

                        break;
                }
            }
            catch (Exception excepcion)
            {
                LogV15.GetInstance().WriteException(excepcion);
                System.Windows.MessageBox.Show(this.owner, Resources.CANNOT_GOTO_STEP3, Cake.DomainReuser.Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Shows step 2 with the form that NEWcopyPartial selects and maps its result through the
        /// matching handler. Like step 1, it moves on through a nested ShowWizard call and returns
        /// that call's final result.
        /// </summary>
        private System.Windows.Forms.DialogResult ShowWizard_Step2_OptionCopyPartialDatabase()
        {
            Step2_SelectivePartialCopyForm form = null;
            Step2_OptionCopyPartial form2 = null;
            try
            {


                System.Windows.Forms.DialogResult wizardResult = System.Windows.Forms.DialogResult.None;
                int currentStep = 2;
               

                if (NEWcopyPartial)
                {
                    form = new Step2_SelectivePartialCopyForm();
                    // The earlier selection goes back into the form, so returning from step 3
                    // shows what was chosen before. The selection is null the first time step 2 is
                    // shown.
                    form.Init(dataStore, informationCopyEntities);
                    System.Windows.Forms.DialogResult step2Result = form.ShowDialog();
                    this.StepResultProcess_Step2_OptionCopyPartialDatabase(ref currentStep, step2Result, form, ref wizardResult);
                }
                else
                {
                    form2 = new Step2_OptionCopyPartial();
                    System.Windows.Forms.DialogResult step2Result2 = form2.ShowDialog();
                    this.StepResultProcess_Step2_OptionCopyPartialDatabaseOLD(ref currentStep, step2Result2, form2, ref wizardResult);
                }

                wizardResult = this.ShowWizard(currentStep, wizardResult);
                return wizardResult;
            }
            catch (Exception excepcion)
            {
                LogV15.GetInstance().WriteException(excepcion);

                System.Windows.MessageBox.Show(this.owner, Resources.CANNOT_GOTO_STEP3, Cake.DomainReuser.Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);

                this.Cancel();
                // After an error the result is None. The value returned by Cancel() is not used.
                return  System.Windows.Forms.DialogResult.None;
            }
            finally
            {
                if (null != form)
                {
                    form.Dispose();
                }
            }

            
        }

        /// <summary>
        /// Same mapping as the older handler: Retry goes from 2 to 1, Cancel ends the wizard, and
        /// other results keep step 2. On OK it keeps the selective form's InformationCopyEntities,
        /// which step 3 turns into a ThingsToCopy.
        /// </summary>
        private void StepResultProcess_Step2_OptionCopyPartialDatabase(ref int currentStep, System.Windows.Forms.DialogResult stepResult, Step2_SelectivePartialCopyForm step2_OptionCopyPartial, ref System.Windows.Forms.DialogResult wizardResult)
        {
            if (step2_OptionCopyPartial == null)
            {
                wizardResult = System.Windows.Forms.DialogResult.Retry;
                return;
            }

            try
            {
                switch (stepResult)
                {
                    case System.Windows.Forms.DialogResult.Retry:
                        currentStep--;

                        break;
                    case System.Windows.Forms.DialogResult.Cancel:
                        wizardResult = this.Cancel();

                        break;
                    case System.Windows.Forms.DialogResult.OK:
                        this.informationCopyEntities = step2_OptionCopyPartial.InformationCopyEntities;
                        currentStep = 3;

                        break;
                }
            }
            catch (Exception excepcion)
            {
                LogV15.GetInstance().WriteException(excepcion);
                System.Windows.MessageBox.Show(this.owner, Resources.CANNOT_GOTO_STEP3, Cake.DomainReuser.Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Shows the wizard_ step3_ connection database.
        /// </summary>
        /// <returns>wizard result</returns>
        private System.Windows.Forms.DialogResult ShowWizard_Step3_ConnectionDatabase()
        {
            // Opens the connection form for the target database. On OK it copies into the engine
            // the form returns, saves that engine and disposes it. Retry goes back through a
            // nested ShowWizard call, and a declined form or any exception gives Abort.
            System.Windows.Forms.DialogResult wizardResult = System.Windows.Forms.DialogResult.None;
            int currentStep = 3;

            // Holds three outcomes in turn: whether the connection form allows continuing, whether
            // the copy succeeded, and then the results of the reference rebuilds.
            bool continuar = false;

            CAKEEngine otherEngine = null;

            CAKERetrieval otherRetrieval = null;
            IndexerConfiguration otherIndexerConfiguration = null;

            Cake.Indexer.Indexer otherIndexer = null;
            DataStore otherDataStore = null;
            try
            {
                bool reconnectMode = false;
                Cake.Engine.RqsConnectionsDataSet.RqsConnectionsRow connection = null;

                // Through its ref arguments, the connection form returns the target engine and its
                // own dialog result, which becomes this step's result. reconnectMode and
                // connection are filled in but not read here.
                continuar = Program.GetAnotherEngineFromNewConnectionForm(owner, true, databaseCleared, _previousStepVisible, false, this.dataStore.Engine, _copyingV16, false, ref otherEngine, ref wizardResult, ref reconnectMode, ref connection);

                if (continuar)
                {
                    // The form's result is both input and output. Cancel becomes Cancel(), OK
                    // becomes Accept(), and Retry stays Retry with currentStep lowered.
                    this.StepResultProcess_Step3_ConnectionDatabase(ref currentStep, wizardResult, ref wizardResult);

                    if (wizardResult == System.Windows.Forms.DialogResult.Retry)
                    {
                        // Going back re-enters the wizard from the earlier step. That nested run
                        // does its own copy, so this level only returns its result.
                        wizardResult = this.ShowWizard(currentStep, wizardResult);
                    }
                    else if (wizardResult == System.Windows.Forms.DialogResult.OK)
                    {
                        // The timer and the wait cursor cover the whole copy and save. Both are
                        // undone in the finally block.
                        CopyTo_Timer.Start();
                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        NotOntologySourceAndTargetCorrespondence sourceTargetNotOntologyCorrespondence = new NotOntologySourceAndTargetCorrespondence();
                        // Both engines report to the same three handlers, so subscribers see one
                        // stream of status and progress updates. ProcessFinished only finalizes
                        // the bar and does not clear the status.
                        dataStore.Engine.ProcessStarted += new CAKEEngine.ProcessStartedEventHandler(otherEngine_ProcessStarted_Event);
                        dataStore.Engine.ProcessNextItem += new EventHandler(NextProgressBarValueFromCakeEngine_Event);
                        dataStore.Engine.ProcessFinished += new EventHandler(FinalizeProgressBarValueFromCakeEngine_Event);
                        otherEngine.ProcessStarted += new CAKEEngine.ProcessStartedEventHandler(otherEngine_ProcessStarted_Event);
                        otherEngine.ProcessNextItem += new EventHandler(NextProgressBarValueFromCakeEngine_Event);
                        otherEngine.ProcessFinished += new EventHandler(FinalizeProgressBarValueFromCakeEngine_Event);

                        if (this.copyComplete)
                        {
                            // The correspondence object is passed by ref and filled by the copy.
                            // After the save it drives the rebuild of indexing and retrieval
                            // references.
                            continuar = this.dataStore.Engine.CopyTo_CompleteV18(otherEngine, databaseCleared, _copyNotOntology, ref sourceTargetNotOntologyCorrespondence);
                        }
                        else if (this.informationCopyEntities != null)
                        {
                            // Stays 0 when the source has no indexer or no indexing configuration.
                            // Otherwise it is set to the configuration's internal code and passed
                            // to the copy as the active configuration.
                            int indexerConfigurationActive = 0;
                            if (dataStore.Indexer != null && dataStore.Indexer.IndexerConfiguration != null)
                            {
                                indexerConfigurationActive = dataStore.Indexer.IndexerConfiguration.InternalCode;
                            }

                            ThingsToCopy thingsToCopy;

                            // Each selected indexing configuration is loaded from the source, and
                            // its classifiable tags and its Term_Tag_ToConnectNouns tag are added
                            // to the tag selection. The tags it refers to are then copied with it.
                            // ExceptionCode is not checked, and a configuration that fails to load
                            // is skipped.
                            if (informationCopyEntities.SelectedIndexingConfigurations != null)
                            {
                                foreach (AI ai in informationCopyEntities.SelectedIndexingConfigurations)
                                {
                                    int ExceptionCode = 0;
                                    IndexerConfiguration ic = IndexerConfiguration.Load(dataStore.Engine, ai.InternalCode, out ExceptionCode);
                                    if (ic != null && ic.ClassifiableTags != null)
                                    {
                                        foreach (int term_Tag_FromCode in ic.ClassifiableTags)
                                        {
                                            Term_Tag term_Tag = null;
                                            // A code that resolves to no Term_Tag in the source
                                            // adds nothing.
                                            term_Tag = dataStore.Engine.Term_TagFromCode(term_Tag_FromCode);
                                            if (term_Tag != null)
                                            {
                                                informationCopyEntities.SelectedTerm_Tags.Add(term_Tag);
                                            }
                                        }
                                    }

                                    if (ic != null)
                                    {
                                        Term_Tag term_Tag = null;
                                        term_Tag = dataStore.Engine.Term_TagFromCode(ic.Term_Tag_ToConnectNouns);
                                        if (term_Tag != null)
                                        {
                                            informationCopyEntities.SelectedTerm_Tags.Add(term_Tag);
                                        }
                                    }
                                }
                            }

                            // The selected lists are passed by position, so their order must match
                            // the parameters of the ThingsToCopy constructor.
                            thingsToCopy = new ThingsToCopy(informationCopyEntities.SelectedTerms,
                            informationCopyEntities.SelectedTerm_Tags,
                            informationCopyEntities.SelectedClusters,
                            informationCopyEntities.SelectedRelationshipTypes,
                            informationCopyEntities.SelectedPatterns,
                            informationCopyEntities.SelectedPatternGroups,
                            informationCopyEntities.SelectedTokenizationRules,
                            informationCopyEntities.SelectedAffixes,
                            informationCopyEntities.SelectedNormalizationRules,
                            informationCopyEntities.SelectedDisambiguationRules,
                            informationCopyEntities.SelectedBigrams,
                            informationCopyEntities.SelectedIndexingConfigurations,
                            informationCopyEntities.SelectedRetrievalConfigurations,
                            informationCopyEntities.SelectedTermSuggestions,
                            informationCopyEntities.SelectedRSHPSuggestions,
                            informationCopyEntities.SelectedPatternSuggestions,
                            informationCopyEntities.SelectedClassificationClusters,
                            informationCopyEntities.SelectedOrganizationalViewRSHPs,
                            informationCopyEntities.SelectedPBSViewRSHPs,
                            informationCopyEntities.SelectedHumanAssymetricalSemanticViewRSHPs,
                            informationCopyEntities.SelectedArtifactTypes);

                            // These flags come from the step 2 selection. DatabaseClearedParam and
                            // IndexerConfigurationActive come from this controller instead.
                            thingsToCopy.IncludedAssociationBetweenPatternsAndPatternsGroups = informationCopyEntities.IncludedAssociationBetweenPatternsAndPatternsGroups;
                            thingsToCopy.IncludedTermsFromTermTags = informationCopyEntities.IncludedTermsFromTermTags;
                            thingsToCopy.IncludedTermsFromClusters = informationCopyEntities.IncludedTermsFromClusters;
                            thingsToCopy.IncludedTermsFromRelationshipTypes = informationCopyEntities.IncludedTermsFromRelationshipTypes;
                            thingsToCopy.IncludedSynonymAndAssociationRelationships = informationCopyEntities.IncludedSynonymAndAssociationRelationships;
                            thingsToCopy.CopyComplexPatterns = informationCopyEntities.CopyComplexPatterns;
                            thingsToCopy.CopyRBSRules = informationCopyEntities.CopyRBSRules;
                            thingsToCopy.CheckPatternNamesInTargetDatabaseWhenCopyPatterns = informationCopyEntities.CheckPatternNamesInTargetDatabase;

                            thingsToCopy.NotOntology = informationCopyEntities.NotOntology;
                            thingsToCopy.DatabaseClearedParam = databaseCleared;
                            thingsToCopy.IndexerConfigurationActive = indexerConfigurationActive;
                            thingsToCopy.UseReflectionForNotOntologyCopy = true;
                            thingsToCopy.SynchronizeSemanticClustersInTarget = informationCopyEntities.SyncClusters;
                            // otherEngine is passed by ref, so the copy may replace the instance
                            // that the later saves and the finally block use. A false return
                            // becomes Abort below.
                            continuar = this.dataStore.Engine.CopyEntities(ref otherEngine, CopyEntitiesMode.copyCompleteDontDeleteOtherDatabase, thingsToCopy, ref sourceTargetNotOntologyCorrespondence);
                        }
                        // A partial copy with no stored selection skips both copy calls. continuar
                        // then keeps the true value from the connection form, and the target is
                        // still saved.
                        if (continuar == false)
                        {
                            wizardResult = System.Windows.Forms.DialogResult.Abort;
                        }
                        else
                        {
                            bool thesaurusAsWell;
                            // informationCopyPartial is null unless the older step-2 form or the
                            // property setter supplied one. In that case the thesaurus is saved as
                            // well.
                            if (informationCopyPartial == null)
                            {
                                thesaurusAsWell = true;
                            }
                            else
                            {
                                thesaurusAsWell = informationCopyPartial.Thesaurus;
                            }

                            otherEngine.Save(false, thesaurusAsWell);

                            // The rebuild runs only when the copy recorded at least one indexing
                            // configuration correspondence, so a count of 0 skips both calls. The
                            // indexing rebuild gets the term-tag correspondence, the retrieval
                            // rebuild gets the semantics correspondence, and both get the copied
                            // configurations.
                            if (sourceTargetNotOntologyCorrespondence != null
                                && sourceTargetNotOntologyCorrespondence.AIsCorrespondence != null
                                && sourceTargetNotOntologyCorrespondence.AIsCorrespondence.Count > 0)
                            {
                                continuar = IndexerConfiguration.RebuildReferencesAfterCopy(otherEngine, sourceTargetNotOntologyCorrespondence.TermTagsCorrespondence, sourceTargetNotOntologyCorrespondence.AIsCorrespondence.Values.ToList());
                                continuar = Cake.Engine.RetrievalConfiguration.RebuildReferencesAfterCopy(otherEngine, sourceTargetNotOntologyCorrespondence.SemanticsCorrespondence, sourceTargetNotOntologyCorrespondence.AIsCorrespondence.Values.ToList());
                            }

                            CFVerbose verbose = null;
                            FederatedConnectionVerbose federatedConnectionVerbose = null;
                            // A final incremental save in Normal mode runs after the rebuild. Its
                            // verbose outputs are not examined.
                            otherEngine.SaveIncremental(Cake.Engine.Enums.KMSavingMode.Normal, ref verbose, ref federatedConnectionVerbose);
                        }
                    }
                }
                else
                {
                    // Declining the connection form ends the wizard as Abort.
                    wizardResult = System.Windows.Forms.DialogResult.Abort;
                }
            }
            catch (Exception excepcion)
            {
                LogV15.GetInstance().WriteException(excepcion);

                // An exception during connection, copy or save is logged and ends as Abort. No
                // message is shown on this path.
                wizardResult = System.Windows.Forms.DialogResult.Abort;
            }
            finally
            {
                // Runs on every exit, including Retry and Abort. The timer, the cursor and the
                // subscriptions are reset each time this step returns.
                CopyTo_Timer.Stop();

                Mouse.OverrideCursor = null;

                if (dataStore != null && dataStore.Engine != null)
                {
                    // With standard event accessors, a new delegate for the same target and method
                    // removes the handler added earlier.
                    dataStore.Engine.ProcessStarted -= new CAKEEngine.ProcessStartedEventHandler(otherEngine_ProcessStarted_Event);
                    dataStore.Engine.ProcessNextItem -= new EventHandler(NextProgressBarValueFromCakeEngine_Event);
                    dataStore.Engine.ProcessFinished -= new EventHandler(FinalizeProgressBarValueFromCakeEngine_Event);
                }

                if (otherEngine != null)
                {
                    otherEngine.ProcessStarted -= new CAKEEngine.ProcessStartedEventHandler(otherEngine_ProcessStarted_Event);
                    otherEngine.ProcessNextItem -= new EventHandler(NextProgressBarValueFromCakeEngine_Event);
                    otherEngine.ProcessFinished -= new EventHandler(FinalizeProgressBarValueFromCakeEngine_Event);
                    // The target engine is disposed whenever one was obtained, including after a
                    // successful save.
                    otherEngine.Dispose(true);
                    otherEngine = null;
                }

                if (otherRetrieval != null)
                {
                    otherRetrieval.Dispose();
                    otherRetrieval = null;
                }

                if (otherIndexerConfiguration != null)
                {
                    otherIndexerConfiguration.Dispose();
                    otherIndexerConfiguration = null;
                }

                if (otherIndexer != null)
                {
                    otherIndexer.Dispose();
                    otherIndexer = null;
                }

                if (otherDataStore != null)
                {
                    otherDataStore = null;
                }

                // Sets the ready text after any status the engines reported during the copy.
                if (this.SetStatus != null)
                {
                    this.SetStatus(Resources.Status_Ready);
                }
            }
            
            return wizardResult;
        }

        /// <summary>
        /// Steps the result process_ step3_ connection database.
        /// </summary>
        /// <param name="currentStep">The current step.</param>
        /// <param name="stepResult">The step result.</param>
        /// <param name="wizardResult">The wizard result.</param>
        private void StepResultProcess_Step3_ConnectionDatabase(ref int currentStep, System.Windows.Forms.DialogResult stepResult, ref System.Windows.Forms.DialogResult wizardResult)
        {
            // Cancel and OK go through the overridable hooks. Retry goes from step 3 to step 1
            // when copyComplete is true, because step 2 was skipped, and from step 3 to step 2
            // otherwise. Other results leave both values unchanged.
            try
            {
                switch (stepResult)
                {
                    case System.Windows.Forms.DialogResult.Cancel:
                        wizardResult = this.Cancel();

                        break;
                    case System.Windows.Forms.DialogResult.Retry:
                        if (this.copyComplete)
                        {
                            currentStep -= 2;
                        }
                        else
                        {
                            currentStep--;
                        }

                        break;
                    case System.Windows.Forms.DialogResult.OK:
                        wizardResult = this.Accept();

                        break;
                }
            }
            catch (Exception excepcion)
            {
                LogV15.GetInstance().WriteException(excepcion);
                System.Windows.MessageBox.Show(this.owner, Resources.CANNOT_GOTO_STEPFINISH, Cake.DomainReuser.Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Otherss the engine_ process started_ event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="status">The status.</param>
        /// <param name="maxElements">The max elements.</param>
        private void otherEngine_ProcessStarted_Event(object sender, string status, int maxElements)
        {
            // Handles ProcessStarted from either engine. It forwards the status text, then starts
            // the progress bar with the element count and false as the second argument.
            if (this.SetStatus != null)
            {
                this.SetStatus(status);
            }

            if (this.InitializeProgressBar != null)
            {
                this.InitializeProgressBar(maxElements, false);
            }
        }

        /// <summary>
        /// Engines the_ process finished_ event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The System.EventArgs instance containing the event data.</param>
        private void engine_ProcessFinished_Event(object sender, EventArgs e)
        {
            // Clears the status with an empty string, then finalizes the bar. The engines'
            // ProcessFinished events are wired to FinalizeProgressBarValueFromCakeEngine_Event
            // instead, which leaves the status unchanged.
            if (this.SetStatus != null)
            {
                this.SetStatus(string.Empty);
            }

            if (this.FinalizeProgressBar != null)
            {
                this.FinalizeProgressBar();
            }
        }

        /// <summary>
        /// Nexts the progress bar value from cake engine_ event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The System.EventArgs instance containing the event data.</param>
        private void NextProgressBarValueFromCakeEngine_Event(object sender, EventArgs e)
        {
            // Turns each ProcessNextItem from either engine into one NextProgressBarValue call.
            // Nothing happens when there are no subscribers.
            if (this.NextProgressBarValue != null)
            {
                this.NextProgressBarValue();
            }
        }

        /// <summary>
        /// Finalizes the progress bar value from cake engine_ event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The System.EventArgs instance containing the event data.</param>
        private void FinalizeProgressBarValueFromCakeEngine_Event(object sender, EventArgs e)
        {
            if (this.FinalizeProgressBar != null)
            {
                this.FinalizeProgressBar();
            }
        }

        /// <summary>
        /// variable SetStatus_Event
        /// </summary>
        /// <param name="message">message</param>
        public void SetStatus_Event(string message)
        {
            // Lets outside code post a status through the same SetStatus event. It does nothing
            // when there are no subscribers.
            if (this.SetStatus != null)
            {
                this.SetStatus(message);
            }
        }
    }
}
