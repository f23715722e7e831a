#region Using directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.CM;
using KnowledgeManager.PL.Extensions;
using Extensions = KnowledgeManager.PL.Extensions.Extensions;
using Cake.Utilities.CM;
using Cake.Engine;

#endregion

namespace Cake.DomainReuser.Domain.Tagging.TaggingRules
{
    /// <summary>
    /// Interaction logic for TaggingRulesDatagrid.xaml
    /// </summary>
    public partial class TanggingRulesDatagrid : UserControl, CM_ICakeElementUserControl
    {
        #region ICMCakeElementUserControl Members
        /// <summary>
        /// Eventhandler to raise if the current item in the datagrid changes.
        /// </summary>
        public event EventHandler CM_CakeElementChanged;

        /// <summary>
        /// Eventhandler to raise if an item in the datagrid is double clicked.
        /// </summary>
        public EventHandler TaggingRulesDataGridDoubleClick;

        /// <summary>
        /// OnDoubleClick Event of TaggingRulesDatagrid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaggingRulesDataGrid_DoubleClick(object sender, RoutedEventArgs e)
        {
            // If someone wants to handle our Double Knowledge Base Event Click
            if (TaggingRulesDataGridDoubleClick != null)
            {
                // Raise event.
                TaggingRulesDataGridDoubleClick(this, EventArgs.Empty);
            }
        }


        #endregion

        #region Fields
        /// <summary>
        /// Set by Init; GetSelectedTaggingRules and ClearPropertiesCheckbox read its engine's rules
        /// and fail with a null reference if Init has not been called with a data store.
        /// </summary>
        private DataStore MyDataStore;
        #endregion //Fields

        #region ICM_CakeElementUserControl Members

        /// <summary>
        /// Eventhandler for opening up the CM_Diff_Tool via 'View Diffrences' link in contextmenu.
        /// </summary>
        /// <seealso cref="CM_ICakeElementUserControl.DiffEventHandler"/>
        public event CM_ICakeElementUserControl.DiffEventHandler CM_ViewDiffDetails;

        /// <summary>
        /// The DevExpress GridControl.
        /// </summary>
        public DevExpress.Xpf.Grid.GridControl DevExpressGridControl { get { return null; } }

        /// <summary>
        /// Additionally used DevExpress GridControls.
        /// </summary>
        public DevExpress.Xpf.Grid.GridControl[] AdditionalDevExpressGridControls { get { return null; } }

        /// <summary>
        /// The WPF DataGrid.
        /// </summary>
        public DataGrid WPFDataGrid
        {
            // Callers from the common manager use this grid for selection and colouring.
            get
            {
                return this.TaggingRulesDatagridWPF;
            }
        }
        public TreeView WPFTreeView { get { return null; } }

        /// <summary>
        /// Initializes the content of this UserControl for usage in the Common Manager.
        /// </summary>
        /// <param name="groupboxHeader">The explaining header to give to this control.</param>
        /// <returns>Whether the initialization was successful or not.</returns>
        public bool CM_InitForCM(string groupboxHeader)
        {
            bool result = false;

            //set visibility for gridsplitter
            this.AnimatedSplitter.Visibility = Visibility.Collapsed;

            this.ContextMenuForCM();

            // Change groupbox header
            CM_ChangeGroupboxHeader(groupboxHeader);

            // Register the WPF-Datagrid for Coloring
            this.TaggingRulesDatagridWPF.LoadingRow += new EventHandler<DataGridRowEventArgs>(CM_Diff_BaseWindow.WPFDataGrid_LoadingRow);

            result = true;
            return result;
        }

        /// <summary>
        /// Load the given data into the UserControl.
        /// </summary>
        /// <param name="data">Data as ObservableCollection<CMElement></param>.
        /// <returns>The collectionview of the loaded Data.</returns>
        public ICollectionView CM_LoadData(ObservableCollection<CMElement> data)
        {
            // Rows are sorted ascending by the description column's sort member when the data is
            // loaded.
            return this.TaggingRulesDatagridWPF.LoadDatasInDatagrid<CMElement>(data, this.DescriptionColumn.SortMemberPath, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Sets the first row as selected item.
        /// </summary>
        public void CM_SetFirstRowAsSelected()
        {
            this.TaggingRulesDatagridWPF.SetFirstRowAsSelected();
        }

        /// <summary>
        /// Change the groupbox header.
        /// </summary>
        /// <param name="newGroupboxHeader">The new header to set.</param>
        public void CM_ChangeGroupboxHeader(string newGroupboxHeader)
        {
            // A blank or empty header leaves the XAML default in place.
            if (!string.IsNullOrWhiteSpace(newGroupboxHeader))
            {
                this.taggingRulesGroupBox.Header = newGroupboxHeader;
            }
        }

        /// <summary>
        /// The UserControl supports additional filtering
        /// </summary>
        public bool NeedsAdditionalFiltering { get { return false; } }

        /// <summary>
        /// The UserControl filters additionally using this method
        /// </summary>
        /// <param name="element">The element to check.</param>
        /// <returns>Whether the element is valid or should be filtered.</returns>
        public bool ElementIsValid(CAKEElement element) { return true; }

        /// <summary>
        /// The UserControl changes the Template for additional filtering.
        /// </summary>
        public bool NeedsChangingTemplateForFiltering { get { return false; } }

        /// <summary>
        /// Change the filtering template with this function.
        /// </summary>
        /// <param name="filterEnabled">If true the Filtered Template shall be set. Otherwise the normal template has to be set.</param>
        public void ChangeTemplateForFiltering(bool filterEnabled) { return; }

        /// <summary>
        /// Set the rowcount in datagrid control.
        /// Should be implemented in all GUIElements (FilterUserControl and the different TissueLists)
        /// </summary>
        /// <param name="count">Number of rows...</param>
        public void SetCount(int count)
        {
        }
        #endregion ICM_CakeElementUserControl Members

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public TanggingRulesDatagrid()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initial configuration of the WPF DataGrid.
        /// </summary>
        /// <returns></returns>
        public bool Init(DataStore dataStore)
        {
            bool result = false;

            this.ContextMenuForSelector();

            // The checkbox column starts collapsed in the XAML and is only shown in selector mode;
            // the common-manager path leaves it hidden.
            this.CheckBox.Visibility = Visibility.Visible;

            this.MyDataStore = dataStore;
            // Returns false when no data store is given; the context menu and checkbox column are
            // still set up before this check.
            result = (this.MyDataStore != null);
            return result;
        }
        #endregion Methods

        /// <summary>
        /// Raises the right event if the selection has been changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void TaggingRulesDatagridWPF_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // If CM uses this datagrid...
            if (CM_CakeElementChanged != null)
            {
                // Raise event.
                CM_CakeElementChanged(this, null);
            }
        }

        #region CheckBox Handler
        /// <summary>
        /// Checkbox Handler
        /// Sets the value of the selected checkbox
        /// </summary>
        /// <param name="sender">The CheckBox</param>
        /// <param name="e">Any routed event arguments</param>
        private void OnChecked(object sender, RoutedEventArgs e)
        {
            // The checkbox column handles the mouse-down itself so that a single click toggles the
            // value without first selecting the row and entering edit mode.
            sender.GetCheckboxValue<ClarifierRule>(this.TaggingRulesDatagridWPF);
        }
        /// <summary>
        /// ContexMenu check click event for selecting a property
        /// </summary>
        /// <param name="sender">Any object</param>
        /// <param name="e">Any event arguments</param>
        private void CheckedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            Extensions.CheckedMenuItem_Click<ClarifierRule>(true, TaggingRulesDatagridWPF);
        }
        /// <summary>
        /// ContexMenu unchecked click event for selecting a property
        /// </summary>
        /// <param name="sender">Any object</param>
        /// <param name="e">Any event arguments</param>
        private void UncheckedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            Extensions.CheckedMenuItem_Click<ClarifierRule>(false, TaggingRulesDatagridWPF);
        }
        #endregion

        /// <summary>
        /// To return the tagging rules that have their CheckBoxField clicked
        /// </summary>
        /// <returns>Set of tagging rules that have their CheckBox enabled while working with the dataGrid.</returns>
        public HashSet<ClarifierRule> GetSelectedTaggingRules()
        {
            // Reads the tick state from the engine's full rule collection rather than from the
            // grid rows, so rows filtered out of view are still counted.
            return Extensions.GetSelectedCakeElementsForCheckBox<ClarifierRule>(this.MyDataStore.Engine.ClarifierRules);
        }

        /// <summary>
        /// To clear the CheckBoxField of the tagging rules
        /// </summary>
        public void ClearPropertiesCheckbox()
        {
            // Clears the ticks on every rule in the engine, not only on the rules in the visible
            // rows.
            Extensions.ClearPropertiesCheckboxInDataGrid<ClarifierRule>(this.MyDataStore.Engine.ClarifierRules);
        }

        /// <summary>
        /// Sets all Visibilities for this TanggingRulesDatagrid Instance.
        /// </summary>
        private void ContextMenuForSelector()
        {
            // Every context menu item is collapsed first and only the ones this mode needs are
            // shown again, so an item added to the XAML stays hidden until it is listed here.
            this.SetVisibilityAsCollapsedForEveryItem();
            this.CheckedMenuItem.Visibility = Visibility.Visible;
            this.UncheckedMenuItem.Visibility = Visibility.Visible;
            this.CheckBoxSeparator.Visibility = Visibility.Visible;
            this.SelectAllRows.Visibility = Visibility.Visible;
            this.UnselectRows.Visibility = Visibility.Visible;
            this.BasicSeparator.Visibility = Visibility.Visible;
            this.CopyToClipboard.Visibility = Visibility.Visible;
            this.RefreshSeparator.Visibility = Visibility.Visible;
            this.Refresh.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Collapses every item of the context menu.
        /// </summary>
        private void SetVisibilityAsCollapsedForEveryItem()
        {
            // The context menu can be null, for example if it has been removed from the XAML; in
            // that case there is nothing to collapse.
            if (this.TaggingRulesDatagridWPF.ContextMenu != null)
            {
                this.TaggingRulesDatagridWPF.ContextMenu.SetVisibilityAsCollapsedForEveryItem();
            }
        }

        private void CM_ViewDifferencesMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (CM_ViewDiffDetails != null)
            {
                // Raise event.
                CM_ViewDiffDetails(this, null);
            }
        }

        /// <summary>
        /// Sets all Visibilities for this TanggingRulesDatagrid Instance.
        /// </summary>
        private void ContextMenuForCM()
        {
            // The common-manager view has no check or refresh items but shows the differences
            // item, which raises CM_ViewDiffDetails.
            this.SetVisibilityAsCollapsedForEveryItem();
            this.CM_ViewDifferencesMenuItem.Visibility = Visibility.Visible;
            this.CMSeparator.Visibility = Visibility.Visible;
            this.SelectAllRows.Visibility = Visibility.Visible;
            this.UnselectRows.Visibility = Visibility.Visible;
            this.BasicSeparator.Visibility = Visibility.Visible;
            this.CopyToClipboard.Visibility = Visibility.Visible;
        }
    }
}
