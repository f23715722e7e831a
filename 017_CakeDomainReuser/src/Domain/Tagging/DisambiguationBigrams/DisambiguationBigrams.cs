/*
 * Shows the store's bigram statistics in a hosted WPF data grid, with a filter panel for two term
 * tags and context-menu actions to add, edit, delete, duplicate, select and copy bigrams. The
 * constructor builds the controls and wires the grid's menu items and key handler. Init must run
 * next: it sets up the dataStore used by every action and loads the observable bigram collection
 * into a sorted ICollectionView kept in myBigramView. Choosing tags only stores them and updates
 * the read-only text boxes; the grid changes only when Search or Refresh installs a new filter
 * predicate on that view. Add, edit, delete and duplicate go through dialog forms or
 * dataStore.BigramStatistics and report the outcome in message boxes.
 */
using Cake.Engine;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Input;
using System.Windows.Forms;
using Cake.Utilities;
using TreeView = System.Windows.Forms.TreeView;
using TreeNode = System.Windows.Forms.TreeNode;
using Cursors = System.Windows.Forms.Cursors;
using MessageBox = System.Windows.Forms.MessageBox;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using Cake.DomainReuser.BLL;
using Extensions = KnowledgeManager.PL.Extensions.DatagridWPFExtensions;

namespace Cake.DomainReuser.Domain.Tagging.DisambiguationBigrams
{
    public partial class DisambiguationBigrams : KnowledgeManagerBaseUserControl
    {
        #region Class Variables

        /// <summary>
        /// Sorted view over the store's observable bigram collection, set by LoadDataGrid. It stays
        /// null if loading failed, and ApplyFiltersInView then does nothing.
        /// </summary>
        private ICollectionView myBigramView;
        /// <summary>
        /// Backing fields for the two tag filters. The filter predicate reads these fields
        /// directly, so it uses whatever they hold each time it is evaluated. Null means that slot
        /// matches any bigram.
        /// </summary>
        private Term_Tag selectedTermTag1;
        private Term_Tag selectedTermTag2;

        #endregion


        #region Properties

        private Term_Tag SelectedTermTag1
        {
            get { return selectedTermTag1; }
            // Keeps the read-only text box in step with the stored tag. Setting null empties the
            // box. Setting a tag does not re-filter the grid; Search or Refresh must run
            // afterwards.
            set
            {
                selectedTermTag1 = value;
                if (selectedTermTag1 != null)
                {
                    termTag1TextBox.Text = selectedTermTag1.DescriptionFormat;
                }
                else
                {
                    termTag1TextBox.Text = string.Empty;
                }
            }
        }

        private Term_Tag SelectedTermTag2
        {
            get { return selectedTermTag2; }
            // Same as the first tag slot, but for the second tag and its text box.
            set
            {
                selectedTermTag2 = value;
                if (selectedTermTag2 != null)
                {
                    termTag2TextBox.Text = selectedTermTag2.DescriptionFormat;
                }
                else
                {
                    termTag2TextBox.Text = string.Empty;
                }
            }
        }

        public HashSet<BigramStatistics> SelectedBigrams
        {
            // The grid builds this set on each read, so callers get the selection as it is at that
            // moment.
            get { return ElementHostDataGrid.GetSelectedBigrams(); }
        }

        #endregion


        #region Constructors and initializers

        /// <summary>
        /// Initializes a new instance of the <see cref="DisambiguationBigrams"/> class.
        /// </summary>
        public DisambiguationBigrams()
        {
            // Must come first, because every line below uses controls that InitializeComponent
            // creates.
            this.InitializeComponent();
            this.CanHideFilter = true;
            this.FilterControl = this.bigramsFiltersGroupBox;
            this.MainControl = this.ElementHost;

            // The host's anchor is saved before anything changes it, so the base control can
            // restore it after the filter panel is hidden or shown.
            this.originalExpandibleAnchor = ElementHost.Anchor;

            //Adding delegates
            ElementHostDataGrid.AnimatedSplitter.ExpandOrCollapseFilters += AnimatedSplitter_ExpandOrCollapseFilters;
            // These handlers are attached to the WPF grid's own menu items, which are the ones the
            // user actually clicks.
            ElementHostDataGrid.AddBigram.Click += AddBigram_Click;
            ElementHostDataGrid.EditBigram.Click += EditBigram_Click;
            ElementHostDataGrid.RemoveBigram.Click += RemoveBigram_Click;
            ElementHostDataGrid.DuplicateBigram.Click += DuplicateBigram_Click;
            ElementHostDataGrid.SelectAllRows.Click += SelectAllRows_Click;
            ElementHostDataGrid.UnselectRows.Click += UnselectRows_Click;
            ElementHostDataGrid.CopyToClipboard.Click += CopyToClipboard_Click;
            ElementHostDataGrid.Refresh.Click += Refresh_Click;
            ElementHostDataGrid.BigramDatagridWPF.ContextMenuOpening += BigramDatagridWPF_ContextMenuOpening;
            ElementHostDataGrid.BigramDatagridWPF.PreviewKeyDown += BigramDatagridWPF_PreviewKeyDown;
        }

        /// <summary>
		/// Initializes this view. It is called after the constructor. 
		/// </summary>
		/// <param name="dataStore">Bussiness layer</param> 
		public bool Init(DataStore dataStore)
        {
            // Plain view mode: not a selector and no preselected bigrams, so double-click opens
            // the edit dialog.
            return Init(dataStore, false, null);
        }

        public bool Init(DataStore dataStore, bool selector, HashSet<BigramStatistics> selectedBigrams)
        {

            // Nothing else runs unless the base initialisation succeeds, and that same result is
            // returned to the caller.
            bool init = base.Init(dataStore);
            if (init)
            {
                // In selector mode the previously chosen bigrams get their checkbox states back
                // and the grid is given the store. Double-click is not wired, so rows cannot be
                // edited from here.
                if (selector)
                {
                    selectedBigrams.RecuperateCheckboxStatesDatagrid();
                    ElementHostDataGrid.Init(dataStore);
                }
                else
                {
                    ElementHostDataGrid.BigramsDataGridDoubleClick += BigramsDataGridDoubleClick;
                }
                // Runs in both modes, after the mode-specific setup.
                LoadDataGrid();
            }
            return init;
        }


        private void LoadDataGrid()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Called before the ObservableCollection is read below.
                dataStore.Engine.BigramsStatistics.CheckCollectionIsObservable();

                // The view is sorted ascending on the identifier column's sort path. Keeping the
                // returned view is what lets later filters apply to this same grid.
                myBigramView = ElementHostDataGrid.BigramDatagridWPF.LoadDatasInDatagrid(dataStore.Engine.BigramsStatistics.ObservableCollection, ElementHostDataGrid.IdentifierColumn.SortMemberPath, ListSortDirection.Ascending);
            }
            catch (Exception ex)
            {
                // A load failure is only logged. The grid stays empty and myBigramView keeps its
                // previous value, which may be null.
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }


        #endregion


        #region UI Events

        private void BigramDatagridWPF_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // On deshabilita les opcions que estan relacionades amb el grid (de moment totes).
            bool enableGridRelatedOptions = ElementHostDataGrid.BigramDatagridWPF.Items != null && ElementHostDataGrid.BigramDatagridWPF.Items.Count > 0;
            // Grid-wide actions need at least one row. For example, with 0 rows all six items
            // below are disabled; with 5 rows and none selected, select-all, unselect and copy are
            // enabled while edit, remove and duplicate stay disabled. Add is never changed here.
            ElementHostDataGrid.SelectAllRows.IsEnabled = enableGridRelatedOptions;
            ElementHostDataGrid.UnselectRows.IsEnabled = enableGridRelatedOptions;
            ElementHostDataGrid.CopyToClipboard.IsEnabled = enableGridRelatedOptions;
            

            // On deshabilita les opcions que estan relacionades amb les files seleccionades
            bool enableRowRelatedOptions = enableGridRelatedOptions && ElementHostDataGrid.BigramDatagridWPF.SelectedItems != null &&
                                           ElementHostDataGrid.BigramDatagridWPF.SelectedItems.Count > 0;
            ElementHostDataGrid.EditBigram.IsEnabled = enableRowRelatedOptions;
            ElementHostDataGrid.RemoveBigram.IsEnabled = enableRowRelatedOptions;
            ElementHostDataGrid.DuplicateBigram.IsEnabled = enableRowRelatedOptions;
        }

        private void AddBigram_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DisambiguationBigram addBigramForm = new DisambiguationBigram();
                // Null bigram with a true flag, unlike the edit path, which passes the existing
                // bigram and false.
                addBigramForm.Init(dataStore, null, true);
                // The new row is added to the grid only if the dialog returned OK and actually
                // produced a bigram. Cancelling leaves the grid as it was.
                if (addBigramForm.ShowDialog() == DialogResult.OK && addBigramForm.EditingBigram != null)
                {
                    ElementHostDataGrid.BigramDatagridWPF.RefreshCollectionAfterAddElement(dataStore, dataStore.Engine.BigramsStatistics.ObservableCollection, addBigramForm.EditingBigram, Properties.DatagridResources.BigramNumberLabel);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(FindForm(), Properties.Resources.CANNOT_INSERT_BIGRAM, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void EditBigram_Click(object sender, RoutedEventArgs e)
        {
            EditBigram();
        }

        private bool EditBigram()
        {
            return EditBigram(null);
        }

        private bool EditBigram(BigramStatistics EditBigram)
        {
            bool edited = false;
            try
            {
                // When no bigram is passed in, the grid's SelectedItem is used. With several rows
                // selected, only that one item is edited.
                if (EditBigram == null && ElementHostDataGrid.BigramDatagridWPF.SelectedItem != null)
                {
                    EditBigram = (BigramStatistics)ElementHostDataGrid.BigramDatagridWPF.SelectedItem;
                }
                if (EditBigram != null)
                {
                    DisambiguationBigram editBigramForm = new DisambiguationBigram();
                    editBigramForm.Init(dataStore, EditBigram, false);
                    // OK only scrolls the grid. The dialog is given the existing bigram object
                    // itself, so the row is not re-added.
                    if (editBigramForm.ShowDialog() == DialogResult.OK)
                    {
                        ElementHostDataGrid.BigramDatagridWPF.ScrollIntoView();
                    }
                    // True as soon as the dialog has been shown, whether the user pressed OK or
                    // Cancel.
                    edited = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                edited = false;
                MessageBox.Show(FindForm(), Properties.Resources.CANNOT_EDIT_BIGRAM, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return edited;
        }

        private void RemoveBigram_Click(object sender, RoutedEventArgs e)
        {
            DeleteBigram();
        }

        private void DeleteBigram()
        {
            bool correct = false;
            bool cancel = false;
            string message = null;
            try
            {
                if (ElementHostDataGrid.BigramDatagridWPF.SelectedItems != null && ElementHostDataGrid.BigramDatagridWPF.SelectedItems.Count > 0)
                {
                    string question;
                    // Texts are picked by selection size. For example, 3 selected rows give the
                    // N-bigrams question and success message formatted with 3, while 1 row uses
                    // the single-bigram texts.
                    if (ElementHostDataGrid.BigramDatagridWPF.SelectedItems.Count == 1)
                    {
                        question = Properties.Resources.DELETE_1_BIGRAM_QUESTION;
                        message = Properties.Resources.DELETE_1_BIGRAM_OK;
                    }
                    else
                    {
                        question = string.Format(Properties.Resources.DELETE_N_BIGRAMS_QUESTION_FORMAT, ElementHostDataGrid.BigramDatagridWPF.SelectedItems.Count);
                        message = string.Format(Properties.Resources.DELETE_N_BIGRAMS_OK_FORMAT, ElementHostDataGrid.BigramDatagridWPF.SelectedItems.Count);
                    }
                    if (MessageBox.Show(FindForm(), question, Program.AssemblyTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        this.Cursor = Cursors.WaitCursor;

                        // The selection is read again as typed elements after the user confirms,
                        // and that list is what gets deleted.
                        List<BigramStatistics> selectedBigrams = ElementHostDataGrid.BigramDatagridWPF.GetSelectedCakeElementsFromDataGrid<BigramStatistics>();
                        correct = DeleteBigram(selectedBigrams, ref cancel);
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
                correct = false;
                // After an exception, cancel is false so that the failure warning below can be
                // shown.
                cancel = false;
            }
            finally
            {
                // Runs on every path, including cancel and exception, so the progress bar and
                // cursor are always reset.
                FinalizeProgressBarValueNeeded_Internal();
                this.Cursor = Cursors.Default;
            }
            // On success the message chosen before deleting is shown, so its count is the count
            // the user confirmed.
            if (correct && !string.IsNullOrEmpty(message))
            {
                MessageBox.Show(FindForm(), message, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                message = null;
                // The failure text is rebuilt from the selection as it stands after the attempt.
                // An empty selection counts as cancelled, so no warning appears.
                if (ElementHostDataGrid.BigramDatagridWPF.SelectedItems != null && ElementHostDataGrid.BigramDatagridWPF.SelectedItems.Count > 0)
                {
                    if (ElementHostDataGrid.BigramDatagridWPF.SelectedItems.Count == 1)
                    {
                        message = Properties.Resources.CANNOT_DELETE_1_BIGRAM;
                    }
                    else
                    {
                        message = string.Format(Properties.Resources.CANNOT_DELETE_N_BIGRAMS_FORMAT, ElementHostDataGrid.BigramDatagridWPF.SelectedItems.Count);
                    }
                }
                else
                {
                    cancel = true;
                }
                // The warning appears only when something was tried and failed, never when the
                // user declined the question.
                if (!cancel && !string.IsNullOrEmpty(message))
                {
                    MessageBox.Show(FindForm(), message, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private bool DeleteBigram(List<BigramStatistics> selectedBigrams, ref bool cancel)
        {
            bool correct = false;

            // A null or empty list returns false and the progress bar is never started.
            if (selectedBigrams != null && selectedBigrams.Count > 0)
            {
                correct = true;
                int index = 0;

                InitProgressNeeded_Internal(selectedBigrams.Count);

                // Deletion stops at the first failure, and bigrams deleted before it stay deleted.
                // For example, with 4 bigrams where the third fails, two are deleted, the progress
                // bar has advanced twice, and false is returned.
                while (correct && index < selectedBigrams.Count)
                {
                    BigramStatistics bigram = selectedBigrams[index];
                    correct = dataStore.BigramStatistics.DeleteBigram(bigram);
                    if (correct)
                    {
                        index++;
                        NextProgressBarValueNeeded_Internal();
                    }

                }
                FinalizeProgressBarValueNeeded_Internal();
            }
            return correct;
        }

        private void DuplicateBigram_Click(object sender, RoutedEventArgs e)
        {
            bool correct = false;
            bool cancel = false;
            BigramStatistics newBigram = null;
            BigramStatistics originalBigram = null;
            try
            {
                // Only the grid's SelectedItem is duplicated, even if several rows are selected.
                if (ElementHostDataGrid.BigramDatagridWPF.SelectedItem != null)
                {
                    // Yes/No with Yes as the default button. Answering No sets cancel, which
                    // suppresses the failure warning.
                    if (MessageBox.Show(FindForm(), Properties.Resources.DUPLICATE_BIGRAM_QUESTION, Program.AssemblyTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        originalBigram = (BigramStatistics)ElementHostDataGrid.BigramDatagridWPF.SelectedItem;
                        correct = dataStore.BigramStatistics.DuplicateBigram(originalBigram, out newBigram);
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
                correct = false;
                cancel = false;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            if (correct)
            {
                MessageBox.Show(FindForm(), Properties.Resources.DUPLICATE_BIGRAM_OK, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (correct)
                {
                    // The copy returned by the data layer is added to the grid's collection so it
                    // shows up without reloading.
                    ElementHostDataGrid.BigramDatagridWPF.RefreshCollectionAfterAddElement(dataStore, dataStore.Engine.BigramsStatistics.ObservableCollection, newBigram, Properties.DatagridResources.BigramNumberLabel);
                }
            }
            else
            {
                if (!cancel)
                {
                    MessageBox.Show(FindForm(), Properties.Resources.CANNOT_DUPLICATE_BIGRAM, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        }

        /// <summary>
        /// Handles the Click event of the SelectAllRows control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void SelectAllRows_Click(object sender, RoutedEventArgs e)
        {
            ElementHostDataGrid.BigramDatagridWPF.SelectedAllRows();
        }

        /// <summary>
        /// Handles the Click event of the UnselectRows control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void UnselectRows_Click(object sender, RoutedEventArgs e)
        {
            ElementHostDataGrid.BigramDatagridWPF.UnSelectedRows();
        }

        private void CopyToClipboard_Click(object sender, RoutedEventArgs e)
        {
            ElementHostDataGrid.BigramDatagridWPF.CopyContentToClipboard();
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            Search();
        }
        private void Search()
        {
            // A filter failure is logged and the cursor is restored. The grid keeps whatever
            // filter it already had.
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

        private int ApplyFiltersInView()
        {
            int count = 0;
            if (myBigramView != null)
            {
                bool success = false;
                // Invoke runs the assignment synchronously on the grid's dispatcher thread at
                // Background priority. The view is therefore changed on its owning thread, and
                // this method returns only after that has happened.
                ElementHostDataGrid.BigramDatagridWPF.Dispatcher.Invoke(DispatcherPriority.Background,
                    (Action)(() =>
                        {
                            // Assigning a new predicate replaces the old one. This is how newly
                            // chosen tags take effect.
                            myBigramView.Filter = (object obj) =>
                            {
                                // Items that are not BigramStatistics are always filtered out.
                                BigramStatistics bigram = obj as BigramStatistics;
                                if (bigram != null)
                                {
                                    // Each slot passes when it is unset, or when both tags exist
                                    // and their InternalCode values match. For example, with tag 1
                                    // set to code X and tag 2 unset, a bigram whose first tag has
                                    // code X passes whatever its second tag is, and a bigram with
                                    // no first tag fails.
                                    success = (selectedTermTag1 != null && bigram.Term_Tag1 != null && selectedTermTag1.InternalCode == bigram.Term_Tag1.InternalCode || selectedTermTag1 == null)
                                    && (selectedTermTag2 != null && bigram.Term_Tag2 != null && selectedTermTag2.InternalCode == bigram.Term_Tag2.InternalCode || selectedTermTag2 == null);
                                    if (success)
                                    {
                                        // count is captured by the predicate, so the returned
                                        // value includes only evaluations that ran before Invoke
                                        // returned. Later re-evaluations increment the captured
                                        // local only.
                                        count++;
                                        return true;
                                    }
                                }
                                return false;
                            };
                        }));
            }
            return count;
        }

        private void selectTermTag1Button_Click(object sender, EventArgs e)
        {
            // The three flags mean: open the picker, for slot 1, not slot 2. The cancel handlers
            // pass false first, which clears the slot instead.
            SelectTermTag(true, true, false);
        }

        private void termTag1TextBox_Click(object sender, EventArgs e)
        {
            SelectTermTag(true, true, false);
        }

        private void termTag1TextBox_Enter(object sender, EventArgs e)
        {
            SelectTermTag(true, true, false);
        }

        private void cancelTermTag1Button_Click(object sender, EventArgs e)
        {
            SelectTermTag(false, true, false);
        }

        private void selectTermTag2Button_Click(object sender, EventArgs e)
        {
            SelectTermTag(true, false, true);
        }

        private void termTag2TextBox_Click(object sender, EventArgs e)
        {
            SelectTermTag(true, false, true);
        }

        private void termTag2TextBox_Enter(object sender, EventArgs e)
        {
            SelectTermTag(true, false, true);
        }

        private void cancelTermTag2Button_Click(object sender, EventArgs e)
        {
            SelectTermTag(false, false, true);
        }

        private void SelectTermTag(bool select, bool isTermTag1, bool isTermTag2)
        {
            try
            {
                if (select)
                {
                    KnowledgeManager.PL.TermTags.TermTagSelection.TermTagSelectionWindow termTagWindow = new KnowledgeManager.PL.TermTags.TermTagSelection.TermTagSelectionWindow();
                    termTagWindow.Init(dataStore, false, false, false, true, false, false, true, false, null, false);
                    // ShowDialog returns a nullable bool, so only an explicit true stores the
                    // choice. Closing the window any other way keeps the current tag.
                    if (termTagWindow.ShowDialog() == true)
                    {
                        if (isTermTag1)
                        {
                            SelectedTermTag1 = termTagWindow.Term_Tag;
                        }
                        if (isTermTag2)
                        {
                            SelectedTermTag2 = termTagWindow.Term_Tag;
                        }
                    }
                    termTagWindow = null;
                }
                else
                {
                    // Clearing only empties the stored tag and its text box. The grid keeps its
                    // filter until it is applied again.
                    if (isTermTag1)
                    {
                        SelectedTermTag1 = null;
                    }
                    if (isTermTag2)
                    {
                        SelectedTermTag2 = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
                // Selection errors are logged and reported with the control as owner. The cursor
                // is reset here and again in finally.
                MessageBox.Show(this, Properties.Resources.CANNOT_SELECT_TERM_TAG, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            // Both tags are cleared first, so the new predicate lets every bigram through.
            SelectTermTag(false, true, false);
            SelectTermTag(false, false, true);
            ApplyFiltersInView();
        }

        public override void Refresh()
        {
            // Unlike the grid's Refresh menu item, this keeps the current tags and only re-applies
            // them.
            ApplyFiltersInView();
        }

        private void BigramDatagridWPF_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // F2 edits the selected row. Ctrl+C must be Control alone: because Modifiers is
            // compared for equality, Ctrl+Shift+C does not copy. Handled is not set, so the grid
            // still receives the key.
            if (e.Key == Key.F2)
            {
                EditBigram();
            }
            else if (e.Key == Key.C && Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                ElementHostDataGrid.BigramDatagridWPF.CopyContentToClipboard();
            }
        }

        private void BigramsDataGridDoubleClick(object sender, EventArgs e)
        {
            // Subscribed only when Init runs outside selector mode.
            EditBigram();
        }

        public void ClearPropertiesCheckbox()
        {
            ElementHostDataGrid.ClearPropertiesCheckbox();
        }


        #endregion


        #region Protected area

        private void AnimatedSplitter_ExpandOrCollapseFilters(object sender, EventArgs e)
        {
            // Raised by the grid's animated splitter. Hiding is allowed because the constructor
            // sets CanHideFilter and registers the filter group box as FilterControl.
            ExpandOrCollapseFilter();
        }

        #endregion

    }
}
