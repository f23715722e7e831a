using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Extensions;

namespace KnowledgeManager.PL.PatternGroups
{
    /// <summary>
    /// The pattern-group grid that the group pickers host: the groups of one subdomain, picked by double click or Return.
    /// </summary>
    public partial class PatternsGroupsDatagrid : UserControl
    {
        public event EventHandler DoubleClickMenuItem;

        public event EventHandler EnterItem;

        public event EventHandler RefreshMenuItemClicked;

        public event EventHandler SearchMenuItemClicked;

        private DataStore dataStore;

        private SubDomain subDomain;

        public PatternsGroupsDatagrid()
        {
            InitializeComponent();
        }

        public Pattern_Group SelectedPatternGroup
        {
            get { return PatternsGroupsWPFDataGrid.GetSelectedCakeElementFromDataGrid<Pattern_Group>(); }
        }

        public List<Pattern_Group> SelectedPatternsGroups
        {
            get { return PatternsGroupsWPFDataGrid.GetSelectedCakeElementsFromDataGrid<Pattern_Group>(); }
        }

        /// <summary>
        /// Keeps the data store and subdomain; a multi-select picker lets several groups be picked at once.
        /// The other flags are the host's modes, which this grid does not change.
        /// </summary>
        public bool Init(DataStore dataStore, SubDomain subDomain, bool selector, bool rqsTool, bool multiSelect, bool showingComplexPatterns, bool showDeletions)
        {
            this.dataStore = dataStore;
            this.subDomain = subDomain;
            PatternsGroupsWPFDataGrid.SelectionMode = multiSelect ? DataGridSelectionMode.Extended : DataGridSelectionMode.Single;
            return dataStore != null;
        }

        private void PatternsGroupsWPFDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (SelectedPatternGroup != null)
            {
                DoubleClickMenuItem?.Invoke(this, EventArgs.Empty);
            }
        }

        private void PatternsGroupsWPFDataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && SelectedPatternGroup != null)
            {
                e.Handled = true;
                EnterItem?.Invoke(this, EventArgs.Empty);
            }
        }

        private void SearchMenuItem_Click(object sender, RoutedEventArgs e)
        {
            SearchMenuItemClicked?.Invoke(this, EventArgs.Empty);
        }

        private void RefreshMenuItem_Click(object sender, RoutedEventArgs e)
        {
            RefreshMenuItemClicked?.Invoke(this, EventArgs.Empty);
        }
    }
}
