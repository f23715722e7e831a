/*
 * Hosts the wizard step where a pattern's slot restrictions and tokens are set up inside the
 * embedded syntaxSetup1 control, and decides whether the wizard may go on. One of the two Init
 * overloads must run first. Each stores the data store and pattern, fills the summary control,
 * builds the view model's commands and button visibility, and hands the slot data down to
 * syntaxSetup1. Requests that syntaxSetup1 raises for new or changed slot restrictions, token
 * examples and affected metaproperties or relationships are relayed to this window's own events,
 * whose subscribers answer them. Next runs ValidateStep, which checks each slot's restrictions
 * against its tokens in turn, offers to turn numeric slots into the generic number, and then
 * checks for unclassified restrictions and tokens.
 */
namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.Step2
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using Cake.DomainReuser.BLL;
    using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.Step0;
    using Cake.DomainReuser.Properties;
    using Cake.Engine;
    using Cake.Indexer;
    using Cake.Utilities;

    using Privara.Windows.MVVM.Commands;

    using WindowExtension = Cake.Utilities.WindowExtension;

    /// <summary>
    /// Interaction logic for NewPatternWizard_Step2_SyntaxSetup_OnlyWpf.xaml
    /// </summary>
    public partial class NewPatternWizard_Step2_SyntaxSetup_OnlyWpf : NewPatternWizard_BaseStep
    {
        /// <summary>
        /// Asks a subscriber for a new slot restriction; the bool result says whether one was
        /// supplied through args.
        /// </summary>
        public delegate bool NewSlotRestrictionEventHandler(object sender, out NewSlotRestrictionEventArgs args);

        /// <summary>
        /// Like the new-restriction handler, but receives the current restriction's args and hands
        /// replacement args back through newArgs.
        /// </summary>
        public delegate bool ChangeSlotRestrictionEventHandler(object sender, NewSlotRestrictionEventArgs originalArgs, out NewSlotRestrictionEventArgs newArgs);

        /// <summary>
        /// Answers with a token example built from the slot restriction setup carried in the event
        /// args.
        /// </summary>
        public delegate SyntaxInputInfo GetNewTokenExampleFromSlotRestrictionSetupEventHandler(object sender, GetNewTokenExampleFromSlotRestrictionSetupEventArgs e);

        /// <summary>
        /// Given the restriction setup about to change, returns the affected metaproperties grouped
        /// per setup.
        /// </summary>
        public delegate Dictionary<SlotRestrictionSetup, List<SlotRestrictionSetup_MetapropertyInfo>> DeleteMetapropertiesWithSlotRestrictionSetupEventHandler(SlotRestrictionSetup oldSlotRestrictionSetup);

        /// <summary>
        /// Given the restriction setup about to change, returns the affected relationships grouped
        /// per setup.
        /// </summary>
        public delegate Dictionary<SlotRestrictionSetup, List<Pattern_SLOT_RSHP_Info>> DeleteRelationshipsWithSlotRestrictionSetupEventHandler(SlotRestrictionSetup oldSlotRestrictionSetup);

        /// <summary>
        /// Subscribed by the wizard host; with no handler attached, the relay reports false and
        /// leaves the args null.
        /// </summary>
        public event NewSlotRestrictionEventHandler NewSlotRestrictionNeeded;

        public event ChangeSlotRestrictionEventHandler ChangeSlotRestrictionNeeded;

        public event GetNewTokenExampleFromSlotRestrictionSetupEventHandler GetNewTokenExampleFromSlotRestrictionSetup;

        /// <summary>
        /// With no subscriber, the relay hands null to syntaxSetup1 instead of a dictionary; the
        /// same holds for the relationships event below.
        /// </summary>
        public event DeleteMetapropertiesWithSlotRestrictionSetupEventHandler DeleteMetapropertiesWithSlotRestrictionSetupNeeded;

        public event DeleteRelationshipsWithSlotRestrictionSetupEventHandler DeleteRelationshipsWithSlotRestrictionSetupNeeded;

        /// <summary>
        /// Pattern being edited; set by either Init overload and read after rendering to decide
        /// whether the step's controls are disabled.
        /// </summary>
        private Pattern myPattern;

        /// <summary>
        /// Set only by an Init call that got a non-null data store; ValidateStep reads its engine
        /// and semantic analysis, so validation needs Init to have run first.
        /// </summary>
        private DataStore dataStore;

        /// <summary>
        /// Stays false until PrepareWindowForModalPurposes is called; the cancel commands are its
        /// only readers and pass it to Cancel.
        /// </summary>
        private bool forceCloseIfNonModalWindow;

        /// <summary>
        /// This property and the ones below read through to syntaxSetup1 at call time; nothing is
        /// cached in this class.
        /// </summary>
        public List<SlotAdvancedSetup> SlotAdvancedSetups
        {
            get
            {
                return this.syntaxSetup1.SlotAdvancedSetups;
            }
        }

        public List<SlotSetup> SlotSetups
        {
            get
            {
                return this.syntaxSetup1.SlotSetups;
            }
        }

        public List<List<SyntaxAnalysis>> SemanticAnalysisSlotRestriction
        {
            get
            {
                return this.syntaxSetup1.SemanticAnalysisSlotRestriction;
            }
        }

        public List<List<SyntaxInputInfo>> TokensSlotRestriction
        {
            get
            {
                return this.syntaxSetup1.TokensSlotRestriction;
            }
        }

        /// <summary>
        /// Comes from the summary control rather than from syntaxSetup1.
        /// </summary>
        public string PatternName
        {
            get
            {
                return this.smallSummaryUserControl.Description;
            }
        }

        public string Example
        {
            get
            {
                return this.syntaxSetup1.Example;
            }
        }

        public NewPatternWizard_Step2_SyntaxSetup_OnlyWpf()
        {
            this.InitializeComponent();
            // Subscriptions are made once here, before any Init, so the child control's progress,
            // status and slot-restriction requests reach this window whichever Init overload runs
            // later.
            this.syntaxSetup1.InitProgressNeeded += new SyntaxSetup.InitProgressEventHandler(this.InitProgressNeeded_Internal);
            this.syntaxSetup1.NextProgressBarValueNeeded += new SyntaxSetup.NextProgressBarValueEventHandler(this.NextProgressBarValueNeeded_Internal);
            this.syntaxSetup1.FinalizeProgressBarValueNeeded += new SyntaxSetup.FinalizeProgressBarValueEventHandler(this.FinalizeProgressBarValueNeeded_Internal);
            this.syntaxSetup1.SetStatusNeeded += new SyntaxSetup.SetStatusEventHandler(this.SetStatusNeeded_Internal);
            this.syntaxSetup1.NewSlotRestrictionNeeded += new SyntaxSetup.NewSlotRestrictionEventHandler(this.syntaxSetup1_NewSlotRestrictionNeeded);
            this.syntaxSetup1.ChangeSlotRestrictionNeeded += new SyntaxSetup.ChangeSlotRestrictionEventHandler(this.syntaxSetup1_ChangeSlotRestrictionNeeded);
            this.syntaxSetup1.GetNewTokenExampleFromSlotRestrictionSetup += new SyntaxSetup.GetNewTokenExampleFromSlotRestrictionSetupEventHandler(this.syntaxSetup1_GetNewTokenExampleFromSlotRestrictionSetup);
            this.syntaxSetup1.DeleteMetapropertiesWithSlotRestrictionSetupNeeded += new SyntaxSetup.DeleteMetapropertiesWithSlotRestrictionSetupEventHandler(this.syntaxSetup_DeleteMetapropertiesWithSlotRestrictionSetupEventHandler);
            this.syntaxSetup1.DeleteRelationshipsWithSlotRestrictionSetupNeeded += new SyntaxSetup.DeleteRelationshipsWithSlotRestrictionSetupEventHandler(this.syntaxSetup_DeleteRelationshipsWithSlotRestrictionSetupNeeded);
            this.Icon = WindowExtension.GetCurrentExeIconForWPF();
        }

        /// <summary>
        /// Pending binding edits are committed first so bound values are written back before
        /// PendingChanges is read. AskIfWantToCancel is forced true before it is passed to
        /// ClosingWindow. Only a No answer cancels the close; any other result lets the window
        /// close.
        /// </summary>
        private void NewPatternWizard_BaseStep_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.MainGrid.BindingGroup.CommitEdit();
            this.ViewModel.AskIfWantToCancel = true;
            var messageBoxResult = this.ClosingWindow(this.ViewModel.AskIfWantToCancel, this.syntaxSetup1.PendingChanges);
            if (messageBoxResult == MessageBoxResult.No)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Method to init new Pattern Wizard 2 Step with a Pattern
        /// </summary>
        /// <param name="dataStore">The data store</param>
        /// <param name="patternId">The original pattern id (for editing)</param>
        /// <param name="patternName">The pattern name</param>
        /// <param name="originalExample">The original Pattern Example</param>
        /// <param name="currentExample">The current Pattern Example</param>
        /// <param name="semanticAnalisysss">Group of sematic analisysss for the slots</param>
        /// <param name="slotSetups">SlotSetup list </param>
        /// <param name="tokenList">Group of tokens for the slots</param>
        /// <param name="patternToKeep">Original pattern</param>
        /// <param name="isNewSlotRestriction">Flag to determine if it is a new slot restriction or not</param>
        /// <param name="isNewSubBoilerPlate">Flag to determine if it is a new sub-boilerplate or not</param>
        /// <param name="showPreviousNextButtons">Flag to determine if should show previous and next buttons (advance/backward process)</param>
        /// <param name="slotRestrictionSetupsWithMetaproperties">Slot restriction setup selected which intends to be changed and has related metaproperties</param>
        /// <param name="slotRestrictionSetupsWithRelationships">Slot restriction setup selected which intends to be changed and has related relationships</param>
        /// <param name="otherAffectedRelationships">Slot restriction setup list which are affected by a change of a previous slot restriction setup selected</param>
        /// <param name="otherAffectedMetaproperties">Slot restriction setup list which are affected by a change of a previous slot restriction setup selected</param>
        /// <returns>It is well initialized?</returns>
        public bool Init(DataStore dataStore, int? patternId, string patternName, string originalExample, string currentExample, List<List<SyntaxAnalysis>> semanticAnalisysss, List<SlotSetup> slotSetups, List<List<SyntaxInputInfo>> tokenList, Pattern patternToKeep, bool isNewSlotRestriction, bool isNewSubBoilerPlate, bool showPreviousNextButtons, Dictionary<SlotRestrictionSetup, List<SlotRestrictionSetup_MetapropertyInfo>> slotRestrictionSetupsWithMetaproperties, Dictionary<SlotRestrictionSetup, List<Pattern_SLOT_RSHP_Info>> slotRestrictionSetupsWithRelationships, Dictionary<SlotRestrictionSetup, List<Formalization>> otherAffectedRelationships, Dictionary<SlotRestrictionSetup, List<Formalization>> otherAffectedMetaproperties)
        {
            // Fails at once, leaving all state untouched, when dataStore is null. Otherwise the
            // result is false if either the summary control or syntaxSetup1 fails to initialize,
            // and syntaxSetup1 is not initialized at all when the summary fails.
            var isWellInitialized = dataStore != null;
            if (isWellInitialized)
            {
                this.dataStore = dataStore;
                this.myPattern = patternToKeep;
                // Back asks for confirmation, Next commits edits and validates, and Cancel commits
                // edits and hands the pending-change flag to Cancel.
                this.ViewModel.BackCommand = new DelegateCommand<object>(
                    _ =>
                        {
                            this.WarningAndBack();
                        });
                this.ViewModel.NextCommand = new DelegateCommand<object>(
                    _ =>
                        {
                            this.ValidateAndNext();
                        });
                this.ViewModel.CancelCommand = new DelegateCommand<bool>(
                    _ =>
                        {
                            this.MainGrid.BindingGroup.CommitEdit();
                            this.ViewModel.AskIfWantToCancel = true;
                            this.Cancel(
                                this.ViewModel.AskIfWantToCancel,
                                this.forceCloseIfNonModalWindow,
                                this.syntaxSetup1.PendingChanges);
                        });
                // Back is offered only when creating a top-level pattern: a sub-boilerplate or a
                // non-null patternToKeep hides it. Next and Finish exclude each other through
                // showPreviousNextButtons; for example, true shows Next and hides Finish.
                this.ViewModel.BackButtonVisible = !isNewSubBoilerPlate && patternToKeep == null;
                this.ViewModel.NextButtonVisible = showPreviousNextButtons;
                this.ViewModel.FinishButtonVisible = !showPreviousNextButtons;
                isWellInitialized = this.smallSummaryUserControl.Init(patternId, patternName, false, true, originalExample, currentExample, true);
                if (isWellInitialized)
                {
                    // The flag passed here as false is passed as true by the slot-pattern
                    // overload; the four dictionaries of affected setups go through unchanged.
                    isWellInitialized = this.syntaxSetup1.Init(
                        dataStore,
                        semanticAnalisysss,
                        slotSetups,
                        tokenList,
                        patternToKeep,
                        isNewSlotRestriction,
                        false,
                        slotRestrictionSetupsWithMetaproperties,
                        slotRestrictionSetupsWithRelationships,
                        otherAffectedRelationships,
                        otherAffectedMetaproperties);
                }

                // DataContext is set whenever dataStore was given, even if a child Init failed, so
                // the buttons bind to the commands built above.
                this.DataContext = this.ViewModel;
            }

            return isWellInitialized;
        }

        /// <summary>
        /// Method to init new Pattern Wizard 2 Step with a slot pattern
        /// </summary>
        /// <param name="dataStore">The data store</param>
        /// <param name="semanticAnalysisss">Group of semantic analysisss for the slots</param>
        /// <param name="slotSetups">SlotSetup list </param>
        /// <param name="tokenList">Group of tokens for the slots</param>
        /// <param name="pattern">Pattern informed</param>
        /// <param name="isNewSlotRestriction">Flag to determine if it is a new slot restriction or not</param>
        /// <returns>It is well initialized?</returns>
        public bool Init(
            DataStore dataStore, 
            List<List<SyntaxAnalysis>> semanticAnalysisss, 
            List<SlotSetup> slotSetups, 
            List<List<SyntaxInputInfo>> tokenList, 
            Pattern pattern, 
            bool isNewSlotRestriction)
        {
            // Both dataStore and pattern are required. A null slotSetups also gives false, and in
            // that case the summary control and syntaxSetup1 stay uninitialized although dataStore
            // and myPattern have already been stored.
            var isWellInitialized = dataStore != null && pattern != null;
            if (isWellInitialized)
            {
                this.dataStore = dataStore;
                this.myPattern = pattern;
                if (slotSetups != null)
                {
                    // The summary is filled from the pattern itself, with its Example passed as
                    // both the original and the current example.
                    isWellInitialized = this.smallSummaryUserControl.Init(
                        pattern.InternalCode,
                        pattern.DescriptionFormat,
                        true,
                        true,
                        pattern.Example,
                        pattern.Example,
                        false);
                    if (isWellInitialized)
                    {
                        // Only Cancel gets a command here; Back, Next and Finish are hidden, so
                        // the buttons offer no way into ValidateStep in this mode.
                        this.ViewModel.CancelCommand = new DelegateCommand<bool>(
                            _ =>
                                {
                                    this.MainGrid.BindingGroup.CommitEdit();
                                    this.ViewModel.AskIfWantToCancel = true;
                                    this.Cancel(
                                        this.ViewModel.AskIfWantToCancel,
                                        this.forceCloseIfNonModalWindow,
                                        this.syntaxSetup1.PendingChanges);
                                });
                        this.ViewModel.BackButtonVisible = false;
                        this.ViewModel.NextButtonVisible = false;
                        this.ViewModel.FinishButtonVisible = false;

                        // Passes true for the flag that the other overload passes as false, and
                        // null for every affected-setup dictionary.
                        isWellInitialized = this.syntaxSetup1.Init(dataStore, semanticAnalysisss, slotSetups, tokenList, pattern, isNewSlotRestriction, true, null, null, null, null);
                    }
                }
                else
                {
                    isWellInitialized = false;
                }
            }

            return isWellInitialized;
        }

        /// <summary>
        /// Mark this window as not a window to be closed
        /// </summary>
        public void PrepareWindowForModalPurposes()
        {
            // Nothing in this class sets the flag back to false; only the cancel commands read it.
            this.forceCloseIfNonModalWindow = true;
        }

        /// <summary>
        /// Event raised by the syntaxSetup to ask new Slot Restriction info
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="newSlotRestrictionEventArgs">Result of this method for asking a new slot restriction</param>
        /// <returns>Boolean value indicating if the request was done</returns>
        protected bool syntaxSetup1_NewSlotRestrictionNeeded(object sender, out NewSlotRestrictionEventArgs newSlotRestrictionEventArgs)
        {
            // The out argument is cleared first so it is assigned on every path; with no
            // subscriber the result is false and the argument stays null.
            var result = false;
            newSlotRestrictionEventArgs = null;
            if (this.NewSlotRestrictionNeeded != null)
            {
                result = this.NewSlotRestrictionNeeded(sender, out newSlotRestrictionEventArgs);
            }

            return result;
        }

        /// <summary>
        /// Event raised by the syntaxSetup to change a Slot Restriction
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="newSlotRestrictionEventArgs">Original slot restriction info</param>
        /// <param name="destinationSlotRestrictionEventArgs">Result of this method for asking a new slot restriction</param>
        /// <returns>Boolean value indicating if the request was done</returns>
        protected bool syntaxSetup1_ChangeSlotRestrictionNeeded(object sender, NewSlotRestrictionEventArgs newSlotRestrictionEventArgs, out NewSlotRestrictionEventArgs destinationSlotRestrictionEventArgs)
        {
            var result = false;
            // Same shape as the new-restriction relay: with no handler the output is null and the
            // result false; the original args are forwarded as given.
            destinationSlotRestrictionEventArgs = null;
            if (this.ChangeSlotRestrictionNeeded != null)
            {
                result = this.ChangeSlotRestrictionNeeded(sender, newSlotRestrictionEventArgs, out destinationSlotRestrictionEventArgs);
            }

            return result;
        }

        /// <summary>
        /// Event raised by the syntaxSetup to get new Token Example
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments holding the slot restriction setup</param>
        /// <returns>The Token generated.</returns>
        protected SyntaxInputInfo syntaxSetup1_GetNewTokenExampleFromSlotRestrictionSetup(object sender, GetNewTokenExampleFromSlotRestrictionSetupEventArgs e)
        {
            SyntaxInputInfo result = null;
            // Null args, a null SlotRestrictionSetup or no subscriber all yield null. This relay
            // passes this window, not the original sender, to its subscriber.
            if (e != null && e.SlotRestrictionSetup != null && this.GetNewTokenExampleFromSlotRestrictionSetup != null)
            {
                result = this.GetNewTokenExampleFromSlotRestrictionSetup(this, e);
            }

            return result;
        }

        /// <summary>
        /// Event raised by the syntaxSetup to get the metaproperties which they can be modified after change the old slot restriction setup
        /// </summary>
        /// <param name="oldSlotRestrictionSetup">The dels lot restriction setup which would be changed.</param>
        /// <returns>List of metaproperties which would be removed after change the old slot restriction setup.</returns>
        private Dictionary<SlotRestrictionSetup, List<SlotRestrictionSetup_MetapropertyInfo>> syntaxSetup_DeleteMetapropertiesWithSlotRestrictionSetupEventHandler(SlotRestrictionSetup oldSlotRestrictionSetup)
        {
            Dictionary<SlotRestrictionSetup, List<SlotRestrictionSetup_MetapropertyInfo>> result = null;
            // Returns null when nobody subscribes; the old setup is forwarded as given, including
            // null.
            if (this.DeleteMetapropertiesWithSlotRestrictionSetupNeeded != null)
            {
                result = this.DeleteMetapropertiesWithSlotRestrictionSetupNeeded(oldSlotRestrictionSetup);
            }

            return result;
        }
        /// <summary>
        /// Event raised by the syntaxSetup to get the relationships which they can be modified after change the old slot restriction setup
        /// </summary>
        /// <param name="oldSlotRestrictionSetup">The dels lot restriction setup which would be changed.</param>
        /// <returns>List of relationships which would be removed after change the old slot restriction setup.</returns>
        private Dictionary<SlotRestrictionSetup, List<Pattern_SLOT_RSHP_Info>> syntaxSetup_DeleteRelationshipsWithSlotRestrictionSetupNeeded(SlotRestrictionSetup oldSlotRestrictionSetup)
        {
            Dictionary<SlotRestrictionSetup, List<Pattern_SLOT_RSHP_Info>> result = null;
            // Returns null when nobody subscribes, just like the metaproperties relay.
            if (this.DeleteRelationshipsWithSlotRestrictionSetupNeeded != null)
            {
                result = this.DeleteRelationshipsWithSlotRestrictionSetupNeeded(oldSlotRestrictionSetup);
            }

            return result;
        }

        private void WarningAndBack()
        {
            // Uses a Windows Forms message box; Back runs only on Yes, and any other answer stays
            // on this step.
            bool accepted = System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.WarningToContinueWithPreviousStep, Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes;
            if (accepted)
            {
                this.Back();
            }
        }

        private void ValidateAndNext()
        {
            // Commit first so syntaxSetup1's slot and token data reflect the edited bindings
            // before validation reads them. Passing true lets the user override a failed
            // unclassified check.
            this.MainGrid.BindingGroup.CommitEdit();
            if (this.ValidateStep(true))
            {
                this.Next();
            }
        }

        /// <summary>
        /// Returns true only when each slot clears two passes of checks. First, each non-null slot
        /// needs at least one restriction that SemanticAnalysisRepository accepts against that
        /// slot's tokens. Then each restriction reached must pass the unclassified checks, which
        /// askToUser lets the user waive. Every failure shows a message, except a second-pass
        /// failure when askToUser is false. Any exception is logged, reported and turned into
        /// false.
        /// </summary>
        protected bool ValidateStep(bool askToUser)
        {
            var result = false;
            try
            {
                // Numeric restrictions found in the first pass and the first token of their slot,
                // added in matching order so the two lists line up for
                // ChangeNumericSlotsToGenericNumber.
                List<SlotRestrictionSetup> slotRestrictionSetupToModify = new List<SlotRestrictionSetup>();
                List<SyntaxInputInfo> syntaxInputInfoToModify = new List<SyntaxInputInfo>();
                var inputList = this.syntaxSetup1.SlotSetups;
                var tokenList = this.syntaxSetup1.TokensSlotRestriction;
                // Both lists must be non-empty; otherwise the step counts as slot-free and is
                // rejected.
                if (inputList != null && inputList.Count > 0 && tokenList != null && tokenList.Count > 0)
                {
                    // Keep one entry per slot; non-existing slots or slots without restrictions are null
                    var slotSetups = (from slotSetup in inputList.Cast<SlotSetup>()
                                            select (!slotSetup.IsNonExisting() && slotSetup.SlotRestrictions != null && slotSetup.SlotRestrictions.Count > 0) ? slotSetup.SlotRestrictions.ToList() : null).ToList();
                    // At least one slot must carry restrictions; if every entry is null there is
                    // nothing to validate and the step fails.
                    if (slotSetups != null && slotSetups.Any(s => s != null))
                    {
                        List<SlotAdvancedSetup> slotAdvancedSetupList = this.SlotAdvancedSetups;
                        int i = 0;
                        string validationMessage = null;
                        result = true;
                        // The outer loop stops at the first failing slot and leaves i on it. A
                        // null entry passes at once; otherwise the inner loop tries restrictions
                        // until one validates. Example: entries [null, [A, B]] with A rejected and
                        // B accepted. At i=0 the slot passes; at i=1, A moves j to 1, B gives
                        // true, i becomes 2 and the loop ends with result true.
                        while (result && i < slotSetups.Count)
                        {
                            result = slotSetups[i] == null;
                            List<SlotRestrictionSetup> slotRestrictionSetupList = slotSetups[i];
                            // The advanced setup list is indexed by the same slot position i as
                            // slotSetups and tokenList.
                            SlotAdvancedSetup slotAdvancedSetup = slotAdvancedSetupList[i];
                            int j = 0;
                            while (!result && j < slotRestrictionSetupList.Count)
                            {
                                // Numeric candidates are collected only when the engine asks for
                                // generic numbers, and only for restrictions reached up to the
                                // first one that validates, since the inner loop stops there.
                                if (this.dataStore?.Engine?.UseGenericNumbersInsteadOfNumbers == true && slotRestrictionSetupList[j] != null)
                                {
                                    // A restriction bound to a concrete term whose kind is the
                                    // number type is a candidate, paired with the slot's first
                                    // token, or null when the slot has no tokens.
                                    if (slotRestrictionSetupList[j].Term != null && slotRestrictionSetupList[j].Term.Kind == this.dataStore.Engine.NumberType)
                                    {
                                        slotRestrictionSetupToModify.Add(slotRestrictionSetupList[j]);
                                        syntaxInputInfoToModify.Add(tokenList[i].FirstOrDefault());
                                    }

                                    // A restriction tagged with the number type is a candidate
                                    // only when its example is not already the generic number
                                    // term. A restriction meeting both conditions is added twice.
                                    if (slotRestrictionSetupList[j].TermTag != null && slotRestrictionSetupList[j].TermTag == this.dataStore.Engine.NumberType && slotRestrictionSetupList[j].TermExample != null && slotRestrictionSetupList[j].TermExample.InternalCode != this.dataStore.Engine.GenericNumberTerm.InternalCode)
                                    {
                                        slotRestrictionSetupToModify.Add(slotRestrictionSetupList[j]);
                                        syntaxInputInfoToModify.Add(tokenList[i].FirstOrDefault());
                                    }
                                }

                                // Slot numbers are one-based here, hence i + 1; validationMessage
                                // is passed by ref so a failing check can leave text for the
                                // warning shown below.
                                result = SemanticAnalysisRepository.ValidateSlotRestrictionVsToken(i + 1, slotRestrictionSetupList[j], slotAdvancedSetup, tokenList[i], ref validationMessage);
                                if (!result)
                                {
                                    j++;
                                }
                            }

                            if (result)
                            {
                                i++;
                            }
                        }

                        // The numeric prompt appears whenever candidates were collected, before
                        // the first-pass outcome is reported and whatever askToUser is. The count
                        // includes duplicates; for example, two collected entries give a format
                        // argument of 2.
                        if (slotRestrictionSetupToModify.Count > 0)
                        {
                            string messageText = string.Format(Cake.DomainReuser.Properties.Resources.NumericSlotsDetectedFormat, slotRestrictionSetupToModify.Count);
                            string messageTitle = WindowExtension.GetCurrentExeTitle();
                            // The dialog is owned by the hosting window when one is found,
                            // otherwise it is shown without an owner.
                            Window window = Window.GetWindow(this);
                            MessageBoxResult messageBoxResult = MessageBoxResult.None;
                            if (window != null)
                            {
                                messageBoxResult = MessageBox.Show(window, messageText, messageTitle, MessageBoxButton.YesNo, MessageBoxImage.Information);
                            }
                            else
                            {
                                messageBoxResult = MessageBox.Show(messageText, messageTitle, MessageBoxButton.YesNo, MessageBoxImage.Information);
                            }

                            // Only Yes rewrites the candidates; the rewrite does not change
                            // result.
                            if (messageBoxResult == MessageBoxResult.Yes)
                            {
                                this.ChangeNumericSlotsToGenericNumber(this.dataStore.Engine, slotRestrictionSetupToModify, syntaxInputInfoToModify);
                            }
                        }

                        // A first-pass failure shows the validation text if there is any,
                        // otherwise a generic message, and the second pass is skipped.
                        if (!result)
                        {
                            if (!string.IsNullOrWhiteSpace(validationMessage))
                            {
                                System.Windows.Forms.MessageBox.Show(validationMessage, Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.CANNOT_VALIDATE_SYNTAXIS, Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            // The second pass restarts from the first slot with the same
                            // stop-at-first-failure shape: null slots pass, and a slot passes as
                            // soon as one of its restrictions passes.
                            i = 0;
                            while (result && i < slotSetups.Count)
                            {
                                result = slotSetups[i] == null;
                                List<SlotRestrictionSetup> slotRestrictionSetupList = slotSetups[i];
                                int j = 0;
                                while (!result && j < slotRestrictionSetupList.Count)
                                {
                                    // Null entries and restrictions of type NoRestriction count as
                                    // valid without any check.
                                    if (slotRestrictionSetupList[j] != null && slotRestrictionSetupList[j].GetSlotRestrictionType() != SlotRestrictionType.NoRestriction)
                                    {
                                        // The restriction itself must not be unclassified; only
                                        // then are the slot's tokens checked, so the same tokens
                                        // can be checked once for each restriction tried.
                                        result = this.dataStore.SemanticAnalysis.ValidateNotUnclassfiedRestriction(i + 1, slotRestrictionSetupList[j], ref validationMessage);
                                        if (result)
                                        {
                                            result = this.dataStore.SemanticAnalysis.ValidateNotUnclassifedTokens(i + 1, tokenList[i], ref validationMessage);
                                        }
                                    }
                                    else
                                    {
                                        result = true;
                                    }

                                    if (!result)
                                    {
                                         j++;
                                    }
                                }

                                if (result)
                                {
                                     i++;
                                }
                            }

                            // With askToUser false, a failure here returns false with no message.
                            // With true and a message text, the user may accept anyway: Yes makes
                            // the step valid, and No is the default button. Without a text, a
                            // generic warning is shown and the step fails.
                            if (!result && askToUser)
                            {
                                if (!string.IsNullOrWhiteSpace(validationMessage))
                                {
                                    result = System.Windows.Forms.MessageBox.Show(validationMessage, Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes;
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.CANNOT_VALIDATE_SYNTAXIS, Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                }
                            }
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.CANNOT_VALIDATE_SYNTAXIS, Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.SYNTAX_SETUP_STEP_CANNOT_BE_SLOT_FREE, Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
            catch (Exception e)
            {
                // Any exception from the checks or the dialogs is logged and reported as a generic
                // validation failure.
                LogV15.GetInstance().WriteException(e);
                System.Windows.Forms.MessageBox.Show(Cake.DomainReuser.Properties.Resources.CANNOT_VALIDATE_SYNTAXIS, Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Built on the first read of Exceptions and reused afterwards.
        /// </summary>
        private FrameworkElement[] readOnlyElements;

        /// <summary>
        /// Gets the exceptions.
        /// </summary>
        /// <value>
        /// The exceptions.
        /// </value>
        public FrameworkElement[] Exceptions
        {
            // Lazily creates an array that holds only cancelButton; it is passed to
            // DisableAllComponents as its exception list.
            get
            {
                if (this.readOnlyElements == null)
                {
                    this.readOnlyElements = new[] { this.cancelButton };
                }

                return this.readOnlyElements;
            }
        }

        /// <summary>
        /// After rendering, calls DisableAllComponents with Exceptions when the pattern's
        /// CanEditElementDependingOnLibrary is false; without a pattern nothing is disabled.
        /// </summary>
        private void NewPatternWizard_BaseStep_ContentRendered(object sender, System.EventArgs e)
        {
            if (this.myPattern != null && !this.myPattern.CanEditElementDependingOnLibrary)
            {
                this.DisableAllComponents(this.Exceptions);
            }
        }

        /// <summary>
        /// Method to change numeric slots to generic number.
        /// </summary>
        /// <param name="engine">Engine used.</param>
        /// <param name="slotRestrictionSetupToModify">Slog restriction setup list to change.</param>
        /// <param name="syntaxInputInfoToModify">Syntax input info to change.</param>
        private void ChangeNumericSlotsToGenericNumber(CAKEEngine engine, List<SlotRestrictionSetup> slotRestrictionSetupToModify, List<SyntaxInputInfo> syntaxInputInfoToModify)
        {
            // Does nothing without an engine. Each restriction loses its concrete Term, is tagged
            // with the number type and gets the generic number term as its example, so a later
            // validation run no longer collects it under either condition.
            if (engine != null)
            {
                if (slotRestrictionSetupToModify?.Count > 0)
                {
                    foreach (SlotRestrictionSetup slotRestrictionSetup in slotRestrictionSetupToModify)
                    {
                        slotRestrictionSetup.Term = null;
                        slotRestrictionSetup.TermTag = engine.NumberType;
                        slotRestrictionSetup.TermExample = engine.GenericNumberTerm;
                    }
                }

                // Null tokens, from slots without a first token, are skipped. Every other token
                // takes the generic number term and that term's normalized name as its text. A
                // token paired with two candidates is rewritten twice with the same values.
                if (syntaxInputInfoToModify?.Count > 0)
                {
                    foreach (SyntaxInputInfo syntaxInputInfo in syntaxInputInfoToModify)
                    {
                        if (syntaxInputInfo != null)
                        {
                            syntaxInputInfo.InputInfo.InputTerm = engine.GenericNumberTerm;
                            syntaxInputInfo.InputInfo.InputText = engine.GenericNumberTerm.NormalizedName;
                        }
                    }
                }
            }
        }
    }
}
