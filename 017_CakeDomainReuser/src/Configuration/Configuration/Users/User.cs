/*
 * Provides a modal dialog that creates or edits one application user's name, login, password and
 * role in a DataStore. Callers construct the form, then call Init with the data store and a user
 * or null; Init fills the controls and, for null, assigns editingUser from
 * dataStore.Users.InsertBlankUser(). OK runs the per-field validators in order. If all of them
 * pass and the store's ValidateUsers check succeeds, the field values are written back through
 * UpdateUser or InsertUser, and a successful update closes the dialog with DialogResult.OK. Cancel
 * closes the dialog, first deleting editingUser when the form was opened as an insert.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Cake.DomainReuser.Properties;
using Cake.Utilities;
using Cake.Engine;
using Cake.DomainReuser.BLL;
using System.Runtime.InteropServices;
using System.Drawing;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Configuration.Configuration.Users
{
    public class User : KnowledgeManagerBaseForm
    {
        /// <summary>
        /// Win32 SendMessage, used only by AppendRevealPasswordButton to send a message to a
        /// password text box's native window after the reveal button has been placed inside it.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        // The user being editting.
        private Cake.Engine.User editingUser;
        /// <summary>
        /// Set by Init. When true, Cancel deletes editingUser before closing instead of only
        /// closing.
        /// </summary>
        private bool isInsert;

        /// <summary>
        /// Property providing read-only access to the <see cref="Engine.User"/> being edited.
        /// </summary>
        public Engine.User EditingUser
        {
            get
            {
                return this.editingUser;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public User()
        {
            // The localized-message and error-clearing steps below walk base.Controls, so
            // InitializeComponent must run first to create the controls they read.
            InitializeComponent();

            // 1 - Load Localised Error Messages for controls.
            LoadLocalizedErrorMessagesForControlCollection(base.Controls);

            // 2 - Clear any Existing Error Messages.
            ClearErrorMessagesForControlCollection(base.Controls);

            this.Icon = WindowExtension.GetCurrentExeIcon();
        }

        /// <summary>
        /// Initialise the form.
        /// </summary>
        /// <param name="dataStore">The bll data store that this user resides within.</param>
        /// <param name="user">The user to be edited.</param>
        /// <param name="isInsert">Indicates whether the new user will be stored to the database or not.</param>
        /// <param name="isEdittingTheSameUser">Indicates whether the edited user is the current user; the role can then not be changed.</param>
        public bool Init(DataStore dataStore, Engine.User user, bool isInsert, bool isEdittingTheSameUser = false)
        {
            // Init the base form.
            bool _RetVal = base.Init(dataStore);

            // 1 - Call base init.
            if (_RetVal)
            {
                try
                {
                    // 1.1 - should we populate roles combobox with default role values?
                    if (roleComboBox != null)
                    {
                        // Binding the list replaces any items in the combo box. Accept later casts
                        // SelectedIndex straight to Permission, so item n of this list has to
                        // correspond to Permission value n.
                        roleComboBox.DataSource = PermisionExTensions.GetAvailablePermissions();
                    }

                    this.isInsert = isInsert;
                    this.editingUser = user;

                    // 1.2 - Populate ui.
                    if (user != null)
                    {
                        this.nameTextBox.Text = user.Name;
                        this.loginTextBox.Text = user.Login;
                        // The stored password is ciphered and UnCiphString turns it back into
                        // text, so both password boxes start with the same text.
                        this.passwordTextBox.Text = Cryptography.UnCiphString(user.Password);
                        this.confirmPasswordTextBox.Text = this.passwordTextBox.Text;
                        // SelectedItem is looked up in the bound list, so the display text
                        // returned here must equal one of the GetAvailablePermissions entries for
                        // the role to appear selected.
                        this.roleComboBox.SelectedItem = user.Role.GetDisplayPermissionText_Smart(user.Permission);
                    }
                    else
                    {
                        this.nameTextBox.Text = string.Empty;
                        this.loginTextBox.Text = string.Empty;
                        this.passwordTextBox.Text = string.Empty;
                        this.confirmPasswordTextBox.Text = string.Empty;
                        this.roleComboBox.SelectedItem = Permission.None.GetDisplayPermissionText();
                    }
                    // Stops role changes when the edited user is the current user; the other
                    // fields stay editable.
                    this.roleComboBox.Enabled = !isEdittingTheSameUser;

                    // A null user means a new one: a blank user is created in the store at once,
                    // so that Accept and Cancel work on that created record.
                    if (this.editingUser == null)
                    {
                        this.editingUser = dataStore.Users.InsertBlankUser();
                    }
                }
                catch (Exception e)
                {
                    // Any failure while filling the form is logged and reported to the caller as
                    // false; the controls may be left partly filled.
                    LogV15.GetInstance().WriteException(e);
                    _RetVal = false;
                }
            }
            return _RetVal;
        }

        /// <summary>
        /// Adds one reveal button inside each password box, each wired to a handler that reveals
        /// only its own box.
        /// </summary>
        private void User_Load(object sender, EventArgs e)
        {
            // 1 - Create button properties.
            AppendRevealPasswordButton(this.passwordTextBox, true);
            AppendRevealPasswordButton(this.confirmPasswordTextBox, false);
        }

        /// <summary>
        /// Places a 25-pixel-wide flat button flush with the right inner edge of the text box, two
        /// pixels taller than its client area and starting one pixel above it. For example, a box
        /// with a client width of 120 gets the button at x = 95. A null box is skipped without
        /// error.
        /// </summary>
        private void AppendRevealPasswordButton(TextBox ownerTextbox, bool isMainPassword)
        {
            if (ownerTextbox != null)
            {
                Button btnReveal = new Button();
                btnReveal.Size = new System.Drawing.Size(25, ownerTextbox.ClientSize.Height + 2);
                btnReveal.Location = new System.Drawing.Point(ownerTextbox.ClientSize.Width - btnReveal.Width, -1);
                btnReveal.Cursor = Cursors.Default;
                btnReveal.Image = Resources.visible_16;
                btnReveal.FlatStyle = FlatStyle.Flat;
                btnReveal.ForeColor = Color.White;
                btnReveal.FlatAppearance.BorderSize = 0;

                if (isMainPassword)
                {
                    btnReveal.Click += new System.EventHandler(this.RevealMainPasswordButton_Click);
                }
                else
                {
                    btnReveal.Click += new System.EventHandler(this.RevealConfirmPasswordButton_Click);
                }

                ownerTextbox.Controls.Add(btnReveal);
                // The button width goes in the upper 16 bits of lParam, so 25 << 16 gives 1638400.
                // Reading Handle creates the text box's window if it does not exist yet.
                SendMessage(ownerTextbox.Handle, 0xD3, (IntPtr)2, (IntPtr)(btnReveal.Width << 16));
            }
        }

        private void RevealMainPasswordButton_Click(object sender, EventArgs e)
        {
            RevealPassword(true);
        }

        private void RevealConfirmPasswordButton_Click(object sender, EventArgs e)
        {
            RevealPassword(false);
        }

        /// <summary>
        /// Shows the chosen box's plain text in a message box titled with the assembly title. Empty
        /// or whitespace-only text shows nothing.
        /// </summary>
        private void RevealPassword(bool isMainPassword)
        {
            string passwordText = null;
            if (isMainPassword)
            {
                passwordText = this.passwordTextBox.Text;
            }
            else
            {
                passwordText = this.confirmPasswordTextBox.Text;
            }

            if (!string.IsNullOrWhiteSpace(passwordText))
            {
                MessageBox.Show(passwordText, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Events to control button clicks on main controls.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            Accept();
        }

        /// <summary>
        /// Event to Cancel Button Click.
        /// </summary>        
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The cancel button has CausesValidation turned off, so clicking it does not run the
            // Validating checks on the field that loses focus.
            Cancel();
        }

        /// <summary>
        /// A name is required, so empty or whitespace-only text fails. The error icon is set only
        /// if the name box has an entry in localizedErrorMessages, and passing clears any earlier
        /// error.
        /// </summary>
        private bool ValidateName()
        {
            bool _RetVal = !(string.IsNullOrWhiteSpace(this.nameTextBox.Text));
            if (!_RetVal)
            {
                // Set the Error Provider to the error message.
                string localisedErrorMessage = null;
                if (this.localizedErrorMessages.TryGetValue(this.nameTextBox, out localisedErrorMessage))
                {
                    this.errorProvider1.SetError(this.nameTextBox, localisedErrorMessage);
                }
            }
            else
            {
                // Set the Error Provider error
                this.errorProvider1.SetError(this.nameTextBox, string.Empty);
            }
            return _RetVal;
        }

        /// <summary>
        /// Same rule as ValidateName, applied to the login box.
        /// </summary>
        private bool ValidateLogin()
        {

            bool _RetVal = !(string.IsNullOrWhiteSpace(this.loginTextBox.Text));
            if (!_RetVal)
            {
                // Set the Error Provider to the error message.
                string localisedErrorMessage = null;
                if (this.localizedErrorMessages.TryGetValue(this.loginTextBox, out localisedErrorMessage))
                {
                    this.errorProvider1.SetError(this.loginTextBox, localisedErrorMessage);
                }
            }
            else
            {
                // Set the Error Provider error
                this.errorProvider1.SetError(this.loginTextBox, string.Empty);
            }
            return _RetVal;
        }

        private bool ValidatePassword()
        {
            // Fails on empty or whitespace-only text or on fewer than 7 characters: "abc123" (6)
            // fails and "abc1234" (7) passes. Inner spaces count toward the length, so "abc 123"
            // passes.
            bool _RetVal = !(string.IsNullOrWhiteSpace(this.passwordTextBox.Text) || this.passwordTextBox.Text.Length < 7);
            if (!_RetVal)
            {
                string localisedErrorMessage = null;
                if (string.IsNullOrWhiteSpace(this.passwordTextBox.Text))
                {
                    if (this.localizedErrorMessages.TryGetValue(this.passwordTextBox, out localisedErrorMessage))
                    {
                        this.errorProvider1.SetError(this.passwordTextBox, localisedErrorMessage);
                    }
                }
                else
                {
                    if (this.localizedErrorMessages.TryGetValue(this.passwordTextBox, out localisedErrorMessage))
                    {
                        // Short text shows PASSWORD_INCORRECT instead of the localized message,
                        // but only when the password box has a localizedErrorMessages entry.
                        this.errorProvider1.SetError(this.passwordTextBox, Properties.Resources.PASSWORD_INCORRECT);
                    }
                }
            }
            else
            {
                // Set the Error Provider error
                this.errorProvider1.SetError(this.passwordTextBox, string.Empty);
            }
            return _RetVal;
        }

        private bool ValidateConfirmPassword()
        {
            // Fails when the text is empty, shorter than 7 characters or does not compare equal to
            // the password box. The branches below pick one message in that order: empty text gets
            // the localized message, short text gets CONFIRM_PASSWORD_INCORRECT, and otherwise it
            // is CONFIRM_EQUALS_PASSWORD.
            bool _RetVal = !(string.IsNullOrWhiteSpace(this.confirmPasswordTextBox.Text) ||
                this.confirmPasswordTextBox.Text.Length < 7 ||
                string.Compare(this.confirmPasswordTextBox.Text, this.passwordTextBox.Text, true) != 0);
            if (!_RetVal)
            {
                string localisedErrorMessage = null;
                if (string.IsNullOrWhiteSpace(this.confirmPasswordTextBox.Text))
                {
                    if (this.localizedErrorMessages.TryGetValue(this.confirmPasswordTextBox, out localisedErrorMessage))
                    {
                        this.errorProvider1.SetError(this.confirmPasswordTextBox, localisedErrorMessage);
                    }
                }
                else
                {
                    if (this.confirmPasswordTextBox.Text.Length < 7)
                    {
                        if (this.localizedErrorMessages.TryGetValue(this.confirmPasswordTextBox, out localisedErrorMessage))
                        {
                            this.errorProvider1.SetError(this.confirmPasswordTextBox, Properties.Resources.CONFIRM_PASSWORD_INCORRECT);
                        }
                    }
                    else
                    {
                        if (this.localizedErrorMessages.TryGetValue(this.confirmPasswordTextBox, out localisedErrorMessage))
                        {
                            this.errorProvider1.SetError(this.confirmPasswordTextBox, Properties.Resources.CONFIRM_EQUALS_PASSWORD);
                        }
                    }
                }
            }
            else
            {
                // Set the Error Provider error
                this.errorProvider1.SetError(this.confirmPasswordTextBox, string.Empty);
            }
            return _RetVal;
        }

        private bool ValidateRole()
        {
            // The combo box is a DropDownList, so its Text is empty when no role is selected; this
            // fails in that case.
            bool _RetVal = !(string.IsNullOrWhiteSpace(this.roleComboBox.Text));
            if (!_RetVal)
            {
                string localisedErrorMessage = null;
                if (this.localizedErrorMessages.TryGetValue(this.roleComboBox, out localisedErrorMessage))
                {
                    this.errorProvider1.SetError(this.roleComboBox, localisedErrorMessage);
                }
            }
            else
            {
                // Set the error provider message.
                this.errorProvider1.SetError(this.roleComboBox, string.Empty);
            }
            return _RetVal;
        }

        /// <summary>
        /// Accept the changes made.
        /// </summary>
        private void Accept()
        {
            // Only a true value here sets DialogResult.OK at the end of the save step.
            bool _RetVal = false;

            // The form's AutoValidate is Disable, so the explicit ValidateChildren call is what
            // raises the controls' Validating events. The chained && stops at the first failing
            // check, so on a given click only that field gets its error icon.
            try
            {
                // 1. Perform user interface data validation.
                if (this.ValidateChildren() &&
                    ValidateName() &&
                    ValidateLogin() &&
                    ValidatePassword() &&
                    ValidateConfirmPassword() &&
                    ValidateRole()
                    )
                {
                    // 2. Save user changes.
                    this.Cursor = Cursors.WaitCursor;

                    // ValidateUsers receives the edited user and every raw field value. When it
                    // returns false, the USERS_ALREADY_EXISTS warning below is shown and nothing
                    // is saved.
                    if (this.dataStore.Users.ValidateUsers(
                        this.editingUser,
                        this.nameTextBox.Text,
                        this.loginTextBox.Text,
                        this.passwordTextBox.Text,
                        this.confirmPasswordTextBox.Text,
                        this.roleComboBox.Text))
                    {
                        if (this.editingUser != null)
                        {
                            // The role passed on is the combo box index cast to Permission, which
                            // relies on the bound list's order matching the enum's values.
                            _RetVal = this.dataStore.Users.UpdateUser(
                                this.editingUser,
                                this.nameTextBox.Text,
                                this.loginTextBox.Text,
                                this.passwordTextBox.Text,
                                this.confirmPasswordTextBox.Text, 
                                (Permission)this.roleComboBox.SelectedIndex);
                            if (!_RetVal)
                            {
                                // not _RetVal - failed to edit user
                                this.Cursor = Cursors.Default;
                                MessageBox.Show(
                                    this,
                                    Properties.Resources.CANNOT_EDIT_USERS,
                                    Program.AssemblyTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            // editingUser is passed by ref, so InsertUser can assign the field.
                            this.dataStore.Users.InsertUser(
                                this.nameTextBox.Text,
                                this.loginTextBox.Text,
                                this.passwordTextBox.Text,
                                this.confirmPasswordTextBox.Text,
                                (Permission)this.roleComboBox.SelectedIndex,
                                ref this.editingUser);
                            if (!_RetVal)
                            {
                                // not _RetVal - failed to insert user
                                this.Cursor = Cursors.Default;
                                MessageBox.Show(
                                    this,
                                    Properties.Resources.CANNOT_INSERT_USERS,
                                    Program.AssemblyTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                            }
                        }
                    }
                    else
                    {
                        // The cursor is reset before each message box so the wait cursor is not
                        // shown while the warning is open.
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(
                            this,
                            Properties.Resources.USERS_ALREADY_EXISTS,
                            Program.AssemblyTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }

                    if (_RetVal)
                    {
                        // 3. Close form.
                        this.Cursor = Cursors.Default;
                        this.DialogResult = DialogResult.OK;
                    }
                }
                // Runs whether or not validation passed, so the cursor is restored on every path
                // that does not throw.
                this.Cursor = Cursors.Default;
            }
            catch (Exception e)
            {
                // Any exception from validation or saving is logged. The user sees only the
                // generic CANNOT_EDIT_USERS warning, and DialogResult is not set here.
                LogV15.GetInstance().WriteException(e);

                // 3.2 - An error has occured. (Not showing e.Message to the User)
                this.Cursor = Cursors.Default;
                MessageBox.Show(
                    this,
                    Properties.Resources.CANNOT_EDIT_USERS,
                    Program.AssemblyTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Delete the user (cancel addition of user).
        /// </summary>
        protected override void Cancel()
        {
            //On Accept we should not go into this method.


            // 1. Determine what to do with current user edit action.
            if (!this.isInsert)
            {
                // Not an insert, so the dialog closes with Cancel and editingUser is kept.
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                // 2. Cancel user insert => delete this.editingUser.
                if (this.editingUser != null)
                {
                    // Delete the user.
                    if (this.editingUser.Delete())
                    {
                        // 3. Close form.
                        this.editingUser = null;
                        // The field is cleared only after Delete succeeds, so EditingUser returns
                        // null once a cancelled insert is removed. If Delete fails, the warning is
                        // shown and the field keeps the user.
                        this.DialogResult = DialogResult.Cancel;
                    }
                    else
                    {
                        MessageBox.Show(
                            this, 
                            Properties.Resources.CANNOT_DELETE_1_USERS,
                            Program.AssemblyTitle,
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Warning);
                    }
                }
            }
        }

        #region Auto Generated Code.

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal; the base form then
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(User));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.userFiltersGroupBox = new System.Windows.Forms.GroupBox();
            this.confirmPasswordLabel = new System.Windows.Forms.Label();
            this.confirmPasswordTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.loginLabel = new System.Windows.Forms.Label();
            this.loginTextBox = new System.Windows.Forms.TextBox();
            this.roleComboBox = new System.Windows.Forms.ComboBox();
            this.roleLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.userFiltersGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // userFiltersGroupBox
            // 
            resources.ApplyResources(this.userFiltersGroupBox, "userFiltersGroupBox");
            this.userFiltersGroupBox.Controls.Add(this.confirmPasswordLabel);
            this.userFiltersGroupBox.Controls.Add(this.confirmPasswordTextBox);
            this.userFiltersGroupBox.Controls.Add(this.passwordLabel);
            this.userFiltersGroupBox.Controls.Add(this.passwordTextBox);
            this.userFiltersGroupBox.Controls.Add(this.loginLabel);
            this.userFiltersGroupBox.Controls.Add(this.loginTextBox);
            this.userFiltersGroupBox.Controls.Add(this.roleComboBox);
            this.userFiltersGroupBox.Controls.Add(this.roleLabel);
            this.userFiltersGroupBox.Controls.Add(this.nameTextBox);
            this.userFiltersGroupBox.Controls.Add(this.nameLabel);
            this.userFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.userFiltersGroupBox.Name = "userFiltersGroupBox";
            this.userFiltersGroupBox.TabStop = false;
            // 
            // confirmPasswordLabel
            // 
            resources.ApplyResources(this.confirmPasswordLabel, "confirmPasswordLabel");
            this.confirmPasswordLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.confirmPasswordLabel.Name = "confirmPasswordLabel";
            // 
            // confirmPasswordTextBox
            // 
            resources.ApplyResources(this.confirmPasswordTextBox, "confirmPasswordTextBox");
            this.confirmPasswordTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetError(this.confirmPasswordTextBox, resources.GetString("confirmPasswordTextBox.Error"));
            this.errorProvider1.SetIconPadding(this.confirmPasswordTextBox, ((int)(resources.GetObject("confirmPasswordTextBox.IconPadding"))));
            this.confirmPasswordTextBox.Name = "confirmPasswordTextBox";
            this.confirmPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // passwordLabel
            // 
            resources.ApplyResources(this.passwordLabel, "passwordLabel");
            this.passwordLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.passwordLabel.Name = "passwordLabel";
            // 
            // passwordTextBox
            // 
            resources.ApplyResources(this.passwordTextBox, "passwordTextBox");
            this.passwordTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetError(this.passwordTextBox, resources.GetString("passwordTextBox.Error"));
            this.errorProvider1.SetIconPadding(this.passwordTextBox, ((int)(resources.GetObject("passwordTextBox.IconPadding"))));
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // loginLabel
            // 
            resources.ApplyResources(this.loginLabel, "loginLabel");
            this.loginLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.loginLabel.Name = "loginLabel";
            // 
            // loginTextBox
            // 
            resources.ApplyResources(this.loginTextBox, "loginTextBox");
            this.loginTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetError(this.loginTextBox, resources.GetString("loginTextBox.Error"));
            this.errorProvider1.SetIconPadding(this.loginTextBox, ((int)(resources.GetObject("loginTextBox.IconPadding"))));
            this.loginTextBox.Name = "loginTextBox";
            // 
            // roleComboBox
            // 
            resources.ApplyResources(this.roleComboBox, "roleComboBox");
            this.roleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.roleComboBox, resources.GetString("roleComboBox.Error"));
            this.roleComboBox.FormattingEnabled = true;
            this.errorProvider1.SetIconPadding(this.roleComboBox, ((int)(resources.GetObject("roleComboBox.IconPadding"))));
            this.roleComboBox.Name = "roleComboBox";
            // 
            // roleLabel
            // 
            resources.ApplyResources(this.roleLabel, "roleLabel");
            this.roleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.roleLabel.Name = "roleLabel";
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetError(this.nameTextBox, resources.GetString("nameTextBox.Error"));
            this.errorProvider1.SetIconPadding(this.nameTextBox, ((int)(resources.GetObject("nameTextBox.IconPadding"))));
            this.nameTextBox.Name = "nameTextBox";
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nameLabel.Name = "nameLabel";
            // 
            // User
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.userFiltersGroupBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "User";
            this.Load += new System.EventHandler(this.User_Load);
            this.Controls.SetChildIndex(this.userFiltersGroupBox, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.userFiltersGroupBox.ResumeLayout(false);
            this.userFiltersGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

        #region Win Form Controls Auto Generated Members

        private IContainer components;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox userFiltersGroupBox;
        private System.Windows.Forms.Label loginLabel;
        private System.Windows.Forms.TextBox loginTextBox;
        private System.Windows.Forms.ComboBox roleComboBox;
        private System.Windows.Forms.Label roleLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Label confirmPasswordLabel;
        private System.Windows.Forms.TextBox confirmPasswordTextBox;
        #endregion

    }
}
