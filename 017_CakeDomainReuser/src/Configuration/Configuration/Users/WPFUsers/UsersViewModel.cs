/*
 * Holds the user collection for the Users control's grid and the four commands that control
 * assigns during Init. Each command setter raises PropertyChanged with the property's name, so
 * bindings pick up commands assigned after the view is bound. ReevaluateCommands lets the control
 * make bound elements re-query each command's can-execute state.
 */
using System.Collections.ObjectModel;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.Configuration.Configuration.Users.WPFUsers
{
    internal class UsersViewModel : ViewModelBase
    {

        private ObservableCollection<Cake.Engine.User> myElements;
        /// <summary>
        /// Created on first read, so readers never get null. The setter replaces the collection
        /// without raising PropertyChanged, so a binding that already holds the old collection
        /// keeps it.
        /// </summary>
        public ObservableCollection<Cake.Engine.User> Elements
        {
            get
            {
                if (myElements == null)
                    myElements = new ObservableCollection<Cake.Engine.User>();
                return myElements;
            }
            set
            {
                myElements = value;
            }
        }

        #region AddUserCommand

        private DelegateCommand<object> _AddUserCommand;

        /// <summary>
        /// Must match the property name exactly, or listeners will not match the notification to
        /// AddUserCommand.
        /// </summary>
        private const string AddUserCommandPropertyName = "AddUserCommand";

        public DelegateCommand<object> AddUserCommand
        {
            get
            {
                return _AddUserCommand;
            }
            set
            {
                _AddUserCommand = value;
                OnPropertyChanged(AddUserCommandPropertyName);
            }
        }
        #endregion

        #region EditUserCommand

        private DelegateCommand<object> _EditUserCommand;

        private const string EditUserCommandPropertyName = "EditUserCommand";


        public DelegateCommand<object> EditUserCommand
        {
            get
            {
                return _EditUserCommand;
            }
            set
            {
                _EditUserCommand = value;

                OnPropertyChanged(EditUserCommandPropertyName);
            }
        }
        #endregion

        #region DeleteUserCommand

        private DelegateCommand<object> _DeleteUserCommand;

        private const string DeleteUserCommandPropertyName = "DeleteUserCommand";


        public DelegateCommand<object> DeleteUserCommand
        {
            get
            {
                return _DeleteUserCommand;
            }
            set
            {
                _DeleteUserCommand = value;

                OnPropertyChanged(DeleteUserCommandPropertyName);
            }
        }
        #endregion

        #region RefreshCommand

        private DelegateCommand<object> _RefreshCommand;

        private const string RefreshCommandPropertyName = "RefreshCommand";


        public DelegateCommand<object> RefreshCommand
        {
            get
            {
                return _RefreshCommand;
            }
            set
            {
                _RefreshCommand = value;

                OnPropertyChanged(RefreshCommandPropertyName);
            }
        }

        #endregion

        /// <summary>
        /// The null-conditional skips commands not yet assigned, so this can be called before Init
        /// has wired them.
        /// </summary>
        public void ReevaluateCommands()
        {
            AddUserCommand?.RaiseCanExecuteChanged();
            EditUserCommand?.RaiseCanExecuteChanged();
            DeleteUserCommand?.RaiseCanExecuteChanged();
            RefreshCommand?.RaiseCanExecuteChanged();
        }
    }
}
