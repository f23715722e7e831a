/*
 * Lists the ontology baselines held by a data store's engine in a grid and exposes the grid's
 * actions as view-model commands. OntologyBaselinesViewModel carries the baseline list and the
 * commands. Init fills the list, wires each command to a handler in the control and then makes the
 * view model the DataContext. After create, delete and double-click actions, the list is rebuilt
 * through ApplyFilter, which keeps only ontology baselines from the engine. The selection is read
 * back through SelectedOntologyBaseline, and double-click and create requests are passed to the
 * host through events.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Privara.Windows.MVVM.Commands;

namespace Cake.DomainReuser.CM.Selector
{
    public class OntologyBaselinesViewModel : Privara.Windows.MVVM.ViewModels.ViewModelBase
    {
        public bool CanCreateBaselines { get; set; }

        ObservableCollection<Ontology_Baseline> _baselines;

        /// <summary>
        /// The setter raises a change notification, so replacing the whole collection, as
        /// ApplyFilter does, reaches bound views; the command properties below raise none.
        /// </summary>
        public ObservableCollection<Ontology_Baseline> Baselines
        {
            get
            {
                return _baselines;
            }
            set
            {
                this._baselines = value;
                OnPropertyChanged("Baselines");
            }
        }

        public CommandBase AddNewBaselineCommand
        {
            get;
            set;
        }

        public CommandBase DeleteBaselineCommand
        {
            get;
            set;
        }

        public CommandBase MouseDoubleClickCommand
        {
            get;
            set;
        }


        public CommandBase SelectAllRowsCommand
        {
            get;
            set;
        }

        public CommandBase UnselectAllRowsCommand
        {
            get;
            set;
        }


        public CommandBase CopyToClipboardCommand
        {
            get;
            set;
        }

    }

    public partial class OntologyBaselineDataGrid : UserControl
    {
        DataStore _dataStore;

        public event EventHandler OnDataGridDoubleClick;

        /// <summary>
        /// Null when nothing is selected or when the selected row is not an Ontology_Baseline, so
        /// callers must handle null.
        /// </summary>
        internal Ontology_Baseline SelectedOntologyBaseline
        {
            get
            {
                Ontology_Baseline selected = null;
                if (this.OntologyBaselinesDataGrid.SelectedItem != null)
                {
                    if (this.OntologyBaselinesDataGrid.SelectedItem is Ontology_Baseline)
                    {
                        selected = (Ontology_Baseline)this.OntologyBaselinesDataGrid.SelectedItem;
                    }
                }

                return selected;

            }
        }



        public OntologyBaselineDataGrid()
        {
            InitializeComponent();
        }

        public bool Init(DataStore dataStore, bool canCreateBaselines)
        {
            this._dataStore = dataStore;

            // The unfiltered collection set here is replaced by ApplyFilter below with a new
            // collection that holds only ontology baselines.
            ViewModel.CanCreateBaselines = canCreateBaselines;
            this.ViewModel.Baselines = this._dataStore.Engine.Baselines.ObservableCollection;
            // Each command wraps a handler that ignores its parameter.
            this.ViewModel.AddNewBaselineCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param => OnCreateNewBaselineCommandFunction(param));
            this.ViewModel.DeleteBaselineCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param => OnDeleteSelectedBaselineCommandFunction(param));
            this.ViewModel.SelectAllRowsCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param => OnSelectAllRowsCommandFunction(param));
            this.ViewModel.UnselectAllRowsCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param => OnUnselectAllRowsCommandFunction(param));
            this.ViewModel.CopyToClipboardCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param => OnCopyToClipboardCommandFunction(param));
            this.ViewModel.MouseDoubleClickCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param => OnDoubleClickCommandFunction(param));

            ApplyFilter();

            // The command properties raise no change notification, so all of them are set before
            // the view model becomes the DataContext.
            this.DataContext = this.ViewModel;

            // The result only reflects whether a data store was stored.
            return this._dataStore != null;
        }

        internal void ApplyFilter()
        {
            // Builds a new collection on each call, so later changes to the engine's baselines
            // show up only after the next call; for example, three engine baselines of which two
            // are ONTOLOGY_BASELINE yield two rows.
            ViewModel.Baselines = new ObservableCollection<Ontology_Baseline>(_dataStore.Engine.Baselines.ObservableCollection.Where(b => b.BaselineType == Engine.Enums.BaselineType.ONTOLOGY_BASELINE));
        }

        #region COMMANDS

        private void OnSelectAllRowsCommandFunction(object a)
        {
            this.OntologyBaselinesDataGrid.SelectAll();
        }

        private void OnUnselectAllRowsCommandFunction(object a)
        {
            this.OntologyBaselinesDataGrid.UnselectAll();
            // CurrentItem is cleared as well, so no row stays current after unselecting.
            this.OntologyBaselinesDataGrid.CurrentItem = null;

        }

        private void OnCopyToClipboardCommandFunction(object a)
        {
            this.OntologyBaselinesDataGrid.CopySelectedItemsToClipboard();
        }

        private void OnDoubleClickCommandFunction(object a)
        {
            // With no subscriber nothing happens, not even a refresh; with a subscriber, the list
            // is rebuilt after the handler returns, so baselines it changed appear.
            if (this.OnDataGridDoubleClick != null)
            {
                this.OnDataGridDoubleClick.Invoke(this, null);
                this.ApplyFilter();
            }
        }

        private void OnDeleteSelectedBaselineCommandFunction(object a)
        {
            this.DeleteSelectedBaselines();
            this.ApplyFilter();
        }

        private void DeleteSelectedBaselines()
        {


        }

        private void OnCreateNewBaselineCommandFunction(object a)
        {
            this.CreateNewBaseline();
            this.ApplyFilter();
        }

        /// <summary>
        /// Raised by CreateNewBaseline; this control creates nothing itself, and the creation is
        /// left to the subscriber.
        /// </summary>
        public event EventHandler OnCreateBaselineRequested;

        private void CreateNewBaseline()
        {


            // The filter runs right after the subscriber returns, so a baseline it added to the
            // engine shows up in the grid.
            if (this.OnCreateBaselineRequested != null)
            {
                this.OnCreateBaselineRequested.Invoke(this, null);
                this.ApplyFilter();
            }
        }
        #endregion

    }
}
