/*
 * Shows the engine's users in a grid and lets the operator add, edit and delete them through
 * commands assigned to the view model. Init stores the data store, then Init_Internal wires the
 * commands, fills the grid and subscribes to the engine's ProcessFinished event and the grid's F2
 * and double-click events. Init must succeed before any command runs, because every load, add,
 * edit and delete path reads dataStore. Deleting asks for confirmation, then validates and deletes
 * the selected users in order, stopping at the first failure, then reloads the grid and reports.
 * Add and edit open a modal user form and reload the grid only when it returns OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Configuration.Configuration.Users.WPFUsers;
using Cake.Engine;
using Cake.Utilities;
using DevExpress.Xpf.Grid;
using KnowledgeManager.PL.DeleteErrorsWPF;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.Configuration.Configuration.Users.WPFUsers
{
    public partial class Users : UserControl
    {
        /// <summary>
        /// Assigned only by Init when the argument is non-null, so it stays null if Init was never
        /// called or was given null.
        /// </summary>
        private DataStore dataStore;

        /// <summary>
        /// The grid's focused row as an engine user. It is null when no row is focused or the item
        /// is not a user. It decides whether Edit and Delete are enabled and which user F2 or
        /// double-click edits.
        /// </summary>
        private Cake.Engine.User CurrentUser { get { return UserDataGridView.CurrentItem as Cake.Engine.User; } }

        #region Constructors
        public Users()
        {
            InitializeComponent();

            // The context menu sits outside the control's visual tree, so it is given this
            // control's name scope to let names declared in the control be found from the menu.
            NameScope.SetNameScope(UserDataGridViewContextMenu, NameScope.GetNameScope(this));
        }
        #endregion

        /// <summary>
        /// Returns false for a null store or on any exception, which is logged. Otherwise it
        /// returns Init_Internal's result.
        /// </summary>
        public bool Init(DataStore dataStore)
        {
            bool returnValue = false;
            try
            {
                returnValue = false;
                if (dataStore != null)
                {
                    this.dataStore = dataStore;
                    returnValue = Init_Internal();
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                returnValue = false;
            }
            return returnValue;
        }

        #region Private methods
        private bool Init_Internal()
        {
            bool returnValue = true;
            try
            {
                // Add and Refresh have no can-execute check. Edit and Delete are enabled only
                // while a current user exists, and UserDataGridView_CurrentItemChanged makes them
                // re-check that.
                viewModel.AddUserCommand = new DelegateCommand<object>((param) => { AddUserFunction(); });
                viewModel.EditUserCommand = new DelegateCommand<object>((param) => { return CanEditUserFunction(); }, (param) => { EditUserFunction(); });
                viewModel.DeleteUserCommand = new DelegateCommand<object>((param) => { return AreThereSelectedItems(); }, (param) => { DeleteUsersFunction(); });
                viewModel.RefreshCommand = new DelegateCommand<object>((param) => { LoadUsersDataGridView(); });

                LoadUsersDataGridView();

                // The grid is reloaded each time the engine reports a finished process. The
                // handler is attached on every successful Init, so calling Init twice subscribes
                // twice.
                dataStore.Engine.ProcessFinished += RefreshDelete;
                // F2 opens the editor. The key is not marked handled, so the grid still receives
                // it.
                this.UserDataGridView.PreviewKeyDown += new KeyEventHandler(PreviewKeyDownF2);
                this.UserDataGridView.MouseDoubleClick += DoubleclickMouse;
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                returnValue = false;
            }
            return returnValue;
        }
        #endregion

        private bool CanEditUserFunction()
        {
            return AreThereSelectedItems();
        }


        private void DoubleclickMouse(object sender, RoutedEventArgs e)
        {
            EditUser();
        }


        private void PreviewKeyDownF2(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F2)
            {
                EditUser(); // isDuplicate=false
            }

        }


        private void RefreshDelete(object sender, EventArgs e)
        {
            LoadUsersDataGridView();
        }


        private void AddUserFunction()
        {
            AddUser();
        }


        private void EditUserFunction()
        {
            EditUser();
        }


        private void DeleteUsersFunction()
        {
            DeleteUsers();
        }


        #region Methods
        /// <summary>
        /// Clears Elements and then adds one user per table row, in row order. If the data store
        /// throws, Elements has already been cleared and stays empty.
        /// </summary>
        private void LoadUsersDataGridView()
        {
            viewModel.Elements.Clear();


            UsersDataSet.UsersDataTable dt = dataStore.Users.GetUsersForDataGridView();

            foreach (UsersDataSet.UsersRow row in dt.Rows)
            {
                viewModel.Elements.Add(row.Users);
            }


        }


        /// <summary>
        /// Checks the focused item, not the selection, whereas DeleteUsers acts on SelectedItems.
        /// </summary>
        internal bool AreThereSelectedItems()
        {
            return !IsCurrentUserNull();
        }


        /// <summary>
        /// notSelected marks the cases where the generic cannot-delete message must not appear:
        /// nothing selected, confirmation cancelled, or a validation dialog already shown.
        /// deleteOkMessage is set only when something is selected, so the success branch requires a
        /// selection.
        /// </summary>
        private void DeleteUsers()
        {
            bool deleted = false;
            bool notSelected = false;
            string deleteOkMessage = null;
            List<Cake.Engine.User> selectedUsers = null;

            try
            {
                if (UserDataGridView.SelectedItems != null && UserDataGridView.SelectedItems.Count > 0)
                {
                    string question;
                    if (UserDataGridView.SelectedItems.Count == 1)
                    {
                        question = Cake.DomainReuser.Properties.Resources.DELETE_1_USERS_QUESTION;
                        deleteOkMessage = Cake.DomainReuser.Properties.Resources.DELETE_1_USERS_OK;
                    }
                    else
                    {
                        question = string.Format(Cake.DomainReuser.Properties.Resources.DELETE_N_USERS_QUESTION_FORMAT, UserDataGridView.SelectedItems.Count);
                        deleteOkMessage = string.Format(Cake.DomainReuser.Properties.Resources.DELETE_N_USERS_OK_FORMAT, UserDataGridView.SelectedItems.Count);
                    }

                    // Any result other than OK counts as a cancel and sets notSelected, so no
                    // error box follows.
                    MessageBoxResult result = MessageBox.Show(question, Program.AssemblyTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question);

                    if (result.Equals(MessageBoxResult.OK))
                    {
                        this.Cursor = Cursors.Wait;
                        // The selection is copied into a list, so the deletion works on a fixed
                        // snapshot of the selected users.
                        selectedUsers = new List<Cake.Engine.User>();
                        foreach (Cake.Engine.User user in UserDataGridView.SelectedItems)
                        {
                            selectedUsers.Add(user);
                        }
                        deleted = DeleteUsers(selectedUsers, ref notSelected);
                    }
                    else
                    {
                        notSelected = true;
                    }
                }
                else
                {
                    notSelected = true;
                }
            }
            catch (Exception exception)
            {
                // An exception clears both flags, so the failure branch below shows the
                // cannot-delete message if items are still selected.
                LogV15.GetInstance().WriteException(exception);
                deleted = false;
                notSelected = false;
            }
            finally
            {
                // The cursor is reset whether the deletion succeeded, failed or threw.
                this.Cursor = null;
            }

            // Success path. For example, with 3 users selected and all deleted, the grid is
            // reloaded, the selection is cleared and the N-users OK message is shown with 3.
            if (deleted && !String.IsNullOrEmpty(deleteOkMessage))
            {
                LoadUsersDataGridView();

                if (selectedUsers != null && selectedUsers.Count > 0)
                {
                    UserDataGridView.UnselectAll();
                }

                MessageBox.Show(deleteOkMessage, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                // Failure path. The count in the message comes from the selection as it is now.
                // The message is shown only when notSelected is false, which happens after an
                // exception, after DeleteUser returns false, or after a validation failure that
                // named neither user.
                string deleteErrorMessage = null;
                if (UserDataGridView.SelectedItems != null && UserDataGridView.SelectedItems.Count > 0)
                {
                    if (UserDataGridView.SelectedItems.Count == 1)
                    {
                        deleteErrorMessage = (Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_1_USERS);
                    }
                    else
                    {
                        deleteErrorMessage = (String.Format(Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_N_USERS_FORMAT, UserDataGridView.SelectedItems.Count));
                    }
                }
                else
                {
                    notSelected = true;
                }

                if (!notSelected && !String.IsNullOrEmpty(deleteErrorMessage))
                {
                    MessageBox.Show(deleteErrorMessage, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }

                // Reloads whenever a deletion was attempted, because users before the failing one
                // may already be gone. For example, with 3 users where the second fails
                // validation, the first is deleted and the reload shows its removal.
                if (selectedUsers != null && selectedUsers.Count > 0)
                {
                    LoadUsersDataGridView();
                }
            }
        }


        /// <summary>
        /// Validates and then deletes each user in list order. It stops at the first user that
        /// fails validation or whose DeleteUser returns false, leaving later users untouched. It
        /// returns true only if every user was deleted, and false for a null or empty list. It sets
        /// cancel only when validation names a user as myUser or superUser, after showing the error
        /// dialog.
        /// </summary>
        private bool DeleteUsers(List<Cake.Engine.User> selectedUsers, ref bool cancel)
        {
            bool deleted = false;

            if (selectedUsers != null && selectedUsers.Count > 0)
            {
                deleted = true;

                int i = 0;

                while (deleted && i < selectedUsers.Count)
                {
                    Cake.Engine.User myUser;
                    Cake.Engine.User superUser;

                    myUser = null;
                    superUser = null;

                    Cake.Engine.User selectedUser = selectedUsers[i];
                    // ValidateDeleting reports through myUser and superUser why the user may not
                    // be deleted. Both are reset on each pass, so one user's result cannot carry
                    // over to the next.
                    deleted = (dataStore.Users.ValidateDeleting(selectedUser, ref myUser, ref superUser));

                    if (deleted)
                    {
                        deleted = dataStore.Users.DeleteUser(selectedUser);
                    }
                    else
                    {
                        // When validation fails but neither user is set, no dialog is shown and
                        // cancel is left unchanged, so the caller shows its generic error instead.
                        if (myUser != null || superUser != null)
                        {
                            string errorMessage = null;
                            errorMessage += String.Format(Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_USER, selectedUser.Name) + Environment.NewLine;

                            if (myUser != null)
                            {
                                errorMessage += String.Format(Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_MY_USER) + Environment.NewLine;
                            }

                            if (superUser != null)
                            {
                                errorMessage += String.Format(Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_SUPER_USER) + Environment.NewLine;
                            }

                            deleted = false;
                            cancel = true;
                            // The wait cursor is cleared while the modal error dialog is open,
                            // then restored for the rest of the loop.
                            this.Cursor = null;

                            DeleteErrors.ShowErrors(errorMessage, Cake.DomainReuser.Properties.Resources.FOUND_ERRORS_TITLE, System.Windows.Window.GetWindow(this), false);
                            this.Cursor = Cursors.Wait;
                        }
                    }

                    // i advances only on success, and any failure ends the loop because deleted is
                    // false.
                    if (deleted)
                    {
                        i++;
                    }
                }
            }

            return deleted;
        }


        /// <summary>
        /// Opens the user form with no user and true in the position where EditUser passes
        /// isDuplicate. The grid is reloaded only on OK. Failures are logged and reported as
        /// cannot-insert.
        /// </summary>
        private void AddUser()
        {
            try
            {
                Cake.DomainReuser.Configuration.Configuration.Users.User wpfUser = new Cake.DomainReuser.Configuration.Configuration.Users.User();
                wpfUser.Init(dataStore, null, true, false);
                if (wpfUser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    LoadUsersDataGridView();
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                MessageBox.Show(Cake.DomainReuser.Properties.Resources.CANNOT_INSERT_USERS, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }


        private void EditUser()
        {
            EditUser(false, CurrentUser);
        }

        /// <summary>
        /// Does nothing for a null user. logged is true when the edited user's login equals the
        /// engine's active user's login, and it is passed to the form. The grid is reloaded only on
        /// OK, and failures are logged and reported as cannot-edit.
        /// </summary>
        private void EditUser(bool isDuplicate, Cake.Engine.User originalUser)
        {
            try
            {
                if (originalUser != null)
                {
                    bool logged = (dataStore.Engine.ActiveUser.Login.Equals(originalUser.Login));

                    Cake.DomainReuser.Configuration.Configuration.Users.User wpfUser = new Cake.DomainReuser.Configuration.Configuration.Users.User();
                    wpfUser.Init(dataStore, originalUser, isDuplicate, logged);

                    if (wpfUser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        LoadUsersDataGridView();
                    }
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                MessageBox.Show(Cake.DomainReuser.Properties.Resources.CANNOT_EDIT_USERS, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }


        private bool IsCurrentUserNull()
        {
            return (CurrentUser == null);
        }
        #endregion

        #region Controls events

        /// <summary>
        /// Re-checking can-execute on every focus change is what enables or disables Edit and
        /// Delete as rows gain and lose focus.
        /// </summary>
        private void UserDataGridView_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            viewModel?.ReevaluateCommands();
        }

        #endregion

    }
}
