/*
 * Holds the bindable state for the configuration selection window: the list of configurations, the
 * current row and rows, the title, two mode flags and the commands the view calls. Each setter
 * with a backing field stores the value and then raises a property-changed notice under a name
 * string; the window fills every member and only afterwards makes this object its DataContext.
 * Field validation always reports no error.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Cake.Engine;
using Cake.Utilities;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.Configuration.Configuration.Indexer.SelectIndexingConfigurations
{
    public class SelectIndexingConfigurationsViewModel : ValidatableViewModelBase
    {
        #region Properties

        /// <summary>
        /// The list shown in the grid; replacing the whole collection is how the window refreshes
        /// the view.
        /// </summary>
        ObservableCollection<AI> _collection;
        public ObservableCollection<AI> Collection
        {
            get { return _collection; }
            set
            {
                _collection = value;
                // The change notice fires after the field is set, so bound views read the new
                // list.
                this.OnPropertyChanged(CollectionPropertyName);
            }
        }

        private const string CollectionPropertyName = "Collection";

        /// <summary>
        /// The single row the OK handler checks; when it is null, no selection is accepted.
        /// </summary>
        AI _selectedRow;
        public AI SelectedRow
        {
            get { return _selectedRow; }
            set
            {
                _selectedRow = value;
                this.OnPropertyChanged(SelectedRowPropertyName);
            }
        }

        private const string SelectedConfigurationIdPropertyName = "InternalCode";
        private const string SelectedRowPropertyName = "SelectedRow";


        /// <summary>
        /// A set, so adding the same configuration twice keeps one entry.
        /// </summary>
        HashSet<AI> _selectedRows;
        public HashSet<AI> SelectedRows
        {
            get { return _selectedRows; }
            set
            {
                _selectedRows = value;
                this.OnPropertyChanged(SelectedRowsPropertyName);
            }
        }

        private const string SelectedRowsPropertyName = "SelectedRows";

        string _customTitle;
        public string CustomTitle
        {
            get { return _customTitle; }
            set
            {
                _customTitle = value;
                this.OnPropertyChanged(CustomTitlePropertyName);
            }
        }

        ICommand _cancelCommand;
        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
            set
            {
                _cancelCommand = value;
                OnPropertyChanged("CancelCommand");
            }
        }

        ICommand _OKCommand;
        public ICommand OKCommand
        {
            get { return _OKCommand; }
            set
            {
                _OKCommand = value;
                OnPropertyChanged("OKCommand");
            }
        }

        /// <summary>
        /// The double-click, clipboard and refresh commands are auto-properties that raise no
        /// change notice, so bindings only see values set before the view binds, as the window does
        /// before it assigns DataContext.
        /// </summary>
        public ICommand MouseDoubleClickCommand { get; set; }

        const string ExportExcelClickCommandPropertyName = "ExportExcelClickCommand";
        ICommand _exportExcelClickCommand;
        #endregion

        #region PropertyNames

        private string SearchclickCommandPropertyName = "SearchClickCommand";
        private string ShowDetailsCommandPropertyName = "ShowDetailsCommand";
        private string CustomTitlePropertyName = "CustomTitle";
        private string MultiSelectionPropertyName = "MultiSelection";
        private string ManagementMenuContextualPropertyName = "ShowContextualMenuOptions";

        #endregion


        /// <summary>
        /// Returning null for every field name means no field ever carries a validation error.
        /// </summary>
        protected override string OnValidateField(string fieldName)
        {
            return null;
        }

        public ICommand CopyToClipboardCommand { get; set; }

        public ICommand RefreshCommand { get; set; }

        /// <summary>
        /// When true, the window puts its grid into row multi-selection.
        /// </summary>
        bool _multiSelection;
        public bool MultiSelection
        {
            get { return _multiSelection; }
            set
            {
                _multiSelection = value;
                OnPropertyChanged(MultiSelectionPropertyName);
            }
        }

        bool _managementMenuContextual;
        public bool ManagementMenuContextualOption
        {
            get { return _managementMenuContextual; }
            set
            {
                _managementMenuContextual = value;
                OnPropertyChanged(ManagementMenuContextualPropertyName);
            }
        }

        /// <summary>
        /// The property-name strings are private fields rather than constants, and each setter
        /// raises the notice under the string stored for it.
        /// </summary>
        public ICommand SearchClickCommand
        {
            get { return _searchClickCommand; }
            set
            {
                _searchClickCommand = value;
                OnPropertyChanged(SearchclickCommandPropertyName);
            }
        }
        ICommand _searchClickCommand;


        public ICommand ShowDetailsCommand
        {
            get { return _showDetailsCommand; }
            set
            {
                _showDetailsCommand = value;
                OnPropertyChanged(ShowDetailsCommandPropertyName);
            }
        }
        ICommand _showDetailsCommand;

        /// <summary>
        /// The name constant and backing field for this command are declared near the top with the
        /// other properties.
        /// </summary>
        public ICommand ExportExcelClickCommand
        {
            get { return _exportExcelClickCommand; }
            set
            {
                _exportExcelClickCommand = value;
                OnPropertyChanged(ExportExcelClickCommandPropertyName);
            }
        }


    }

}
