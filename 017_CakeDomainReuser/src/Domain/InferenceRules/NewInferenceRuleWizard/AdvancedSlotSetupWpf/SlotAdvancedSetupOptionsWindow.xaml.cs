/*
 * Edits one slot's advanced setup in a modal WPF window: flags, repetition limit,
 * relationship-type restriction, normalization rules, propagation options, excluded terms and
 * text-generation substitutes. The caller creates the window and calls Init before showing it.
 * Init loads the setup into the ViewModel through the SlotConfiguration setter and binds every
 * command to a private handler here. The handlers change the ViewModel's collections or open
 * selection dialogs, using the grid controls for selection. Accept commits pending bindings and
 * closes with a true DialogResult. The caller then reads SlotConfiguration, which builds a new
 * setup from the ViewModel plus the substitutes kept on the stored field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Cake.Utilities;

namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.AdvancedSlotSetupWpf
{
    /// <summary>
    /// Interaction logic for SlotAdvancedSetupOptionsWindow.xaml
    /// </summary>
    public partial class SlotAdvancedSetupOptionsWindow : Window
    {

        #region Fields(5) 

        /// <summary>
        /// The setup last passed to the SlotConfiguration setter. After that setter runs it is
        /// never null. It is the only holder of Substitutes and PatternSLOTTermSubstitute, which
        /// TextGeneration reads and replaces and the getter copies out.
        /// </summary>
        private Cake.DomainReuser.BLL.SlotAdvancedSetup slotConfiguration;
        /// <summary>
        /// Data store handed to every selection dialog opened here. Its Engine supplies the native
        /// normalization rule and rebuilds new substitutes from their codes.
        /// </summary>
        private Cake.DomainReuser.BLL.DataStore dataStore;
        /// <summary>
        /// Stored by Init. The text-generation command's CanExecute uses the Init parameter of the
        /// same name captured by its lambda, not this field, so changing the field later does not
        /// re-enable or disable that command.
        /// </summary>
        private bool isSlotComposedByOnlyOneSubpatternSlotRestrictionSetup;
        // Indica si el SLOT está compuesto por varias restricciones del tipo SimpleTermRestricion y TermCategoryRestricion y SemanticRestricion:
        private bool isSlotComposedBySomeTermsSlotRestrictionSetups;
        // Indica si el SLOT está compuesto únicamente por una restricción de un único SyntaxVerb:
        private bool isSlotComposedByOnlyOneSyntaxVerbRestrictionSlotRestrictionSetup;

        #endregion Fields 

        #region Properties(2) 

        /// <summary>
        /// Forwards to the ViewModel. It is set only in Init, before the setup is loaded, so the
        /// view is in its final read-only state when the values arrive.
        /// </summary>
        private bool IsReadOnly
        {
            get
            {
                return ViewModel.IsReadOnly;
            }
            set
            {
                ViewModel.IsReadOnly = value;
            }
        }

        #region SlotConfiguration

        public Cake.DomainReuser.BLL.SlotAdvancedSetup SlotConfiguration
        {
            get
            {
                // Each read builds a new setup object from the current ViewModel values. Edits are
                // not written back into the stored field, and two reads return two distinct
                // objects.
                Cake.DomainReuser.BLL.SlotAdvancedSetup slotConfiguration = new Cake.DomainReuser.BLL.SlotAdvancedSetup();
                slotConfiguration.IsOppositeRestriction = ViewModel.IsOppositeRestriction;
                slotConfiguration.IsOptional = ViewModel.IsOptional;
                slotConfiguration.IsWildCard = ViewModel.IsWildcard;
                slotConfiguration.IsRepetitive = ViewModel.IsRepetitiveGroup;
                slotConfiguration.MaxRepetitiveElements = ViewModel.MaxRepetitions;
                slotConfiguration.RelationshipTypeRestriction = ViewModel.RelationshipTypeRestriction;
                // ToList copies the bound collection, so rules the user adds or removes after this
                // read do not change the returned list.
                slotConfiguration.Tag_Rules = ViewModel.NormalizationRules.ToList();
                slotConfiguration.PropagateSynonyms = ViewModel.PropagateBySynonyms;
                slotConfiguration.PropagateChildren = ViewModel.PropagateByChildren;
                slotConfiguration.PropagateByRelationshipType = ViewModel.XbsRelationshipType;
                slotConfiguration.ExcludeHeadTermWhenPropagatingByXbs = ViewModel.XbsPropagation_ExcludeHeadTerm;
                slotConfiguration.CanFormalizeAsOccurrence = ViewModel.CanFormalizeAsOccurrence;
                // Copied like the rules, for the same reason: the returned list is detached from
                // the grid's ObservableCollection.
                slotConfiguration.ExcludedTerms = ViewModel.ExcludedTerms.ToList();

                // The ViewModel does not hold the substitutes. They are taken from the stored
                // setup, where TextGeneration puts them, so they reach the caller only through
                // this copy. Other members of the stored setup that are not set above, such as the
                // term restrictions, are not carried into the returned object.
                if (this.slotConfiguration != null && this.slotConfiguration.Substitutes != null)
                {
                    slotConfiguration.Substitutes = this.slotConfiguration.Substitutes;
                }

                // Same pattern as the substitutes. If no stored setup exists yet or it has no
                // list, the new object keeps whatever its constructor gave it.
                if (this.slotConfiguration != null && this.slotConfiguration.PatternSLOTTermSubstitute != null)
                {
                    slotConfiguration.PatternSLOTTermSubstitute = this.slotConfiguration.PatternSLOTTermSubstitute;
                }

                return slotConfiguration;
            }
            set
            {
                // A null value keeps the current stored setup and reloads it into the ViewModel.
                // Only when nothing is stored yet is an empty setup created. So the field is
                // non-null after this block.
                if (value != null)
                {
                    slotConfiguration = value;
                }
                else if (slotConfiguration == null)
                {
                    slotConfiguration = new Cake.DomainReuser.BLL.SlotAdvancedSetup();
                }
                // The ObservableCollection constructors below throw on a null source, so missing
                // lists are replaced with empty ones. This also changes the caller's object,
                // because the field refers to it.
                if (slotConfiguration.Tag_Rules == null)
                {
                    slotConfiguration.Tag_Rules = new List<Cake.Engine.Rule>();
                }
                if (slotConfiguration.ExcludedTerms == null)
                {
                    slotConfiguration.ExcludedTerms = new List<Cake.Engine.Term>();
                }
                // From here the stored setup is pushed into the ViewModel. Each assignment is the
                // reverse of the matching line in the getter, so a value written and then read
                // back round-trips.
                ViewModel.IsOppositeRestriction = slotConfiguration.IsOppositeRestriction;
                ViewModel.IsOptional = slotConfiguration.IsOptional;
                ViewModel.IsWildcard = slotConfiguration.IsWildCard;
                ViewModel.IsRepetitiveGroup = slotConfiguration.IsRepetitive;
                ViewModel.MaxRepetitions = slotConfiguration.MaxRepetitiveElements;
                // The check box state is derived rather than stored. For example, a null
                // RelationshipTypeRestriction gives false, and any selected semantic gives true.
                ViewModel.IsRelationshipTypeRestriction = slotConfiguration.RelationshipTypeRestriction != null;
                ViewModel.RelationshipTypeRestriction = slotConfiguration.RelationshipTypeRestriction;
                // Wrapping in a new collection means the grid edits a copy. The stored setup's
                // Tag_Rules list is not changed by adds or deletes in the window.
                ViewModel.NormalizationRules = new ObservableCollection<Cake.Engine.Rule>(slotConfiguration.Tag_Rules);
                ViewModel.PropagateBySynonyms = slotConfiguration.PropagateSynonyms;
                ViewModel.PropagateByChildren = slotConfiguration.PropagateChildren;
                // Like the relationship restriction, the propagate-by-relationship flag is true
                // exactly when a relationship type is present.
                ViewModel.PropagateByXbs = slotConfiguration.PropagateByRelationshipType != null;
                ViewModel.XbsRelationshipType = slotConfiguration.PropagateByRelationshipType;
                ViewModel.XbsPropagation_ExcludeHeadTerm = slotConfiguration.ExcludeHeadTermWhenPropagatingByXbs;
                ViewModel.CanFormalizeAsOccurrence = slotConfiguration.CanFormalizeAsOccurrence;
                // Copied for the same reason as the normalization rules, so the stored
                // ExcludedTerms list stays as given.
                ViewModel.ExcludedTerms = new ObservableCollection<Cake.Engine.Term>(slotConfiguration.ExcludedTerms);
            }
        }
        #endregion SlotConfiguration

        #endregion Properties 

        #region Constructors(1) 

        /// <summary>
        /// Only builds the XAML tree. The commands and data are not ready until Init is called.
        /// </summary>
        public SlotAdvancedSetupOptionsWindow()
        {
            InitializeComponent();
        }

        #endregion Constructors 

        #region Methods 

        #region Init
        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataStore"> </param>
        /// <param name="isReadOnly"> </param>
        /// <param name="slotConfiguration"> </param>
        /// <param name="isSlotComposedByOnlyOneSubpatternSlotRestrictionSetup"> </param>
        internal void Init(Cake.DomainReuser.BLL.DataStore dataStore, bool isReadOnly, Cake.DomainReuser.BLL.SlotAdvancedSetup slotConfiguration, bool isSlotComposedByOnlyOneSubpatternSlotRestrictionSetup, bool isSlotComposedBySomeTermsSlotRestrictionSetups, bool isSlotComposedByOnlyOneSyntaxVerbRestrictionSlotRestrictionSetup)
        {
            // The data store must be set before any command runs, because the selection dialogs
            // and the native rule lookup read it.
            this.dataStore = dataStore;
            // Set before loading the setup, so the ViewModel already knows the read-only state
            // when the values are assigned.
            this.IsReadOnly = isReadOnly;
            this.isSlotComposedByOnlyOneSubpatternSlotRestrictionSetup = isSlotComposedByOnlyOneSubpatternSlotRestrictionSetup;
            this.isSlotComposedBySomeTermsSlotRestrictionSetups = isSlotComposedBySomeTermsSlotRestrictionSetups;
            this.isSlotComposedByOnlyOneSyntaxVerbRestrictionSlotRestrictionSetup = isSlotComposedByOnlyOneSyntaxVerbRestrictionSlotRestrictionSetup;
            // Runs the setter, which loads the ViewModel and guarantees a non-null stored setup.
            // TextGeneration dereferences that setup without checking, so it relies on this step.
            this.SlotConfiguration = slotConfiguration;
            // Cancel and select share one handler. The flag chooses between clearing the
            // restriction and opening the semantic picker.
            ViewModel.SelectRelationshipTypeRestrictionCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { SelectRelationshipTypeRestriction(false); });
            ViewModel.CancelRelationshipTypeRestrictionCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { SelectRelationshipTypeRestriction(true); });
            ViewModel.AddNormalizationRuleCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { AddNormalizationRules(false); });
            ViewModel.AddNativeFormNormalizationRuleCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { AddNormalizationRules(true); });
            // The CanExecute delegate enables deletion only while the rule collection has items.
            // The add and delete handlers call RaiseCanExecuteChanged so the button follows
            // changes to the list.
            ViewModel.DeleteNormalizationRuleCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { return AreThereNormalizationRules(); },
                                                                           (obj) => { DeleteNormalizationRules(); });
            ViewModel.NormalizationRulesSearchCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { SearchNormalizationRules(); });
            ViewModel.NormalizationRulesSelectAllCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { SelectAllNormalizationRules(); });
            ViewModel.NormalizationRulesSelectNoneCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { SelectNoneNormalizationRules(); });
            ViewModel.NormalizationRulesInvertSelectionCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { NormalizationRules_InvertSelection(); });
            ViewModel.NormalizationRulesCopyToClipboardCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { CopyToClipboardNormalizationRules(); });
            ViewModel.NormalizationRulesExportToExcelCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { ExportToExcelNormalizationRules(); });
            ViewModel.NormalizationRulesRefreshCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { RefreshNormalizationRules(); });
            ViewModel.SelectXbsRelationshipTypeCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { SelectXbsRelationshipType(false); });
            ViewModel.CancelXbsRelationshipTypeCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { SelectXbsRelationshipType(true); });
            ViewModel.AddExcludedTermCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { AddExcludedTerms(); });
            ViewModel.DeleteExcludedTermCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { return AreThereExcludedTerms(); },
                                                                           (obj) => { DeleteExcludedTerms(); });
            ViewModel.ExcludedTermsSearchCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { SearchExcludedTerms(); });
            ViewModel.ExcludedTermsSelectAllCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { SelectAllExcludedTerms(); });
            ViewModel.ExcludedTermsSelectNoneCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { SelectNoneExcludedTerms(); });
            ViewModel.ExcludedTermsInvertSelectionCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { ExcludedTerms_InvertSelection(); });
            ViewModel.ExcludedTermsCopyToClipboardCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { CopyToClipboardExcludedTerms(); });
            ViewModel.ExcludedTermsExportToExcelCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { ExportToExcelExcludedTerms(); });
            ViewModel.ExcludedTermsRefreshCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { RefreshExcludedTerms(); });
            // CanExecute is false when the slot is made of a single subpattern restriction. The
            // lambda reads the captured Init argument, which shadows the field.
            ViewModel.TextGenerationCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { return (!isSlotComposedByOnlyOneSubpatternSlotRestrictionSetup); },
                                                                           (obj) => { TextGeneration(); });
            ViewModel.AcceptCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { Accept(); });
            ViewModel.CancelCommand =
                     new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) => { Cancel(); });

            // The text-generation button is shown only when Program.R_Plus is true. Otherwise it
            // is collapsed and takes no layout space.
            if (Program.R_Plus)
            {
                this.TextGeneration_Button.Visibility = Visibility.Visible;
            }
            else
            {
                this.TextGeneration_Button.Visibility = Visibility.Collapsed;
            }
        }
        #endregion Init

        /// <summary>
        /// Sets or clears the relationship-type restriction together with its check box flag, so
        /// the two always agree. Cancel and select are the two branches.
        /// </summary>
        private void SelectRelationshipTypeRestriction(bool cancel)
        {
            if (cancel)
            {
                ViewModel.RelationshipTypeRestriction = null;
                ViewModel.IsRelationshipTypeRestriction = false;
            }
            else
            {
                // Opens the semantic picker configured to pick a relation. Its argument list is
                // the same as the one used by SelectXbsRelationshipType.
                KnowledgeManager.PL.Semantics.SemanticSelection.SelectSemanticWindow dialog = new KnowledgeManager.PL.Semantics.SemanticSelection.SelectSemanticWindow();
                dialog.Init(this.dataStore,
                            true,                   //isRelation 
                            false,                  //isSemanticValue 
                            false,                  //isStringValue 
                            true,                   //isNode
                            true,                   //Initialize the window according to the role ...
                            false,                  // ... PropertyFiller, MaterialFiller, ValueMaterial
                            false,                  //propertyFiller 
                            true,                   //IsEditState
                            false,                  //invertidSemanticsDomainAndRangeCenterNode
                            (string)null,
                            true,
                            false,
                            false,
                            (IEnumerable<Cake.Engine.SemanticItem>)null,
                            (Cake.Engine.SemanticItem)null,
                            false);
                // Only an OK result changes anything. Closing the picker in any other way leaves
                // the previous restriction and flag as they were.
                if(dialog.ShowDialog() == true)
                {
                    ViewModel.RelationshipTypeRestriction = dialog.Semantic;
                    ViewModel.IsRelationshipTypeRestriction = dialog.Semantic != null;
                }
            }
            return;
        }

        /// <summary>
        /// CanExecute for the delete-rule command. A null collection counts as empty, so the delete
        /// button is disabled instead of throwing.
        /// </summary>
        private bool AreThereNormalizationRules()
        {
            ObservableCollection<Cake.Engine.Rule> controlDataSource = this.ViewModel.NormalizationRules;
            if (controlDataSource == null)
            {
                return false;
            }

            return controlDataSource.Count() > 0;
        }

        /// <summary>
        /// Get selected normalization rule. If there are some selected items,  
        /// or current item is not null and not selected, get all selected
        /// items, or the current item
        /// </summary>
        /// <returns>"List" with Current Selected Normalization Rules or null, 
        /// if the "control" is empty; do not select items</returns>
        private List<Cake.Engine.Rule> GetSelectedNormalizationRules()
        {
            // Stays null when the grid helper returns null. Callers test with ?.Count, so null and
            // empty are handled the same way.
            List<Cake.Engine.Rule> selectedit = null;

            IEnumerable<Cake.Engine.Rule> itemsSelected
                                          = normalizationRulesGridControl.GetSelectedItemsIncludingCurrenItem<Cake.Engine.Rule>();
            if (itemsSelected != null)
            {
                selectedit = new List<Cake.Engine.Rule>(itemsSelected);
            }

            return selectedit;
        }

        /// <summary>
        /// Moves the grid focus to one rule. Clearing the selection first makes that rule the only
        /// target of a later delete. A null rule leaves the selection untouched.
        /// </summary>
        private void SetSelectedNormalizationRule(Cake.Engine.Rule rule)
        {
            if (rule != null)
            {
                this.normalizationRulesGridControl.UnselectAll();
                this.normalizationRulesGridControl.CurrentItem = rule;
            }
            return;
        }

        /// <summary>
        /// Adds rules to the slot's normalization list, skipping any already present. The argument
        /// chooses between the engine's native rule and a user selection from the rule picker.
        /// </summary>
        private void AddNormalizationRules(bool forceInfinitiveNativeRule)
        {
            try
            {
                bool isOkPressed = false;
                Cake.Engine.Rule selectedSingleStemmingRule = null;
                List<Cake.Engine.Rule> selectedStemmingRules = null;

                // The native-rule path opens no dialog. The engine's rule becomes both the list to
                // add and the item to focus afterwards.
                if (forceInfinitiveNativeRule == true)
                {
                    selectedSingleStemmingRule = this.dataStore.Engine.NativeNormalizationRule;
                    selectedStemmingRules = new List<Cake.Engine.Rule>() { selectedSingleStemmingRule };
                }

                else
                {
                    // The picker allows multiple selection, so StemmingRules holds every chosen
                    // rule and StemmingRule holds the single one that gets focus afterwards.
                    KnowledgeManager.PL.Stemming.Rules.SelectRuleWindow selectRuleWindow = new KnowledgeManager.PL.Stemming.Rules.SelectRuleWindow();
                    selectRuleWindow.Init(this.dataStore,
                                          true,                                      // Running rules
                                          false,                                     // Non-running rules
                                          true,                                      // Enable the selection of multiple terms
                                          false);                                    //IncludedInvalidTermsSelectionMode

                    if (selectRuleWindow.ShowDialog() == true)
                    {
                        selectedStemmingRules = selectRuleWindow.StemmingRules;
                        selectedSingleStemmingRule = selectRuleWindow.StemmingRule;
                    }
                }
                // Null covers a cancelled picker and an empty selection alike. In both cases
                // nothing is added, nothing is focused and the delete command is not refreshed.
                if (selectedStemmingRules?.Count > 0)
                {
                    isOkPressed = true;
                    for (int i = 0; (isOkPressed && (i < selectedStemmingRules.Count)); i++)
                    {
                        // Duplicates are skipped by reference equality or the rule's Equals. For
                        // example, with {A, B} listed and {B, C} chosen, the list becomes {A, B,
                        // C}.
                        if (!ViewModel.NormalizationRules.Contains(selectedStemmingRules[i]))
                        {
                            ViewModel.NormalizationRules.Add(selectedStemmingRules[i]);
                        }
                    }
                }
                else
                {
                    isOkPressed = false;
                }
                if (isOkPressed)
                {
                    // Focuses the rule the picker reported after the list has grown. The delete
                    // command is then refreshed because the list may have gone from empty to
                    // non-empty.
                    this.SetSelectedNormalizationRule(selectedSingleStemmingRule);

                    ((Privara.Windows.MVVM.Commands.DelegateCommand<object>)ViewModel.DeleteNormalizationRuleCommand).RaiseCanExecuteChanged();
                }
            }
            catch (Exception exception)
            {
                // The exception is logged and the user is warned. Rules added before the failure
                // stay in the list.
                Cake.Utilities.LogV15.GetInstance().WriteException(exception);
                MessageBox.Show(Window.GetWindow(this),
                                Cake.DomainReuser.Properties.Resources.CANNOT_INSERT_STEMMING_RULE,
                                Program.AssemblyTitle,
                                MessageBoxButton.OK,
                                MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Confirms with the user and then deletes the selected rules. It reports success or
        /// failure with messages whose wording depends on how many rules were selected.
        /// </summary>
        private void DeleteNormalizationRules()
        {
            bool result = false;
            bool isFatalError = false;
            string successMessage = null;
            // Read before the try block, so the failure branch below can still count the selection
            // after an exception.
            List<Cake.Engine.Rule> selectedNormalizationRules = GetSelectedNormalizationRules();
            String question = null;

            try
            {
                // Despite its name, isFatalError marks cases where no failure message should
                // appear: nothing selected, or the user cancelled. An exception clears it, so a
                // real failure is reported.
                if (selectedNormalizationRules?.Count > 0)
                {
                    // One rule gets a fixed text. For example, three selected rules give both
                    // format strings the count 3.
                    if (selectedNormalizationRules.Count == 1)
                    {
                        question = Cake.DomainReuser.Properties.Resources.DELETE_1_STEMMING_RULE_QUESTION;
                        successMessage = Cake.DomainReuser.Properties.Resources.DELETE_1_STEMMING_RULE_OK;
                    }
                    else
                    {
                        question = String.Format(Cake.DomainReuser.Properties.Resources.DELETE_N_STEMMING_RULES_QUESTION_FORMAT,
                                                 selectedNormalizationRules.Count);
                        successMessage = String.Format(Cake.DomainReuser.Properties.Resources.DELETE_N_STEMMING_RULES_OK_FORMAT,
                                                       selectedNormalizationRules.Count);
                    }
                    if (MessageBox.Show(Window.GetWindow(this),
                                        question,
                                        Program.AssemblyTitle,
                                        MessageBoxButton.OKCancel,
                                        MessageBoxImage.Question) == MessageBoxResult.OK)
                    {
                        // The wait cursor is shown only while removing. The finally block restores
                        // the default cursor even if removal throws.
                        this.Cursor = Cursors.Wait;
                        result = DeleteNormalizationRule(selectedNormalizationRules);
                    }
                    else
                    {
                        // Cancelling is silent. With result still false, the failure branch is
                        // entered, but this flag suppresses its message.
                        isFatalError = true;
                    }
                }
                else
                {
                    isFatalError = true;
                }
            }
            catch (Exception exception)
            {
                // After an exception result is false and isFatalError is false, so the user sees
                // the cannot-delete message for the selected count.
                Cake.Utilities.LogV15.GetInstance().WriteException(exception);
                result = false;
                isFatalError = false;
            }
            finally
            {
                this.Cursor = null;
            }

            // Success needs both a true result and a message. The delete command is refreshed
            // first, because the list may now be empty and the button should be disabled.
            if (result && (!String.IsNullOrEmpty(successMessage)))
            {
                ((Privara.Windows.MVVM.Commands.DelegateCommand<object>)ViewModel.DeleteNormalizationRuleCommand).RaiseCanExecuteChanged();
                MessageBox.Show(Window.GetWindow(this),
                                successMessage,
                                Program.AssemblyTitle,
                                MessageBoxButton.OK,
                                MessageBoxImage.Asterisk);
            }
            else
            {
                // The failure text is chosen by the same singular and plural rule as the question
                // above.
                string cannotDeleteRuleMessage = null;
                if (selectedNormalizationRules?.Count > 0)
                {
                    if (selectedNormalizationRules.Count == 1)
                    {
                        cannotDeleteRuleMessage = Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_1_STEMMING_RULE;
                    }
                    else
                    {
                        cannotDeleteRuleMessage = String.Format(Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_N_STEMMING_RULES_FORMAT,
                                                                selectedNormalizationRules.Count);
                    }
                }
                else
                {
                    // Nothing was selected, so there is nothing to report.
                    isFatalError = true;
                }
                if (!isFatalError && (!String.IsNullOrEmpty(cannotDeleteRuleMessage)))
                {
                    MessageBox.Show(Window.GetWindow(this),
                                    cannotDeleteRuleMessage,
                                    Program.AssemblyTitle,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Exclamation);
                }
            }
        }

        /// <summary>
        /// Removes each given rule from the bound collection. It returns true for any non-empty
        /// list, whether or not each rule was found; only a null or empty list returns false.
        /// </summary>
        private bool DeleteNormalizationRule(List<Cake.Engine.Rule> selectedNormalizationRules)
        {
            bool isOkPressed = false;

            if (selectedNormalizationRules?.Count > 0)
            {
                isOkPressed = true;
                for (int i = 0; (isOkPressed && (i < selectedNormalizationRules.Count)); i++)
                {
                    ViewModel.NormalizationRules.Remove(selectedNormalizationRules[i]);
                }
            }
            return isOkPressed;
        }

        private void SearchNormalizationRules()
        {
            this.normalizationRulesGridControl.ShowSearchPanel();
        }

        private void SelectAllNormalizationRules()
        {
            this.normalizationRulesGridControl.SelectAll();
        }

        /// <summary>
        /// Clears both the selected rows and the current item. Otherwise
        /// GetSelectedNormalizationRules would still return the focused rule.
        /// </summary>
        private void SelectNoneNormalizationRules()
        {
            this.normalizationRulesGridControl.UnselectAll();
            this.normalizationRulesGridControl.CurrentItem = null;
        }

        private void NormalizationRules_InvertSelection()
        {
            this.normalizationRulesGridControl.InvertSelection();
        }

        private void CopyToClipboardNormalizationRules()
        {
            this.normalizationRulesGridControl.CopySelectedItemsToClipboard();
        }

        private void ExportToExcelNormalizationRules()
        {
            this.normalizationRulesGridControl.ExportXLS(new List<DevExpress.Xpf.Grid.GridColumn>() { this.normalizationRuleImageColumn });
        }

        /// <summary>
        /// Assigns the collection to itself, so the ViewModel property setter runs again. No rules
        /// are added or removed here.
        /// </summary>
        private void RefreshNormalizationRules()
        {
            ViewModel.NormalizationRules = ViewModel.NormalizationRules;
        }

        /// <summary>
        /// Sets or clears the relationship type used for propagation, keeping PropagateByXbs equal
        /// to whether a type is set. The getter copies the type into PropagateByRelationshipType.
        /// </summary>
        private void SelectXbsRelationshipType(bool cancel)
        {
            if (cancel)
            {
                // Clearing here makes the next SlotConfiguration read return a null
                // PropagateByRelationshipType.
                ViewModel.XbsRelationshipType = null;
                ViewModel.PropagateByXbs = false;
            }
            else
            {
                KnowledgeManager.PL.Semantics.SemanticSelection.SelectSemanticWindow dialog = new KnowledgeManager.PL.Semantics.SemanticSelection.SelectSemanticWindow();
                dialog.Init(this.dataStore,
                            true,                   //isRelation 
                            false,                  //isSemanticValue 
                            false,                  //isStringValue 
                            true,                   //isNode
                            true,                   //Initialize the window according to the role ...
                            false,                  // ... PropertyFiller, MaterialFiller, ValueMaterial
                            false,                  //propertyFiller 
                            true,                   //IsEditState
                            false,                  //invertidSemanticsDomainAndRangeCenterNode
                            (string)null,
                            true,
                            false,
                            false,
                            (IEnumerable<Cake.Engine.SemanticItem>)null,
                            (Cake.Engine.SemanticItem)null,
                            false);
                // Only an OK result changes the propagation type; any other close keeps the
                // previous value.
                if(dialog.ShowDialog() == true)
                {
                    ViewModel.XbsRelationshipType = dialog.Semantic;
                    ViewModel.PropagateByXbs = dialog.Semantic != null;
                }
            }
            return;
        }

        /// <summary>
        /// CanExecute for the delete-term command, treating a null collection as empty in the same
        /// way as the rule variant.
        /// </summary>
        private bool AreThereExcludedTerms()
        {
            ObservableCollection<Cake.Engine.Term> controlDataSource = this.ViewModel.ExcludedTerms;
            if (controlDataSource == null)
            {
                return false;
            }

            return controlDataSource.Count() > 0;
        }

        /// <summary>
        /// Get selected excluded term. If there are some selected items,  
        /// or current item is not null and not selected, get all selected
        /// items, or the current item
        /// </summary>
        /// <returns>"List" with Current Selected "Excluded" Terms or null, 
        /// if the "control" is empty; do not select items</returns>
        private List<Cake.Engine.Term> GetSelectedExcludedTerms()
        {
            List<Cake.Engine.Term> selectedit = null;

            IEnumerable<Cake.Engine.Term> itemsSelected
                                          = excludedTermsGridControl.GetSelectedItemsIncludingCurrenItem<Cake.Engine.Term>();
            if (itemsSelected != null)
            {
                selectedit = new List<Cake.Engine.Term>(itemsSelected);
            }

            return selectedit;
        }

        /// <summary>
        /// Same focusing rule as for normalization rules: a single current term and no other
        /// selection, and no change for null.
        /// </summary>
        private void SetSelectedExcludedTerm(Cake.Engine.Term term)
        {
            if (term != null)
            {
                this.excludedTermsGridControl.UnselectAll();
                this.excludedTermsGridControl.CurrentItem = term;
            }
            return;
        }

        /// <summary>
        /// Adds terms chosen in the term picker to the excluded list, skipping terms already there.
        /// It then focuses the picker's single term.
        /// </summary>
        private void AddExcludedTerms()
        {
            try
            {
                bool isOkPressed = false;

                // The picker is a Windows Forms dialog with multiple selection enabled. Its
                // remaining arguments are passed as their inline notes label them.
                KnowledgeManager.PL.Terminology.SelectTerm selectTermWindow = new KnowledgeManager.PL.Terminology.SelectTerm();
                selectTermWindow.Init(this.dataStore,
                                      null,                                       //defaultTerm
                                      null,                                       //parentSemanticItem
                                      true,                                       //enableMultipleTermsSelection
                                      false,                                      //excludeFirstTerm
                                      false,                                      //readOnlyTerms
                                      false,                                      //synonymUsesAreNotAllowed
                                      false,                                      //propagationIsNotAllowed
                                      null,                                       //stemmingTerm
                                      false,                                      //enableTermsFilter
                                      false,                                      //applyLockFilter
                                      null,                                       //lockerSemanticItem
                                      false);                                     //includeRemovedItemsFilter
                // The WPF window's native handle is passed as the owner, so the Forms dialog stays
                // modal over this window. Its result is a Forms DialogResult, not a nullable bool.
                if (selectTermWindow.ShowDialog(Cake.Utilities.Win32WindowHandle.GetHandler(Window.GetWindow(this))) == System.Windows.Forms.DialogResult.OK)
                {
                    if (selectTermWindow.Terms != null && selectTermWindow.Terms.Count > 0)
                    {
                        isOkPressed = true;
                        for (int i = 0; (isOkPressed && (i < selectTermWindow.Terms.Count)); i++)
                        {
                            // Duplicates are skipped, so picking a term that is already excluded
                            // leaves the list unchanged.
                            if (!ViewModel.ExcludedTerms.Contains(selectTermWindow.Terms[i]))
                            {
                                ViewModel.ExcludedTerms.Add(selectTermWindow.Terms[i]);
                            }
                        }
                    }
                    else
                    {
                        isOkPressed = false;
                    }
                }
                if (isOkPressed)
                {
                    // Reached only after at least one term came back from an OK result, so a
                    // cancelled picker changes neither the focus nor the delete command state.
                    this.SetSelectedExcludedTerm(selectTermWindow.Term);

                    ((Privara.Windows.MVVM.Commands.DelegateCommand<object>)ViewModel.DeleteExcludedTermCommand).RaiseCanExecuteChanged();
                }
            }
            catch (Exception exception)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(exception);
                MessageBox.Show(Window.GetWindow(this),
                                Cake.DomainReuser.Properties.Resources.CANNOT_SELECT_TERM,
                                Program.AssemblyTitle,
                                MessageBoxButton.OK,
                                MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Mirrors DeleteNormalizationRules for excluded terms, with the same confirmation, cursor,
        /// silent-cancel and message-selection logic. It calls the list overload below, which stops
        /// at the first term it cannot remove.
        /// </summary>
        private void DeleteExcludedTerms()
        {
            bool result = false;
            bool isFatalError = false;
            string successMessage = null;
            // Taken outside the try block so the failure message can still report the count after
            // an exception.
            List<Cake.Engine.Term> selectedExcludedTerms = GetSelectedExcludedTerms();
            String question = null;

            try
            {
                if (selectedExcludedTerms?.Count > 0)
                {
                    if (selectedExcludedTerms.Count == 1)
                    {
                        question = Cake.DomainReuser.Properties.Resources.DELETE_1_TERM_QUESTION;
                        successMessage = Cake.DomainReuser.Properties.Resources.DELETE_1_TERM_OK;
                    }
                    else
                    {
                        question = String.Format(Cake.DomainReuser.Properties.Resources.DELETE_N_TERM_QUESTION_FORMAT,
                                                 selectedExcludedTerms.Count);
                        successMessage = String.Format(Cake.DomainReuser.Properties.Resources.DELETE_N_TERM_OK_FORMAT,
                                                       selectedExcludedTerms.Count);
                    }
                    if (MessageBox.Show(Window.GetWindow(this),
                                        question,
                                        Program.AssemblyTitle,
                                        MessageBoxButton.OKCancel,
                                        MessageBoxImage.Question) == MessageBoxResult.OK)
                    {
                        this.Cursor = Cursors.Wait;
                        result = DeleteExcludedTerms(selectedExcludedTerms);
                    }
                    else
                    {
                        // A cancelled confirmation is silent, because the flag suppresses the
                        // failure message below.
                        isFatalError = true;
                    }
                }
                else
                {
                    isFatalError = true;
                }
            }
            catch (Exception exception)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(exception);
                result = false;
                // Clearing the flag after an exception makes sure the cannot-delete message
                // appears.
                isFatalError = false;
            }
            finally
            {
                this.Cursor = null;
            }

            // After a successful delete the command's CanExecute is re-checked, because the list
            // may now be empty.
            if (result && (!String.IsNullOrEmpty(successMessage)))
            {
                ((Privara.Windows.MVVM.Commands.DelegateCommand<object>)ViewModel.DeleteExcludedTermCommand).RaiseCanExecuteChanged();
                MessageBox.Show(Window.GetWindow(this),
                                successMessage,
                                Program.AssemblyTitle,
                                MessageBoxButton.OK,
                                MessageBoxImage.Asterisk);
            }
            else
            {
                string cannotDeleteRuleMessage = null;
                // The failure message uses singular or plural wording from the selection count,
                // like the rule variant.
                if (selectedExcludedTerms?.Count > 0)
                {
                    if (selectedExcludedTerms.Count == 1)
                    {
                        cannotDeleteRuleMessage = Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_1_TERM;
                    }
                    else
                    {
                        cannotDeleteRuleMessage = String.Format(Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_N_TERM_FORMAT,
                                                                selectedExcludedTerms.Count);
                    }
                }
                else
                {
                    isFatalError = true;
                }
                if (!isFatalError && (!String.IsNullOrEmpty(cannotDeleteRuleMessage)))
                {
                    MessageBox.Show(Window.GetWindow(this),
                                    cannotDeleteRuleMessage,
                                    Program.AssemblyTitle,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Exclamation);
                }
            }
        }

        /// <summary>
        /// Unlike the rule overload, the first term that Remove does not find stops the loop and
        /// makes the result false. For example, with [X, Y] where Y is absent, X is removed, the
        /// loop ends and false is returned, so the user sees the cannot-delete message while X
        /// stays removed.
        /// </summary>
        private bool DeleteExcludedTerms(List<Cake.Engine.Term> selectedExcludedTerms)
        {
            bool isOkPressed = false;

            if (selectedExcludedTerms?.Count > 0)
            {
                isOkPressed = true;
                int i = 0;
                // i advances only after a successful Remove. A failed Remove sets the flag false,
                // which also ends the loop.
                while (isOkPressed && i < selectedExcludedTerms.Count)
                {
                    Cake.Engine.Term term = selectedExcludedTerms[i];
                    isOkPressed = ViewModel.ExcludedTerms.Remove(term);
                    if (isOkPressed)
                    {
                        i++;
                    }
                }
            }
            return isOkPressed;
        }

        private void SearchExcludedTerms()
        {
            this.excludedTermsGridControl.ShowSearchPanel();
        }

        private void SelectAllExcludedTerms()
        {
            this.excludedTermsGridControl.SelectAll();
        }

        /// <summary>
        /// Clears both the selected rows and the current item, so GetSelectedExcludedTerms no
        /// longer returns the focused term.
        /// </summary>
        private void SelectNoneExcludedTerms()
        {
            this.excludedTermsGridControl.UnselectAll();
            this.excludedTermsGridControl.CurrentItem = null;
        }

        private void ExcludedTerms_InvertSelection()
        {
            this.excludedTermsGridControl.InvertSelection();
        }

        private void CopyToClipboardExcludedTerms()
        {
            this.excludedTermsGridControl.CopySelectedItemsToClipboard();
        }

        private void ExportToExcelExcludedTerms()
        {
            this.excludedTermsGridControl.ExportXLS(new List<DevExpress.Xpf.Grid.GridColumn>() { this.excludedTermImageColumn });
        }

        private void RefreshExcludedTerms()
        {
            // Reassigns the same collection to run the ViewModel setter again, without changing
            // its contents.
            ViewModel.ExcludedTerms = ViewModel.ExcludedTerms;
        }

        /// <summary>
        /// Opens the substitutes window for the stored setup. On OK it replaces the stored
        /// Substitutes and PatternSLOTTermSubstitute, which the SlotConfiguration getter later
        /// copies out. It relies on Init having set a non-null stored setup.
        /// </summary>
        private void TextGeneration()
        {
            Cake.DomainReuser.InverseIndexer.PL.AddPatternSlotSubstituteWindow.PL.AddPatternSlotSubstitutesWindow TextGeneration_window = new Cake.DomainReuser.InverseIndexer.PL.AddPatternSlotSubstituteWindow.PL.AddPatternSlotSubstitutesWindow();

            // The data store goes by ref, so the window can replace this window's dataStore field.
            // The setup's term, tag and semantic restrictions are passed alongside the current
            // substitutes.
            bool initSucces = TextGeneration_window.Init(ref this.dataStore, 
                                     this.slotConfiguration.Substitutes,
                                     this.slotConfiguration.PatternSLOTTermSubstitute,
                                     this.slotConfiguration.TermRestriction,
                                     this.slotConfiguration.TermTagRestriction,
                                     this.slotConfiguration.SemanticRestriction, 
                                     Core.Enums.RQSApp.ReuseKnowledgeManager);
            if (initSucces)
            {
                TextGeneration_window.Owner = Window.GetWindow(this);
                TextGeneration_window.ShowDialog();
                // Only a true DialogResult writes back. Closing the window any other way keeps the
                // previous substitutes unchanged.
                if (TextGeneration_window.DialogResult == true)
                {

                    List<Cake.Engine.Substitute> newSubstitutes = new List<Cake.Engine.Substitute>();
                    foreach (Cake.Engine.Substitute sub in TextGeneration_window.ViewModel.CurrentSubstitutesToSave)
                    {
                        // An InternalCode of 0 marks a substitute the engine has not assigned yet.
                        // It is rebuilt by the engine from its OriginalInputCodeRule. Substitutes
                        // with any other code are kept as returned.
                        if (sub.InternalCode == 0)
                        {
                            newSubstitutes.Add(this.dataStore.Engine.SubstituteFromCode(sub.OriginalInputCodeRule));
                        }
                        else 
                        {
                            newSubstitutes.Add(sub);
                        }
                    }
                    // Stored on the field rather than the ViewModel, because the getter reads the
                    // substitutes only from there.
                    this.slotConfiguration.Substitutes = newSubstitutes;

                    // ToList detaches the saved list from the closed window's collection.
                    this.slotConfiguration.PatternSLOTTermSubstitute = TextGeneration_window.ViewModel.ListTermSubstituteVisaulRepresentation.ToList();
                }
            }
            else 
            {
                // An Init failure is logged as a missing data store argument, and the user sees a
                // warning. The stored setup is not changed.
                Cake.Engine.GenericLog.GetInstance().WriteException(new ArgumentNullException("dataStore"));
                MessageBox.Show(Window.GetWindow(this),
                                Cake.DomainReuser.Properties.Resources.ErrorAddPatternSlotSubstitutes,
                                Cake.DomainReuser.Properties.Resources.Warning,
                                MessageBoxButton.OK,
                                MessageBoxImage.Exclamation);
            }
            return;
        }

        /// <summary>
        /// Closes the window with a true result once the bound values are committed. The caller
        /// reads SlotConfiguration afterwards.
        /// </summary>
        public void Accept()
        {
            // Pushes pending edits in the main binding group into the ViewModel, so that the
            // values SlotConfiguration reads after closing include the last edited field.
            this.mainBindingGroup.CommitEdit();
            // In a window opened with ShowDialog, setting DialogResult closes it, and ShowDialog
            // returns true to the caller.
            DialogResult = true;
        }

        /// <summary>
        /// Closes with a false result without committing the binding group. ShowDialog's return
        /// value tells the caller that the user cancelled.
        /// </summary>
        public void Cancel()
        {
            DialogResult = false;
        }

        #endregion Methods 
    }
}
