using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.Configuration.Configuration.Indexer.IndexerConfiguration
{
    /// <summary>
    /// The grid of the configurations list: the engine's stored configurations (AIs) by identifier and name, with
    /// check boxes when several may be picked; a row's double click picks one when the list picks a single one, and
    /// the menu's Refresh asks the list to filter again.
    /// </summary>
    public partial class IndexingConfigurationsDataGrid : UserControl
    {
        public event EventHandler SingleConfigurationSelected;
        public event EventHandler RefreshMenuItemClicked;

        private bool multiSelection;
        private bool singleSelection;

        public IndexingConfigurationsDataGrid()
        {
            InitializeComponent();
        }

        public void Init(DataStore dataStore, ConfigurationType configurationType, bool multiSelection, bool singleSelection, bool showManagement_ContextualMenuOptions)
        {
            this.multiSelection = multiSelection;
            this.singleSelection = singleSelection;
            CheckBoxColumn.Visibility = multiSelection ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The checked configurations the grid shows when it has check boxes, else its selected rows.
        /// </summary>
        public HashSet<AI> GetSelectedConfigurations()
        {
            if (multiSelection)
            {
                return new HashSet<AI>(IndexingConfigurationsDatagridWPF.Items.OfType<AI>().Where(ai => ai.SelectedCakeElement));
            }
            return new HashSet<AI>(IndexingConfigurationsDatagridWPF.SelectedItems.OfType<AI>());
        }

        public AI GetSelectedConfiguration()
        {
            return IndexingConfigurationsDatagridWPF.SelectedItem as AI;
        }

        private void IndexingConfigurationsDatagridWPF_RowDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (singleSelection && SingleConfigurationSelected != null)
            {
                SingleConfigurationSelected(this, EventArgs.Empty);
            }
        }

        private void RefreshMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (RefreshMenuItemClicked != null)
            {
                RefreshMenuItemClicked(this, EventArgs.Empty);
            }
        }
    }
}
