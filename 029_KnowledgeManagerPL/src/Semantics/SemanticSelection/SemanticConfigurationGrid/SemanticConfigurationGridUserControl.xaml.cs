using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Privara.Windows.MVVM.Commands;
using DevExpress.Xpf.Grid;

namespace KnowledgeManager.PL.Semantics.SemanticSelection.SemanticConfigurationGrid
{
    /// <summary>
    /// Interaction logic for SemanticConfigurationGridUserControl.xaml
    /// </summary>
    public partial class SemanticConfigurationGridUserControl : UserControl
    {
        #region Data member

        /// <summary>
        /// Symbol table used to retrieve semantics in edit mode
        /// </summary>
        private DataStore _dataStore;

        /// <summary>
        /// List of selectable items
        /// </summary>
        private IEnumerable<SemanticItem> _availableItems;

        /// <summary>
        /// If semantic items are suitable for traceability applications, this root semantic specifies the semantic under which items lie
        /// </summary>
        private SemanticItem _rootSemantic;

        /// <summary>
        /// True if list item are used for traceability
        /// </summary>
        private bool _usedForTraceability;

        #endregion

        #region Properties

        /// <summary>
        /// Get the selected semantic items
        /// </summary>
        public IEnumerable<SemanticItem> SelectedSemanticItems => ViewModel.ItemSource;

        #endregion

        #region Constructor and init

        /// <summary>
        /// Init must run before any command is used; until then ViewModel.ItemSource and every
        /// command stay null, so bound menu items and key bindings do nothing.
        /// </summary>
        public SemanticConfigurationGridUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Init semantic configuration gridview control
        /// </summary>
        /// <param name="dataStore"></param>
        /// <param name="availableItems"></param>
        /// <param name="selectedItems"></param>
        /// <param name="usedForTraceability"></param>
        public void Init(DataStore dataStore, IEnumerable<SemanticItem> selectedItems, IEnumerable<SemanticItem> availableItems, SemanticItem rootSemantic = null, bool usedForTraceability = false)
        {
            // Get symboltable in input
            _dataStore = dataStore;

            // Get available items
            _availableItems = availableItems;

            // Get root semantic
            _rootSemantic = rootSemantic;

            // Used for traceability
            _usedForTraceability = usedForTraceability;

            // Initialize list box content
            ViewModel.ItemSource = new ObservableCollection<SemanticItem>(selectedItems);

            // Instantiation of commands for the MVVM
            ViewModel.AddSemanticItemCommand             = new DelegateCommand<object>(Add);
            // Commands guarded by MoreThanZeroItemSelected only change state when
            // ReevaluateCommand raises CanExecuteChanged, which the grid's SelectionChanged
            // handler triggers.
            ViewModel.DeleteSemanticItemCommand          = new DelegateCommand<object>(MoreThanZeroItemSelected, Remove);
            ViewModel.SearchOnSemanticItemClickCommand   = new DelegateCommand<object>(Search);
            ViewModel.SelectAllSemanticItemClickCommand  = new DelegateCommand<object>(SelectAll);
            // Select none, invert, copy and export are disabled on an empty selection, while
            // select all, search, add and refresh stay available with an empty grid.
            ViewModel.SelectNoneSemanticItemClickCommand = new DelegateCommand<object>(MoreThanZeroItemSelected, SelectNone);
            ViewModel.InverseSelectionSemanticItemClickCommand = new DelegateCommand<object>(MoreThanZeroItemSelected, InverseSelection);
            ViewModel.CopySemanticItemClickCommand       = new DelegateCommand<object>(MoreThanZeroItemSelected, Copy);
            ViewModel.ExportExcelSemanticItemClickCommand = new DelegateCommand<object>(MoreThanZeroItemSelected, ExportToExcel);
            ViewModel.RefreshSemanticItemClickCommand    = new DelegateCommand<object>(Refresh);

            // If we want to use semantic link edition
            if (_usedForTraceability)
            {
                // Only labels change in traceability mode; the grid, commands and bindings stay
                // the same for semantic types and link types.
                MainGroupBox.Header = SemanticConfigurationGridResources.GroupBoxHeaderLink;
                NumberOfMetricsSummary.DisplayFormat = SemanticConfigurationGridResources.LinkTypesCountFormat;
                AddRelTypesMenuItem.Content = SemanticConfigurationGridResources.BarButtonItemLabelAddTraceTypes;
                DelRelTypesMenuItem.Content = SemanticConfigurationGridResources.BarButtonItemLabelDeleteTraceTypes;
            }
        }

        #endregion

        #region Internal functions

        /// <summary>
        /// Open relationship selection window and add all selected item into the list
        /// </summary>
        /// <param name="obj"></param>
        private void Add(object obj)
        {
            // Open relationship selection window
            var newMetrics = SelectRSHPType();
            // A null result means the dialog was cancelled or closed, and the list is left
            // untouched.
            if (newMetrics != null)
            {
                // Add relationship to the list
                foreach (var x in newMetrics)
                {
                    // Duplicates are skipped, so adding an item already in the list twice leaves
                    // one copy. Contains relies on SemanticItem equality, so two distinct
                    // instances that compare unequal would both be kept.
                    if (x != null && !ViewModel.ItemSource.Contains(x))
                    {
                        ViewModel.ItemSource.Add(x);
                    }
                }
            }
        }

        /// <summary>
        /// Remove all selected relationship
        /// </summary>
        /// <param name="obj"></param>
        private void Remove(object obj)
        {
            // The current row counts as selected even when no row is highlighted, so Delete
            // removes the focused item in that case.
            IEnumerable<SemanticItem> removedMetrics = setOfRelationshipTypesToUse.GetSelectedItemsIncludingCurrenItem<SemanticItem>();
            if (removedMetrics != null)
            {
                foreach (var x in removedMetrics)
                {
                    // Removing from the ObservableCollection updates the bound grid at once; items
                    // not in the collection are ignored by Remove.
                    ViewModel.ItemSource.Remove(x);
                }
            }
        }


        /// <summary>
        /// Show search panel
        /// </summary>
        /// <param name="obj"></param>
        private void Search(object obj)
        {
            // Change visibility of the search control
            if (setOfRelationshipTypesToUseTableView.SearchControl == null || !setOfRelationshipTypesToUseTableView.SearchControl.IsVisible)
            {
                // SearchControl is null until the panel has first been shown, so the null check
                // must come before IsVisible.
                setOfRelationshipTypesToUseTableView.ShowSearchPanel(true);
            }
            else
            {
                // When the panel is already open, a second Ctrl+F moves focus to it instead of
                // hiding it.
                setOfRelationshipTypesToUseTableView.SearchControl.Focus();
            }
        }

        /// <summary>
        /// Select all items in the list
        /// </summary>
        /// <param name="obj"></param>
        private void SelectAll(object obj)
        {
            setOfRelationshipTypesToUse.SelectAll();
        }

        /// <summary>
        /// Unselect all items in the list
        /// </summary>
        /// <param name="obj"></param>
        private void SelectNone(object obj)
        {
            // CurrentItem is cleared first because the current row would otherwise still count as
            // selected for the command checks.
            setOfRelationshipTypesToUse.CurrentItem = null;
            setOfRelationshipTypesToUse.UnselectAll();
        }

        /// <summary>
        /// Unselect all selected items in the list in the list
        /// and select all unselected items
        /// </summary>
        /// <param name="obj"></param>
        private void InverseSelection(object obj)
        {
            // Get selected row handle indexes
            int[] selectedRowHandles = setOfRelationshipTypesToUse.GetSelectedRowHandles();

            // Select all items of the list
            setOfRelationshipTypesToUse.SelectAll();

            // Unselect the current item
            setOfRelationshipTypesToUse.CurrentItem = null;

            // Unselect all previously selected rows
            foreach (var rowIndex in selectedRowHandles)
            {
                // Row handles are captured before SelectAll because SelectAll replaces the
                // selection. Example: rows 0 and 2 selected out of 0..3 gives 1 and 3 selected
                // afterwards.
                setOfRelationshipTypesToUse.UnselectItem(rowIndex);
            }
        }


        /// <summary>
        /// Copy all selected items in the list
        /// </summary>
        /// <param name="obj"></param>
        private void Copy(object obj)
        {
            setOfRelationshipTypesToUse.CopySelectedItemsToClipboard();
        }

        /// <summary>
        /// Export all selected items in the list to excel
        /// </summary>
        /// <param name="obj"></param>
        private void ExportToExcel(object obj)
        {
            // With a null argument the export target is left to the grid.
            setOfRelationshipTypesToUse.ExportXLS(null);
        }

        /// <summary>
        /// Refresh listview
        /// </summary>
        /// <param name="obj"></param>
        private void Refresh(object obj)
        {
            // A new collection with the same items is assigned so the grid rebinds through the
            // ItemSource change notification; the items themselves are not reloaded.
            ViewModel.ItemSource = new ObservableCollection<SemanticItem>(ViewModel.ItemSource.ToList());
        }

        /// <summary>
        /// Delegate function to control "remove" and "edit" button switched
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool MoreThanZeroItemSelected(object row)
        {
            // By default, state is "keep button inactive" 
            bool result = false;

            // An empty selection and a null result both disable the command.
            var selectedSemantics = setOfRelationshipTypesToUse.GetSelectedItemsIncludingCurrenItem<SemanticItem>();
            if (selectedSemantics != null)
            {
                // Get number of selected items
                result = selectedSemantics.Count() > 0;
            }

            return result;
        }

        /// <summary>
        /// Delegate function to control "remove" and "edit" button switched
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool OneItemSelected(object row)
        {
            // By default, state is "keep button inactive" 
            bool result = false;

            // OneItemSelected is not wired to any command in Init, so changing it alters no button
            // state.
            var selectedSemantics = setOfRelationshipTypesToUse.GetSelectedItemsIncludingCurrenItem<SemanticItem>();

            if (selectedSemantics != null)
            {
                // Get number of selected items
                result = selectedSemantics.Count() == 1;
            }

            return result;
        }

        #endregion

        # region External window

        /// <summary>
        /// Open and init relationship selection
        /// </summary>
        /// <returns>Returns an enumeration containing semantic items</returns>
        private IEnumerable<SemanticItem> SelectRSHPType()
        {
            // A fresh dialog is built on each Add, so no selection carries over between openings.
            SelectSemanticWindow semanticItemSelectionWindow = Common_CreateAndInitSemanticForm();

            // Open window
            bool? result = semanticItemSelectionWindow.ShowDialog();
            // ShowDialog returns null or false when the dialog is cancelled or closed; only true
            // adds items.
            if (result.HasValue && result.Value)
            {
                // Each selected grid row is read as a GrammaticalForThesaurusRow and its
                // Grammatical value is taken. A row of any other type makes the cast throw.
                return semanticItemSelectionWindow.grammaticalsDataGrid.SelectedItems.Cast<DataRowView>().Select(t => t.Row).Cast<GrammaticalDataSet.GrammaticalForThesaurusRow>().Select(t => t.Grammatical).ToList();
            }

            return null;
        }


        /// <summary>
        /// Create and init semantic window
        /// </summary>
        /// <returns></returns>
        private SelectSemanticWindow Common_CreateAndInitSemanticForm()
        {
            SelectSemanticWindow selectSemanticWindow = new SelectSemanticWindow();
            // Arguments are positional; the inline notes name some of them. The tree is enabled
            // only when no root semantic is set, and the available-items restriction applies only
            // when _availableItems is non-null.
            selectSemanticWindow.Init(_dataStore,
                                      /* List agreement */
                                      true,
                                      /* List detail */
                                      false,
                                      false,
                                      /* parentSemanticItemCheckBox.IsChecked */
                                      true,
                                      /* treeView.ShowRootInTreeView */
                                      true,
                                      /* onlyChildrenCheckBox.IsChecked */
                                      false,
                                      /* treeView.ExpandAll */
                                      true, true, false,
                                      /* key */
                                      null,
                                      true,
                                      /* treeView.Enabled */
                                      _rootSemantic == null,
                                      _availableItems != null,
                                      _availableItems,
                                      _rootSemantic,

                                      _usedForTraceability);

            // Use main window icon
            selectSemanticWindow.Icon = Window.GetWindow(this)?.Icon;

            return selectSemanticWindow;
        }

        # endregion

        #region Event

        /// <summary>
        /// Change current item for an unique selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void setOfRelationshipTypesToUse_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // Refresh command on listbox selection changed 
            ViewModel.ReevaluateCommand();
        }

        #endregion
    }
}
