// 017's transformation list's view model: the transformations listed and selected, whether the user may change them,
// and the list's commands, which are asked again whether they can run when the list's menu opens or the transformations
// change.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Cake.DomainReuser.BLL.InverseIndexer;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.InverseIndexer.PL.TransformationTab.GridControl
{
    public class TransformationUserControlViewModel : ViewModelBase
    {
        private ObservableCollection<Transformation> _currentTransformations;
        private ObservableCollection<Transformation> _selectedTransformations;
        private bool _adminRights;
        private CommandBase _addTextGeneration;
        private CommandBase _addCustomTransformation;
        private CommandBase _addModelGeneration;
        private CommandBase _editTransformation;
        private CommandBase _runTransformation;
        private CommandBase _duplicateTransformation;
        private CommandBase _removeTransformation;
        private CommandBase _removeAllTransformation;
        private CommandBase _refreshTransformation;
        private CommandBase _selectAllClickCommand;
        private CommandBase _selectNoneClickCommand;
        private CommandBase _inverseSelectionClickCommand;
        private CommandBase _copyToClipboardCommand;
        private CommandBase _exportToExcelCommand;
        private CommandBase _mouseDoubleClickCommand;

        public ObservableCollection<Transformation> CurrentTransformations
        {
            get { return _currentTransformations; }
            set
            {
                _currentTransformations = value;
                OnPropertyChanged("CurrentTransformations");
            }
        }

        public ObservableCollection<Transformation> SelectedTransformations
        {
            get { return _selectedTransformations; }
            set
            {
                _selectedTransformations = value;
                OnPropertyChanged("SelectedTransformations");
            }
        }

        public bool AdminRights
        {
            get { return _adminRights; }
            set
            {
                _adminRights = value;
                OnPropertyChanged("AdminRights");
            }
        }

        public CommandBase AddTextGeneration
        {
            get { return _addTextGeneration; }
            set
            {
                _addTextGeneration = value;
                OnPropertyChanged("AddTextGeneration");
            }
        }

        public CommandBase AddCustomTransformation
        {
            get { return _addCustomTransformation; }
            set
            {
                _addCustomTransformation = value;
                OnPropertyChanged("AddCustomTransformation");
            }
        }

        public CommandBase AddModelGeneration
        {
            get { return _addModelGeneration; }
            set
            {
                _addModelGeneration = value;
                OnPropertyChanged("AddModelGeneration");
            }
        }

        public CommandBase EditTransformation
        {
            get { return _editTransformation; }
            set
            {
                _editTransformation = value;
                OnPropertyChanged("EditTransformation");
            }
        }

        public CommandBase RunTransformation
        {
            get { return _runTransformation; }
            set
            {
                _runTransformation = value;
                OnPropertyChanged("RunTransformation");
            }
        }

        public CommandBase DuplicateTransformation
        {
            get { return _duplicateTransformation; }
            set
            {
                _duplicateTransformation = value;
                OnPropertyChanged("DuplicateTransformation");
            }
        }

        public CommandBase RemoveTransformation
        {
            get { return _removeTransformation; }
            set
            {
                _removeTransformation = value;
                OnPropertyChanged("RemoveTransformation");
            }
        }

        public CommandBase RemoveAllTransformation
        {
            get { return _removeAllTransformation; }
            set
            {
                _removeAllTransformation = value;
                OnPropertyChanged("RemoveAllTransformation");
            }
        }

        public CommandBase RefreshTransformation
        {
            get { return _refreshTransformation; }
            set
            {
                _refreshTransformation = value;
                OnPropertyChanged("RefreshTransformation");
            }
        }

        public CommandBase SelectAllClickCommand
        {
            get { return _selectAllClickCommand; }
            set
            {
                _selectAllClickCommand = value;
                OnPropertyChanged("SelectAllClickCommand");
            }
        }

        public CommandBase SelectNoneClickCommand
        {
            get { return _selectNoneClickCommand; }
            set
            {
                _selectNoneClickCommand = value;
                OnPropertyChanged("SelectNoneClickCommand");
            }
        }

        public CommandBase InverseSelectionClickCommand
        {
            get { return _inverseSelectionClickCommand; }
            set
            {
                _inverseSelectionClickCommand = value;
                OnPropertyChanged("InverseSelectionClickCommand");
            }
        }

        public CommandBase CopyToClipboardCommand
        {
            get { return _copyToClipboardCommand; }
            set
            {
                _copyToClipboardCommand = value;
                OnPropertyChanged("CopyToClipboardCommand");
            }
        }

        public CommandBase ExportToExcelCommand
        {
            get { return _exportToExcelCommand; }
            set
            {
                _exportToExcelCommand = value;
                OnPropertyChanged("ExportToExcelCommand");
            }
        }

        public CommandBase MouseDoubleClickCommand
        {
            get { return _mouseDoubleClickCommand; }
            set
            {
                _mouseDoubleClickCommand = value;
                OnPropertyChanged("MouseDoubleClickCommand");
            }
        }

        /// <summary>
        /// Asks each of the list's commands again whether it can run.
        /// </summary>
        public void UpdateEnables()
        {
            foreach (CommandBase command in new[] { AddTextGeneration, AddCustomTransformation, AddModelGeneration, EditTransformation, RunTransformation, DuplicateTransformation, RemoveTransformation, RemoveAllTransformation, RefreshTransformation, SelectAllClickCommand, SelectNoneClickCommand, InverseSelectionClickCommand, CopyToClipboardCommand, ExportToExcelCommand, MouseDoubleClickCommand })
            {
                command?.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The transformations listed changed (one added or removed): the commands are asked again.
        /// </summary>
        public void CurrentTransformations_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateEnables();
        }
    }
}
