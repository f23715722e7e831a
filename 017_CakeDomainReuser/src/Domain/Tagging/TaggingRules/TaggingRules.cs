/*
 * Hosts a WPF grid of clarifier rules inside a WinForms user control and handles listing,
 * filtering, adding, editing, duplicating, deleting and enabling or disabling those rules. Init
 * must run first: it hands the data store to the base control, picks selector or editor mode and
 * loads the engine's observable rule collection into a sorted view. The grid's context-menu items
 * and keys are routed to handlers in this control. Each handler reads the grid selection, asks the
 * data store or repository to do the work and reports the result in message boxes. Search, Refresh
 * and the reset command rebuild the view's filter from the description text box and the
 * three-state enabled check box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using Cake.Utilities;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Extensions;
using DatagridResources = Cake.DomainReuser.Properties.DatagridResources;

namespace Cake.DomainReuser.Domain.Tagging.TaggingRules
{
    /// <summary>
    /// Filter panel and grid panel are handed to the inherited base control, which can hide the
    /// filter panel; the grid itself is a WPF control inside an ElementHost.
    /// </summary>
    public class TaggingRules : KnowledgeManagerBaseUserControl
    {
        /// <summary>
        /// Sorted view over the engine's rule collection, built by LoadDataGrid; it stays null if
        /// loading threw, in which case ApplyFiltersInView does nothing and returns 0.
        /// </summary>
        private ICollectionView myTaggingRulesView;
        /// <summary>
        /// True when Init was called in selector mode; set once per Init call and read by the
        /// double-click handler.
        /// </summary>
        private bool selector;

        /// <summary>
        /// Designer container, disposed in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox taggingRulesFiltersGroupBox;
        protected internal System.Windows.Forms.TextBox descriptionTextBox;
        protected internal System.Windows.Forms.Button SearchButton;
        protected internal System.Windows.Forms.Label descriptionLabel;
        protected internal System.Windows.Forms.Label enabledLabel;
        protected internal System.Windows.Forms.CheckBox enabledCheckBox;
        private System.Windows.Forms.Integration.ElementHost ElementHost;
        /// <summary>
        /// WPF control that owns the data grid, its columns and every context-menu item wired in
        /// the constructor.
        /// </summary>
        private TanggingRulesDatagrid ElementHostDataGrid;

        /// <summary>
        /// Read from the grid on every access, so it reflects the grid's current state rather than
        /// a stored copy.
        /// </summary>
        public HashSet<ClarifierRule> SelectedDisambiguationRules
        {
            get { return ElementHostDataGrid.GetSelectedTaggingRules(); }
        }

        /// <summary>
        /// Maps the three-state check box to a tri-state filter value: Indeterminate gives null (no
        /// filter on Enabled), Checked gives true and Unchecked gives false.
        /// </summary>
        private bool? SelectedEnabled
        {
            get
            {
                bool? result = null;
                if (enabledCheckBox.CheckState != System.Windows.Forms.CheckState.Indeterminate)
                {
                    result = (enabledCheckBox.CheckState == System.Windows.Forms.CheckState.Checked);
                }
                return result;
            }
        }

        /// <summary>
        /// The designer controls must exist before they are handed to the base class and before the
        /// grid's events can be subscribed.
        /// </summary>
        public TaggingRules()
        {
            InitializeComponent();

            CanHideFilter = true;
            FilterControl = taggingRulesFiltersGroupBox;
            MainControl = ElementHost;

            // Read after InitializeComponent, so it holds the anchor applied from the resources
            // rather than a default.
            originalExpandibleAnchor = ElementHost.Anchor;

            // Every grid command and key press is routed to a handler in this control; the
            // double-click handler is added later, and only in Init's non-selector path.
            ElementHostDataGrid.AnimatedSplitter.ExpandOrCollapseFilters += AnimatedSplitter_ExpandOrCollapseFilters;
            ElementHostDataGrid.AddTaggingRule.Click += AddTaggingRule_Click;
            ElementHostDataGrid.EditTaggingRule.Click += EditTaggingRule_Click;
            ElementHostDataGrid.RemoveTaggingRules.Click += RemoveTaggingRules_Click;
            ElementHostDataGrid.DuplicateTaggingRule.Click += DuplicateTaggingRule_Click;
            ElementHostDataGrid.ChangeEnabledTaggingRule.Click += ChangeEnabledTaggingRule_Click;
            ElementHostDataGrid.SelectAllRows.Click += SelectAllRows_Click;
            ElementHostDataGrid.UnselectRows.Click += UnselectRows_Click;
            ElementHostDataGrid.CopyToClipboard.Click += CopyToClipboard_Click;
            ElementHostDataGrid.Refresh.Click += Refresh_Click;
            ElementHostDataGrid.TaggingRulesDatagridWPF.ContextMenuOpening += TaggingRulesDatagridWPF_ContextMenuOpening;
            ElementHostDataGrid.TaggingRulesDatagridWPF.PreviewKeyDown += TaggingRulesDatagridWPF_PreviewKeyDown;
        }

        /// <summary>
        /// Inicializa el controlador de la interfaz de selección de los activos.
        /// </summary>
        /// <param name="dataStore">El controlador de acceso a datos.</param>
        /// <returns><i>True</i> si todo es correcto, <i>false</i> en caso contrario.</returns>
        public bool Init(DataStore dataStore)
        {
            // Editor mode with no preselected rules, so the selector-only branch that uses the set
            // is never reached.
            return Init(dataStore, false, null);
        }

        /// <summary>
        /// Inicializa el controlador de la interfaz de selección de los activos.
        /// </summary>
        /// <param name="dataStore">El controlador de acceso a datos.</param>
        /// <param name="selector">True si la interfaz actúa como selector, false en caso contrario.</param>
        /// <param name="selectedDisambiguationRules">Los activos seleccionados previamente.</param>
        /// <returns><i>True</i> si todo es correcto, <i>false</i> en caso contrario.</returns>
        public bool Init(DataStore dataStore, bool selector, HashSet<ClarifierRule> selectedDisambiguationRules)
        {
            // The inherited data store used by every handler comes from the base Init; nothing in
            // this method runs if that call fails, and its result is returned unchanged.
            bool result = base.Init(dataStore);
            if (result)
            {
                this.selector = selector;
                // Selector mode restores the check-box state of the given rules and initialises
                // the grid with the store; editor mode instead subscribes the double-click
                // handler, adding one more subscription on each such call.
                if (selector)
                {
                    selectedDisambiguationRules.RecuperateCheckboxStatesDatagrid();
                    ElementHostDataGrid.Init(dataStore);
                }
                else
                {
                    ElementHostDataGrid.TaggingRulesDataGridDoubleClick += TaggingRulesDataGridDoubleClick;
                }
                LoadDataGrid();
            }
            return result;
        }

        /// <summary>
        /// Any exception is logged and swallowed, so a failed load leaves the view null and later
        /// filtering silently does nothing; the wait cursor is always reset in finally.
        /// </summary>
        private void LoadDataGrid()
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                // Called before the ObservableCollection is read, so the collection is in
                // observable form when the grid binds to it.
                dataStore.Engine.ClarifierRules.CheckCollectionIsObservable();
                // The view is sorted ascending by the same member the description column sorts on,
                // so rows first appear in description order.
                myTaggingRulesView = ElementHostDataGrid.TaggingRulesDatagridWPF
                                                        .LoadDatasInDatagrid(dataStore.Engine.ClarifierRules.ObservableCollection,
                                                                             ElementHostDataGrid.DescriptionColumn.SortMemberPath,
                                                                             System.ComponentModel.ListSortDirection.Ascending);
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Recomputes which menu items are usable each time the menu opens, in three nested levels:
        /// grid has rows, rows are selected, selected rows are rules.
        /// </summary>
        private void TaggingRulesDatagridWPF_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            // Every later flag is ANDed with this one, so when the selection cannot be changed
            // every item in the menu is disabled.
            bool enabled = ElementHostDataGrid.TaggingRulesDatagridWPF.CanChangeSelectedElements_TakingIntoAccountLibrary();
            // Example: a grid with two rows and nothing selected enables select-all, unselect and
            // copy, but leaves edit, remove and duplicate disabled.
            bool listHasRules = ElementHostDataGrid.TaggingRulesDatagridWPF.Items != null
                     && ElementHostDataGrid.TaggingRulesDatagridWPF.Items.Count > 0
                     && enabled;
            ElementHostDataGrid.SelectAllRows.IsEnabled = listHasRules;
            ElementHostDataGrid.UnselectRows.IsEnabled = listHasRules;
            ElementHostDataGrid.CopyToClipboard.IsEnabled = listHasRules;

            bool rowsAreSelected = listHasRules && ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedItems != null
                      && ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedItems.Count > 0;
            ElementHostDataGrid.EditTaggingRule.IsEnabled = rowsAreSelected;
            ElementHostDataGrid.RemoveTaggingRules.IsEnabled = rowsAreSelected;
            ElementHostDataGrid.DuplicateTaggingRule.IsEnabled = rowsAreSelected;

            List<ClarifierRule> selectedTaggingRules = ElementHostDataGrid.TaggingRulesDatagridWPF.GetSelectedCakeElementsFromDataGrid<ClarifierRule>();
            // Rows can be selected yet yield no rules, so the toggle item needs its own check.
            bool rulesAreSelected = rowsAreSelected && selectedTaggingRules != null && selectedTaggingRules.Count > 0;
            ElementHostDataGrid.ChangeEnabledTaggingRule.IsEnabled = rulesAreSelected;
            if (rulesAreSelected)
            {
                // The check mark is set only when every selected rule is enabled; one disabled
                // rule among three leaves it unchecked. When no rules are selected, IsChecked
                // keeps its previous value.
                bool allSelectedEnabled = selectedTaggingRules.All(delegate(ClarifierRule ir) { return ir.Enabled; });
                ElementHostDataGrid.ChangeEnabledTaggingRule.IsChecked = allSelectedEnabled;
            }
        }

        private void AddTaggingRule_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Passing null with true sets the editor up to create a new rule instead of
                // editing an existing one.
                TaggingRule taggingRuleEditor = new TaggingRule();

                taggingRuleEditor.Init(dataStore, null, true);
                if (taggingRuleEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Only a confirmed dialog that produced a rule adds a row; the grid helper
                    // also receives the resource used for its rule-count label.
                    if (taggingRuleEditor.EditingTaggingRule != null)
                    {
                        ElementHostDataGrid.TaggingRulesDatagridWPF
                                           .RefreshCollectionAfterAddElement(dataStore, dataStore.Engine.ClarifierRules.ObservableCollection,
                                                                             taggingRuleEditor.EditingTaggingRule, DatagridResources.TaggingRulesNumberLabel);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and reported with a warning; no row is added to the grid.
                LogV15.GetInstance().WriteException(ex);
                System.Windows.Forms.MessageBox.Show(this.FindForm(), Resources.CANNOT_INSERT_TAGGING_RULE, Program.AssemblyTitle,
                                                     System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        private void EditTaggingRule_Click(object sender, RoutedEventArgs e)
        {
            EditTaggingRule();
        }

        /// <summary>
        /// Edits whatever row is selected in the grid.
        /// </summary>
        private bool EditTaggingRule()
        {
            return EditTaggingRule(null);
        }

        /// <summary>
        /// Returns true whenever the editor was opened, whether the user confirmed or cancelled it,
        /// and false when there was no rule, the rule could not be changed or an exception
        /// occurred.
        /// </summary>
        private bool EditTaggingRule(ClarifierRule EditTaggingRule)
        {
            bool r = false;
            try
            {
                // An explicit rule wins; the grid selection is used only when no rule is passed,
                // and SelectedItem is cast directly to a rule.
                if (EditTaggingRule == null && ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedItem != null)
                {
                    EditTaggingRule = (ClarifierRule)ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedItem;
                }
                // Rules that cannot be changed are skipped silently: no dialog opens, no message
                // appears and the method returns false.
                if (EditTaggingRule != null
                    && EditTaggingRule.CanChangeElement_TakingIntoAccountLibrary())
                {
                    TaggingRule taggingRuleEditor = new TaggingRule();
                    taggingRuleEditor.Init(dataStore, EditTaggingRule, false);
                    // On OK the grid scrolls to the edited rule; the row itself is not re-added
                    // because the edited object is already in the collection.
                    if (taggingRuleEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ElementHostDataGrid.TaggingRulesDatagridWPF.ScrollIntoView();
                    }
                    r = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                r = false;
                System.Windows.Forms.MessageBox.Show(this.FindForm(), Resources.CANNOT_EDIT_TAGGING_RULE, Program.AssemblyTitle,
                                                     System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            return r;
        }

        private void RemoveTaggingRules_Click(object sender, RoutedEventArgs e)
        {
            DeleteTaggingRules();
        }

        /// <summary>
        /// Asks for confirmation, deletes the selected rules through the overload below and then
        /// shows one success or failure message based on the selection count.
        /// </summary>
        private void DeleteTaggingRules()
        {
            bool r = false;
            bool cancel = false;
            string okMsg = null;

            // Without a selection the method marks the action as cancelled, so neither the
            // confirmation nor any result message appears.
            if (ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedItems != null && ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedItems.Count > 0)
            {
                string question;
                // The question and the success text are chosen by count: one rule uses the
                // singular texts, and for example 4 rules format 4 into the plural texts.
                if (ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedItems.Count == 1)
                {
                    question = Resources.DELETE_1_TAGGING_RULE_QUESTION;
                    okMsg = Resources.DELETE_1_TAGGING_RULE_OK;
                }
                else
                {
                    question = string.Format(Resources.DELETE_N_TAGGING_RULES_QUESTION_FORMAT, ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedItems.Count);
                    okMsg = string.Format(Resources.DELETE_N_TAGGING_RULES_OK_FORMAT, ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedItems.Count);
                }

                if (System.Windows.Forms.MessageBox.Show(this.FindForm(), question, Program.AssemblyTitle,
                                                         System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                {
                    // The finally block resets the progress bar and the cursor even if fetching
                    // the selection or deleting throws.
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    try
                    {
                        List<ClarifierRule> selectedTaggingRules = ElementHostDataGrid.TaggingRulesDatagridWPF.GetSelectedCakeElementsFromDataGrid<ClarifierRule>();
                        r = DeleteTaggingRules(selectedTaggingRules, out cancel);
                    }
                    finally
                    {
                        FinalizeProgressBarValueNeeded_Internal();
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                }
                else
                {
                    cancel = true;
                }
            }
            else
            {
                cancel = true;
            }

            // Success is reported only when every attempted deletion returned true; any other
            // outcome falls through to the failure branch.
            if (r && !string.IsNullOrEmpty(okMsg))
            {
                System.Windows.Forms.MessageBox.Show(this.FindForm(), okMsg, Program.AssemblyTitle,
                                                     System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                // The failure text is rebuilt from the grid's selection as it is after deletion,
                // not from the count shown in the question.
                string nokMsg = null;

                if (ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedItems != null && ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedItems.Count > 0)
                {
                    if (ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedItems.Count == 1)
                    {
                        nokMsg = Resources.CANNOT_DELETE_1_TAGGING_RULE;
                    }
                    else
                    {
                        nokMsg = string.Format(Resources.CANNOT_DELETE_N_TAGGING_RULES_FORMAT,
                                               ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedItems.Count);
                    }
                }
                else
                {
                    cancel = true;
                }
                // A cancelled dialog or an empty selection sets cancel, which suppresses the
                // warning.
                if (!cancel && !string.IsNullOrEmpty(nokMsg))
                {
                    System.Windows.Forms.MessageBox.Show(this.FindForm(), nokMsg, Program.AssemblyTitle,
                                                         System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }


        /// <summary>
        /// Borra los criterios de desambiguación especificados, si es posible.
        /// </summary>
        /// <param name="selectedTaggingRules">Los criterios de desambiguación que se desea borrar.</param>
        /// <param name="cancel">Si se ha cancelado el proceso de borrado.</param>
        /// <returns>True si todo ha ido bien, false en caso contrario.</returns>
        private bool DeleteTaggingRules(List<ClarifierRule> selectedTaggingRules, out bool cancel)
        {
            bool r = false;

            cancel = false;

            if (selectedTaggingRules != null && selectedTaggingRules.Count > 0)
            {
                // Starting true lets the while loop run; an empty or null list skips the loop and
                // returns false.
                r = true;
                int i = 0;
                InitProgressNeeded_Internal(selectedTaggingRules.Count);
                while (r && i < selectedTaggingRules.Count)
                {
                    var taggingRule = selectedTaggingRules[i];
                    List<ClarifierRule> relatedEntities = null;

                    // Validation both gates the deletion and reports, through relatedEntities,
                    // which rules still refer to this one.
                    if (dataStore.ClarifierRules.ValidateDeleting(taggingRule, out relatedEntities))
                    {
                        r = ClarifierRulesRepository.DeleteClarifierRule(taggingRule);
                    }
                    else if (relatedEntities != null && relatedEntities.Count > 0)
                    {
                        string nokMsg =
                            string.Format(Resources.CANNOT_DELETE_1_TAGGING_RULE_RELATED_ENTITIES_REASON_FORMAT,
                                          string.Join(",", relatedEntities.Select(cr => cr.InternalCode).ToArray()));
                        // The normal cursor is shown while the warning is open, then the wait
                        // cursor comes back for the rest of the loop.
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                        System.Windows.Forms.MessageBox.Show(this.FindForm(), nokMsg, Program.AssemblyTitle,
                                                             System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    }

                    // Advancing only on success makes a repository failure end the loop at the
                    // failing index.
                    if (r)
                    {
                        i++;
                        NextProgressBarValueNeeded_Internal();
                    }
                }
                FinalizeProgressBarValueNeeded_Internal();
            }

            return r;
        }

        /// <summary>
        /// Duplica el criterio de desambiguación seleccionado, si es posible.
        /// </summary>
        /// <param name="sender">El control de usuario donde se ha producido el evento.</param>
        /// <param name="e">Los datos del evento.</param>
        private void DuplicateTaggingRule_Click(object sender, RoutedEventArgs e)
        {
            bool r = false;
            bool cancel = false;
            bool success = false;
            ClarifierRule taggingRuleCopy = null;
            ClarifierRule taggingRule = null;

            try
            {
                // With no selection, or when the user answers No, cancel is set so no warning is
                // shown afterwards.
                if (ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedItem != null)
                {
                    if (System.Windows.Forms.MessageBox.Show(this.FindForm(),
                                                             Resources.DUPLICATE_TAGGING_RULE_QUESTION,
                                                             Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.YesNo,
                                                             System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1)
                        == System.Windows.Forms.DialogResult.Yes)
                    {
                        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        taggingRule = (ClarifierRule)ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedItem;
                        // r tells whether a copy was made, and success tells whether the copy is
                        // complete or still needs editing.
                        r = dataStore.ClarifierRules.DuplicateClarifierRule(taggingRule, out taggingRuleCopy, out success);
                    }
                    else
                    {
                        cancel = true;
                    }
                }
                else
                {
                    cancel = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                r = false;
                // An exception clears cancel so the failure warning is shown below.
                cancel = false;
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }

            if (r)
            {
                // An incomplete copy is opened in the editor; because the edit method returns true
                // even when its dialog is cancelled, the copy is still added to the grid in that
                // case.
                if (!success)
                {
                    System.Windows.Forms.MessageBox.Show(this.FindForm(),
                                                         Resources.DUPLICATE_TAGGING_RULE_OK_NEEDS_MORE_FINE_TUNING,
                                                         Program.AssemblyTitle,
                                                         System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    r = EditTaggingRule(taggingRuleCopy);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(this.FindForm(), Resources.DUPLICATE_TAGGING_RULE_OK,
                                                         Program.AssemblyTitle,
                                                         System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }

                // Adds the copy as a new row and updates the count label through the same helper
                // used when adding a rule.
                if (r)
                {
                    ElementHostDataGrid.TaggingRulesDatagridWPF
                                       .RefreshCollectionAfterAddElement(dataStore, dataStore.Engine.ClarifierRules.ObservableCollection,
                                                                         taggingRuleCopy, DatagridResources.TaggingRulesNumberLabel);
                }
            }
            else
            {
                if (!cancel)
                {
                    System.Windows.Forms.MessageBox.Show(this.FindForm(),
                                                         Resources.CANNOT_DUPLICATE_TAGGING_RULE,
                                                         Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.OK,
                                                         System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Invierte el valor de todos los criterios de desambiguación seleccionados.
        /// </summary>
        /// <param name="sender">El control de usuario donde se ha producido el evento.</param>
        /// <param name="e">Los datos del evento.</param>
        private void ChangeEnabledTaggingRule_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedItems != null && ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedItems.Count > 0)
                {
                    List<ClarifierRule> selectedTaggingRules = ElementHostDataGrid.TaggingRulesDatagridWPF.GetSelectedCakeElementsFromDataGrid<ClarifierRule>();
                    if (selectedTaggingRules != null && selectedTaggingRules.Count > 0)
                    {
                        // Rules are changed directly on the objects shown in the grid; nothing
                        // here saves them through the data store.
                        foreach (ClarifierRule ir in selectedTaggingRules)
                        {
                            ir.Enabled = !ElementHostDataGrid.ChangeEnabledTaggingRule.IsChecked;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, so a failure partway through leaves the earlier
                // rules already changed.
                LogV15.GetInstance().WriteException(ex);
            }
        }

        private void SelectAllRows_Click(object sender, RoutedEventArgs e)
        {
            ElementHostDataGrid.TaggingRulesDatagridWPF.SelectedAllRows();
        }

        private void UnselectRows_Click(object sender, RoutedEventArgs e)
        {
            ElementHostDataGrid.TaggingRulesDatagridWPF.UnSelectedRows();
        }

        private void CopyToClipboard_Click(object sender, RoutedEventArgs e)
        {
            ElementHostDataGrid.TaggingRulesDatagridWPF.CopyContentToClipboard();
        }

        /// <summary>
        /// Pressing Return in the description box runs the same search as the button.
        /// </summary>
        private void descriptionTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)System.Windows.Forms.Keys.Return)
            {
                Search();
            }
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Filtering errors are logged and swallowed, and the cursor is always restored.
        /// </summary>
        private void Search()
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                ApplyFiltersInView();
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Installs a new filter on the view from a snapshot of the current description text and
        /// enabled state, read on the calling thread before the dispatcher call. The returned value
        /// is the number of rows the filter accepted by the time Invoke returns; the callers in
        /// this control ignore it.
        /// </summary>
        private int ApplyFiltersInView()
        {
            int count = 0;

            if (myTaggingRulesView != null)
            {
                bool success = false;
                // Passed by ref and shared by every row this filter evaluates, so whatever the
                // Matches extension stores there carries over from one row to the next.
                Regex myTextRegExp = null;
                string descriptionTaggingRules = descriptionTextBox.Text;
                bool? enabledTaggingRules = SelectedEnabled;

                // Invoke is synchronous, so the filter is in place on the grid's dispatcher thread
                // before this method returns.
                ElementHostDataGrid.TaggingRulesDatagridWPF.Dispatcher.Invoke(DispatcherPriority.Background,
                                                                (Action)(delegate()
                                                                          {
                                                                              myTaggingRulesView.Filter = delegate(object obj)
                                                                                                          {
                                                                                                              ClarifierRule taggingRule = obj as ClarifierRule;

                                                                                                              if (taggingRule != null)
                                                                                                              {
                                                                                                                  // A row passes when its description matches and
                                                                                                                  // either the enabled filter is null or it equals the
                                                                                                                  // rule's Enabled value. Example: with the check box
                                                                                                                  // Unchecked, only disabled rules whose description
                                                                                                                  // matches are kept.
                                                                                                                  success =
                                                                                                                      descriptionTaggingRules.Matches(taggingRule.Description,
                                                                                                                                                      ref myTextRegExp) &&
                                                                                                                      ((enabledTaggingRules != null && enabledTaggingRules == taggingRule.Enabled) ||
                                                                                                                       enabledTaggingRules == null);
                                                                                                                  if (success)
                                                                                                                  {
                                                                                                                      count++;
                                                                                                                      return true;
                                                                                                                  }
                                                                                                              }

                                                                                                              // Objects that are not rules are always filtered
                                                                                                              // out.
                                                                                                              return false;
                                                                                                          };
                                                                          }));
            }

            return count;
        }

        /// <summary>
        /// Resets both filter inputs to their start values before reapplying, so the grid shows the
        /// same rows as after the first load.
        /// </summary>
        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            this.descriptionTextBox.Text = string.Empty;
            this.enabledCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            ApplyFiltersInView();
        }

        /// <summary>
        /// Reapplies the current filter inputs without clearing them.
        /// </summary>
        public override void Refresh()
        {
            ApplyFiltersInView();
        }

        /// <summary>
        /// F2 edits the selected row, and only Ctrl with no other modifier plus C copies, so
        /// Ctrl+Shift+C is not handled here.
        /// </summary>
        private void TaggingRulesDatagridWPF_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F2)
            {
                EditTaggingRule();
            }
            else if (e.Key == Key.C && Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                ElementHostDataGrid.TaggingRulesDatagridWPF.CopyContentToClipboard();
            }
        }

        /// <summary>
        /// Double-clicking a row opens the editor only in editor mode.
        /// </summary>
        private void TaggingRulesDataGridDoubleClick(object sender, EventArgs e)
        {
            if (!selector)
            {
                EditTaggingRule();
            }
        }

        /// <summary>
        /// Passes the request to the grid, which owns the check boxes.
        /// </summary>
        public void ClearPropertiesCheckbox()
        {
            this.ElementHostDataGrid.ClearPropertiesCheckbox();
        }

        #region AnimatedSplitter manipulation

        /// <summary>
        /// The splitter's expand/collapse request is handed to the inherited filter-panel logic.
        /// </summary>
        private void AnimatedSplitter_ExpandOrCollapseFilters(object sender, System.EventArgs e)
        {
            ExpandOrCollapseFilter();
        }

        #endregion

        /// <summary>
        /// Disposes the designer container, when present, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the filter group box and the ElementHost that wraps the WPF grid; both get their
        /// layout from the resources. The enabled check box is three-state and starts
        /// Indeterminate, so the enabled filter begins as null. The minimum size keeps the control
        /// at least 510 by 360 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaggingRules));
            this.ElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.ElementHostDataGrid = new TanggingRulesDatagrid();
            this.taggingRulesFiltersGroupBox = new System.Windows.Forms.GroupBox();
            this.enabledLabel = new System.Windows.Forms.Label();
            this.enabledCheckBox = new System.Windows.Forms.CheckBox();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.SearchButton = new System.Windows.Forms.Button();
            this.descriptionLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.taggingRulesFiltersGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ElementHost
            // 
            resources.ApplyResources(this.ElementHost, "ElementHost");
            this.ElementHost.Name = "ElementHost";
            this.ElementHost.Child = this.ElementHostDataGrid;
            // 
            // taggingRulesFiltersGroupBox
            // 
            resources.ApplyResources(this.taggingRulesFiltersGroupBox, "taggingRulesFiltersGroupBox");
            this.taggingRulesFiltersGroupBox.Controls.Add(this.enabledLabel);
            this.taggingRulesFiltersGroupBox.Controls.Add(this.enabledCheckBox);
            this.taggingRulesFiltersGroupBox.Controls.Add(this.descriptionTextBox);
            this.taggingRulesFiltersGroupBox.Controls.Add(this.SearchButton);
            this.taggingRulesFiltersGroupBox.Controls.Add(this.descriptionLabel);
            this.taggingRulesFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.taggingRulesFiltersGroupBox.Name = "taggingRulesFiltersGroupBox";
            this.taggingRulesFiltersGroupBox.TabStop = false;
            // 
            // enabledLabel
            // 
            resources.ApplyResources(this.enabledLabel, "enabledLabel");
            this.enabledLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.enabledLabel.Name = "enabledLabel";
            // 
            // enabledCheckBox
            // 
            resources.ApplyResources(this.enabledCheckBox, "enabledCheckBox");
            this.enabledCheckBox.Checked = true;
            this.enabledCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.enabledCheckBox.Name = "enabledCheckBox";
            this.enabledCheckBox.ThreeState = true;
            this.enabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // descriptionTextBox
            // 
            resources.ApplyResources(this.descriptionTextBox, "descriptionTextBox");
            this.descriptionTextBox.BackColor = System.Drawing.Color.White;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.descriptionTextBox_KeyPress);
            // 
            // SearchButton
            // 
            resources.ApplyResources(this.SearchButton, "SearchButton");
            this.SearchButton.Image = Cake.DomainReuser.Properties.Resources.search;
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.descriptionLabel.Name = "descriptionLabel";
            // 
            // TaggingRules
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ElementHost);
            this.Controls.Add(this.taggingRulesFiltersGroupBox);
            this.MinimumSize = new System.Drawing.Size(510, 360);
            this.Name = "TaggingRules";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.taggingRulesFiltersGroupBox.ResumeLayout(false);
            this.taggingRulesFiltersGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
