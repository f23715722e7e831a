/*
 * Holds the bindable state of the affix selection window: the mode flags, the affix collection
 * that the window assigns, and the commands that the window's Init creates. Each setter stores the
 * value and raises OnPropertyChanged with a constant name, without comparing against the old
 * value, so assigning the same value still notifies. ReevaluateCommands re-raises
 * CanExecuteChanged on each command that is set and skips null ones, so bound controls query their
 * can-execute checks again.
 */
using Cake.Engine;
using System.Collections.ObjectModel;
using System.Windows;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using Cake.Utilities;

namespace KnowledgeManager.PL.Stemming.Affixes
{
    class SelectAffixWindowViewModel : ViewModelBase
    {
        private bool _multiSelect;
        /// <summary>
        /// Each notification name is a constant that must match its property name exactly,
        /// including the lower-case first letter; a mismatch would leave bindings to that property
        /// without updates.
        /// </summary>
        private const string multiSelectPropertyName = "multiSelect";

        public bool multiSelect
        {
            get { return _multiSelect; }
            set
            {
                _multiSelect = value;
                OnPropertyChanged(multiSelectPropertyName);
            }
        }

        private bool _showDeletions;
        private const string showDeletionsPropertyName = "showDeletions";
        public bool showDeletions
        {
            get { return _showDeletions; }
            set
            {
                _showDeletions = value;
                OnPropertyChanged(showDeletionsPropertyName);
            }
        }

        private bool _loadDatagrid;
        private const string loadDatagridPropertyName = "loadDatagrid";
        public bool loadDatagrid
        {
            get { return _loadDatagrid; }
            set
            {
                _loadDatagrid = value;
                OnPropertyChanged(loadDatagridPropertyName);
            }
        }

        private ObservableCollection<Cake.Engine.Affix> _affixes;
        private const string affixesPropertyName = "affixes";
        /// <summary>
        /// The window assigns this on each load or refresh; because the setter does not compare,
        /// even the same instance raises a new notification.
        /// </summary>
        public ObservableCollection<Cake.Engine.Affix> affixes
        {
            get { return _affixes; }
            set
            {
                _affixes = value;
                OnPropertyChanged(affixesPropertyName);
            }
        }

        private CommandBase _AddAffixCommand;
        private const string AddAffixCommandPropertyName = "AddAffixCommand";
        /// <summary>
        /// Command properties are set once by the window's Init, and only after a valid data store
        /// was accepted; until then they are null.
        /// </summary>
        public CommandBase AddAffixCommand
        {
            get { return _AddAffixCommand; }
            set
            {
                _AddAffixCommand = value;
                OnPropertyChanged(AddAffixCommandPropertyName);
            }
        }

        private CommandBase _EditAffixCommand;
        private const string EditAffixCommandPropertyName = "EditAffixCommand";
        public CommandBase EditAffixCommand
        {
            get { return _EditAffixCommand; }
            set
            {
                _EditAffixCommand = value;
                OnPropertyChanged(EditAffixCommandPropertyName);
            }
        }

        private CommandBase _RemoveAffixCommand;
        private const string RemoveAffixCommandPropertyName = "RemoveAffixCommand";
        public CommandBase RemoveAffixCommand
        {
            get { return _RemoveAffixCommand; }
            set
            {
                _RemoveAffixCommand = value;
                OnPropertyChanged(RemoveAffixCommandPropertyName);
            }
        }

        private CommandBase _DuplicateAffixCommand;
        private const string DuplicateAffixCommandPropertyName = "DuplicateAffixCommand";
        public CommandBase DuplicateAffixCommand
        {
            get { return _DuplicateAffixCommand; }
            set
            {
                _DuplicateAffixCommand = value;
                OnPropertyChanged(DuplicateAffixCommandPropertyName);
            }
        }

        private CommandBase _DifferencesAffixCommand;
        private const string DifferencesAffixCommandPropertyName = "DifferencesAffixCommand";
        public CommandBase DifferencesAffixCommand
        {
            get { return _DifferencesAffixCommand; }
            set
            {
                _DifferencesAffixCommand = value;
                OnPropertyChanged(DifferencesAffixCommandPropertyName);
            }
        }

        private CommandBase _RefreshAffixCommand;
        private const string RefreshAffixCommandPropertyName = "RefreshAffixCommand";
        public CommandBase RefreshAffixCommand
        {
            get { return _RefreshAffixCommand; }
            set
            {
                _RefreshAffixCommand = value;
                OnPropertyChanged(RefreshAffixCommandPropertyName);
            }
        }

        private CommandBase _OkCommand;
        private const string OkCommandPropertyName = "OkCommand";
        public CommandBase OkCommand
        {
            get { return _OkCommand; }
            set
            {
                _OkCommand = value;
                OnPropertyChanged(OkCommandPropertyName);
            }
        }

        private CommandBase _CancelCommand;
        private const string CancelCommandPropertyName = "CancelCommand";
        public CommandBase CancelCommand
        {
            get { return _CancelCommand; }
            set
            {
                _CancelCommand = value;
                OnPropertyChanged(CancelCommandPropertyName);
            }
        }

        /// <summary>
        /// Called from the window's current-item handler. Add, Refresh and Ok are included even
        /// though the window created them without a can-execute delegate; only Edit, Remove,
        /// Duplicate and Differences got one.
        /// </summary>
        public void ReevaluateCommands()
        {
            AddAffixCommand?.RaiseCanExecuteChanged();
            EditAffixCommand?.RaiseCanExecuteChanged();
            RemoveAffixCommand?.RaiseCanExecuteChanged();
            DuplicateAffixCommand?.RaiseCanExecuteChanged();
            DifferencesAffixCommand?.RaiseCanExecuteChanged();
            RefreshAffixCommand?.RaiseCanExecuteChanged();
            OkCommand?.RaiseCanExecuteChanged();
            CancelCommand?.RaiseCanExecuteChanged();
        }
    }
}
