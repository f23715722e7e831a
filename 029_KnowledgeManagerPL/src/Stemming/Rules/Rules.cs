/*
 * Hosts a WPF data grid of stemming rules inside a WinForms user control, with filters for rule
 * name, term tag and enabled state. Init loads the engine's rule collection into a sorted
 * collection view, and that view is then narrowed by ApplyFiltersInView using the filter fields
 * shown in the group box. Grid context-menu items and keys drive add, edit, delete, duplicate and
 * enable/disable actions, each going through the shared dataStore and refreshing the grid
 * afterwards. In selector mode, previously chosen rules have their checkbox states restored and
 * double-click editing is turned off. The constructor must run before Init, because Init relies on
 * the grid and the handlers the constructor wires up.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL.TermTags.TermTagSelection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace KnowledgeManager.PL.Stemming.Rules
{
    /// <summary>
    /// Inside this namespace the unqualified name Rule resolves to the local edit dialog rather
    /// than to the engine type, which is why every engine rule below is written as
    /// Cake.Engine.Rule.
    /// </summary>
    public class Rules : KnowledgeManagerBaseUserControl
    {
        /// <summary>
        /// Sorted view produced by LoadDataGrid; it stays null if loading failed, and
        /// ApplyFiltersInView then does nothing and returns 0.
        /// </summary>
        private ICollectionView myRulesView;
        /// <summary>
        /// Term tag chosen in the selection window; null means the filter does not restrict by term
        /// tag.
        /// </summary>
        private Term_Tag selectedTermTag;

        /// <summary>
        /// Maps the three-state checkbox to a filter value: Indeterminate gives null (no filter),
        /// Checked gives true and Unchecked gives false.
        /// </summary>
        private bool? SelectedEnabled
        {
            get
            {
                bool? enabled = null;
                if (enabledCheckBox.CheckState != CheckState.Indeterminate)
                {
                    enabled = enabledCheckBox.CheckState == CheckState.Checked;
                }
                return enabled;
            }
        }

        /// <summary>
        /// True when the control is used to pick rules; it blocks double-click editing both by
        /// skipping the handler subscription in Init and by the check in
        /// StemmingRulesDataGridDoubleClick.
        /// </summary>
        private bool selector;

        /// <summary>
        /// Rules the user ticked in the grid, as reported by the grid control; in selector mode
        /// this is the result the caller reads back.
        /// </summary>
        public HashSet<Cake.Engine.Rule> SelectedNormalizationRules => ElementHostDataGrid.GetSelectedNormalizationRules();

        /// <summary>
        /// Registers this control's filter group and grid host with the base class so it can
        /// collapse the filters, and keeps the host's anchor so that state can be restored. It then
        /// subscribes to every context-menu item and key event the grid exposes; these
        /// subscriptions happen once, here, and not in Init.
        /// </summary>
        public Rules()
        {
            InitializeComponent();
            CanHideFilter = true;
            FilterControl = ruleFiltersGroupBox;
            MainControl = ElementHost;
            originalExpandibleAnchor = ElementHost.Anchor;

            ElementHostDataGrid.AnimatedSplitter.ExpandOrCollapseFilters += AnimatedSplitter_ExpandOrCollapseFilters;

            ElementHostDataGrid.AddStemmingRule.Click += AddStemmingRule_Click;
            ElementHostDataGrid.EditStemmingRule.Click += EditStemmingRule_Click;
            ElementHostDataGrid.RemoveStemmingRules.Click += RemoveStemmingRules_Click;
            ElementHostDataGrid.DuplicateStemmingRule.Click += DuplicateStemmingRule_Click;
            ElementHostDataGrid.ChangeEnabledStemmingRule.Click += ChangeEnabledStemmingRule_Click;
            ElementHostDataGrid.SelectAllRows.Click += SelectAllRows_Click;
            ElementHostDataGrid.UnselectRows.Click += UnselectRows_Click;
            ElementHostDataGrid.CopyToClipboard.Click += CopyToClipboard_Click;
            ElementHostDataGrid.Refresh.Click += Refresh_Click;
            ElementHostDataGrid.StemmingRulesDatagridWPF.ContextMenuOpening += StemmingRulesDatagridWPF_ContextMenuOpening;
            ElementHostDataGrid.StemmingRulesDatagridWPF.PreviewKeyDown += StemmingRulesDatagridWPF_PreviewKeyDown;
        }

        /// <summary>
        /// Plain management mode: no selector behaviour and no preselected rules.
        /// </summary>
        public bool Init(DataStore dataStore)
        {
            return Init(dataStore, false, null);
        }

        /// <summary>
        /// Nothing is loaded unless base.Init succeeds, and the same result is returned so the
        /// caller can abandon the control on failure.
        /// </summary>
        public bool Init(DataStore dataStore, bool selector, HashSet<Cake.Engine.Rule> selectedNormalizationRules)
        {
            bool success = base.Init(dataStore);
            if (success)
            {
                this.selector = selector;
                // Selector mode restores the checkbox states for the supplied rules before the
                // grid is initialised with the data store. Management mode instead attaches
                // double-click-to-edit.
                if (selector)
                {
                    Extensions_Base.RecuperateCheckboxStatesDatagrid<Cake.Engine.Rule>(selectedNormalizationRules);
                    ElementHostDataGrid.Init(dataStore);
                }
                else
                {
                    ElementHostDataGrid.StemmingRulesDataGridDoubleClick += StemmingRulesDataGridDoubleClick;
                }

                LoadDataGrid();
            }

            return success;
        }

        /// <summary>
        /// Binds the grid to the engine's observable rule collection, sorted ascending by the
        /// description column's sort member. The returned view is kept so filters can be applied to
        /// it later.
        /// </summary>
        private void LoadDataGrid()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {                
                // Checked first because the next line reads the ObservableCollection member of the
                // same rule set.
                Extensions_Base.CheckCollectionIsObservable<Cake.Engine.Rule>(dataStore.Engine.Rules);
                myRulesView = this.ElementHostDataGrid.StemmingRulesDatagridWPF.LoadDatasInDatagrid<Cake.Engine.Rule>(dataStore.Engine.Rules.ObservableCollection, ElementHostDataGrid.DescriptionColumn.SortMemberPath, ListSortDirection.Ascending);
            }
            catch (Exception ex)
            {
                // Load failures are only logged, so the grid stays empty and myRulesView stays
                // null without any message to the user.
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Enables the context-menu items in three tiers, each needing the one before. Listing
        /// actions (select all, unselect, copy) need a non-empty grid whose selection may be
        /// changed. Per-item actions (edit, remove, duplicate) also need a selection.
        /// Enable/disable also needs the selected rules to resolve to a non-empty list.
        /// </summary>
        private void StemmingRulesDatagridWPF_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            bool enabledEditables = ElementHostDataGrid.StemmingRulesDatagridWPF.CanChangeSelectedElements_TakingIntoAccountLibrary();
            bool enabledActions = ElementHostDataGrid.StemmingRulesDatagridWPF.Items != null && (ElementHostDataGrid.StemmingRulesDatagridWPF.Items.Count > 0) && enabledEditables;
            ElementHostDataGrid.SelectAllRows.IsEnabled = enabledActions;
            ElementHostDataGrid.UnselectRows.IsEnabled = enabledActions;
            ElementHostDataGrid.CopyToClipboard.IsEnabled = enabledActions;

            bool enabled = enabledActions && ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedItems != null && (ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedItems.Count > 0);
            ElementHostDataGrid.EditStemmingRule.IsEnabled = enabled;
            ElementHostDataGrid.RemoveStemmingRules.IsEnabled = enabled;
            ElementHostDataGrid.DuplicateStemmingRule.IsEnabled = enabled;

            List<Cake.Engine.Rule> rules = ElementHostDataGrid.StemmingRulesDatagridWPF.GetSelectedCakeElementsFromDataGrid<Cake.Engine.Rule>();
            bool updatableRules = enabled && rules != null && rules.Count > 0;
            ElementHostDataGrid.ChangeEnabledStemmingRule.IsEnabled = updatableRules;
            // The toggle appears checked only if every selected rule is enabled. For example, with
            // two rules selected and one disabled, All returns false and the item shows unchecked.
            if (updatableRules)
            {
                bool allEnabled = rules.All(ir => ir.Enabled);
                ElementHostDataGrid.ChangeEnabledStemmingRule.IsChecked = allEnabled;
            }
        }

        /// <summary>
        /// Opens the rule dialog with no rule and a true flag, unlike the edit path, which passes
        /// the rule and false. The grid is refreshed with the new rule only when the dialog returns
        /// OK and exposes a rule.
        /// </summary>
        private void AddStemmingRule_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                Rule form = new Rule();
                form.Init(dataStore, null, true);
                if (form.ShowDialog() == DialogResult.OK && form.EditingRule != null)
                {
                    ElementHostDataGrid.StemmingRulesDatagridWPF.RefreshCollectionAfterAddElement<Cake.Engine.Rule>(dataStore, dataStore.Engine.Rules.ObservableCollection, form.EditingRule, Properties.DatagridResources.RulesNumberLabel);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                // Any exception while creating, showing or adding the rule is logged and reported
                // with a single warning.
                MessageBox.Show(FindForm(), Properties.Resources.CANNOT_INSERT_STEMMING_RULE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void EditStemmingRule_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            EditStemmingRule();
        }

        /// <summary>
        /// Edits whatever row is currently selected.
        /// </summary>
        private bool EditStemmingRule()
        {
            return EditStemmingRule(null);
        }

        /// <summary>
        /// Edits the given rule, or the grid's selected item when null is passed. It returns false
        /// when there is no rule, when the rule may not be changed (as judged together with its
        /// library), or when an exception occurs. Once the dialog has been shown it returns true,
        /// whatever the dialog result, so DuplicateStemmingRule_Click refreshes the grid even if
        /// the edit is cancelled.
        /// </summary>
        private bool EditStemmingRule(Cake.Engine.Rule editingRule)
        {
            bool updated = false;
            try
            {
                if (editingRule == null && ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedItem != null)
                {
                    editingRule = (Cake.Engine.Rule)ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedItem;
                }

                if (editingRule != null && editingRule.CanChangeElement_TakingIntoAccountLibrary())
                {
                    Rule form = new Rule();
                    form.Init(dataStore, editingRule, false);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // The grid is scrolled only when the user confirmed the dialog.
                        ElementHostDataGrid.StemmingRulesDatagridWPF.ScrollIntoView();
                    }
                    updated = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                updated = false;
                MessageBox.Show(FindForm(), Properties.Resources.CANNOT_EDIT_STEMMING_RULE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return updated;
        }

        private void RemoveStemmingRules_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DeleteStemmingRules();
        }

        /// <summary>
        /// Asks for confirmation, deletes the selected rules and then shows one final message. The
        /// flag mayError suppresses the failure warning when nothing needed reporting: no
        /// selection, the user cancelled, or the dependency dialog has already explained the
        /// failure. An exception clears mayError so that a warning is always shown.
        /// </summary>
        private void DeleteStemmingRules()
        {
            bool success = false;
            bool mayError = false;
            string okMessage = null;
           
            try
            {
                if (ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedItems != null && ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedItems.Count > 0)
                {
                    string question;
                    // A single selection uses the singular texts; otherwise the count is formatted
                    // into the plural ones, e.g. 3 selected gives the question and success texts
                    // for 3 rules.
                    if (ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedItems.Count == 1)
                    {
                        question = Properties.Resources.DELETE_1_STEMMING_RULE_QUESTION;
                        okMessage = Properties.Resources.DELETE_1_STEMMING_RULE_OK;
                    }
                    else
                    {
                        question = string.Format(Properties.Resources.DELETE_N_STEMMING_RULES_QUESTION_FORMAT, ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedItems.Count);
                        okMessage = string.Format(Properties.Resources.DELETE_N_STEMMING_RULES_OK_FORMAT, ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedItems.Count);
                    }

                    if (MessageBox.Show(FindForm(), question, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        this.Cursor = Cursors.WaitCursor;

                        List<Cake.Engine.Rule> selectedRules = ElementHostDataGrid.StemmingRulesDatagridWPF.GetSelectedCakeElementsFromDataGrid<Cake.Engine.Rule>();
                        success = DeleteStemmingRules(selectedRules, ref mayError);
                    }
                    else
                    {
                        mayError = true;
                    }
                }
                else
                {
                    mayError = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                success = false;
                mayError = false;
            }
            finally
            {
                // Runs on every path, including cancel and exception, so the progress display and
                // cursor are always reset.
                FinalizeProgressBarValueNeeded_Internal();
                this.Cursor = Cursors.Default;
            }

            // okMessage is only set once a selection existed, so the success box cannot show for
            // an empty selection.
            if (success && !string.IsNullOrEmpty(okMessage))
            {
                MessageBox.Show(FindForm(), okMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string errorMessage = null;
                // The selection is read again at this point to choose between the singular and
                // plural failure text. With no selection, mayError is forced so that nothing is
                // shown.
                if (ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedItems != null && ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedItems.Count > 0)
                {
                    if (ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedItems.Count == 1)
                    {
                        errorMessage = Properties.Resources.CANNOT_DELETE_1_STEMMING_RULE;
                    }
                    else
                    {
                        errorMessage = string.Format(Properties.Resources.CANNOT_DELETE_N_STEMMING_RULES_FORMAT, ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedItems.Count);
                    }
                }
                else
                {
                    mayError = true;
                }

                if (!mayError && !string.IsNullOrEmpty(errorMessage))
                {
                    MessageBox.Show(FindForm(), errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Deletes the rules in list order and stops at the first one that fails validation or
        /// deletion. Rules earlier in the list stay deleted, and the result is true only if every
        /// rule was removed. The cancel flag is set only when the failure was explained to the user
        /// through the related-entities dialog.
        /// </summary>
        private bool DeleteStemmingRules(List<Cake.Engine.Rule> selectedRules, ref bool cancel)
        {
            bool ok = false;
            if (selectedRules != null && selectedRules.Count > 0)
            {
                ok = true;
                int i = 0;
                // The progress bar spans the whole list and advances once per successful deletion.
                InitProgressNeeded_Internal(selectedRules.Count);
                while (ok && i < selectedRules.Count)
                {
                    Cake.Engine.Rule selectedRule = selectedRules[i];
                    List<ClarifierRule> clarifierRules = null;
                    List<Pattern> patterns = null;
                    // Validation also returns the clarifier rules and patterns that still refer to
                    // this rule. A failed validation with both lists empty leaves cancel
                    // untouched, so the caller shows its generic failure warning.
                    ok = dataStore.Rules.ValidateDeleting(selectedRule, out clarifierRules, out patterns);
                    if (ok)
                    {
                        ok = dataStore.Rules.DeleteRule(selectedRule);
                    }
                    else
                    {
                        if ((clarifierRules != null && clarifierRules.Count > 0) ||
                            (patterns != null && patterns.Count > 0))
                        {
                            string errorMessage = null;

                            if (clarifierRules != null && clarifierRules.Count > 0)
                            {
                                string descriptions;
                                // Long dependency lists are capped at MAX_OCCURRENCES_IN_ERROR.
                                // For example, with a cap of 5 and 8 clarifier rules, only the
                                // first 5 descriptions are joined, followed by the ellipsis
                                // resource.
                                if (clarifierRules.Count > Properties.Settings.Default.MAX_OCCURRENCES_IN_ERROR)
                                {
                                    descriptions = string.Join(Properties.Resources.ErrorSeparator, clarifierRules.Select(cr => cr.Description).Take(Properties.Settings.Default.MAX_OCCURRENCES_IN_ERROR).ToArray()) + Properties.Resources.Ellipsis;
                                }
                                else
                                {
                                    descriptions = string.Join(Properties.Resources.ErrorSeparator, clarifierRules.Select(cr => cr.Description).ToArray());
                                }

                                // errorMessage starts as null; string concatenation treats null as
                                // empty, so += builds the text section by section, with a blank
                                // line after each section.
                                errorMessage += string.Format(Properties.Resources.CANNOT_DELETE_0_DUE_TO_SOME_RELATED_ENTITIES_1_WHOSE_DESCRIPTIONS_ARE_2_FORMAT, Properties.Resources.Rules, Properties.Resources.ClarifierRules, descriptions) + Environment.NewLine + Environment.NewLine;
                            }

                            if (patterns != null && patterns.Count > 0)
                            {
                                string descriptions;
                                if (patterns.Count > Properties.Settings.Default.MAX_OCCURRENCES_IN_ERROR)
                                {
                                    // Pattern descriptions go through GetFormattedPattern before
                                    // being joined, unlike clarifier rule descriptions, which are
                                    // used as they are.
                                    descriptions = string.Join(Properties.Resources.ErrorSeparator, patterns.Select(cr => cr.Description.GetFormattedPattern()).Take(Properties.Settings.Default.MAX_OCCURRENCES_IN_ERROR).ToArray()) + Properties.Resources.Ellipsis;
                                }
                                else
                                {
                                    descriptions = string.Join(Properties.Resources.ErrorSeparator, patterns.Select(cr => cr.Description.GetFormattedPattern()).ToArray());
                                }

                                errorMessage += string.Format(Properties.Resources.CANNOT_DELETE_0_DUE_TO_SOME_RELATED_ENTITIES_1_WHOSE_DESCRIPTION_BOILERPLATE_ARE_2_FORMAT, Properties.Resources.Rules, Properties.Resources.Patterns, descriptions) + Environment.NewLine + Environment.NewLine;
                            }
                            ok = false;
                            cancel = true;
                            
                            // The wait cursor is dropped while the modal error dialog is open,
                            // then restored because the caller still expects it until its finally
                            // block.
                            this.Cursor = Cursors.Default;
                            KnowledgeManager.PL.DeleteErrorsWPF.DeleteErrors.ShowErrors(errorMessage, Properties.Resources.FOUND_ERRORS_TITLE, FindForm(), false);
                            this.Cursor = Cursors.WaitCursor;
                        }
                    }

                    // i only advances on success; on failure ok is false, so the loop ends without
                    // moving past the failing rule.
                    if (ok)
                    {
                        i++;
                        NextProgressBarValueNeeded_Internal();
                    }
                }
                FinalizeProgressBarValueNeeded_Internal();
            }

            return ok;
        }

        /// <summary>
        /// Duplicates the single selected row after a Yes/No confirmation. DuplicateRule reports
        /// the new rule and whether the copy was merged with an existing rule.
        /// </summary>
        private void DuplicateStemmingRule_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            bool success = false;
            bool mayError = false;
            bool mergedWithAnother = false;
            Cake.Engine.Rule newRule = null;
            Cake.Engine.Rule rule = null;
            try
            {
                if (ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedItem != null)
                {
                    if (MessageBox.Show(FindForm(), Properties.Resources.DUPLICATE_STEMMING_RULE_QUESTION, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        this.Cursor = Cursors.WaitCursor;

                        rule = (Cake.Engine.Rule)ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedItem;
                        success = dataStore.Rules.DuplicateRule(rule, out newRule, out mergedWithAnother);
                    }
                    else
                    {
                        mayError = true;
                    }
                }
                else
                {
                    mayError = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                success = false;
                mayError = false;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // An unmerged copy is announced and opened straight in the editor. The grid is
            // refreshed only if that edit reports success. A merged copy skips the editor and is
            // refreshed directly.
            if (success)
            {
                if (!mergedWithAnother)
                {
                    MessageBox.Show(FindForm(), Properties.Resources.DUPLICATE_STEMMING_RULE_OK_NEEDS_MORE_FINE_TUNING, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);

                    success = EditStemmingRule(newRule);
                }
                if (success)
                {
                    ElementHostDataGrid.StemmingRulesDatagridWPF.RefreshCollectionAfterAddElement<Cake.Engine.Rule>(dataStore, dataStore.Engine.Rules.ObservableCollection, newRule, Properties.DatagridResources.RulesNumberLabel);
                }
            }
            else
            {
                // Cancelling or having no selection leaves mayError set, so only real failures,
                // including exceptions, show the warning.
                if (!mayError)
                {
                    MessageBox.Show(FindForm(), Properties.Resources.CANNOT_DUPLICATE_STEMMING_RULE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        }

        /// <summary>
        /// Sets every selected rule's Enabled to the opposite of the menu item's IsChecked value at
        /// click time. The menu was prepared by the context-menu handler, which shows the item
        /// checked only when all selected rules are enabled. Exceptions are only logged.
        /// </summary>
        private void ChangeEnabledStemmingRule_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                if (ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedItems != null && ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedItems.Count > 0)
                {
                    List<Cake.Engine.Rule> selectedRules = ElementHostDataGrid.StemmingRulesDatagridWPF.GetSelectedCakeElementsFromDataGrid<Cake.Engine.Rule>();
                    if (selectedRules != null && selectedRules.Count > 0)
                    {
                        foreach (Cake.Engine.Rule selectedRule in selectedRules)
                        {
                            selectedRule.Enabled = !ElementHostDataGrid.ChangeEnabledStemmingRule.IsChecked;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
        }

        private void CopyToClipboard_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ElementHostDataGrid.StemmingRulesDatagridWPF.CopyContentToClipboard();
        }

        private void UnselectRows_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ElementHostDataGrid.StemmingRulesDatagridWPF.UnSelectedRows();
        }

        private void SelectAllRows_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ElementHostDataGrid.StemmingRulesDatagridWPF.SelectedAllRows();
        }

        /// <summary>
        /// Return in the name box runs the same search as the look-up button.
        /// </summary>
        private void descriptionTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                Search();
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            Search();
        }

        /// <summary>
        /// The wait cursor is always restored; filter errors are logged, not shown.
        /// </summary>
        private void Search()
        {
            this.Cursor = Cursors.WaitCursor;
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
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Replaces the view's filter with one built from the current name text, term tag and
        /// enabled state. The control values are read before dispatching, so the predicate uses a
        /// snapshot of them. count is raised inside the predicate, so the returned number covers
        /// only the accepting evaluations that had already run when this method returns.
        /// </summary>
        private int ApplyFiltersInView()
        {
            int count = 0;
            if (myRulesView != null)
            {
                bool success = false;
                Regex myTextRegExp = null;
                string descriptionText = descriptionTextBox.Text;
                bool? enabledTaggingRules = SelectedEnabled;

                // Dispatcher.Invoke is synchronous, so the filter is assigned at Background
                // priority before this method continues.
                ElementHostDataGrid.StemmingRulesDatagridWPF.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate
                {
                    myRulesView.Filter = obj => {
                        if (obj is Cake.Engine.Rule)
                        {
                            Cake.Engine.Rule rule = (Cake.Engine.Rule)obj;
                            // A rule passes only if all three tests hold. The name must match the
                            // text, with the Matches call caching its compiled expression in
                            // myTextRegExp and receiving a flag that is true only when the
                            // engine's working language is English. The term tag must match
                            // selectedTermTag by InternalCode, or no tag is chosen. The enabled
                            // state must equal the checkbox value, or the checkbox is
                            // indeterminate. Example: with no tag and an indeterminate checkbox,
                            // only the name test decides.
                            success =
                                descriptionText.Matches(rule.Name, ref myTextRegExp, true, (engine != null && engine.WorkingLanguage != null && engine.WorkingLanguage.ID == Cake.Resources.Constants.WorkingLanguages.English)) &&
                                (
                                 (selectedTermTag != null && rule.Term_Tag != null && rule.Term_Tag.InternalCode == selectedTermTag.InternalCode) ||
                                 (selectedTermTag == null)
                                ) &&
                                (!enabledTaggingRules.HasValue || enabledTaggingRules.Value == rule.Enabled);
                            if (success)
                            {
                                count++;
                                return true;
                            }
                        }
                        // Objects that are not engine rules are always hidden.
                        return false;
                    };
                }));
            }

            return count;
        }

        private void selectTermTagButton_Click(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        private void termTagTextBox_Enter(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        private void termTagTextBox_Click(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        private void cancelTermTagButton_Click(object sender, EventArgs e)
        {
            SelectTermTag(false);
        }

        /// <summary>
        /// When select is true, opens the term tag picker. Only a true dialog result replaces the
        /// tag, so cancelling keeps the previous one. When select is false, the tag and its text
        /// box are cleared. Neither branch reapplies the filter; that waits for Search or Refresh.
        /// </summary>
        private void SelectTermTag(bool select)
        {
            try
            {
                if (select)
                {
                    TermTagSelectionWindow termTagSelection = new TermTagSelectionWindow();
                    termTagSelection.Init(dataStore, false, false, false, true, false, false, true, false, null, false);
                    if (termTagSelection.ShowDialog() == true)
                    {
                        selectedTermTag = termTagSelection.Term_Tag;
                        termTagTextBox.Text = selectedTermTag.Description;
                    }
                    termTagSelection = null;
                }
                else
                {
                    selectedTermTag = null;
                    termTagTextBox.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, Properties.Resources.CANNOT_SELECT_TERM_TAG, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Resets every filter to its no-restriction state (empty name, no tag, indeterminate
        /// checkbox) and then reapplies, so all rules show again.
        /// </summary>
        private void Refresh_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            descriptionTextBox.Text = string.Empty;
            termTagTextBox.Text = string.Empty;
            selectedTermTag = null;
            enabledCheckBox.CheckState = CheckState.Indeterminate;
            ApplyFiltersInView();
        }

        /// <summary>
        /// Reapplies the current filter values without resetting them, for example after the rule
        /// collection has changed.
        /// </summary>
        public override void Refresh()
        {
            ApplyFiltersInView();
        }

        /// <summary>
        /// F2 edits the selected rule. Ctrl+C copies only when Control is the sole modifier, so
        /// Ctrl+Shift+C does nothing here.
        /// </summary>
        private void StemmingRulesDatagridWPF_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.F2)
            {
                EditStemmingRule();
            }
            else
            {
                if (e.Key == System.Windows.Input.Key.C && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
                {
                    ElementHostDataGrid.StemmingRulesDatagridWPF.CopyContentToClipboard();
                }
            }
        }

        /// <summary>
        /// Checked again here even though Init only subscribes this handler outside selector mode.
        /// </summary>
        private void StemmingRulesDataGridDoubleClick(object sender, EventArgs e)
        {
            if (!selector)
            {
                EditStemmingRule();
            }
        }

        /// <summary>
        /// Passes the request on to the grid, which keeps the rule checkboxes used in selector
        /// mode.
        /// </summary>
        public void ClearPropertiesCheckbox()
        {
            ElementHostDataGrid.ClearPropertiesCheckbox();
        }

        /// <summary>
        /// Raised by the grid's splitter; the base class shows or hides the control registered as
        /// FilterControl.
        /// </summary>
        private void AnimatedSplitter_ExpandOrCollapseFilters(object sender, EventArgs e)
        {
            base.ExpandOrCollapseFilter();
        }

        private IContainer components;
        private GroupBox ruleFiltersGroupBox;
        private Label descriptionLabel;
        private TextBox descriptionTextBox;
        private Button loopUpButton;
        private Label termTagLabel;
        private Button selectTermTagButton;
        private Button cancelTermTagButton;
        protected internal TextBox termTagTextBox;
        protected internal Label enabledLabel;
        protected internal CheckBox enabledCheckBox;
        private System.Windows.Forms.Integration.ElementHost ElementHost;
        private RulesDatagrid ElementHostDataGrid;

        /// <summary>
        /// Disposes the designer container along with the base control's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the filter group and the WPF host. The enabled checkbox is three-state and starts
        /// Indeterminate, so no enabled filter applies at first. The term tag box is read-only, and
        /// both clicking it and entering it open the picker. The look-up button is wired to
        /// searchButton_Click, and Return in the name box also searches.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Rules));
            this.ruleFiltersGroupBox = new GroupBox();
            this.enabledLabel = new Label();
            this.enabledCheckBox = new CheckBox();
            this.selectTermTagButton = new Button();
            this.cancelTermTagButton = new Button();
            this.termTagTextBox = new TextBox();
            this.termTagLabel = new Label();
            this.loopUpButton = new Button();
            this.descriptionLabel = new Label();
            this.descriptionTextBox = new TextBox();
            this.ElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.ElementHostDataGrid = new RulesDatagrid();
            ((ISupportInitialize)this.errorProvider1).BeginInit();
            this.ruleFiltersGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ruleFiltersGroupBox
            // 
            resources.ApplyResources(this.ruleFiltersGroupBox, "ruleFiltersGroupBox");
            this.ruleFiltersGroupBox.Controls.Add(this.enabledLabel);
            this.ruleFiltersGroupBox.Controls.Add(this.enabledCheckBox);
            this.ruleFiltersGroupBox.Controls.Add(this.selectTermTagButton);
            this.ruleFiltersGroupBox.Controls.Add(this.cancelTermTagButton);
            this.ruleFiltersGroupBox.Controls.Add(this.termTagTextBox);
            this.ruleFiltersGroupBox.Controls.Add(this.termTagLabel);
            this.ruleFiltersGroupBox.Controls.Add(this.loopUpButton);
            this.ruleFiltersGroupBox.Controls.Add(this.descriptionLabel);
            this.ruleFiltersGroupBox.Controls.Add(this.descriptionTextBox);
            this.ruleFiltersGroupBox.FlatStyle = FlatStyle.System;
            this.ruleFiltersGroupBox.Name = "ruleFiltersGroupBox";
            this.ruleFiltersGroupBox.TabStop = false;
            // 
            // enabledLabel
            // 
            resources.ApplyResources(this.enabledLabel, "enabledLabel");
            this.enabledLabel.FlatStyle = FlatStyle.System;
            this.enabledLabel.Name = "enabledLabel";
            // 
            // enabledCheckBox
            // 
            resources.ApplyResources(this.enabledCheckBox, "enabledCheckBox");
            this.enabledCheckBox.Checked = true;
            this.enabledCheckBox.CheckState = CheckState.Indeterminate;
            this.enabledCheckBox.Name = "enabledCheckBox";
            this.enabledCheckBox.ThreeState = true;
            this.enabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // selectTermTagButton
            // 
            resources.ApplyResources(this.selectTermTagButton, "selectTermTagButton");
            this.selectTermTagButton.Image = Properties.Resources.search;
            this.selectTermTagButton.Name = "selectTermTagButton";
            this.selectTermTagButton.UseVisualStyleBackColor = true;
            this.selectTermTagButton.Click += new EventHandler(this.selectTermTagButton_Click);
            // 
            // cancelTermTagButton
            // 
            resources.ApplyResources(this.cancelTermTagButton, "cancelTermTagButton");
            this.cancelTermTagButton.Image = Properties.Resources.delete_16;
            this.cancelTermTagButton.Name = "cancelTermTagButton";
            this.cancelTermTagButton.UseVisualStyleBackColor = true;
            this.cancelTermTagButton.Click += new EventHandler(this.cancelTermTagButton_Click);
            // 
            // termTagTextBox
            // 
            resources.ApplyResources(this.termTagTextBox, "termTagTextBox");
            this.termTagTextBox.BackColor = Properties.Settings.Default.SelectElementTextboxBackColor;
            this.termTagTextBox.Name = "termTagTextBox";
            this.termTagTextBox.ReadOnly = true;
            this.termTagTextBox.Click += new EventHandler(this.termTagTextBox_Click);
            this.termTagTextBox.Enter += new EventHandler(this.termTagTextBox_Enter);
            // 
            // termTagLabel
            // 
            resources.ApplyResources(this.termTagLabel, "termTagLabel");
            this.termTagLabel.FlatStyle = FlatStyle.System;
            this.termTagLabel.Name = "termTagLabel";
            // 
            // loopUpButton
            // 
            resources.ApplyResources(this.loopUpButton, "loopUpButton");
            this.loopUpButton.Image = Properties.Resources.search;
            this.loopUpButton.Name = "loopUpButton";
            this.loopUpButton.UseVisualStyleBackColor = true;
            this.loopUpButton.Click += new EventHandler(this.searchButton_Click);
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.FlatStyle = FlatStyle.System;
            this.descriptionLabel.Name = "descriptionLabel";
            // 
            // descriptionTextBox
            // 
            resources.ApplyResources(this.descriptionTextBox, "descriptionTextBox");
            this.descriptionTextBox.BackColor = Color.White;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.KeyPress += new KeyPressEventHandler(this.descriptionTextBox_KeyPress);
            // 
            // ElementHost
            // 
            resources.ApplyResources(this.ElementHost, "ElementHost");
            this.ElementHost.Name = "ElementHost";
            this.ElementHost.Child = this.ElementHostDataGrid;
            // 
            // Rules
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ElementHost);
            this.Controls.Add(this.ruleFiltersGroupBox);
            this.MinimumSize = new Size(445, 290);
            this.Name = "Rules";
            ((ISupportInitialize)this.errorProvider1).EndInit();
            this.ruleFiltersGroupBox.ResumeLayout(false);
            this.ruleFiltersGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
