/*
 * Shows the data store's affixes in a DevExpress grid with a search panel that stays open, and
 * lets the user pick one or several of them. The same window offers add, edit, remove, duplicate,
 * refresh and differences actions through commands on the view model. The public Init must run
 * after construction: it stores the data store, wires every command to a private method here, and
 * can load the grid and hide context-menu entries. Edit, Remove, Duplicate and Differences share
 * CanEdit, and the grid's current-item event asks the view model to re-query them. Accept copies
 * the selection into selectedAffix or selectedAffixes, depending on multiSelect, and sets
 * DialogResult.
 */
using DevExpress.Xpf.Grid;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities.CM;
using KnowledgeManager.PL.Properties;
using Cake.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Privara.Windows;
using System.Windows.Input;

namespace KnowledgeManager.PL.Stemming.Affixes
{
    /// <summary>
    /// Interaction logic for SelectAffixWindow.xaml
    /// </summary>
    public partial class SelectAffixWindow : Window
    {
        /// <summary>
        /// Datastore with all the information to be used
        /// </summary>
        DataStore dataStore;

        /// <summary>
        /// Affix selected by user
        /// </summary>
        Cake.Engine.Affix selectedAffix;

        /// <summary>
        /// Filled by Accept only in multi-select mode; a new set is built on every accept, so
        /// repeated rows collapse and earlier picks are dropped.
        /// </summary>
        HashSet<Cake.Engine.Affix> selectedAffixes;

        /// <summary>
        /// A ContextMenu is not part of the window's visual tree, so the menu is given the window's
        /// name scope; this lets ElementName bindings and name lookups inside the menu find the
        /// window's named elements.
        /// </summary>
        public SelectAffixWindow()
        {
            InitializeComponent();
            Icon = WindowExtension.GetCurrentExeIconForWPF();
            NameScope.SetNameScope(AffixesContextMenu, NameScope.GetNameScope(this));
            // The registered focus action calls SearchControlFocus with a null argument, which
            // that method ignores.
            this.SetFocusOnUIElement(new Action(() => { SearchControlFocus(null); }));
        }

        /// <summary>
        /// Every Affix window (search or edit windows) has an object that handles the information of the content of the affix
        /// </summary>
        protected bool Init(DataStore dataStore)
        {
            bool result = false;

            // Only a non-null data store is accepted; on null the field keeps its previous value,
            // false is returned, and the public overload then skips all command wiring.
            if (dataStore != null)
            {
                this.dataStore = dataStore;
                result = true;
            }

            return result;
        }

        public event CM_ICakeElementUserControl.DiffEventHandler CM_ViewDiffDetails;

        /// <summary>
        /// Initializes the window
        /// </summary>
        /// <param name="dataStore">Datastore with all the information to be used</param>
        /// <param name="multiSelect">True if the SelectAffixWindow must have multiselection for rows; false otherwise</param>
        /// <param name="loadDatagrid">True if the datagrid must be loaded with the affixes of the datastore</param>
        /// <param name="removeAndDuplicateOptions">True if the remove and duplicate options must be visible in the context menu</param>
        /// <returns>True if the window was initialized; false otherwise</returns>
        public bool Init(DataStore dataStore, bool multiSelect, bool loadDatagrid = false, bool removeAndDuplicateOptions = false)
        {
            // If the store is rejected, nothing below runs: every command on the view model stays
            // unset and the grid stays empty.
            bool result = Init(dataStore);
            if (result)
            {
                ViewModel.multiSelect = multiSelect;

                // Add bindings for add and remove button
                ViewModel.AddAffixCommand =
                    new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param => this.AddNewAffix());
                // Edit, Remove, Duplicate and Differences all use CanEdit as their can-execute
                // check, so they depend on a grid selection; affixDataGrid_CurrentItemChanged
                // re-raises CanExecuteChanged so their state follows the selection.
                ViewModel.EditAffixCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param => this.CanEdit(),
                    param => this.EditAffixSub());
                ViewModel.RemoveAffixCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param =>
                    this.CanEdit(), param => RemoveAffixSub());
                ViewModel.DuplicateAffixCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param =>
                    this.CanEdit(), param => DuplicateAffixSub());
                ViewModel.DifferencesAffixCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param =>
                    this.CanEdit(), param => DifferenceAffixSub());
                ViewModel.RefreshAffixCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param =>
                    this.RefreshAffixSub());
                ViewModel.OkCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param => this.Ok());
                // Cancel is handed the window itself and does not go through the private Accept,
                // so the selection fields are not filled on cancel.
                ViewModel.CancelCommand = new Privara.Windows.MVVM.Commands.WindowCancelCommand(this);

                // Show the search panel
                this.AffixTableView.ShowSearchPanel(true);
                // The close button is hidden and the mode is Always, so the panel cannot be
                // dismissed and SearchControlFocus normally finds a search control to focus.
                this.AffixTableView.ShowSearchPanelCloseButton = false;
                this.AffixTableView.ShowSearchPanelMode = ShowSearchPanelMode.Always;

                if (loadDatagrid)
                {
                    this.LoadDatagrid();
                }

                // Only the menu entries are hidden here; the Remove and Duplicate commands are
                // still wired above.
                if (!removeAndDuplicateOptions)
                {
                    CollapseMenuItemsFromContextMenuForSelectAffix();
                }

                // Row multi-selection is switched on only in multi-select mode; in single mode the
                // select-all, invert and unselect menu entries are hidden instead.
                if (this.ViewModel.multiSelect)
                {
                    this.affixDataGrid.SelectionMode = MultiSelectMode.Row;
                }
                else
                {
                    visibleMultiselectElements();
                }
                // Focus is requested again now that the search panel has been shown above.
                SearchControlFocus(null);
            }

            return result;
        }

        /// <summary>
        /// Can edit when any affix is selected
        /// </summary>
        private bool CanEdit()
        {
            // SelectedAffixex is null while the grid does not exist, and that counts as no
            // selection; Count() enumerates the whole sequence.
            return this.SelectedAffixex != null && SelectedAffixex.Count() > 0;
        }

        /// <summary>
        /// Loads the datagrid with all the affixes in the datastore
        /// </summary>
        private void LoadDatagrid()
        {
            try
            {
                // The view model's setter raises a change notification on every call, so a refresh
                // notifies listeners even when the engine hands back the same collection instance.
                this.ViewModel.affixes = this.dataStore.Engine.Affixes.ObservableCollection;

                // The affix-column sort is reapplied after each load; if the assignment above
                // throws, the sort is skipped and the exception is only logged.
                this.affixDataGrid.SortBy(this.AffixColumn);
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// The unused parameter lets this run as an action called with null. If the search control
        /// does not exist yet, the panel is shown instead and no focus is given on this call.
        /// </summary>
        private void SearchControlFocus(object obj)
        {
            if (AffixTableView.SearchControl != null)
            {
                this.AffixTableView.SearchControl.Focus();
            }
            else this.AffixTableView.ShowSearchPanel(true);
        }

        private void AddNewAffix()
        {
            AddAffixFunction();
        }

        /// <summary>
        /// Passing null makes EditAffixFunction fall back to the grid's SelectedItem.
        /// </summary>
        private void EditAffixSub()
        {
            // Edit the affix that is under the mouse over the datagrid row
            EditAffixFunction(null);
        }

        /// <summary>
        /// Runs the confirmation-and-delete flow over the grid's SelectedItems.
        /// </summary>
        private void RemoveAffixSub()
        {
            DeleteAffixes();
        }

        /// <summary>
        /// Only the grid's SelectedItem is duplicated, even when several rows are selected.
        /// </summary>
        private void DuplicateAffixSub()
        {
            DuplicateAffixFunction();
        }

        /// <summary>
        /// Shows the affix view difference window with the current affix
        /// </summary>
        private void DifferenceAffixSub()
        {
            // The sender is this window and the event data is null, so a subscriber gets no affix
            // in the arguments.
            CM_ViewDiffDetails(this, null);
        }

        private void SelectAllAffix()
        {
            this.affixDataGrid.SelectAll();
        }

        /// <summary>
        /// Refresh the datagrid
        /// </summary>
        private void RefreshAffixSub()
        {
            this.LoadDatagrid();
        }

        private void Ok()
        {
            this.Accept();
        }

        /// <summary>
        /// Collapses the remove and duplicate entries together with the separator between them.
        /// </summary>
        private void CollapseMenuItemsFromContextMenuForSelectAffix()
        {
            this.RemoveAffixes.Visibility = System.Windows.Visibility.Collapsed;
            this.DuplicateAffix.Visibility = System.Windows.Visibility.Collapsed;
            this.SeparatorRemoveAndDuplicateOptions.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Returns any selected affix
        /// </summary>
        public Cake.Engine.Affix SelectedAffix
        {
            get
            {
                // Uses the grid's current row, not its selection; the as cast yields null when no
                // row is current, and the null-conditional does so when the grid does not exist
                // yet.
                return this.affixDataGrid?.CurrentItem as Cake.Engine.Affix;
            }
        }

        public IEnumerable<Cake.Engine.Affix> SelectedAffixex
        {
            get
            {
                // Null when the grid does not exist yet; CanEdit relies on that null to disable
                // the selection-bound commands.
                return this.affixDataGrid?.GetSelectedItemsIncludingCurrenItem<Cake.Engine.Affix>();
            }
        }

        /// <summary>
        /// Accepts the window
        /// </summary>
        private void Accept()
        {
            // Only SelectedItems is checked, so a focused row that is not selected does not count;
            // after the warning the dialog stays open.
            if (this.affixDataGrid.SelectedItems == null || (this.affixDataGrid.SelectedItems != null && this.affixDataGrid.SelectedItems.Count == 0))
            {
                // It is not possible to allow that no affix is selected
                MessageBox.Show(KnowledgeManager.PL.Properties.Resources.NO_AFFIX_SELECTED, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Multi-select mode fills the set from every selected row, and single mode stores
            // SelectedItem. The field that the current mode does not use keeps its earlier value.
            if (this.ViewModel.multiSelect)
            {
                this.selectedAffixes = new HashSet<Cake.Engine.Affix>();

                // Get the affixes
                foreach (Cake.Engine.Affix affix in this.affixDataGrid.SelectedItems)
                {
                    this.selectedAffixes.Add(affix);
                }
            }
            else
            {
                this.selectedAffix = (Cake.Engine.Affix)this.affixDataGrid.SelectedItem;
            }

            // Setting DialogResult on a window shown with ShowDialog closes it and makes
            // ShowDialog return true to the caller.
            this.DialogResult = true;
            // Close the window form
        }

        /// <summary>
        /// Adds a new affix
        /// </summary>
        private void AddAffixFunction()
        {
            try
            {
                // The unqualified Affix is the dialog type, whose ShowDialog returns a Windows
                // Forms DialogResult; affix entities are always written as Cake.Engine.Affix in
                // this file. No existing affix is passed, and afterwards EditingAffix holds the
                // one it produced.
                Affix affix = new Affix();
                affix.Init(this.dataStore, null, true);

                // The grid is reloaded only on OK with a produced affix, and then the new row gets
                // focus; a negative result from FindRow means the row was not found, and focus is
                // left alone.
                if (affix.ShowDialog() == System.Windows.Forms.DialogResult.OK && affix.EditingAffix != null)
                {
                    this.LoadDatagrid();

                    int newRow = this.affixDataGrid.FindRow(affix.EditingAffix);
                    if (newRow >= 0)
                    {
                        this.affixDataGrid.View.FocusedRowHandle = newRow;
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                // Exceptions from the dialog or from the focus step are logged and reported with a
                // warning.
                System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.CANNOT_INSERT_AFFIXES,
                    WindowExtension.GetCurrentExeTitle(),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Edits the selected affix 
        /// </summary>
        /// <param name="editingAffix">Affix to edit; the selected affix is used when null</param>
        /// <returns>True if the affix was edited; false otherwise</returns>
        public bool EditAffixFunction(Cake.Engine.Affix editingAffix)
        {
            // Returns true whenever an editor dialog was shown, whether the user pressed OK or
            // cancelled; false means there was no affix to edit or an exception occurred. Example:
            // called with null while no row is selected, nothing opens and false comes back.
            bool result = false;

            try
            {
                if (editingAffix == null && this.affixDataGrid.SelectedItem != null)
                {
                    editingAffix = (Cake.Engine.Affix)this.affixDataGrid.SelectedItem;
                }

                if (editingAffix != null)
                {
                    Affix affix = new Affix();
                    affix.Init(this.dataStore, editingAffix, false);

                    // On OK only the edited affix's row is refocused; unlike the add path, the
                    // grid is not reloaded.
                    if (affix.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        int newRow = this.affixDataGrid.FindRow(editingAffix);
                        if (newRow >= 0)
                        {
                            this.affixDataGrid.View.FocusedRowHandle = newRow;
                        }
                    }

                    result = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                result = false;
                System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.CANNOT_EDIT_AFFIX,
                        WindowExtension.GetCurrentExeTitle(),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
            }

            return result;
        }

        /// <summary>
        /// Deletes the selected affixes
        /// </summary>
        private void DeleteAffixes()
        {
            // result, cancel and labelText decide the final message: success needs a true result
            // and a label, and the failure warning is suppressed when cancel is set.
            bool result = false;
            bool cancel = false;
            string labelText = null;

            try
            {
                // Check if any affix was selected for deletion
                // If user is right clicking over the datagrid and no AFFIX is highlighted,
                // this is, no affix was selected in the datagrid, the SelectedAffixex property will be null
                if (this.affixDataGrid.SelectedItems != null && this.affixDataGrid.SelectedItems.Count > 0)
                {
                    string question;
                    // Example: one selected row uses the fixed single-affix texts, while three
                    // rows format the number 3 into both the plural question and the success text.
                    if (this.affixDataGrid.SelectedItems.Count == 1)
                    {
                        question = KnowledgeManager.PL.Properties.Resources.DELETE_1_AFFIX_QUESTION;
                        labelText = KnowledgeManager.PL.Properties.Resources.DELETE_1_AFFIX_OK;
                    }
                    else
                    {
                        question = string.Format(KnowledgeManager.PL.Properties.Resources.DELETE_N_AFFIXES_QUESTION_FORMAT, this.affixDataGrid.SelectedItems.Count);
                        labelText = string.Format(KnowledgeManager.PL.Properties.Resources.DELETE_N_AFFIXES_OK_FORMAT, this.affixDataGrid.SelectedItems.Count);
                    }

                    if (System.Windows.Forms.MessageBox.Show(question, WindowExtension.GetCurrentExeTitle(), System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                    {
                        // The wait cursor is set only after confirmation and cleared in the
                        // finally block, so it is restored even if deletion throws.
                        Mouse.OverrideCursor = Cursors.Wait;

                        // Get the affix
                        List<Cake.Engine.Affix> selectedAffixes = new List<Cake.Engine.Affix>();
                        // The rows are copied into a list, so the deletion loop works on a fixed
                        // snapshot instead of the live SelectedItems collection.
                        foreach (Cake.Engine.Affix affix in this.affixDataGrid.SelectedItems)
                        {
                            selectedAffixes.Add(affix);
                        }

                        result = this.DeleteAffixes(selectedAffixes, out cancel);
                    }
                    else
                    {
                        // Declining the confirmation, or having no selection, sets cancel, and
                        // that suppresses the failure warning below.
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
                result = false;
                // An exception clears cancel, so the cannot-delete warning appears if rows are
                // still selected.
                cancel = false;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            // Check the status of the delete operation
            if (result && !string.IsNullOrEmpty(labelText))
            {
                System.Windows.Forms.MessageBox.Show(labelText,
                    WindowExtension.GetCurrentExeTitle(),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                string message = null;

                // The failure message reads the grid's selection as it is after the attempt. If
                // nothing is selected any more, cancel is set and no warning appears.
                if (this.affixDataGrid.SelectedItems != null && this.affixDataGrid.SelectedItems.Count > 0)
                {
                    if (this.affixDataGrid.SelectedItems.Count == 1)
                    {
                        message = KnowledgeManager.PL.Properties.Resources.CANNOT_DELETE_1_AFFIX;
                    }
                    else
                    {
                        message = string.Format(KnowledgeManager.PL.Properties.Resources.CANNOT_DELETE_N_AFFIXES_FORMAT, this.affixDataGrid.SelectedItems.Count);
                    }
                }
                else
                {
                    cancel = true;
                }

                if (!cancel && !string.IsNullOrEmpty(message))
                {
                    System.Windows.Forms.MessageBox.Show(message,
                        WindowExtension.GetCurrentExeTitle(), System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Deletes the AFFIXes
        /// </summary>
        /// <param name="selectedAffixes">The AFFIX to be deleted</param>
        /// <param name="cancel">Out cancelation</param>
        /// <returns>True if the AFFIX were deleted; false otherwise</returns>
        private bool DeleteAffixes(List<Cake.Engine.Affix> selectedAffixes, out bool cancel)
        {
            // Deletes the affixes in list order and stops at the first one that cannot be removed;
            // affixes handled before it stay deleted. A null or empty list returns false, and
            // cancel is always false on return.
            bool result = false;

            cancel = false;
            if (selectedAffixes != null && selectedAffixes.Count > 0)
            {
                result = true;

                int count = 0;
                int ok = 0;
                // The loop condition checks result, so one failure ends the loop. Example: with
                // affixes A, B and C where a substitute of B fails validation, A is deleted, B is
                // kept, C is not tried, and false is returned.
                for (; result && count < selectedAffixes.Count; count++)
                {
                    Cake.Engine.Affix currentAffix = selectedAffixes[count];

                    // Get the substitutes that the AFFIX has
                    SubstitutesDataSet.SubstitutesDataTable substitutes = this.dataStore.Substitutes.GetSubstitutesForDataGridViewFromAffix(currentAffix);

                    // Check if any word of this AFFIX is being used in a word
                    int num = 0;
                    foreach (SubstitutesDataSet.SubstitutesRow substitute in substitutes)
                    {
                        List<Substitute> fieldsWithAffixDeletion = null;
                        // A substitute counts as deletable only when ValidateDeleting leaves
                        // fieldsWithAffixDeletion null; the call's return value is not read.
                        this.dataStore.Substitutes.ValidateDeleting(substitute.Substitutes, out fieldsWithAffixDeletion);

                        if (fieldsWithAffixDeletion == null)
                        {
                            num++;
                        }
                    }

                    // All the deltas of this AFFIX can be deleted
                    if (substitutes.Count == num)
                    {
                        // Substitutes are removed only when all of them passed the check, and
                        // before the affix itself; an affix with no substitutes passes, since 0
                        // equals 0.
                        foreach (SubstitutesDataSet.SubstitutesRow substitute in substitutes)
                        {
                            this.dataStore.Substitutes.DeleteSubstitute(substitute.Substitutes);
                        }

                        // The affix's own deletion result becomes result, so a false here also
                        // stops the loop, after this affix's substitutes were already removed.
                        result = this.dataStore.Affixes.DeleteAffix(currentAffix);

                        if (result)
                        {
                            ok++;
                        }
                    }
                    else
                    {
                        // This AFFIX will not be able to be deleted because it is in use
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Duplicates the selected affix
        /// </summary>
        private void DuplicateAffixFunction()
        {
            // Works on the single SelectedItem. A successful duplicate that is not flagged
            // duplicatedWithoutDelta opens the editor on the new affix right away; a flagged one
            // only shows the success message.
            bool result = false;
            bool cancel = false;
            bool duplicatedWithoutDelta = false;
            Cake.Engine.Affix newAffix = null;
            Cake.Engine.Affix duplicatingAffix = null;

            try
            {
                // Check if any affix was selected for duplication
                if (this.affixDataGrid.SelectedItem != null)
                {
                    // Confirmation message before the duplication
                    if (System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.DUPLICATE_AFFIXES_QUESTION,
                        WindowExtension.GetCurrentExeTitle(),
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Warning,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;

                        // Get the affix to duplicate
                        duplicatingAffix = (Cake.Engine.Affix)this.affixDataGrid.SelectedItem;

                        // DuplicateAffix returns the new affix and the without-delta flag through
                        // out parameters; both are read only when result is true.
                        result = this.dataStore.Affixes.DuplicateAffix(duplicatingAffix, out newAffix, out duplicatedWithoutDelta);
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
                result = false;
                // As with deletion, an exception clears cancel, so the cannot-duplicate warning is
                // shown.
                cancel = false;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            // Check the status of the duplicate operation
            if (result)
            {
                if (!duplicatedWithoutDelta)
                {
                    System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.DUPLICATE_AFFIX_OK_NEEDS_MORE_FINE_TUNING, WindowExtension.GetCurrentExeTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                    // Opens the editor on the new copy right after the information message; the
                    // grid is not reloaded here.
                    result = EditAffixFunction(newAffix);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.DUPLICATE_AFFIX_OK, WindowExtension.GetCurrentExeTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            else
            {
                // A missing selection or a No answer sets cancel and ends without a message; only
                // real failures get the warning.
                if (!cancel)
                {
                    System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.CANNOT_DUPLICATE_AFFIX,
                        WindowExtension.GetCurrentExeTitle(), System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Moves the selection to the given affix: it clears the selection, selects the affix's row
        /// and marks the cells from the image column to the type column in that row. It does
        /// nothing when FindRow returns a negative row.
        /// </summary>
        public void RefreshAfterAddDevExpress(Cake.Engine.Affix newAffix)
        {
            int newRow = this.affixDataGrid.FindRow(newAffix);
            if (newRow >= 0)
            {
                affixDataGrid.UnselectAll();
                affixDataGrid.SelectItem(newRow);
                AffixTableView.SelectCells(newRow, this.affixImageColumn, newRow, this.TypeColumn);
            }
        }

        /// <summary>
        /// Collapses the select-all, invert and unselect entries and their separator; Init calls it
        /// only when multiSelect is false.
        /// </summary>
        private void visibleMultiselectElements()
        {
            SelectAllRows.Visibility = System.Windows.Visibility.Collapsed;
            InvertSelection.Visibility = System.Windows.Visibility.Collapsed;
            UnselectRows.Visibility = System.Windows.Visibility.Collapsed;
            selectseparator.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void affixDataGrid_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            // ViewModel may be null, hence the null-conditional call; re-raising CanExecuteChanged
            // makes the selection-bound commands call CanEdit again.
            this.ViewModel?.ReevaluateCommands();
        }
    }
}
