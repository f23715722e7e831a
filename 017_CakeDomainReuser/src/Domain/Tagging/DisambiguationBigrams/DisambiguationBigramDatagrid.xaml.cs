using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using Cake.Utilities.CM;
using KnowledgeManager.PL.CM;
using KnowledgeManager.PL.Extensions;
using DevExpress.Xpf.Grid;
using KnowledgeManager.PL.WPFGridExtensions.AnimatedSplitter;

namespace Cake.DomainReuser.Domain.Tagging.DisambiguationBigrams
{
    /// <summary>
    /// Interaction logic for DisambiguationBigramDatagrid.
    /// </summary>
    public partial class DisambiguationBigramDatagrid : UserControl, CM_ICakeElementUserControl
    {
        /// <summary>
        /// The DataStore.
        /// </summary>
        private DataStore MyDataStore;

        /// <summary>
        /// The bigrams double click handler.
        /// </summary>
        public EventHandler BigramsDataGridDoubleClick;

        /// <summary>
        /// Class constructor.
        /// </summary>
        public DisambiguationBigramDatagrid()
        {
            InitializeComponent();
        }      

        /// <summary>
        /// Initializes the data to be loaded in the WPF DataGrids.
        /// </summary>
        /// <param name="dataStore">The indicated DataStore</param>        
        public Boolean Init(DataStore dataStore)
        {
            // The result only reports whether a DataStore was given; a null store still leaves the
            // menu and check column switched on.
            bool bFlag = false;

            // Rebuilds the context menu for selector use: every item is collapsed first, so only
            // the check, selection, copy and refresh entries stay visible.
            ContextMenuForSelector();

            // The CheckColumn with the check boxes is visible.
            CheckBox.Visibility = Visibility.Visible;                 

            // Later calls such as GetSelectedBigrams and ClearPropertiesCheckbox dereference this
            // field, so they need Init to have been called with a non-null store.
            MyDataStore = dataStore;

            if (MyDataStore != null)
            {
                bFlag = true;
            }

            return bFlag;
        }
        
        private void BigramDatagridWPF_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Raised with null event args, so handlers must not rely on the args for the new
            // selection.
            if (CM_CakeElementChanged != null)
            {
                CM_CakeElementChanged(this, null);
            }
        }

        /// <summary>
        /// Event Double Click in the bigram to select a bigram and return the window with selected bigram.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The RoutedEventArgs.</param>
        private void BigramsDataGrid_DoubleClick(object sender, RoutedEventArgs e)
        {
            if (BigramsDataGridDoubleClick != null)
            {
                // Subscribers receive this control as sender and read the selection from it, since
                // the args carry nothing.
                this.BigramsDataGridDoubleClick(this, EventArgs.Empty);                
            }
        }

        /// <summary>
        /// Select the bigrams check box with click in the check box.
        /// </summary>
        private void OnChecked(object sender, RoutedEventArgs e)
        {
            // Runs on preview mouse down so the click on the check box cell is handled before the
            // grid treats it as a row selection.
            sender.GetCheckboxValue<BigramStatistics>(BigramDatagridWPF);
        }

        /// <summary>
        /// Select all the bigram with click in contextual menu.
        /// </summary>
        private void CheckedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The boolean receiver is the value written to every row: true checks all, false
            // unchecks all.
            true.CheckedMenuItem_Click<BigramStatistics>(BigramDatagridWPF);
        }

        /// <summary>
        /// Unselect all the bigram with click in contextual menu.
        /// </summary>   
        private void UncheckedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            false.CheckedMenuItem_Click<BigramStatistics>(BigramDatagridWPF);
        }

        #region Methods

        /// <summary>
        /// This method return a list with the selected bingrams.
        /// </summary>
        /// <returns>List with selected bigrams</returns>
        public HashSet<BigramStatistics> GetSelectedBigrams()
        {
            // Reads the check state kept on the engine's bigram statistics rather than on the grid
            // rows.
            return MyDataStore.Engine.BigramsStatistics.GetSelectedCakeElementsForCheckBox<BigramStatistics>();
        }
        
        /// <summary>
        /// Clears the checkbox properties.
        /// </summary>
        public void ClearPropertiesCheckbox()
        {
            // Resets the check state held in the engine, so the next selector starts with nothing
            // ticked.
            MyDataStore.Engine.BigramsStatistics.ClearPropertiesCheckboxInDataGrid<BigramStatistics>();                 
        }

        #region ContextMenu Select Bigrams

        private void ContextMenuForSelector()
        {
            // Collapsing everything first keeps items shown by an earlier mode from leaking into
            // this one.
            SetVisibilityAsCollapsedForEveryItem();

            // Show Selector Menu Item.
            CheckedMenuItem.Visibility = Visibility.Visible;
            UncheckedMenuItem.Visibility = Visibility.Visible;
            CheckBoxSeparator.Visibility = Visibility.Visible;
            SelectAllRows.Visibility = Visibility.Visible;
            UnselectRows.Visibility = Visibility.Visible;
            BasicSeparator.Visibility = Visibility.Visible;
            CopyToClipboard.Visibility = Visibility.Visible;
            RefreshSeparator.Visibility = Visibility.Visible;
            Refresh.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// This method set every MenuItem as <c>Collapsed</c>.
        /// </summary>
        private void SetVisibilityAsCollapsedForEveryItem()
        {
            // Guards against a grid whose context menu has been removed or replaced by null.
            if (this.BigramDatagridWPF.ContextMenu != null)
            {
                this.BigramDatagridWPF.ContextMenu.SetVisibilityAsCollapsedForEveryItem();
            }                  
        }

        #endregion ContextMenu Select Bigrams

        #endregion Methods

        #region CM Methods

        public event EventHandler CM_CakeElementChanged;
        public event CM_ICakeElementUserControl.DiffEventHandler CM_ViewDiffDetails;

        /// <summary>
        /// This control has no DevExpress grid; callers must use WPFDataGrid instead.
        /// </summary>
        public GridControl DevExpressGridControl => null;
        public GridControl[] AdditionalDevExpressGridControls => null;

        public DataGrid WPFDataGrid => BigramDatagridWPF;
        public TreeView WPFTreeView => null;

        public bool CM_InitForCM(string groupboxHeader)
        {
            bool bFlag = false;

            // Comparison mode shows "View differences" but hides the check items, so rows cannot
            // be ticked here.
            ContextMenuForCM();            

            AnimatedSplitter.Visibility = Visibility.Collapsed;            
            CM_ChangeGroupboxHeader(groupboxHeader);
            // Hooked on each call, so calling CM_InitForCM twice would run the row handler twice
            // per row.
            BigramDatagridWPF.LoadingRow += CM_Diff_BaseWindow.WPFDataGrid_LoadingRow;

            bFlag = true;


            return bFlag;
        }

        public ICollectionView CM_LoadData(ObservableCollection<CMElement> data)
        {
            // Rows are sorted ascending by the Id column's sort path.
            return this.BigramDatagridWPF.LoadDatasInDatagrid(data, this.IdentifierColumn.SortMemberPath, ListSortDirection.Ascending);
        }

        public void CM_SetFirstRowAsSelected()
        {
            this.BigramDatagridWPF.SetFirstRowAsSelected();
        }

        public void CM_ChangeGroupboxHeader(string newGroupboxHeader)
        {
            // A blank or whitespace header keeps the current caption instead of clearing it.
            if (!string.IsNullOrWhiteSpace(newGroupboxHeader))
            {
                bigramsGroupBox.Header = newGroupboxHeader;
            }
        }

        public bool NeedsAdditionalFiltering => false;

        public bool ElementIsValid(CAKEElement element) => true;

        public bool NeedsChangingTemplateForFiltering => false;

        public void ChangeTemplateForFiltering(bool filterEnabled) { }

        public void SetCount(int count) { }

        #region ContextMenu CM
       
        /// <summary>
        /// Leaves Refresh and the check items collapsed; only difference viewing, row selection and
        /// copy remain.
        /// </summary>
        private void ContextMenuForCM()
        {
            SetVisibilityAsCollapsedForEveryItem();

            this.CM_ViewDifferencesMenuItem.Visibility = Visibility.Visible;
            this.CheckBoxSeparator.Visibility = Visibility.Visible;
            this.SelectAllRows.Visibility = Visibility.Visible;
            this.UnselectRows.Visibility = Visibility.Visible;
            this.BasicSeparator.Visibility = Visibility.Visible;
            this.CopyToClipboard.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// This event forces the show difference view of the <c>CM selected element</c>.
        /// </summary>
        private void CM_ViewDifferencesMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (CM_ViewDiffDetails != null)
            {
                // Args are null; the receiver works from the currently selected row.
                this.CM_ViewDiffDetails(this, null);
            }
        }

        #endregion ContextMenu CM

        #endregion CM Methods
    }
}
