/*
 * Drives the user edit form in memory through its named child controls and button clicks, and also
 * calls the data store's user methods directly. Each test opens its own DataStore on a fresh
 * SessionEngine, so saved users never carry over between tests. The form must be initialised with
 * Init before Show. Results are read from DialogResult, EditingUser and User.SavedUsers. The last
 * tests cover listing and deleting users and the saved directory-integration rules.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Xunit;
using UserForm = Cake.DomainReuser.Configuration.Configuration.Users.User;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The users form (017's User) on an engine in memory: a user is added once every field passes, an empty name or
    /// a short password is refused, Cancel drops the pending user, a login held by another user is refused.
    /// </summary>
    public class UsersTests
    {
        private static DataStore Store()
        {
            // A new SessionEngine per call, so every test starts with no users.
            return new DataStore(new SessionEngine(), null, null, null, DateTime.Now);
        }

        private static Control Box(UserForm form)
        {
            // The input fields sit inside this group box, so they are looked up through it rather
            // than on the form.
            return form.Controls["userFiltersGroupBox"];
        }

        /// <summary>
        /// Writes the same text into both password fields, so confirmation always matches. The role
        /// combo index is taken from the Permission value, so the combo must list roles in enum
        /// order.
        /// </summary>
        private static void Fill(UserForm form, string name, string login, string password, Permission permission)
        {
            Control box = Box(form);
            box.Controls["nameTextBox"].Text = name;
            box.Controls["loginTextBox"].Text = login;
            box.Controls["passwordTextBox"].Text = password;
            box.Controls["confirmPasswordTextBox"].Text = password;
            ((ComboBox)box.Controls["roleComboBox"]).SelectedIndex = (int)permission;
        }

        private static UserForm Open(DataStore dataStore, User user, bool isInsert)
        {
            UserForm form = new UserForm();
            // With isInsert true and no user, the form opens to add a new user.
            Assert.True(form.Init(dataStore, user, isInsert));
            form.Show();
            return form;
        }

        [Fact]
        public void AddsAUserOnlyWithANameAndAPasswordOfSevenCharacters()
        {
            DataStore dataStore = Store();
            using (UserForm form = Open(dataStore, null, true))
            {
                Button ok = (Button)form.Controls["okButton"];
                // A name of a single space is refused, so blank names count as empty.
                Fill(form, " ", "ann", "secret77", Permission.Write);
                ok.PerformClick();
                Assert.Equal(DialogResult.None, form.DialogResult);
                // A five-character password is refused, while the eight-character one used below
                // passes.
                Fill(form, "Ann", "ann", "short", Permission.Write);
                ok.PerformClick();
                Assert.Equal(DialogResult.None, form.DialogResult);
                // Refused clicks write nothing into the pending user, whose name is still empty.
                Assert.Equal(string.Empty, form.EditingUser.Name);

                Fill(form, "Ann", "ann", "secret77", Permission.Write);
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // The user is saved only after OK, and the stored password differs from the typed
            // text.
            User saved = User.SavedUsers(dataStore.Engine).Single();
            Assert.Equal("Ann", saved.Name);
            Assert.Equal(Permission.Write, saved.Permission);
            Assert.NotEqual("secret77", saved.Password);

            // Edited again, the form deciphers the stored password.
            using (UserForm form = Open(dataStore, saved, false))
            {
                // Opening the saved user shows the typed password again and the role by its
                // display text.
                Assert.Equal("secret77", Box(form).Controls["passwordTextBox"].Text);
                Assert.Equal(Permission.Write.GetDisplayPermissionText(), Box(form).Controls["roleComboBox"].Text);
            }
        }

        [Fact]
        public void CancelDropsThePendingUser()
        {
            DataStore dataStore = Store();
            using (UserForm form = Open(dataStore, null, true))
            {
                // Opening the form to insert already saves a pending blank user.
                Assert.Single(User.SavedUsers(dataStore.Engine));
                ((Button)form.Controls["cancelButton"]).PerformClick();
                // Cancel clears EditingUser and removes the pending user from the saved list.
                Assert.Null(form.EditingUser);
            }
            Assert.Empty(User.SavedUsers(dataStore.Engine));
        }

        [Fact]
        public void ALoginHeldByAnotherUserIsRefused()
        {
            DataStore dataStore = Store();
            User ann = null;
            Assert.True(dataStore.Users.InsertUser("Ann", "ann", "secret77", "secret77", Permission.Read, ref ann));
            User other = dataStore.Users.InsertBlankUser();
            string role = Permission.Read.GetDisplayPermissionText();
            // Logins are compared ignoring case: a login that differs from the one already held
            // only in case is refused for the other user.
            Assert.False(dataStore.Users.ValidateUsers(other, "Anna", "ANN", "secret77", "secret77", role));
            Assert.True(dataStore.Users.ValidateUsers(other, "Anna", "anna", "secret77", "secret77", role));
            // A user who keeps their own login is accepted.
            Assert.True(dataStore.Users.ValidateUsers(ann, "Ann", "ann", "secret77", "secret77", role));
            // A role text that is not a known display text is refused.
            Assert.False(dataStore.Users.ValidateUsers(other, "Anna", "anna", "secret77", "secret77", "Owner"));
        }

        [Fact]
        public void TheUsersViewListsSavedUsersAndKeepsTheActiveUserAndAdministrators()
        {
            DataStore dataStore = Store();
            User ann = null, bob = null;
            Assert.True(dataStore.Users.InsertUser("Ann", "ann", "secret77", "secret77", Permission.Read, ref ann));
            Assert.True(dataStore.Users.InsertUser("Bob", "bob", "secret77", "secret77", Permission.Write, ref bob));
            dataStore.Users.InsertBlankUser();
            dataStore.Engine.ActiveUser = new UserInfo { Name = "ann" };
            // The list holds the two completed users in insert order; the blank pending user is
            // left out.
            Assert.Equal(new[] { ann, bob }, dataStore.Users.GetUsersForDataGridView().Rows.Cast<UsersDataSet.UsersRow>().Select(r => r.Users));

            User myUser = null, superUser = null;
            // The active user, matched by login name, can't be deleted and is returned through
            // myUser.
            Assert.False(dataStore.Users.ValidateDeleting(ann, ref myUser, ref superUser));
            Assert.Same(ann, myUser);
            myUser = null;
            bob.IsAdministrator = true;
            // An administrator can't be deleted and is returned through superUser.
            Assert.False(dataStore.Users.ValidateDeleting(bob, ref myUser, ref superUser));
            Assert.Same(bob, superUser);
            superUser = null;
            bob.IsAdministrator = false;
            // Once neither case applies, validation passes and DeleteUser removes the user from
            // the list.
            Assert.True(dataStore.Users.ValidateDeleting(bob, ref myUser, ref superUser) && dataStore.Users.DeleteUser(bob));
            Assert.Equal(new[] { ann }, dataStore.Users.GetUsersForDataGridView().Rows.Cast<UsersDataSet.UsersRow>().Select(r => r.Users));
        }

        [Fact]
        public void ActiveDirectoryIntegrationIsPermissiveUntilSavedThenReadBackAsSaved()
        {
            DataStore dataStore = new DataStore(new SessionEngine(), null, null, null, DateTime.Now);
            ADIntegration integration = dataStore.SystemConfiguration.GetADRules();
            // Before anything is saved, the mode is permissive and there are no user rules.
            Assert.Equal(ADIntegrationMode.Permissive, integration.IntegrationMode);
            Assert.Empty(integration.UserRules);

            // What the integration screen's Save does with the mode and rules it shows.
            integration.IntegrationMode = ADIntegrationMode.Restrictive;
            integration.UserRules.Add(new ADRule { Permission = ADRulePermission.Allow, Type = ADRuleKind.Group, ItemKey = "CN=Engineers,DC=example", ItemName = "Engineers" });
            integration.AdminRules.Add(new ADRule { Permission = ADRulePermission.Deny, Type = ADRuleKind.User, ItemKey = "CN=guest,DC=example", ItemName = "guest" });
            // Saves the mode, user rules and admin rules; GetADRules then returns a new object
            // built from the stored rules rather than the saved instance.
            dataStore.SystemConfiguration.SaveADRules(integration);

            ADIntegration read = dataStore.SystemConfiguration.GetADRules();
            Assert.NotSame(integration, read);
            Assert.Equal(ADIntegrationMode.Restrictive, read.IntegrationMode);
            Assert.Equal("Engineers", read.UserRules.Single().ItemName);
            Assert.Equal(new object[] { ADRulePermission.Deny, ADRuleKind.User, "CN=guest,DC=example" },
                new object[] { read.AdminRules.Single().Permission, read.AdminRules.Single().Type, read.AdminRules.Single().ItemKey });
        }
    }
}
