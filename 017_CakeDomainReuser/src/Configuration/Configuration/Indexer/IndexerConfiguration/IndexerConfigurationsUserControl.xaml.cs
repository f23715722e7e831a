/*
 * Shows the engine's configurations in an embedded grid and narrows them to one configuration
 * type, with an optional identifier from the numeric box and an optional rule that keeps only
 * entries whose internal code is above zero. Init stores the data store through the base class,
 * saves the filter settings, wires the inner grid's events, initialises that grid and then calls
 * LoadDatagrid. LoadDatagrid binds the collection to a sorted view and attaches the filter. The
 * search button and the grid's refresh menu item attach the filter again with the current box
 * value, and the grid's single-selection notice is passed on through SingleConfigurationSelected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using System.Windows.Input;
using KnowledgeManager.PL.Extensions;
using DevExpress.Xpf.Grid;

namespace Cake.DomainReuser.Configuration.Configuration.Indexer.IndexerConfiguration
{
    /// <summary>
    /// User control listing the indexing or retrieval configurations of a repository, filterable by identifier.
    /// </summary>
    public partial class IndexerConfigurationsUserControl : KnowledgeManagerBaseUserControlWPF
    {
        #region Public events

        /// <summary>
        /// A public delegate field rather than an event, so callers may also replace it outright;
        /// it is invoked with the inner grid's own sender and arguments.
        /// </summary>
        public EventHandler SingleConfigurationSelected;

        #endregion

        #region Public properties

        /// <summary>
        /// Both selection properties read straight from the inner grid, so their values follow
        /// whatever selection mode Init gave that grid.
        /// </summary>
        public HashSet<AI> SelectedConfigurations
        {
            get
            {
                return indexingConfigurationsDataGrid1.GetSelectedConfigurations();

            }
        }

        public AI SelectedConfiguration
        {
            get
            {
                return indexingConfigurationsDataGrid1.GetSelectedConfiguration();

            }
        }


        #endregion

        #region Private properties

        /// <summary>
        /// The sorted view created by LoadDatagrid; it stays null until that call succeeds, and
        /// until then ApplyFiltersInView attaches no filter.
        /// </summary>
        private ICollectionView myView;

        private ConfigurationType configurationType;
        private bool showManagement_ContextualMenuOptions;
        /// <summary>
        /// When true, the filter drops entries whose internal code is zero or negative.
        /// </summary>
        private bool onlySavedConfigurations = false;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public IndexerConfigurationsUserControl()
        {
            InitializeComponent();

            // Hands the search group box and the grid to the base class at construction time,
            // before any Init call.
            base.CanHideFilter = true;
            base.FilterControl = SearchFieldGroupBox;
            base.MainControl = this.indexingConfigurationsDataGrid1;
        }

        #endregion

        #region Init

        public bool Init(DataStore dataStore, ConfigurationType configurationType)
        {
            // Defaults to no multi-selection, no single selection, no preselected set and the
            // management context menu shown.
            return Init(dataStore, configurationType, false, false, null, true);
        }

        public bool Init(DataStore dataStore,
                        ConfigurationType configurationType,
                        bool multiSelection,
                        bool singleSelection,
                        HashSet<AI> selectedConfigurations,
                        bool showManagement_ContextualMenuOptions,
                        bool onlySavedConfigurations = false)
        {
            // If the base class rejects the data store, no settings are kept, no handlers are
            // attached, nothing is loaded and false is returned.
            bool result = base.Init(dataStore);
            if (result)
            {
                this.configurationType = configurationType;
                this.onlySavedConfigurations = onlySavedConfigurations; 
                this.showManagement_ContextualMenuOptions = showManagement_ContextualMenuOptions;

                // Checkbox states are restored from the passed set only in multi-selection mode.
                if (multiSelection)
                {
                    selectedConfigurations.RecuperateCheckboxStatesDatagrid();
                }

                indexingConfigurationsDataGrid1.AnimatedSplitter.ExpandOrCollapseFilters += AnimatedSplitter_ExpandOrCollapseFilters;
                indexingConfigurationsDataGrid1.SingleConfigurationSelected += indexingConfigurationsDataGrid1_SingleConfigurationSelected;
                indexingConfigurationsDataGrid1.RefreshMenuItemClicked += indexingConfigurationsDataGrid1_RefreshMenuItemClicked;


                // The inner grid must be initialised before LoadDatagrid, which reads that grid's
                // datagrid and identifier column.
                indexingConfigurationsDataGrid1.Init(dataStore, configurationType, multiSelection, singleSelection, showManagement_ContextualMenuOptions);

                LoadDatagrid();
            }

            return result;
        }

        /// <summary>
        /// Builds a predicate from the stored type, the identifier box and the saved-only flag, and
        /// assigns it to the view's Filter on the grid's dispatcher.
        /// </summary>
        private Int32 ApplyFiltersInView()
        {
            int count = 0;
            if (myView != null)
            {
                bool success = false;
                int? identificator = null;
                // A box value of zero or below means no identifier filter, so every entry of the
                // type passes this test.
                if (identificatorNumericUpDown.Value > 0)
                {
                    identificator = (int)identificatorNumericUpDown.Value;
                }

                // Invoke blocks until the delegate has run on the grid's UI thread; Background
                // priority lets pending higher-priority work on that thread run first.
                indexingConfigurationsDataGrid1.IndexingConfigurationsDatagridWPF.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                    new Action(() =>
                    {

                        myView.Filter = delegate(object obj)
                        {
                            AI cake = obj as AI;

                            if (cake != null)
                            {
                                // Example with type Indexer and box value 7: an Indexer entry with
                                // code 7 passes, an entry with code 8 or of type Retrieval fails,
                                // and with the saved-only flag set an entry also needs a code
                                // above 0.
                                success = ((configurationType == cake.Type) &&
                                ((identificator.HasValue == false) ||
                                (identificator.HasValue && cake.InternalCode == identificator.Value)) &&
                                (onlySavedConfigurations ? (onlySavedConfigurations && (cake.InternalCode > 0)) : true)
                                );

                                if (success)
                                {
                                    count++;
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                                else
                                {
                                    return false;
                                }
                        };
                    }));
            }
            return count;
        }

        /// <summary>
        /// Rebuilds the sorted view over the engine's collection, attaches the filter and selects
        /// the first row, showing a wait cursor meanwhile.
        /// </summary>
        public void LoadDatagrid()
        {
            Cursor = Cursors.Wait;
            try
            {
                // The engine collection is checked before its ObservableCollection is bound to the
                // grid.
                dataStore.Engine.AIs.CheckCollectionIsObservable();
                // Sorts ascending on the member path of the grid's identifier column.
                myView = indexingConfigurationsDataGrid1.IndexingConfigurationsDatagridWPF.LoadDatasInDatagrid(dataStore.Engine.AIs.ObservableCollection,
                                    this.indexingConfigurationsDataGrid1.IdentifierColumn.SortMemberPath,
                                    System.ComponentModel.ListSortDirection.Ascending);

                ApplyFiltersInView();
                RefreshNumberLabel();

                indexingConfigurationsDataGrid1.IndexingConfigurationsDatagridWPF.SetFirstRowAsSelected();
            }
            catch (Exception e)
            {
                // Any failure is logged and swallowed; the finally block puts the cursor back
                // either way.
                LogV15.GetInstance().WriteException(e);
            }
            finally
            {
                Cursor = null;
            }
        }


        private void RefreshNumberLabel()
        {
            string itemLabel = null;
            if (this.configurationType == ConfigurationType.Indexer)
            {
                itemLabel = Cake.DomainReuser.Properties.Resources.IndexerConfigurationName;
            }
            else
            {
                itemLabel = Cake.DomainReuser.Properties.Resources.RetrievalConfigurationName;
            }
        }


        #endregion

        #region Events

        /// <summary>
        /// The grid's splitter asks the base class to show or hide the filter panel.
        /// </summary>
        private void AnimatedSplitter_ExpandOrCollapseFilters(object sender, EventArgs e)
        {
            base.ExpandOrCollapseFilter();
        }


        /// <summary>
        /// Attaches the filter again to the existing view without reloading the collection.
        /// </summary>
        private void indexingConfigurationsDataGrid1_RefreshMenuItemClicked(object sender, EventArgs e)
        {
            ApplyFiltersInView();
            RefreshNumberLabel();
        }

        private void indexingConfigurationsDataGrid1_SingleConfigurationSelected(object sender, EventArgs e)
        {
            if (this.SingleConfigurationSelected != null)
            {
                this.SingleConfigurationSelected(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// Searching reads the identifier box again by rebuilding the filter.
        /// </summary>
        private void SearchButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ApplyFiltersInView();

        }
    }
}
