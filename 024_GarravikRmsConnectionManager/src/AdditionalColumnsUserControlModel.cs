/*
 * Holds the state the additional-columns control binds to: the available and to-load column names,
 * and the two commands that move names between them. Each setter stores the value and raises a
 * change notification under a constant matching the property name, so replacing a whole collection
 * or command refreshes its bindings. Adding or removing items inside a collection is reported by
 * the ObservableCollection itself.
 */
using System.Collections.ObjectModel;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Garravik.RmsConnectionManager
{
    public class AdditionalColumnsUserControlModel : ViewModelBase
    {
        private ObservableCollection<string> _additionalColumnsAvailableToBeLoaded;
        /// <summary>
        /// This string must stay equal to the property name, or bindings will not see the change.
        /// </summary>
        private const string AdditionalColumnsAvailableToBeLoadedPropertyName = "AdditionalColumnsAvailableToBeLoaded";
        public ObservableCollection<string> AdditionalColumnsAvailableToBeLoaded
        {
            get
            {
                return _additionalColumnsAvailableToBeLoaded;
            }

            set
            {
                _additionalColumnsAvailableToBeLoaded = value;
                OnPropertyChanged(AdditionalColumnsAvailableToBeLoadedPropertyName);
            }
        }

        private ObservableCollection<string> _selectedAdditionalColumnsToLoad;
        private const string SelectedAdditionalColumnsToLoadPropertyName = "SelectedAdditionalColumnsToLoad";
        public ObservableCollection<string> SelectedAdditionalColumnsToLoad
        {
            get
            {
                return _selectedAdditionalColumnsToLoad;
            }

            set
            {
                _selectedAdditionalColumnsToLoad = value;
                OnPropertyChanged(SelectedAdditionalColumnsToLoadPropertyName);
            }
        }

        /// <summary>
        /// This stays null until assigned from outside, and the setter raises the notification even
        /// when the same instance is assigned again.
        /// </summary>
        private DelegateCommand<object> _addToAttributesToLoadCommand;
        private const string AddToAttributesToLoadCommandPropertyName = "AddToAttributesToLoadCommand";
        public DelegateCommand<object> AddToAttributesToLoadCommand
        {
            get
            {
                return _addToAttributesToLoadCommand;
            }

            set
            {
                _addToAttributesToLoadCommand = value;
                OnPropertyChanged(AddToAttributesToLoadCommandPropertyName);
            }
        }

        private DelegateCommand<object> _removeFromAttributesToLoadCommand;
        private const string RemoveFromAttributesToLoadCommandPropertyName = "RemoveFromAttributesToLoadCommand";
        public DelegateCommand<object> RemoveFromAttributesToLoadCommand
        {
            get
            {
                return _removeFromAttributesToLoadCommand;
            }

            set
            {
                _removeFromAttributesToLoadCommand = value;
                OnPropertyChanged(RemoveFromAttributesToLoadCommandPropertyName);
            }
        }

        public AdditionalColumnsUserControlModel()
        {
        }
    }
}
