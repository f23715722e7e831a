/*
 * Shows Pattern objects in a WPF data grid and turns its context-menu clicks into edits,
 * deletions, duplications, flag changes, weight operations and pattern-group membership changes on
 * a shared DataStore. One of the Init overloads (or CM_InitForCM) has to run first: Init stores
 * the DataStore, the mode flags and a PatternsDatagrid_DelegatedActions object that later handlers
 * read, and the setup methods show or hide menu items and columns for the chosen mode (plain,
 * complex, selector, pattern group or CM). Most handlers read the current grid selection, confirm
 * through message boxes, call into MyDataStore and then raise RefreshFiltersView so the host can
 * reload its view. Wizards and other windows are reached only through the two public wizard events
 * or the delegated actions, so what happens on a click depends on what the host attached. The
 * class also implements CM_ICakeElementUserControl, exposing the grid and a CMElement loader for a
 * comparison view.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Cake.Revamp2.Pl;
using Cake.Utilities;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL.WPFGridExtensions.AnimatedSplitter;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using Cursors = System.Windows.Input.Cursors;
using DataGrid = System.Windows.Controls.DataGrid;
using MenuItem = System.Windows.Controls.MenuItem;
using MessageBox = System.Windows.Forms.MessageBox;
using UserControl = System.Windows.Controls.UserControl;

namespace KnowledgeManager.PL.Patterns
{
    /// <summary>
    /// Interaction logic for PatternsDatagrid.xaml
    /// </summary>
    public partial class PatternsDatagrid : UserControl, Cake.Utilities.CM.CM_ICakeElementUserControl
    {
        /// <summary>
        /// Signature of the handler that opens the full pattern wizard; EditSimplePattern always
        /// passes false for both formalization flags, and the returned DialogResult decides whether
        /// RefreshFiltersView is raised afterwards.
        /// </summary>
        public delegate DialogResult ShowWizardForPatternEventHandler(Pattern inferenceRule, bool showFormalizationRelationships, bool showFormalizationProperties);

        /// <summary>
        /// Raised for non-complex patterns when the whole wizard is needed; with no handler
        /// attached the edit yields DialogResult.None, so nothing is refreshed and no message is
        /// shown.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("knowledgeMANANGER")]
        public event ShowWizardForPatternEventHandler OnShowWizardForPatternNeeded;

        /// <summary>
        /// Signature for opening the wizard at one step only; stepNumber comes from the Edit-only
        /// menu handlers or the double-click handler, and controlType is the runtime type of this
        /// control.
        /// </summary>
        public delegate DialogResult ShowWizardForPatternOnlyStepNEventHandler(Pattern inferenceRule, int stepNumber, Type controlType);

        /// <summary>
        /// Raised by EditSimplePatternOnlyStepN; when nothing is attached, single-step editing of
        /// simple patterns returns None and does nothing visible.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("knowledgeMANANGER")]
        public event ShowWizardForPatternOnlyStepNEventHandler OnShowWizardForPatternOnlyStepN;

        #region Events

        /// <summary>
        /// Public delegate field raised after changes that alter what the grid shows (add, edit,
        /// duplicate, flag toggles and the group operations) so the host can rebuild its filtered
        /// view. The plain pattern actions pass this control as sender, the group actions pass
        /// null.
        /// </summary>
        public EventHandler RefreshFiltersView;

        /// <summary>
        /// Raised by the Refresh menu item with null EventArgs; this control reloads nothing
        /// itself, the host has to do it.
        /// </summary>
        public EventHandler RefreshMenuItemClicked;

        #endregion

        #region Privates

        /// <summary>
        /// Host callbacks set by Init for add, complex edit, links, used-by, integrity check, group
        /// inclusion and weight editing. Each use checks this object and the specific delegate for
        /// null first, so a missing action is normally a silent no-op (EditWeight is the exception
        /// and reports it as an edit failure).
        /// </summary>
        private PatternsDatagrid_DelegatedActions _delegatedActions;

        #endregion Privates

        #region Properties

        /// <summary>
        /// The accessor properties below expose XAML-named elements so a host or subclass can show,
        /// hide or repurpose menu items, the grid, the weight column and the splitter without
        /// reaching into the generated fields.
        /// </summary>
        public MenuItem UsedByMenuItemProperty
        {
            get { return UsedByMenuItem; }
        }

        public Separator CommonOptionsSeparatorProperty
        {
            get { return CommonOptionsSeparator; }
        }

        public MenuItem SelectAllRowsProperty
        {
            get { return SelectAllRows; }
        }

        public MenuItem UnselectRowsProperty
        {
            get { return UnselectRows; }
        }

        public MenuItem CopyToClipboardProperty
        {
            get { return CopyToClipboard; }
        }

        /// <summary>
        /// The grid that every selection, refresh, selection-move and clipboard helper in this
        /// control works on.
        /// </summary>
        public DataGrid PatternsWPFDataGridProperty
        {
            get
            {
                return PatternsWPFDataGrid;
            }
        }

        public DataGridTextColumn WeightColumnProperty
        {
            get
            {
                return WeightColumn;
            }
        }

        public AnimatedGridSplitter AnimatedSplitterProperty
        {
            get { return AnimatedSplitter; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Only builds the XAML tree; MyDataStore and the delegated actions stay null until an Init
        /// overload has run, and the actions that read them depend on that.
        /// </summary>
        public PatternsDatagrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Single selected pattern as resolved by the grid extension; edit, duplicate, view-links
        /// and the upper/lower weight switches use it and treat null as nothing selected.
        /// </summary>
        public Pattern SelectedPattern
        {
            get
            {
                return PatternsWPFDataGrid.GetSelectedCakeElementFromDataGrid<Pattern>();
            }
        }

        /// <summary>
        /// All selected rows as patterns; callers check for both null and an empty list before
        /// acting, and the order of the list decides which pattern comes first in the two-row
        /// switches.
        /// </summary>
        public List<Pattern> SelectedPatterns
        {
            get
            {
                return PatternsWPFDataGrid.GetSelectedCakeElementsFromDataGrid<Pattern>();
            }
        }

        /// <summary>
        /// Patterns ticked through the row checkboxes in selector mode, read from the engine's
        /// pattern collection rather than from the grid selection; it dereferences MyDataStore, so
        /// Init must have run.
        /// </summary>
        public HashSet<Pattern> CheckedPatterns
        {
            get
            {
                return MyDataStore.Engine.Patterns.GetSelectedCakeElementsForCheckBox<Pattern>();
            }
        }

        /// <summary>
        /// Sets the control up for showing the members of a pattern group: group weight column on,
        /// unsuitable columns off, group context menu in place, then a non-complex, non-selector
        /// Init. The group itself is not passed in; the group actions read
        /// StringConstants.SelectedPatternGroup at click time, so whatever group is current then is
        /// the one changed.
        /// </summary>
        public bool InitFromPatternsGroups(DataStore dataStore, PatternsDatagrid_DelegatedActions delegatedActions)
        {
            GroupWeightColumn.Visibility = Visibility.Visible;

            // The group menu is built before Init, so Init's own visibility changes (integrity
            // items, summary column, pattern-links item) are applied on top of it rather than
            // replaced by it.
            HideColumnsForPatternGroups();
            ContextMenuForPatternGroups();

            // Fixed arguments: not complex, onlyWizard true, neither only-relationship nor
            // only-metas mode, so a double-click opens the syntax step.
            return this.Init(dataStore, false, true, false, false, false, delegatedActions);
        }

        /// <summary>
        /// Overload without the selector flag; it forwards to the full overload with selector
        /// false, so double-click editing stays active.
        /// </summary>
        public bool Init(DataStore dataStore, bool showingComplexPatterns, bool onlyWizard, bool onlyRelationshipFormalizationsAndOtherInfo, bool onlyMetapropertiesFormalizationsAndOtherInfo, PatternsDatagrid_DelegatedActions delegatedActions)
        {
            return this.Init(dataStore, showingComplexPatterns, onlyWizard, onlyRelationshipFormalizationsAndOtherInfo, onlyMetapropertiesFormalizationsAndOtherInfo, false, delegatedActions);
        }

        #region Readonly global vars

        /// <summary>
        /// Data store every action reads and writes; assigned only in Init, and Init reports
        /// whether it is non-null.
        /// </summary>
        private DataStore MyDataStore;

        /// <summary>
        /// True when the grid shows complex (paragraph) patterns; it picks the complex-edit
        /// delegate instead of the wizard events, lowers the step number of each edit-only menu
        /// item by one, and limits Delete all to patterns whose ParagraphPattern is not None.
        /// </summary>
        private bool MyShowingComplexPatterns;

        /// <summary>
        /// Read only by the double-click handler, where MyOnlyMetas takes precedence over this
        /// flag; with both false a double-click opens the syntax step.
        /// </summary>
        private bool MyOnlyRelationships;

        private bool MyOnlyMetas;

        #endregion Readonly global vars

        /// <summary>
        /// Main initialiser: stores the data store, mode flags, selector flag and delegated
        /// actions, then adjusts menu and column visibility for the mode and the engine flags. The
        /// result is true only when a data store was supplied.
        /// </summary>
        public bool Init(DataStore dataStore, bool showingComplexPatterns, bool onlyWizard, bool onlyRelationshipFormalizationsAndOtherInfo, bool onlyMetapropertiesFormalizationsAndOtherInfo, bool selector, PatternsDatagrid_DelegatedActions delegatedActions)
        {
            MyDataStore = dataStore;
            MyShowingComplexPatterns = showingComplexPatterns;
            MyOnlyRelationships = onlyRelationshipFormalizationsAndOtherInfo;
            MyOnlyMetas = onlyMetapropertiesFormalizationsAndOtherInfo;
            this.selector = selector;

            _delegatedActions = delegatedActions;

            // Complex patterns hide the integrity-check item with its separator and the
            // ignore-negative column; nothing re-shows them here when a later Init passes false.
            if (showingComplexPatterns)
            {
                CheckIntegrityMenuItem.Visibility = System.Windows.Visibility.Collapsed;
                CheckIntegritySeparator.Visibility = System.Windows.Visibility.Collapsed;

                IgnoreNegativeRSHPsColumn.Visibility = System.Windows.Visibility.Collapsed;
            }

            // Selector mode keeps only the checkbox, selection, copy and refresh items and shows
            // the checkbox column; the selector field stored above also makes double-click do
            // nothing.
            if (selector)
            {
                ContextMenuForSelector();
                CheckBox.Visibility = Visibility.Visible;
            }

            // Collapsed whenever CAKEEngine.IsTorvario is false; group and CM modes also collapse
            // it through HideColumnsForPatternGroups regardless of the flag.
            if (!CAKEEngine.IsTorvario)
            {
                SummaryOrderColumn.Visibility = System.Windows.Visibility.Collapsed;
            }

            // Set both ways, so calling Init again follows the current CAKEEngine.IsR_Plus value;
            // in selector mode this runs after the collapse-all, so the item can reappear there
            // when the flag is true.
            if (CAKEEngine.IsR_Plus)
            {
                this.ViewPatternLinksMenuItem.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.ViewPatternLinksMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            }

            return MyDataStore != null;
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Recomputes enabled and checked state of the menu items every time the menu opens, so
        /// they follow the current selection. Opening-type actions need a non-empty grid plus the
        /// library open check; actions that change patterns also need the library change check.
        /// </summary>
        private void PatternsDatagrid_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            //can user change selected patterns
            bool CAN_CHANGE_IR = PatternsWPFDataGrid.CanOpenSelectedElements_TakingIntoAccountLibrary();
            bool CAN_CHANGE_SELECTED_IRS = PatternsWPFDataGrid.CanChangeSelectedElements_TakingIntoAccountLibrary();

            // Plain & evaluates both sides. Example: 5 rows, open allowed, change denied gives
            // Edit enabled while delete, duplicate, weight and flag items end up disabled; an
            // empty grid disables all of them.
            bool enabled = (PatternsWPFDataGrid.Items != null && PatternsWPFDataGrid.Items.Count > 0) & CAN_CHANGE_IR;

            EditPatternMenuItem.IsEnabled = enabled;

            // From here on enabled also requires the change check, so read-only library patterns
            // can still be opened but not modified.
            enabled &= CAN_CHANGE_SELECTED_IRS;

            EditPatternWeight.IsEnabled = enabled;
            DeletePatternsMenuItem.IsEnabled = enabled;
            ExcludePatternsInGroup.IsEnabled = enabled;
            DeleteALLPatternsMenuItem2.IsEnabled = enabled;
            DuplicatePatternsMenuItem.IsEnabled = enabled;
            UsedByMenuItem.IsEnabled = enabled;

            CheckIntegrityMenuItem.IsEnabled = enabled;
            // Outside the Torvario product, the summary item and its separator are hidden every
            // time the menu opens.
            if (CAKEEngine.IsTorvario)
            {
                SummaryMenuItem.IsEnabled = enabled;
            }
            else
            {
                SummarySeparator.Visibility = System.Windows.Visibility.Collapsed;
                SummaryMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            }

            // Selection is read once here and reused for the two-row switch check and for the
            // all-true checkmarks below.
            List<Pattern> patterns = this.SelectedPatterns;
            Weightsx10MenuItem.IsEnabled = enabled;
            RecalculateAllWeightsMenuItem.IsEnabled = enabled;

            GroupWeightsx10MenuItem.IsEnabled = enabled;
            RecalculateAllGroupWeightsMenuItem.IsEnabled = enabled;

            // Upper/lower switches need exactly one selected row with a neighbour on that side.
            // GetUpperPattern and GetLowerPattern find it by briefly moving the grid's
            // SelectedIndex, so opening the menu can raise SelectionChanged and with it
            // CM_CakeElementChanged. Example: index 0 of 3 rows disables upper and enables lower.
            SwitchUpperWeightMenuItem.IsEnabled = enabled && GetUpperPattern() != null;
            SwitchLowerWeightMenuItem.IsEnabled = enabled && GetLowerPattern() != null;

            // Group switch items copy the global ones because they use the same neighbour rules
            // and differ only in which weight is swapped.
            SwitchUpperGroupWeightMenuItem.IsEnabled = SwitchUpperWeightMenuItem.IsEnabled;
            SwitchLowerGroupWeightMenuItem.IsEnabled = SwitchLowerWeightMenuItem.IsEnabled;

            // Swapping two arbitrary patterns needs exactly two selected rows; one or three
            // selected rows disable it.
            SwitchWeightsMenuItem.IsEnabled = enabled && (patterns != null && patterns.Count == 2);
            SwitchGroupWeightsMenuItem.IsEnabled = SwitchWeightsMenuItem.IsEnabled;

            // Flag toggles and example recalculation additionally need at least one selected
            // pattern.
            bool hasPatterns = enabled && patterns != null && patterns.Count > 0;
            IndexableMenuItem.IsEnabled = hasPatterns;
            RevisedMenuItem.IsEnabled = hasPatterns;
            EnabledMenuItem.IsEnabled = hasPatterns;
            FlagMenuItem.IsEnabled = hasPatterns;
            IgnoreNegativeRSHPsMenuItem.IsEnabled = hasPatterns;

            RecalculateExamplesMenuItem.IsEnabled = hasPatterns;


            // A toggle shows checked only if every selected pattern already has that flag, so
            // mixed selections show it unchecked; the toggle handlers later copy the item's
            // IsChecked value onto every selected pattern.
            if (hasPatterns)
            {
                bool allIndexable = patterns.All(ir => ir.Indexable);
                bool allRevised = patterns.All(ir => ir.Revised);
                bool allEnabled = patterns.All(ir => ir.Enabled);
                bool allFlag = patterns.All(ir => ir.Flag);
                bool allNeg = patterns.All(ir => ir.DoNotFormalizeRSHPsIfNegative);

                IndexableMenuItem.IsChecked = allIndexable;
                RevisedMenuItem.IsChecked = allRevised;
                EnabledMenuItem.IsChecked = allEnabled;
                FlagMenuItem.IsChecked = allFlag;
                IgnoreNegativeRSHPsMenuItem.IsChecked = allNeg;
            }
        }

        private void SelectAllRows_Click(object sender, RoutedEventArgs e)
        {
            PatternsWPFDataGrid.SelectedAllRows();
        }

        private void UnselectRows_Click(object sender, RoutedEventArgs e)
        {
            PatternsWPFDataGrid.UnSelectedRows();
        }

        private void CopyToClipboard_Click(object sender, RoutedEventArgs e)
        {
            PatternsWPFDataGrid.CopyContentToClipboard();
        }

        /// <summary>
        /// Only notifies the host; with no subscriber the click has no effect.
        /// </summary>
        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            if (RefreshMenuItemClicked != null)
            {
                RefreshMenuItemClicked.Invoke(this, null);
            }
        }

        /// <summary>
        /// Forwards each grid selection change to CM listeners with null EventArgs, including the
        /// temporary index moves made by GetUpperPattern and GetLowerPattern.
        /// </summary>
        private void PatternsWPFDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CM_CakeElementChanged != null)
            {
                CM_CakeElementChanged.Invoke(this, null);
            }
        }

        #region add and edit and view link patterns

        #region Add pattern

        private void AddPatternMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.AddInferenceRule();
        }

        /// <summary>
        /// Virtual so a subclass can replace how a pattern is added. The host's AddPatternDelegate
        /// runs whatever dialog it uses; only a non-null result with DialogResult.OK raises
        /// RefreshFiltersView, and the grid is updated with the new pattern only when one was
        /// returned. Any exception is logged and reported with the cannot-add message.
        /// </summary>
        protected virtual void AddInferenceRule()
        {
            try
            {
                // Without delegated actions or an add delegate the menu item does nothing and
                // shows no message.
                if (_delegatedActions != null)
                {
                    if (_delegatedActions.AddPatternDelegate != null)
                    {
                        // The delegate receives the complex flag so the host can open the right
                        // kind of creation dialog for this grid.
                        DelegateResult delegateResult = _delegatedActions.AddPatternDelegate(MyDataStore, MyShowingComplexPatterns);
                        if (delegateResult != null)
                        {
                            System.Windows.Forms.DialogResult dialogResult = delegateResult.DialogResult;

                            if (dialogResult == System.Windows.Forms.DialogResult.OK)
                            {
                                if (RefreshFiltersView != null)
                                {
                                    RefreshFiltersView(this, EventArgs.Empty);
                                }

                                // The filters refresh runs before the grid collection is updated
                                // with the new element, formatted with the patterns resource.
                                if (delegateResult.Pattern != null)
                                {
                                    PatternsWPFDataGrid.RefreshCollectionAfterAddElement<Pattern>(MyDataStore, MyDataStore.Engine.Patterns.ObservableCollection, delegateResult.Pattern, KnowledgeManager.PL.Properties.DatagridResources.PATTERNS_FORMAT);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logging comes before the message box, so the exception is recorded even if the
                // user leaves the box open.
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(KnowledgeManager.PL.Properties.InferenceRuleResources.GetCannotAddInferenceRule(),
                    WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion Add pattern

        #region Edit pattern

        private void EditStepByStepMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.EditPatterns();
        }

        /// <summary>
        /// Each edit-only item maps to a wizard step whose number is one lower for complex
        /// patterns: syntax 1/2, RSHP map 2/3, METAS 3/4, administrative info 4/5 (complex/simple).
        /// </summary>
        private void EditOnlySyntaxMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (MyShowingComplexPatterns)
            {
                this.EditPatterns(1);
            }
            else
            {
                this.EditPatterns(2);
            }
        }

        private void EditOnlyRSHPMapMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (MyShowingComplexPatterns)
            {
                this.EditPatterns(2);
            }
            else
            {
                this.EditPatterns(3);
            }
        }

        private void EditOnlyMETASMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (MyShowingComplexPatterns)
            {
                this.EditPatterns(3);
            }
            else
            {
                this.EditPatterns(4);
            }
        }

        private void EditOnlyAdministrativeInfoMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (MyShowingComplexPatterns)
            {
                this.EditPatterns(4);
            }
            else
            {
                this.EditPatterns(5);
            }
        }

        /// <summary>
        /// Full wizard edit of the selected pattern; public so the host can trigger it, and it goes
        /// through the same overload that duplication uses, with isDuplicate false.
        /// </summary>
        public void EditPatterns()
        {
            this.EditPatterns(this.SelectedPattern, false);
        }

        /// <summary>
        /// Step-only edit of the selected pattern. The wait cursor is set only on the simple path,
        /// the finally block clears it on every path, and only an OK result raises
        /// RefreshFiltersView.
        /// </summary>
        void EditPatterns(int stepNumber)
        {
            DialogResult dialogResult = DialogResult.None;
            try
            {
                // With nothing selected the simple path returns None without raising an event,
                // while the complex path still hands null to the host delegate.
                Pattern currentInferenceRule = this.SelectedPattern;
                if (!this.MyShowingComplexPatterns)
                {
                    // Set before the wizard event is raised, so the cursor stays as a wait cursor
                    // until the handler returns and finally runs.
                    Mouse.OverrideCursor = Cursors.Wait;

                    dialogResult = EditSimplePattern(currentInferenceRule, false, stepNumber);
                }
                else
                {
                    dialogResult = EditComplexPattern(currentInferenceRule, false, stepNumber);
                }

                if (dialogResult == DialogResult.OK)
                {
                    if (RefreshFiltersView != null)
                    {
                        RefreshFiltersView(this, EventArgs.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                // Cleared before the message box so the box is not shown under a wait cursor;
                // finally clears it again.
                Mouse.OverrideCursor = null;
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(KnowledgeManager.PL.Properties.InferenceRuleResources.GetCannotEditInferenceRuleMessage(),
                    WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Full edit of a given pattern, used by the selected-row edit and after a shallow
        /// duplication. Cursor, refresh and error handling match the step overload, and passing a
        /// null step means the whole wizard.
        /// </summary>
        void EditPatterns(Pattern inferenceRule, bool isDuplicate)
        {
            DialogResult dialogResult = DialogResult.None;
            try
            {
                if (!MyShowingComplexPatterns)
                {
                    Mouse.OverrideCursor = Cursors.Wait;

                    dialogResult = EditSimplePattern(inferenceRule, isDuplicate, null);
                }
                else
                {
                    dialogResult = EditComplexPattern(inferenceRule, isDuplicate, null);
                }

                if (dialogResult == DialogResult.OK)
                {
                    if (RefreshFiltersView != null)
                    {
                        RefreshFiltersView(this, EventArgs.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(KnowledgeManager.PL.Properties.InferenceRuleResources.GetCannotEditInferenceRuleMessage(),
                    WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Dispatches on stepNumber: null raises the full-wizard event, a value raises the
        /// single-step event. A null pattern returns None without raising either.
        /// </summary>
        private DialogResult EditSimplePattern(Pattern inferenceRule, bool isDuplicate, int? stepNumber)
        {
            DialogResult dialogResult = DialogResult.None;

            if (inferenceRule != null)
            {
                if (stepNumber == null)
                {
                    dialogResult = EditSimplePattern(inferenceRule, isDuplicate);
                }
                else
                {
                    dialogResult = EditSimplePatternOnlyStepN(inferenceRule, stepNumber.Value);
                }
            }

            return dialogResult;
        }

        /// <summary>
        /// Raises OnShowWizardForPatternNeeded only when the pattern may be opened given its
        /// library; otherwise None, which makes the caller skip the refresh.
        /// </summary>
        private DialogResult EditSimplePattern(Pattern pattern, bool isDuplicate)
        {
            DialogResult dialogResult = DialogResult.None;
            if (pattern != null && pattern.CanOpenElement_TakingIntoAccountLibrary())
            {
                if (OnShowWizardForPatternNeeded != null)
                {
                    dialogResult = OnShowWizardForPatternNeeded(pattern, false, false);
                }
            }

            return dialogResult;
        }

        /// <summary>
        /// Same library check as the full edit; passes GetType() of this control, which for a
        /// subclass is the subclass type.
        /// </summary>
        private DialogResult EditSimplePatternOnlyStepN(Pattern pattern, int stepNumber)
        {
            DialogResult dialogResult = DialogResult.None;
            if (pattern != null && pattern.CanOpenElement_TakingIntoAccountLibrary())
            {
                if (OnShowWizardForPatternOnlyStepN != null)
                {
                    dialogResult = OnShowWizardForPatternOnlyStepN(pattern, stepNumber, this.GetType());
                }
            }

            return dialogResult;
        }

        /// <summary>
        /// Complex patterns are edited entirely through the host's EditComplexPatternDelegate,
        /// which gets the data store, the pattern and the optional step; without it the result is
        /// None.
        /// </summary>
        private DialogResult EditComplexPattern(Pattern inferenceRule, bool isDuplicate, int? stepNumber)
        {
            DialogResult dialogResult = DialogResult.None;
            if (_delegatedActions != null && _delegatedActions.EditComplexPatternDelegate != null)
            {
                dialogResult = _delegatedActions.EditComplexPatternDelegate(MyDataStore, inferenceRule, stepNumber);
            }
            return dialogResult;
        }

        /// <summary>
        /// Passes the selected pattern, which may be null, to the host's link viewer; no refresh
        /// follows.
        /// </summary>
        private void ViewPatternLinksMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (_delegatedActions != null && _delegatedActions.ViewPatternLinksDelegate != null)
            {
                _delegatedActions.ViewPatternLinksDelegate(MyDataStore, this.SelectedPattern);
            }
        }
        #endregion Edit pattern

        #endregion add and edit and view link patterns

        #region Delete pattern

        private void DeletePatternsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.DeletePatterns();
        }

        /// <summary>
        /// Virtual delete of the selected rows. Two flags steer the closing message:
        /// operationFinished marks a cancel or empty selection (no message), otherwise
        /// operationSuccessfullyFinished picks the success text or the related-entities error
        /// window. Returns whether the store reported success.
        /// </summary>
        protected virtual bool DeletePatterns()
        {
            bool operationSuccessfullyFinished = false;
            bool operationFinished = false;
            string successMessage = null;
            int numOfErrors = 0;
            HashSet<Pattern> errorInferenceRules = null;
            Dictionary<Pattern, List<Pattern>> otherInferenceRulesCausingThatTheErrorInferenceRulesCannotBeDeleted = null;
            Dictionary<Pattern, String> otherRelatedMetricPerTypes = null;

            List<Pattern> selectedInferenceRules = this.SelectedPatterns;
            try
            {
                if (selectedInferenceRules != null && selectedInferenceRules.Count > 0)
                {
                    string deleteRelationsQuestion = null;

                    // Fills successMessage and deleteRelationsQuestion by ref from the selection
                    // count; the success text is shown only if the store succeeds.
                    KnowledgeManager.PL.Properties.InferenceRuleResources.GetDeleteInferenceRulesQuestionMessage(selectedInferenceRules.Count, ref successMessage, ref deleteRelationsQuestion);
                    if (System.Windows.Forms.MessageBox.Show(deleteRelationsQuestion, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        string deletingMessage = KnowledgeManager.PL.Properties.InferenceRuleResources.GetDeletingInferenceRulesMessage();

                        Mouse.OverrideCursor = Cursors.Wait;

                        // Goes through the virtual DeleteInferenceRules, so a subclass can change
                        // the deletion while keeping these dialogs and messages.
                        operationSuccessfullyFinished = this.DeleteInferenceRules(selectedInferenceRules, out numOfErrors, out errorInferenceRules, out otherInferenceRulesCausingThatTheErrorInferenceRulesCannotBeDeleted, out otherRelatedMetricPerTypes);
                    }
                    else
                    {
                        // Cancel counts as finished, so no success or error message follows.
                        operationFinished = true;
                    }
                }
                else
                {
                    operationFinished = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                operationSuccessfullyFinished = false;
                operationFinished = false;
            }
            finally
            {
                // Clears the wait cursor before any result dialog, whether the delete succeeded,
                // failed or threw.
                Mouse.OverrideCursor = null;
            }

            // Example: 3 rows selected, OK pressed and a false result: the error window text is
            // built from the count 3, the error count, the failing patterns, the patterns blocking
            // them and the related metric types returned by the store.
            if (!operationFinished)
            {
                // A success with an empty success text falls into the error branch below.
                if (operationSuccessfullyFinished && !String.IsNullOrEmpty(successMessage))
                {
                    MessageBox.Show(successMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    string message = null;
                    if (selectedInferenceRules != null && selectedInferenceRules.Count > 0)
                    {
                        message = Properties.InferenceRuleResources.GetCannotDeleteInferenceRuleDueToRelatedEntitiesReason(selectedInferenceRules.Count, numOfErrors, errorInferenceRules, otherInferenceRulesCausingThatTheErrorInferenceRulesCannotBeDeleted, otherRelatedMetricPerTypes);
                    }
                    else
                    {
                        operationFinished = true;
                    }

                    if (!operationFinished && !String.IsNullOrWhiteSpace(message))
                    {
                        DeleteErrorsWPF.DeleteErrors.ShowErrors(message, KnowledgeManager.PL.Properties.Resources.FOUND_ERRORS_TITLE, Window.GetWindow(this), false);
                    }
                }
            }

            return operationSuccessfullyFinished;
        }

        /// <summary>
        /// A null or empty list returns false without touching the store; all outputs start at zero
        /// or null so the caller always gets defined values. The int output is whatever the store
        /// writes into its ref count argument.
        /// </summary>
        protected virtual bool DeleteInferenceRules(List<Pattern> selectedInferenceRules,
            out int successfullyDeletedPatterns, out HashSet<Pattern> errorInferenceRules,
            out Dictionary<Pattern, List<Pattern>> otherInferenceRulesCausingThatTheErrorInferenceRulesCannotBeDeleted,
            out Dictionary<Pattern, String> otherRelatedMetricPerTypes)
        {
            bool operationSuccessfullyFinished = false;
            successfullyDeletedPatterns = 0;
            errorInferenceRules = null;
            otherInferenceRulesCausingThatTheErrorInferenceRulesCannotBeDeleted = null;
            otherRelatedMetricPerTypes = null;
            if (selectedInferenceRules != null && selectedInferenceRules.Count > 0)
            {
                operationSuccessfullyFinished = MyDataStore.Patterns.DeletePatterns(selectedInferenceRules, ref successfullyDeletedPatterns, ref errorInferenceRules, ref otherInferenceRulesCausingThatTheErrorInferenceRulesCannotBeDeleted, ref otherRelatedMetricPerTypes);
            }

            return operationSuccessfullyFinished;
        }

        private void DeleteALLPatternsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.DeleteAllInferencRules();
        }

        /// <summary>
        /// Deletes every pattern of this grid's kind: complex mode takes those with a
        /// ParagraphPattern other than None, simple mode those with None. It asks twice, a Yes/No
        /// warning with the count and then the general delete warning, before calling the store.
        /// </summary>
        private bool DeleteAllInferencRules()
        {
            bool operationSuccessfullyFinished = false;
            bool operationFinished = false;
            string successMessage = null;
            int numOfErrors = 0;
            HashSet<Pattern> errorInferenceRules = null;
            Dictionary<Pattern, List<Pattern>> otherInferenceRulesCausingThatTheErrorInferenceRulesCannotBeDeleted = null;
            Dictionary<Pattern, String> otherRelatedMetricPerTypes = null;

            int numInferenceRules = MyDataStore.Engine.Patterns.Values.Count;

            // Lazy query over the engine's values; it is counted for the prompt and then
            // materialised with ToList for the delete, so the list passed to the store is built at
            // delete time.
            IEnumerable<Pattern> inferenceRulesToDelete = null;
            if (MyShowingComplexPatterns)
            {
                inferenceRulesToDelete = MyDataStore.Engine.Patterns.Values.Where(p => p.ParagraphPattern != ParagraphPatternKind.None);
            }
            else
            {
                inferenceRulesToDelete = MyDataStore.Engine.Patterns.Values.Where(p => p.ParagraphPattern == ParagraphPatternKind.None);
            }

            // Example: 10 patterns of which 4 are complex gives 4 in complex mode and 6 in simple
            // mode; 0 skips every prompt and ends without a message.
            numInferenceRules = inferenceRulesToDelete.Count();

            try
            {
                if (numInferenceRules > 0)
                {
                    string deleteRelationsQuestion = null;

                    KnowledgeManager.PL.Properties.InferenceRuleResources.GetDeleteInferenceRulesQuestionMessage(numInferenceRules, ref successMessage, ref deleteRelationsQuestion);
                    // Either No answer sets operationFinished, so nothing is deleted and nothing
                    // is reported.
                    if (System.Windows.Forms.MessageBox.Show(deleteRelationsQuestion, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        if (System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.WARNING_DELETE_MESSAGE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            string deletingMessage = KnowledgeManager.PL.Properties.InferenceRuleResources.GetDeletingInferenceRulesMessage();

                            Mouse.OverrideCursor = Cursors.Wait;

                            operationSuccessfullyFinished = MyDataStore.Patterns.DeletePatterns(inferenceRulesToDelete.ToList(), ref numOfErrors, ref errorInferenceRules, ref otherInferenceRulesCausingThatTheErrorInferenceRulesCannotBeDeleted, ref otherRelatedMetricPerTypes);
                        }
                        else
                        {
                            operationFinished = true;
                        }
                    }
                    else
                    {
                        operationFinished = true;
                    }
                }
                else
                {
                    operationFinished = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                operationSuccessfullyFinished = false;
                operationFinished = false;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            // Unlike DeletePatterns, the error window here appears only when the store returned
            // error patterns and a non-empty map of blocking patterns; any other failure, a cancel
            // or an exception ends without a message.
            if (operationSuccessfullyFinished && !String.IsNullOrEmpty(successMessage))
            {
                MessageBox.Show(successMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                string message = null;
                // The count shown is the number of patterns of this kind, not of the whole engine.
                if (numInferenceRules > 0 && errorInferenceRules != null && otherInferenceRulesCausingThatTheErrorInferenceRulesCannotBeDeleted != null && otherInferenceRulesCausingThatTheErrorInferenceRulesCannotBeDeleted.Count > 0)
                {
                    message = KnowledgeManager.PL.Properties.InferenceRuleResources.GetCannotDeleteInferenceRuleDueToRelatedEntitiesReason(numInferenceRules, numOfErrors, errorInferenceRules, otherInferenceRulesCausingThatTheErrorInferenceRulesCannotBeDeleted, otherRelatedMetricPerTypes);

                }
                else
                {
                    operationFinished = true;
                }
                if (!operationFinished && !String.IsNullOrEmpty(message))
                {
                    DeleteErrorsWPF.DeleteErrors.ShowErrors(message, KnowledgeManager.PL.Properties.Resources.FOUND_ERRORS_TITLE, Window.GetWindow(this), false);
                }
            }

            return operationSuccessfullyFinished;
        }

        #endregion Delete pattern

        #region Duplicate pattern

        private void DuplicatePatternsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.DuplicatePattern();
        }

        /// <summary>
        /// Duplicates the single selected pattern after a Yes/No question whose wording depends on
        /// Settings.Default.Mode. The store reports through canDeepDuplicate whether the copy is
        /// complete; after the cursor is reset the grid is updated with the new pattern.
        /// </summary>
        void DuplicatePattern()
        {
            bool operationSuccessfullyFinished = false;
            bool operationFinished = false;
            bool canDeepDuplicate = false;
            Pattern outDuplicatedPattern = null;
            Pattern selectedInferenceRule = null;

            try
            {
                selectedInferenceRule = this.SelectedPattern;

                if (selectedInferenceRule != null)
                {
                    string duplicateRelationQuestionMessage;
                    // Only the question text changes with the mode; the duplication call below is
                    // the same in both.
                    if (KnowledgeManager.PL.Properties.Settings.Default.Mode == KnowledgeManager.PL.Properties.ApplicationMode.Simple)
                    {
                        duplicateRelationQuestionMessage = KnowledgeManager.PL.Properties.Resources.DUPLICATE_INFERENCE_RULE_QUESTION;
                    }
                    else
                    {
                        duplicateRelationQuestionMessage = KnowledgeManager.PL.Properties.Resources.DUPLICATE_PATTERN_QUESTION;
                    }

                    if (MessageBox.Show(duplicateRelationQuestionMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        // outDuplicatedPattern receives the copy, which is later added to the
                        // grid; canDeepDuplicate is set by the store and checked after the grid
                        // update.
                        operationSuccessfullyFinished = MyDataStore.Patterns.DuplicatePattern(selectedInferenceRule, ref outDuplicatedPattern, true, ref canDeepDuplicate);

                        // The filters refresh runs inside the try, before the grid collection
                        // update below.
                        if (operationSuccessfullyFinished)
                        {
                            if (RefreshFiltersView != null)
                            {
                                RefreshFiltersView(this, EventArgs.Empty);
                            }
                        }
                    }
                    else
                    {
                        operationFinished = true;
                    }
                }
                else
                {
                    operationFinished = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                operationSuccessfullyFinished = false;
                operationFinished = false;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            // Cancel and no selection set operationFinished, so only a failed or throwing attempt
            // shows the cannot-duplicate warning.
            if (operationSuccessfullyFinished)
            {
                PatternsWPFDataGrid.RefreshCollectionAfterAddElement<Pattern>(MyDataStore, MyDataStore.Engine.Patterns.ObservableCollection, outDuplicatedPattern, KnowledgeManager.PL.Properties.DatagridResources.PATTERNS_FORMAT);

                //if we cannot duplicate the inference rule entirety it means that we have the rshps subpatterns irs and we need to edit the patterns to change the rshps...
                if (!canDeepDuplicate)
                {
                    MessageBox.Show(KnowledgeManager.PL.Properties.Resources.DUPLICATE_INFERENCE_RULE_OK_NEEDS_MORE_FINE_TUNING, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Opens the full wizard on the copy with isDuplicate true so the user can
                    // adjust it; the copy already exists, and the wizard's result does not remove
                    // it.
                    EditPatterns(outDuplicatedPattern, true);
                }
            }
            else if (!operationFinished)
            {
                MessageBox.Show(KnowledgeManager.PL.Properties.Resources.CANNOT_DUPLICATE_INFERENCE_RULE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion Duplicate pattern

        private void UsedByMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ShowUsedByPatterns();
        }

        /// <summary>
        /// Calls the host's used-by viewer once per selected pattern, so three selected rows give
        /// three calls in selection order.
        /// </summary>
        void ShowUsedByPatterns()
        {
            if (_delegatedActions != null && _delegatedActions.ShowUsedByPatternsDelegate != null)
            {
                List<Pattern> patterns = this.SelectedPatterns;
                if (patterns != null && patterns.Count > 0)
                {
                    foreach (Pattern selectedPattern in patterns)
                    {
                        _delegatedActions.ShowUsedByPatternsDelegate(MyDataStore, selectedPattern);
                    }
                }
            }
        }

        /// <summary>
        /// Each toggle handler passes the option code listed on the method below (0 indexable up to
        /// 4 ignore-negative); codes and switch cases have to stay in step.
        /// </summary>
        private void IndexableMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.ChangeIndexableOrEnabledOrRevisedOrFlagInPatternSelected(0);
        }

        private void EnabledMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.ChangeIndexableOrEnabledOrRevisedOrFlagInPatternSelected(1);
        }

        private void RevisedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.ChangeIndexableOrEnabledOrRevisedOrFlagInPatternSelected(2);
        }

        private void FlagMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.ChangeIndexableOrEnabledOrRevisedOrFlagInPatternSelected(3);
        }

        private void IgnoreNegativeRSHPsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.ChangeIndexableOrEnabledOrRevisedOrFlagInPatternSelected(4);
        }

        /// <summary>
        /// Changes Indexable to true or false depending on the indexable menu item checked and change enabled to true or false depending on the enable menu item checked to every pattern selected
        /// </summary>
        /// <param name="option">0 for indexable, 1 for enabled, 2 for revised, 3 flag, 4 ignore negative rshps</param>
        private void ChangeIndexableOrEnabledOrRevisedOrFlagInPatternSelected(int option)
        {
            // Copies the clicked item's IsChecked onto every selected pattern; the menu-opening
            // handler had set IsChecked to true only when all selected patterns already had the
            // flag. An unknown option changes nothing but still raises the refresh.
            List<Pattern> selectedPatterns = this.SelectedPatterns;
            if (selectedPatterns != null && selectedPatterns.Count > 0)
            {
                foreach (Pattern selectedPattern in selectedPatterns)
                {
                    switch (option)
                    {
                        case 0:
                            selectedPattern.Indexable = IndexableMenuItem.IsChecked;
                            break;
                        case 1:
                            selectedPattern.Enabled = EnabledMenuItem.IsChecked;
                            break;
                        case 2:
                            selectedPattern.Revised = RevisedMenuItem.IsChecked;
                            break;
                        case 3:
                            selectedPattern.Flag = FlagMenuItem.IsChecked;
                            break;
                        case 4:
                            selectedPattern.DoNotFormalizeRSHPsIfNegative = IgnoreNegativeRSHPsMenuItem.IsChecked;
                            break;
                        default:
                            break;
                    }
                }

                if (RefreshFiltersView != null)
                {
                    RefreshFiltersView(this, EventArgs.Empty);
                }
            }
        }

        private void SummaryMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.SummaryPattern();
        }

        /// <summary>
        /// Edits summary settings for all selected patterns at once. The form is seeded with the
        /// selected pattern that has Summary set and the highest Summary_Order, or with null when
        /// none has Summary set.
        /// </summary>
        private void SummaryPattern()
        {
            List<Pattern> patterns = this.SelectedPatterns;

            if (patterns != null && patterns.Count > 0)
            {
                // first search the pattern with the highest order
                Pattern firstIncludedInSummary = null;
                // Ties keep the earlier pattern because only a strictly greater order replaces it;
                // e.g. summary orders 2, 5, 5 pick the first pattern with 5.
                foreach (Pattern selected in patterns)
                {
                    if (firstIncludedInSummary == null)
                    {
                        if (selected.Summary)
                        {
                            firstIncludedInSummary = selected;
                        }
                    }
                    else
                    {
                        if (selected.Summary && selected.Summary_Order > firstIncludedInSummary.Summary_Order)
                        {
                            firstIncludedInSummary = selected;
                        }
                    }
                }

                //then show the edit form
                Wizard.Summaries.EditSummaryPattern editSummaryPattern = new Wizard.Summaries.EditSummaryPattern();
                editSummaryPattern.Init(MyDataStore, firstIncludedInSummary);

                // On OK the same values go to every selected pattern; switching the summary off
                // resets the type to None and the order to 0, and no refresh is raised.
                if (editSummaryPattern.ShowDialog() == DialogResult.OK)
                {
                    //and then assign it to all the selected patterns
                    foreach (Pattern selected in patterns)
                    {
                        selected.Summary = editSummaryPattern.Summary;
                        if (editSummaryPattern.Summary)
                        {
                            selected.Summary_Type = editSummaryPattern.SummaryType;
                            selected.Summary_Order = editSummaryPattern.SummaryOrder;
                        }
                        else
                        {
                            selected.Summary_Type = SummaryType.None;
                            selected.Summary_Order = 0;
                        }
                    }
                }
            }
        }

        private void Weightsx10MenuItem_Click(object sender, RoutedEventArgs e)
        {
            MultiplyAllWeights();
        }

        private void RecalculateAllWeightsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            RecalculateAllWeights();
        }

        private void SwitchUpperWeightMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.SwitchWeightBetweenPatterns(true);
        }

        private void SwitchLowerWeightMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.SwitchWeightBetweenPatterns(false);
        }

        private void SwitchWeightsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.SwitchWeightBetweenPatterns(null);
        }

        #region Weights operations

        /// <summary>
        /// Multiplies every pattern weight by 10 after confirmation; the question shows the
        /// engine's total pattern count and the factor, e.g. 120 and 10. Exceptions are only
        /// logged, with no message to the user.
        /// </summary>
        private void MultiplyAllWeights()
        {
            int MULTIPLY_BY = 10;
            try
            {
                if (System.Windows.Forms.MessageBox.Show(String.Format(KnowledgeManager.PL.Properties.Resources.MULTIPLY_ALL_PATTERN_WEIGHTS_QUESTION_FORMAT, MyDataStore.Engine.Patterns.Count, MULTIPLY_BY), WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    if (MyDataStore.Patterns.MultiplyAllPatternWeights(MULTIPLY_BY))
                    {
                        System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.MULTIPLY_ALL_PATTERN_WEIGHTS_SUCCESS, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.MULTIPLY_ALL_PATTERN_WEIGHTS_ERROR, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Asks for a starting offset and gap in InitialOffsetForm, confirms with the pattern
        /// count, then lets the store renumber all weights. Example: offset 100 and gap 10 are the
        /// two numbers shown in the question; the weights produced are decided by
        /// RecalculateAllPatternWeights.
        /// </summary>
        private void RecalculateAllWeights()
        {
            try
            {
                int initialOffset, gap;
                InitialOffsetForm initialOffsetForm = new InitialOffsetForm();
                initialOffsetForm.Init(MyDataStore);
                if(initialOffsetForm.ShowDialog() == DialogResult.OK)
                {
                    initialOffset = initialOffsetForm.InitialOffset;
                    gap = initialOffsetForm.Gap;

                    if (System.Windows.Forms.MessageBox.Show(String.Format(KnowledgeManager.PL.Properties.Resources.RECALCULATE_ALL_PATTERN_WEIGHTS_QUESTION_FORMAT, MyDataStore.Engine.Patterns.Count, initialOffset, gap), WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        if (MyDataStore.Patterns.RecalculateAllPatternWeights(initialOffset, gap))
                        {
                            // The multiply success and error texts are shared by every weight
                            // operation in this control.
                            System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.MULTIPLY_ALL_PATTERN_WEIGHTS_SUCCESS, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.MULTIPLY_ALL_PATTERN_WEIGHTS_ERROR, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Swaps global weights between two patterns. A null argument takes the two selected rows
        /// in selection order; true or false pairs the single selected row with the row above or
        /// below. Any other selection skips the question and shows the error text; no refresh is
        /// raised.
        /// </summary>
        private void SwitchWeightBetweenPatterns(bool? takeUpperElement)
        {
            try
            {
                Pattern selectedPattern1 = null;
                Pattern selectedPattern2 = null;
                if (takeUpperElement == null)
                {
                    List<Pattern> patterns = this.SelectedPatterns;
                    if (patterns != null && patterns.Count == 2)
                    {
                        // The list order only decides which internal code comes first in the
                        // question; both patterns are passed to SwitchWeights.
                        selectedPattern1 = patterns[0];
                        selectedPattern2 = patterns[1];

                    }
                }
                else
                {
                    selectedPattern1 = this.SelectedPattern;
                    if ((bool)takeUpperElement)
                    {
                        selectedPattern2 = GetUpperPattern();
                    }
                    else
                    {
                        selectedPattern2 = GetLowerPattern();
                    }

                }

                if (selectedPattern1 != null && selectedPattern2 != null)
                {
                    if (System.Windows.Forms.MessageBox.Show(String.Format(KnowledgeManager.PL.Properties.Resources.SWITCH_WEIGHTS_BETWEEN_PATTERNS_FORMAT, selectedPattern1.InternalCode, selectedPattern2.InternalCode), WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // Runs only after OK; cancel ends silently with no message.
                        if (MyDataStore.Patterns.SwitchWeights(selectedPattern1, selectedPattern2))
                        {
                            System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.MULTIPLY_ALL_PATTERN_WEIGHTS_SUCCESS, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.MULTIPLY_ALL_PATTERN_WEIGHTS_ERROR, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.MULTIPLY_ALL_PATTERN_WEIGHTS_ERROR, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Finds the row above by moving SelectedIndex back one, reading SelectedItem and moving it
        /// forward again, so the selection briefly changes and SelectionChanged fires twice. It
        /// needs exactly one selected row; index 0 returns null.
        /// </summary>
        private Pattern GetUpperPattern()
        {
            Pattern upperPattern = null;
            List<Pattern> patterns = this.SelectedPatterns;
            if (patterns != null && patterns.Count == 1)
            {

                int selectedIndex = this.PatternsWPFDataGrid.SelectedIndex;

                // Index 0 has no row above, and the upper bound keeps the index inside Items.
                if (selectedIndex > 0 && selectedIndex < this.PatternsWPFDataGrid.Items.Count)
                {
                    this.PatternsWPFDataGrid.SelectedIndex--;
                    upperPattern = this.PatternsWPFDataGrid.SelectedItem as Pattern;
                    // Moving forward again restores the original single selection, so callers that
                    // read SelectedPattern afterwards still get the same pattern.
                    this.PatternsWPFDataGrid.SelectedIndex++;
                }
            }
            return upperPattern;
        }

        private Pattern GetLowerPattern()
        {
            Pattern lowerPattern = null;
            List<Pattern> patterns = this.SelectedPatterns;
            if (patterns != null && patterns.Count == 1)
            {
                int selectedIndex = this.PatternsWPFDataGrid.SelectedIndex;
                // The lower neighbour needs an index at most Count - 2; e.g. with 4 rows, index 3
                // returns null and index 2 returns the row at index 3.
                if (selectedIndex >= 0 && selectedIndex < this.PatternsWPFDataGrid.Items.Count - 1)
                {
                    this.PatternsWPFDataGrid.SelectedIndex++;
                    lowerPattern = this.PatternsWPFDataGrid.SelectedItem as Pattern;
                    this.PatternsWPFDataGrid.SelectedIndex--;
                }
            }
            return lowerPattern;
        }

        #endregion Weights operations

        private void CheckIntegrityMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.OpenCheckIntegrityForm_Wpf();
        }

        /// <summary>
        /// Rebuilds the indexer before opening the host's integrity window for the selected
        /// patterns. A DbException or a subclass of it gets the connection message, other
        /// exceptions the generic one, and the window opens only if the rebuild reported success.
        /// </summary>
        private void OpenCheckIntegrityForm_Wpf()
        {
            if (_delegatedActions != null && _delegatedActions.OpenCheckIntegrityWindowDelegate != null)
            {
                List<Pattern> selectedInferenceRules = this.SelectedPatterns;
                if (selectedInferenceRules != null && selectedInferenceRules.Count > 0)
                {
                    Exception ex;
                    bool operationSuccessfullyFinished = MyDataStore.ReCreateIndexer(out ex);
                    // A failure without an exception shows no message and still skips the window.
                    if (!operationSuccessfullyFinished && ex != null)
                    {
                        if (ex.GetType() == typeof(DbException) || ex.GetType().IsSubclassOf(typeof(DbException)))
                        {
                            System.Windows.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.CANNOT_RECREATE_INDEXER_CONNECTION_PROBLEM_TRY_AGAIN, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        else
                        {
                            System.Windows.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.CANNOT_RECREATE_INDEXER_UNKNOWN_PROBLEM_TRY_AGAIN, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }

                    if (operationSuccessfullyFinished)
                    {
                        _delegatedActions.OpenCheckIntegrityWindowDelegate(MyDataStore, selectedInferenceRules);
                    }
                }
            }
        }

        private void RecalculateExamplesMenuItem_Click(object sender, RoutedEventArgs e)
        {
            RecalculateExamples();
        }

        /// <summary>
        /// Recalculates examples for the selected patterns and reports the selection count in
        /// either the success or the error text; exceptions are only logged.
        /// </summary>
        private void RecalculateExamples()
        {
            try
            {
                List<Pattern> patterns = this.SelectedPatterns;
                if (patterns != null && patterns.Count > 0)
                {
                    if (MyDataStore.Patterns.RecalculateExamples(patterns))
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format(KnowledgeManager.PL.Properties.Resources.RECALCULATE_EXAMPLES_SUCCESS_FORMAT, patterns.Count), WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format(KnowledgeManager.PL.Properties.Resources.RECALCULATE_EXAMPLES_ERROR_FORMAT, patterns.Count), WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Double-click opens one wizard step by mode: METAS when MyOnlyMetas, else the RSHP map
        /// when MyOnlyRelationships, else syntax. Selector mode, which CM_InitForCM also turns on,
        /// ignores double-clicks.
        /// </summary>
        private void PatternsDataGrid_DoubleClick(object sender, RoutedEventArgs e)
        {
            if (!this.selector)
            {
                if (MyOnlyMetas)
                {
                    EditOnlyMETASMenuItem_Click(sender, e);
                }
                else
                {
                    if (MyOnlyRelationships)
                    {
                        EditOnlyRSHPMapMenuItem_Click(sender, e);
                    }
                    else
                    {
                        EditOnlySyntaxMenuItem_Click(sender, e);
                    }
                }
            }
        }

        #endregion Events

        #region Checkbox events

        /// <summary>
        /// Hands the clicked checkbox and the grid to Extensions_Base; the checked set is later
        /// read back from the engine's pattern collection by CheckedPatterns and
        /// GetSelectedPatterns.
        /// </summary>
        private void OnChecked(object sender, RoutedEventArgs e)
        {
            Extensions_Base.GetCheckboxValue<Pattern>(sender, PatternsWPFDataGrid);
        }

        /// <summary>
        /// Check and Uncheck menu items apply true or false through the same extension on this
        /// grid.
        /// </summary>
        private void CheckedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            Extensions_Base.CheckedMenuItem_Click<Pattern>(true, PatternsWPFDataGrid);
        }

        private void UncheckedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            Extensions_Base.CheckedMenuItem_Click<Pattern>(false, PatternsWPFDataGrid);
        }

        /// <summary>
        /// Same set as CheckedPatterns, offered as a method; it reflects the checkboxes, not the
        /// row selection.
        /// </summary>
        public HashSet<Pattern> GetSelectedPatterns()
        {
            return MyDataStore.Engine.Patterns.GetSelectedCakeElementsForCheckBox<Pattern>();
        }

        /// <summary>
        /// Clears checkbox state through the engine's pattern collection; needs MyDataStore from
        /// Init.
        /// </summary>
        public void ClearPropertiesCheckbox()
        {
            MyDataStore.Engine.Patterns.ClearPropertiesCheckboxInDataGrid<Pattern>();
        }

        #endregion Checkbox events

        #region Particular options

        #region Selector

        /// <summary>
        /// Set by Init or CM_InitForCM; when true, double-click editing does nothing.
        /// </summary>
        bool selector;

        /// <summary>
        /// Collapses every item first, then re-shows only check, selection, copy and refresh
        /// entries, so an item added to the XAML menu stays hidden in selector mode unless it is
        /// listed here.
        /// </summary>
        private void ContextMenuForSelector()
        {
            SetVisibilityAsCollapsedForEveryItem();

            //check
            CheckedMenuItem.Visibility = System.Windows.Visibility.Visible;
            UncheckedMenuItem.Visibility = System.Windows.Visibility.Visible;

            CheckBoxSeparator.Visibility = System.Windows.Visibility.Visible;

            //SelectAll
            SelectAllRows.Visibility = System.Windows.Visibility.Visible;
            UnselectRows.Visibility = System.Windows.Visibility.Visible;

            BasicSeparator.Visibility = System.Windows.Visibility.Visible;

            CopyToClipboard.Visibility = System.Windows.Visibility.Visible;

            RefreshSeparator.Visibility = System.Windows.Visibility.Visible;
            Refresh.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// A grid without a context menu is left as it is.
        /// </summary>
        private void SetVisibilityAsCollapsedForEveryItem()
        {
            if (PatternsWPFDataGrid.ContextMenu != null)
            {
                PatternsWPFDataGrid.ContextMenu.SetVisibilityAsCollapsedForEveryItem();
            }
        }

        /// <summary>
        /// Shared by group mode and CM mode; collapses these two columns whatever
        /// CAKEEngine.IsTorvario says.
        /// </summary>
        private void HideColumnsForPatternGroups()
        {
            TimesUsedAsSubpatternColumn.Visibility = Visibility.Collapsed;
            SummaryOrderColumn.Visibility = Visibility.Collapsed;
        }

        #endregion Selector

        #region Pattern groups

        /// <summary>
        /// Group-mode menu built the same way as the selector menu: collapse all, then show
        /// include, weight edit, edit, exclude, group weight operations, both global and group
        /// switch items, and the common entries.
        /// </summary>
        private void ContextMenuForPatternGroups()
        {
            SetVisibilityAsCollapsedForEveryItem();

            AddPatternsInGroup.Visibility = Visibility.Visible;
            EditPatternWeight.Visibility = Visibility.Visible;
            EditPattern.Visibility = Visibility.Visible;

            SeparatorPatternGroups1.Visibility = Visibility.Visible;
            ExcludePatternsInGroup.Visibility = Visibility.Visible;

            SeparatorRecalculateGroupWeights.Visibility = Visibility.Visible;
            GroupWeightsx10MenuItem.Visibility = Visibility.Visible;
            RecalculateAllGroupWeightsMenuItem.Visibility = Visibility.Visible;

            SeparatorSwitchGlobalWeights.Visibility = Visibility.Visible;
            SwitchUpperWeightMenuItem.Visibility = Visibility.Visible;
            SwitchLowerWeightMenuItem.Visibility = Visibility.Visible;
            SwitchWeightsMenuItem.Visibility = Visibility.Visible;

            SeparatorSwitchGroupWeights.Visibility = Visibility.Visible;
            SwitchUpperGroupWeightMenuItem.Visibility = Visibility.Visible;
            SwitchLowerGroupWeightMenuItem.Visibility = Visibility.Visible;
            SwitchGroupWeightsMenuItem.Visibility = Visibility.Visible;

            CommonOptionsSeparator.Visibility = Visibility.Visible;

            SelectAllRows.Visibility = System.Windows.Visibility.Visible;
            UnselectRows.Visibility = System.Windows.Visibility.Visible;

            BasicSeparator.Visibility = System.Windows.Visibility.Visible;

            CopyToClipboard.Visibility = System.Windows.Visibility.Visible;

            RefreshSeparator.Visibility = System.Windows.Visibility.Visible;
            Refresh.Visibility = System.Windows.Visibility.Visible;
        }

        private void AddPatternsInGroup_Click(object sender, RoutedEventArgs e)
        {
            IncludePatternsInGroup();
        }

        /// <summary>
        /// Adds patterns picked in the host dialog to StringConstants.SelectedPatternGroup; with no
        /// group selected it does nothing. Each pattern gets the next possible weight using the
        /// NextPatternWeightStep setting, in the dialog's order, and the last one added becomes the
        /// selected row after the refresh.
        /// </summary>
        void IncludePatternsInGroup()
        {
            try
            {
                if (_delegatedActions != null && _delegatedActions.IncludePatternsInGroupDelegate != null)
                {
                    Pattern_Group selectedPatternGroup = KnowledgeManager.PL.Base.StringConstants.SelectedPatternGroup;
                    if (selectedPatternGroup != null)
                    {
                        DelegateResultWPF delegateResultWPF = _delegatedActions.IncludePatternsInGroupDelegate(MyDataStore);
                        if (delegateResultWPF != null)
                        {
                            // DialogResult here is a nullable bool, so only an explicit true
                            // continues; null or false ends without a message.
                            if (delegateResultWPF.DialogResult.HasValue)
                            {
                                if (delegateResultWPF.DialogResult.Value)
                                {
                                    if (delegateResultWPF.SelectedPatterns != null && delegateResultWPF.SelectedPatterns.Count > 0)
                                    {
                                        Pattern setedRow = null;
                                        foreach (Pattern pattern in delegateResultWPF.SelectedPatterns)
                                        {
                                            MyDataStore.PatternGroups.AddInferenceRuleToInferenceRuleGroupWithNextPossibleWeightByStep(selectedPatternGroup, pattern, KnowledgeManager.PL.Properties.Settings.Default.NextPatternWeightStep);
                                            setedRow = pattern;
                                        }

                                        if (RefreshFiltersView != null)
                                        {
                                            RefreshFiltersView(null, EventArgs.Empty);
                                        }
                                        PatternsWPFDataGrid.SetSelectedRow(setedRow);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Patterns added before the exception stay in the group; only the failure message
                // is shown.
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(KnowledgeManager.PL.Properties.InferenceRuleResources.GetCannotAddInferenceRuleToInferenceRuleGroupMessage(),
                    WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void EditPatternWeight_Click(object sender, RoutedEventArgs e)
        {
            EditWeight();
        }

        /// <summary>
        /// Changes a pattern's weight in the selected group by removing it and adding it back with
        /// the weight from the host dialog. A missing delegate, group or pattern leaves both flags
        /// false, so the finally block shows the cannot-edit message; only a cancelled dialog or
        /// the no-pattern message set operationFinished.
        /// </summary>
        void EditWeight()
        {
            bool operationSuccessfullyFinished = false;
            bool operationFinished = false;

            try
            {
                if (_delegatedActions != null && _delegatedActions.EditWeightDelegate != null)
                {
                    Pattern selectedInferenceRule = null;
                    selectedInferenceRule = this.SelectedPattern;
                    Pattern_Group selectedInferenceRuleGroup = KnowledgeManager.PL.Base.StringConstants.SelectedPatternGroup;

                    if (selectedInferenceRuleGroup != null && selectedInferenceRule != null)
                    {
                        SortedList<Pattern, int> selectedInferenceRuleGroup_InferenceRules_SL = null;
                        int oldWeight = 0;
                        selectedInferenceRuleGroup_InferenceRules_SL = selectedInferenceRuleGroup.AllPatterns();
                        if (selectedInferenceRuleGroup_InferenceRules_SL != null)
                        {
                            // A pattern not present in the group leaves oldWeight at 0, since
                            // TryGetValue writes the default on a miss.
                            selectedInferenceRuleGroup_InferenceRules_SL.TryGetValue(selectedInferenceRule, out oldWeight);

                            DelegateResult delegateResult = _delegatedActions.EditWeightDelegate(MyDataStore, selectedInferenceRuleGroup, selectedInferenceRule, oldWeight);
                            if (delegateResult != null && delegateResult.DialogResult == System.Windows.Forms.DialogResult.OK)
                            {
                                // The add runs only after a successful removal, and a false result
                                // from either step ends with the cannot-edit message.
                                operationSuccessfullyFinished = MyDataStore.PatternGroups.DeletePattern(selectedInferenceRuleGroup, selectedInferenceRule);
                                if (operationSuccessfullyFinished)
                                {
                                    // The pattern and weight are taken from the dialog result, not
                                    // from the selection, and on success that pattern becomes the
                                    // selected row.
                                    operationSuccessfullyFinished = MyDataStore.PatternGroups.AddInferenceRuleToInferenceRuleGroupWithWeightInGroup(selectedInferenceRuleGroup, delegateResult.Pattern, delegateResult.Weight);
                                    if (operationSuccessfullyFinished)
                                    {
                                        if (RefreshFiltersView != null)
                                        {
                                            RefreshFiltersView(null, EventArgs.Empty);
                                        }

                                        if (delegateResult.Pattern != null)
                                        {
                                            PatternsWPFDataGrid.SetSelectedRow(delegateResult.Pattern);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                operationFinished = true;
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.InferenceRuleResources.GetNoInferenceRuleSelectedMessage(),
                            WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            operationFinished = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                operationSuccessfullyFinished = false;
                operationFinished = false;
            }
            finally
            {
                if (!operationSuccessfullyFinished && !operationFinished)
                {
                    System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.InferenceRuleResources.GetCannotEditInferenceRuleMessage(),
                        WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void ExcludePatternsInGroup_Click(object sender, RoutedEventArgs e)
        {
            this.ExcludePatterns();
        }

        /// <summary>
        /// Removes the selected patterns from StringConstants.SelectedPatternGroup after an
        /// OK/Cancel question whose resource call also fills the success text. The refresh and
        /// success message follow only a success with a non-empty text; a failure with a selection
        /// shows the cannot-delete message.
        /// </summary>
        void ExcludePatterns()
        {
            bool operationSuccessfullyFinished = false;
            bool operationFinished = false;
            string successMessage = null;

            Pattern_Group selectedInferenceRuleGroup = null;
            selectedInferenceRuleGroup = KnowledgeManager.PL.Base.StringConstants.SelectedPatternGroup;
            List<Pattern> selectedInferenceRules = null;
            try
            {
                selectedInferenceRules = this.SelectedPatterns;
                if (selectedInferenceRules != null && selectedInferenceRules.Count > 0 && selectedInferenceRuleGroup != null)
                {
                    string message = null;
                    KnowledgeManager.PL.Properties.InferenceRuleResources.GetExcludePatternsFromPatternGroupQuestionMessage(selectedInferenceRules.Count, ref successMessage, ref message);
                    if (System.Windows.Forms.MessageBox.Show(message, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                        operationSuccessfullyFinished = this.ExcludePatterns(selectedInferenceRules, selectedInferenceRuleGroup);
                    }
                    else
                    {
                        operationFinished = true;
                    }
                }
                else
                {
                    // No selection or no group counts as finished, so nothing is reported.
                    operationFinished = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                operationSuccessfullyFinished = false;
                operationFinished = false;
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
            }

            if (operationSuccessfullyFinished && !String.IsNullOrEmpty(successMessage))
            {
                if (RefreshFiltersView != null)
                {
                    RefreshFiltersView(null, EventArgs.Empty);
                }

                System.Windows.Forms.MessageBox.Show(successMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                string message = null;
                if (selectedInferenceRules != null && selectedInferenceRules.Count > 0)
                {
                    message = Properties.InferenceRuleResources.GetCannotDeleteInferenceRules(selectedInferenceRules.Count);
                }
                else
                {
                    operationFinished = true;
                }

                if (!operationFinished && !String.IsNullOrEmpty(message))
                {
                    System.Windows.Forms.MessageBox.Show(message, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Stops at the first failed removal: i advances only on success and the loop ends once the
        /// flag is false. E.g. of 3 patterns, a failure on the second leaves the first removed and
        /// the third untouched, and the result is false.
        /// </summary>
        bool ExcludePatterns(List<Pattern> selectedInferenceRules, Pattern_Group selectedInferenceRuleGroup)
        {
            bool operationSuccessfullyFinished = false;
            if (selectedInferenceRules != null && selectedInferenceRules.Count > 0 && selectedInferenceRuleGroup != null)
            {
                operationSuccessfullyFinished = true;
                int i = 0;
                while (operationSuccessfullyFinished && i < selectedInferenceRules.Count)
                {
                    Pattern pattern = selectedInferenceRules[i];
                    operationSuccessfullyFinished = MyDataStore.PatternGroups.DeletePattern(selectedInferenceRuleGroup, pattern);

                    if (operationSuccessfullyFinished)
                    {
                        i++;
                    }
                }
            }
            return operationSuccessfullyFinished;
        }

        private void GroupWeightsx10MenuItem_Click(object sender, RoutedEventArgs e)
        {
            MultiplyAllGroupWeights();
        }

        /// <summary>
        /// Multiplies the selected group's weights by 10; with no group selected the null check
        /// short-circuits before the question, so nothing is shown.
        /// </summary>
        void MultiplyAllGroupWeights()
        {
            int multiplyBy = 10;

            Pattern_Group selectedInferenceRuleGroup = KnowledgeManager.PL.Base.StringConstants.SelectedPatternGroup;
            if (selectedInferenceRuleGroup != null && System.Windows.Forms.MessageBox.Show(String.Format(KnowledgeManager.PL.Properties.Resources.MULTIPLY_ALL_GROUP_WEIGHTS_QUESTION_FORMAT, selectedInferenceRuleGroup.InternalCode, multiplyBy), WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (MyDataStore.PatternGroups.MultiplyAllGroupWeights(selectedInferenceRuleGroup, multiplyBy))
                {
                    if (RefreshFiltersView != null)
                    {
                        RefreshFiltersView(null, EventArgs.Empty);
                    }
                    System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.MULTIPLY_ALL_PATTERN_WEIGHTS_SUCCESS, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.MULTIPLY_ALL_PATTERN_WEIGHTS_ERROR, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void RecalculateAllGroupWeightsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            RecalculateGroupWeights();
        }

        /// <summary>
        /// Renumbers group weights from a start and step chosen in InitialOffsetForm. The order
        /// handed to the store depends on existing group weights, where 0 means no group weight:
        /// all set sorts by group weight, none set sorts by each pattern's Rule_Weight, and a mix
        /// asks where the unweighted ones go.
        /// </summary>
        void RecalculateGroupWeights()
        {
            int NO_PATTERN_GROUP_WEIGHT_VALUE = 0;
            try
            {
                // Defaults of 1 are overwritten from the form before use, since the rest runs only
                // after OK.
                int initialWeight = 1;
                int weightsStep = 1;

                Pattern_Group selectedInferenceRuleGroup = KnowledgeManager.PL.Base.StringConstants.SelectedPatternGroup;
                InitialOffsetForm initialOffsetForm = new InitialOffsetForm();
                initialOffsetForm.Init(MyDataStore);
                if (initialOffsetForm.ShowDialog() == DialogResult.OK)
                {
                    initialWeight = initialOffsetForm.InitialOffset;
                    weightsStep = initialOffsetForm.Gap;

                    if (System.Windows.Forms.MessageBox.Show(String.Format(KnowledgeManager.PL.Properties.Resources.RECALCULATE_ALL_GROUP_WEIGHTS_QUESTION_FORMAT, selectedInferenceRuleGroup.InternalCode, initialWeight, weightsStep), WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {

                        SortedList<Pattern, int> iramzSortedList = selectedInferenceRuleGroup.AllPatterns();
                        List<KeyValuePair<Pattern, int>> irzOrderedList = null;
                        if (iramzSortedList != null)
                        {
                            // Example: weights {A:3, B:1} give B then A; weights {A:0, B:0} sort
                            // by Rule_Weight instead.
                            if (!iramzSortedList.Any(t => t.Value == NO_PATTERN_GROUP_WEIGHT_VALUE))
                            {
                                irzOrderedList = iramzSortedList.OrderBy(t => t.Value).Select(t => new KeyValuePair<Pattern, int>(t.Key, t.Value)).ToList();
                            }
                            else if (!iramzSortedList.Any(t => t.Value != NO_PATTERN_GROUP_WEIGHT_VALUE))
                            {
                                irzOrderedList = iramzSortedList.OrderBy(t => t.Key.Rule_Weight).Select(t => new KeyValuePair<Pattern, int>(t.Key, t.Value)).ToList();
                            }
                            else
                            {
                                string question1, question2;
                                // Mixed case: Yes to the first question puts patterns with weight
                                // 0 first; No leads to a second question where Yes puts them last;
                                // any other answer leaves the order null and nothing is
                                // recalculated.
                                question1 = String.Format("{0}. {1}", KnowledgeManager.PL.Properties.Resources.PATTERNS_WITH_PATTERNGROUPWEIGHT_AND_PATTERNS_WITHOUT, KnowledgeManager.PL.Properties.Resources.PUT_NO_GROUP_WEIGHT_BEFORE);
                                System.Windows.Forms.DialogResult qResult;
                                bool? iramzAreBeforeNoWeights;
                                iramzAreBeforeNoWeights = null;
                                qResult = System.Windows.Forms.MessageBox.Show(question1, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                if (qResult == System.Windows.Forms.DialogResult.Yes)
                                {
                                    iramzAreBeforeNoWeights = true;
                                }
                                else if (qResult == System.Windows.Forms.DialogResult.No)
                                {
                                    question2 = KnowledgeManager.PL.Properties.Resources.PUT_NO_GROUP_WEIGHT_AFTER;
                                    qResult = System.Windows.Forms.MessageBox.Show(question2, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                    if (qResult == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        iramzAreBeforeNoWeights = false;
                                    }
                                    else if (qResult == System.Windows.Forms.DialogResult.No)
                                    {
                                        iramzAreBeforeNoWeights = null;
                                    }
                                    else if (qResult == System.Windows.Forms.DialogResult.Cancel)
                                    {
                                        iramzAreBeforeNoWeights = null;
                                    }
                                }
                                else if (qResult == System.Windows.Forms.DialogResult.Cancel)
                                {
                                    iramzAreBeforeNoWeights = null;
                                }

                                if (iramzAreBeforeNoWeights != null)
                                {
                                    irzOrderedList = new List<KeyValuePair<Pattern, int>>();

                                    if ((bool)iramzAreBeforeNoWeights)
                                    {
                                        // Within each half, entries keep the SortedList's key
                                        // order, not their weight order.
                                        irzOrderedList.AddRange(iramzSortedList.Where(t => t.Value == NO_PATTERN_GROUP_WEIGHT_VALUE).Select(t => new KeyValuePair<Pattern, int>(t.Key, t.Value)));
                                        irzOrderedList.AddRange(iramzSortedList.Where(t => t.Value != NO_PATTERN_GROUP_WEIGHT_VALUE).Select(t => new KeyValuePair<Pattern, int>(t.Key, t.Value)));
                                    }
                                    else
                                    {
                                        irzOrderedList.AddRange(iramzSortedList.Where(t => t.Value != NO_PATTERN_GROUP_WEIGHT_VALUE).Select(t => new KeyValuePair<Pattern, int>(t.Key, t.Value)));
                                        irzOrderedList.AddRange(iramzSortedList.Where(t => t.Value == NO_PATTERN_GROUP_WEIGHT_VALUE).Select(t => new KeyValuePair<Pattern, int>(t.Key, t.Value)));
                                    }
                                }
                            }
                        }


                        // An empty group or an unanswered mixed case leaves the list null or
                        // empty, so the store is not called and no message appears.
                        if (irzOrderedList != null && irzOrderedList.Count > 0)
                        {
                            if (MyDataStore.PatternGroups.RecalculateAllGroupWeights_BySortedPatterns(selectedInferenceRuleGroup, irzOrderedList, initialWeight, weightsStep))
                            {
                                if (RefreshFiltersView != null)
                                {
                                    RefreshFiltersView(null, EventArgs.Empty);
                                }
                                System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.MULTIPLY_ALL_PATTERN_WEIGHTS_SUCCESS, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.MULTIPLY_ALL_PATTERN_WEIGHTS_ERROR, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
        }

        private void SwitchUpperGroupWeightMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.SwitchWeightBetweenPatterns(true, true);
        }

        private void SwitchGroupLowerWeightMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.SwitchWeightBetweenPatterns(false, true);
        }

        private void SwitchGroupWeightsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.SwitchWeightBetweenPatterns(null, true);
        }

        /// <summary>
        /// Two-argument form used by the group switch items: same pair selection as the
        /// one-argument form, but switchGroupWeight chooses between group weights in
        /// StringConstants.SelectedPatternGroup and global weights. On success it refreshes the
        /// view and reselects the first pattern.
        /// </summary>
        private void SwitchWeightBetweenPatterns(bool? takeUpperElement, bool switchGroupWeight)
        {
            bool operationSuccessfullyFinished = false;
            try
            {
                Pattern selectedPattern1 = null;
                Pattern selectedPattern2 = null;
                if (takeUpperElement == null)
                {
                    List<Pattern> patterns = null;
                    patterns = this.SelectedPatterns;
                    if (patterns != null && patterns.Count == 2)
                    {
                        selectedPattern1 = patterns[0];
                        selectedPattern2 = patterns[1];
                    }
                }
                else
                {
                    selectedPattern1 = this.SelectedPattern;
                    if ((bool)takeUpperElement)
                    {
                        selectedPattern2 = GetUpperPattern();
                    }
                    else
                    {
                        selectedPattern2 = GetLowerPattern();
                    }
                }

                if (selectedPattern1 != null && selectedPattern2 != null)
                {
                    string questionMessage;
                    if (switchGroupWeight)
                    {
                        questionMessage = String.Format(KnowledgeManager.PL.Properties.Resources.SWITCH_GROUP_WEIGHTS_BETWEEN_PATTERNS_FORMAT, selectedPattern1.InternalCode, selectedPattern2.InternalCode);
                    }
                    else
                    {
                        questionMessage = String.Format(KnowledgeManager.PL.Properties.Resources.SWITCH_WEIGHTS_BETWEEN_PATTERNS_FORMAT, selectedPattern1.InternalCode, selectedPattern2.InternalCode);
                    }

                    if (System.Windows.Forms.MessageBox.Show(questionMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        if (switchGroupWeight)
                        {
                            Pattern_Group selectedInferenceRuleGroup = KnowledgeManager.PL.Base.StringConstants.SelectedPatternGroup;
                            operationSuccessfullyFinished = MyDataStore.PatternGroups.SwitchGroupWeights(selectedInferenceRuleGroup, selectedPattern1, selectedPattern2);
                        }
                        else
                        {
                            operationSuccessfullyFinished = MyDataStore.Patterns.SwitchWeights(selectedPattern1, selectedPattern2);
                        }

                        if (operationSuccessfullyFinished)
                        {
                            if (RefreshFiltersView != null)
                            {
                                RefreshFiltersView(null, EventArgs.Empty);
                            }
                            // Reselecting after the refresh keeps the first pattern of the pair
                            // highlighted.
                            PatternsWPFDataGrid.SetSelectedRow(selectedPattern1);
                            System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.MULTIPLY_ALL_PATTERN_WEIGHTS_SUCCESS, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.MULTIPLY_ALL_PATTERN_WEIGHTS_ERROR, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                else
                {
                    operationSuccessfullyFinished = false;
                    System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.MULTIPLY_ALL_PATTERN_WEIGHTS_ERROR, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
        }

        #endregion Pattern groups

        #region For CM

        /// <summary>
        /// CM menu: only the view-differences item plus the selection, copy and refresh entries.
        /// </summary>
        private void ContextMenuForCM()
        {
            SetVisibilityAsCollapsedForEveryItem();

            CM_ViewDifferencesMenuItem.Visibility = System.Windows.Visibility.Visible;

            BasicSeparator.Visibility = System.Windows.Visibility.Visible;

            //SelectAll
            SelectAllRows.Visibility = System.Windows.Visibility.Visible;
            UnselectRows.Visibility = System.Windows.Visibility.Visible;

            BasicSeparator.Visibility = System.Windows.Visibility.Visible;

            CopyToClipboard.Visibility = System.Windows.Visibility.Visible;

            RefreshSeparator.Visibility = System.Windows.Visibility.Visible;
            Refresh.Visibility = System.Windows.Visibility.Visible;
        }

        #endregion For CM

        #endregion Particular options

        #region Used by CM

        #region EVENTS

        public event EventHandler CM_CakeElementChanged;

        #endregion EVENTS

        #region PROPERTIES

        /// <summary>
        /// No DevExpress grid is used here; the CM interface gets the WPF grid through WPFDataGrid
        /// instead.
        /// </summary>
        public DevExpress.Xpf.Grid.GridControl DevExpressGridControl
        {
            get { return null; }
        }

        public DevExpress.Xpf.Grid.GridControl[] AdditionalDevExpressGridControls
        {
            get { return null; }
        }

        public System.Windows.Controls.DataGrid WPFDataGrid
        {
            get { return PatternsWPFDataGrid; }
        }

        public System.Windows.Controls.TreeView WPFTreeView
        {
            get { return null; }
        }

        #endregion PROPERTIES

        #region For CM

        /// <summary>
        /// Prepares the control for a CM comparison: hides the group columns, installs the CM menu,
        /// turns on selector mode to block double-click edits, hides the splitter, sets the header
        /// and attaches the shared row-loading handler. Always returns true.
        /// </summary>
        public bool CM_InitForCM(string groupboxHeader)
        {
            HideColumnsForPatternGroups();
            ContextMenuForCM();
            this.selector = true;

            AnimatedSplitter.Visibility = System.Windows.Visibility.Collapsed;

            this.CM_ChangeGroupboxHeader(groupboxHeader);
            PatternsWPFDataGrid.LoadingRow += KnowledgeManager.PL.CM.CM_Diff_BaseWindow.WPFDataGrid_LoadingRow;
            return true;
        }

        /// <summary>
        /// Binds CMElement rows sorted ascending by the description column's SortMemberPath and
        /// returns the resulting view.
        /// </summary>
        public System.ComponentModel.ICollectionView CM_LoadData(System.Collections.ObjectModel.ObservableCollection<CMElement> data)
        {
            return PatternsWPFDataGrid.LoadDatasInDatagrid<CMElement>(data, DescriptionColumn.SortMemberPath, System.ComponentModel.ListSortDirection.Ascending);
        }

        public void CM_SetFirstRowAsSelected()
        {
            PatternsWPFDataGrid.SetFirstRowAsSelected();
        }

        /// <summary>
        /// A blank or whitespace header leaves the Patterns group box header as it is.
        /// </summary>
        public void CM_ChangeGroupboxHeader(String newGroupboxHeader)
        {
            if (!String.IsNullOrWhiteSpace(newGroupboxHeader))
            {
                Patterns.Header = newGroupboxHeader;
            }
        }

        /// <summary>
        /// Filtering hooks for the CM interface: no extra filtering, every element is valid, no
        /// template change; SetCount and ChangeTemplateForFiltering do nothing.
        /// </summary>
        public bool NeedsAdditionalFiltering
        {
            get { return false; }
        }

        public bool ElementIsValid(CAKEElement element)
        {
            return true;
        }

        public bool NeedsChangingTemplateForFiltering
        {
            get { return false; }
        }

        public void ChangeTemplateForFiltering(bool filterEnabled)
        {
        }

        public void SetCount(int count)
        {
        }

        /// <summary>
        /// Raises CM_ViewDiffDetails with null arguments; with no subscriber the item does nothing.
        /// </summary>
        private void CM_ViewDifferencesMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (CM_ViewDiffDetails != null)
            {
                CM_ViewDiffDetails(this, null);
            }
        }

        private void Edit(object param)
        {
        }

        public event Cake.Utilities.CM.CM_ICakeElementUserControl.DiffEventHandler CM_ViewDiffDetails;

        #endregion For CM

        #endregion Used by CM
    }
}
