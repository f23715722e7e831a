/*
 * A WPF user control that edits a repository user name and password through its ViewModel. It
 * fills them either from the client login XML configuration file or from a project connection's
 * stored credentials, and can write them back. One Init overload must run first: it stores the
 * parent window and the remember-credentials flag, calls LoadUserCredentials and sets DataContext.
 * Stored passwords are RSA-encrypted at rest and decrypted into the view model.
 * SaveUserCredentialsSetting encrypts them again or clears them. Refresh reapplies credential
 * rules after the selected system changes. The protected virtual Get and Save methods wrap the
 * configuration file, and subclasses can override them.
 */
namespace Garravik.RmsConnectionManager
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interop;
    using Cake.Engine;
    using Cake.Utilities;
    using Microsoft.VisualBasic.CompilerServices;
    using Quarinor.Bll;
    using Quarinor.Dal;
    using Quarinor.Licensing;
    using Quarinor.Licensing.Server;
    using Privara.Windows;

    /// <summary>
    /// Interaction logic for RmsRepositoryCredentialsUserControl.xaml
    /// </summary>
    [DesignerGenerated()]
    public partial class RmsRepositoryCredentialsUserControl : UserControl
    {
        public RmsRepositoryCredentialsUserControl()
        {
            InitializeComponent();
            this.SetFocusOnUIElement(requirementRepositoryUserTextBox);
        }

        /// <summary>
        /// Chooses the configuration-file branch in LoadUserCredentials. Only the first Init
        /// overload sets it, so after the other overloads it keeps its earlier value, which is
        /// false on a new instance.
        /// </summary>
        protected bool useLocalUserFile;
        /// <summary>
        /// When false, LoadUserCredentials clears the stored user and password on every load.
        /// </summary>
        protected bool canUserRememberCredentials;
        internal bool availableConnectionsShown = false;

        // --------------------------------------------------------------------------
        internal const string DummyPassword = "__________";

        // --------------------------------------------------------------------------
        private RequirementManagementSystem rmsType;
        /// <summary>
        /// Credentials of one project connection. LoadUserCredentials reads them only when
        /// remembering is allowed and the local user file is not in use.
        /// </summary>
        private QualityProjectConnectionCredentials cnnCreds;
        private System.Windows.Window _parentWindow;
        private System.Windows.Forms.IWin32Window _IWin32WindowElement;

        // --------------------------------------------------------------------------
        public System.Windows.Forms.IWin32Window IWin32WindowElement
        {
            get
            {
                // Built on first access by wrapping the HWND of _parentWindow in a NativeWindow,
                // so WinForms dialogs can use the WPF window as their owner. The wrapper is
                // cached, so it keeps the first parent's handle.
                if (_IWin32WindowElement == null)
                {
                    var win32window = new System.Windows.Forms.NativeWindow();
                    win32window.AssignHandle(new System.Windows.Interop.WindowInteropHelper(_parentWindow).Handle);
                    _IWin32WindowElement = win32window;
                }
                return _IWin32WindowElement;
            }
        }

        // --------------------------------------------------------------------------
        public string User
        {
            get { return ViewModel.User; }
        }

        /// <summary>
        /// The typed password, or the remembered one while the box still shows the placeholder.
        /// </summary>
        public string Password
        {
            get { return string.CompareOrdinal(requirementRepositoryPasswordTextBox.Password, DummyPassword) == 0 ? ViewModel.Password : requirementRepositoryPasswordTextBox.Password; }
        }

        public bool RememberCredentials
        {
            get { return ViewModel.RememberCredentials; }
        }

        // --------------------------------------------------------------------------
        public bool Init(bool useLocalUserFile, bool canUserRememberCredentials, System.Windows.Window parentWindow)
        {
            // Returns false only when loading throws, and the exception is logged.
            bool retval = false;
            try
            {
                this.useLocalUserFile = useLocalUserFile;

                _parentWindow = parentWindow;
                this.canUserRememberCredentials = canUserRememberCredentials;
                this.ViewModel.CanRememberCredentials = canUserRememberCredentials;

                LoadUserCredentials();

                retval = true;
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                retval = false;
            }

            // Set on both success and failure, so the bindings still attach to the view model
            // after a failed load.
            this.DataContext = this.ViewModel;
            return retval;
        }

        internal bool Init(QualityProjectCredentials prjCreds, ProjectConnectionItem prjItem, bool canUserRememberCredentials, System.Windows.Window parentWindow)
        {
            QualityProjectConnectionCredentials cnnCreds = null;
            // Credentials are looked up by the item's connection row. The row's numeric
            // ConnectionType is cast straight to the enum.
            cnnCreds = prjCreds.GetCredentials(prjItem.ConnectionRow);
            RequirementManagementSystem RMSType = (RequirementManagementSystem)prjItem.ConnectionRow.ConnectionType;
            return Init(cnnCreds, RMSType, canUserRememberCredentials, parentWindow);
        }

        internal bool Init(QualityProjectCredentials prjCreds, QualityProjectDataSet.QualityProjectConnectionRow prjCnn, bool canUserRememberCredentials, System.Windows.Window parentWindow)
        {
            QualityProjectConnectionCredentials cnnCreds = null;
            cnnCreds = prjCreds.GetCredentials(prjCnn);
            RequirementManagementSystem RMSType = (RequirementManagementSystem)prjCnn.ConnectionType;
            return Init(cnnCreds, RMSType, canUserRememberCredentials, parentWindow);
        }

        /// <summary>
        /// Does not touch useLocalUserFile, so the connection-credentials branch normally runs.
        /// Unlike the first overload, it lets exceptions from loading escape and otherwise always
        /// returns true.
        /// </summary>
        internal bool Init(QualityProjectConnectionCredentials cnnCreds, RequirementManagementSystem rmsType, bool canUserRememberCredentials, System.Windows.Window parentWindow)
        {
            _parentWindow = parentWindow;
            this.canUserRememberCredentials = canUserRememberCredentials;
            this.ViewModel.CanRememberCredentials = canUserRememberCredentials;

            this.rmsType = rmsType;
            this.cnnCreds = cnnCreds;

            LoadUserCredentials();

            this.DataContext = this.ViewModel;
            return true;
        }

        // ************************************************************************
        internal void Init_SIM(RequirementManagementSystem rmsType, bool canUserRememberCredentials, System.Windows.Window parentWindow)
        {
            _parentWindow = parentWindow;
            this.canUserRememberCredentials = canUserRememberCredentials;
            this.ViewModel.CanRememberCredentials = canUserRememberCredentials;

            this.rmsType = rmsType;

            LoadUserCredentials();

            this.DataContext = this.ViewModel;
        }
        // ************************************************************************
        private void ChooseValidationSystem()
        {
            int validationMode = 0;
            string domain = null;
            string server = null;
            try
            {
                // The dialog opens with the currently stored mode, domain and server. Its owner is
                // the parent window's wrapper.
                GetCurrentValidationMode(ref validationMode, ref domain, ref server);
                AdditionalValidationSystems frm = new AdditionalValidationSystems();
                frm.Init(validationMode, domain, server);
                if (frm.ShowDialog(this.IWin32WindowElement) == System.Windows.Forms.DialogResult.OK)
                {
                    // All three values are saved together, and only when the dialog ends with OK.
                    // A cancel, or any exception caught below, leaves the stored values as they
                    // were.
                    SaveValidationModeParameters(frm.ValidationMode, frm.ValidationDomain, frm.ValidationServer);
                }
            }
            catch (Exception ex)
            {
            }
        }

        // --------------------------------------------------------------------------
        protected virtual string GetProductUser()
        {
            return QuarinorClientLoginXmlConfigurationFile.LoadLastRmsUser(string.Empty);
        }

        protected virtual string GetProductPassword()
        {
            return QuarinorClientLoginXmlConfigurationFile.LoadLastRmsUserPassword();
        }

        protected virtual int GetValidationMode()
        {
            return global::Quarinor.Licensing.QuarinorClientLoginXmlConfigurationFile.LoadLastValidationMode(1);
        }

        protected virtual string GetValidationDomain()
        {
            return global::Quarinor.Licensing.QuarinorClientLoginXmlConfigurationFile.LoadLastValidationDomain(null);
        }

        protected virtual string GetValidationServer()
        {
            return global::Quarinor.Licensing.QuarinorClientLoginXmlConfigurationFile.LoadLastValidationServer(null);
        }

        // --------------------------------------------------------------------------
        internal void LoadUserCredentials()
        {
            // Three paths: remembered values from the configuration file, values from the
            // connection credentials, or (when remembering is not allowed) clearing what is stored
            // and picking a default user.
            if (this.canUserRememberCredentials)
            {
                // Carga el local user file:
                if (this.useLocalUserFile)
                {
                    this.ViewModel.User = GetProductUser();
                    string passwd = GetProductPassword();
                    // Only non-blank text is decrypted, so an empty stored password stays empty.
                    if (!string.IsNullOrWhiteSpace(passwd))
                        passwd = RSACryptography.Decrypt(passwd);
                    this.ViewModel.Password = passwd;
                    requirementRepositoryPasswordTextBox.Password = DummyPassword;
                    // The remember box starts ticked exactly when a non-blank password was stored.
                    // For example, a stored user with a blank password leaves it unticked.
                    this.ViewModel.RememberCredentials = !string.IsNullOrWhiteSpace(this.ViewModel.Password);

                    // Both user and password blank: the password fields are cleared.
                    if (!this.ViewModel.RememberCredentials && string.IsNullOrWhiteSpace(this.ViewModel.User))
                    {
                        // This seems like the user cannot remember credentials:
                        requirementRepositoryPasswordTextBox.Password = string.Empty;
                        this.ViewModel.Password = string.Empty;
                    }
                }
                else if (cnnCreds != null)
                {
                    // Credentials apply only when the system type needs them, and remembering is
                    // offered only when they apply and the caller allows it.
                    this.ViewModel.CredentialsEnabled = this.rmsType.NeedCredentials();
                    this.ViewModel.CanRememberCredentials = this.ViewModel.CredentialsEnabled && this.canUserRememberCredentials;
                    // The user defaults to the policy context's current user. A null Connection
                    // makes the ?. test null, and null == false is false, so the default stays.
                    // Stored UID and password replace it only when UseAD is explicitly false.
                    this.ViewModel.User = PolicyContext.GetCurrentUser().Name;
                    requirementRepositoryPasswordTextBox.Password = string.Empty;
                    this.ViewModel.Password = string.Empty;
                    if (this.ViewModel.CredentialsEnabled)
                    {
                        if (cnnCreds.Connection?.UseAD == false)
                        {
                            this.ViewModel.User = cnnCreds.UID;
                            string passwd = cnnCreds.Passwd;
                            if (!string.IsNullOrWhiteSpace(passwd))
                                passwd = RSACryptography.Decrypt(passwd);
                            this.ViewModel.Password = passwd;
                            this.ViewModel.RememberCredentials = !string.IsNullOrWhiteSpace(this.ViewModel.Password);

                            if (!this.ViewModel.RememberCredentials && string.IsNullOrWhiteSpace(this.ViewModel.User))
                            {
                                // This seems like the user cannot remember credentials:
                                requirementRepositoryPasswordTextBox.Password = string.Empty;
                                this.ViewModel.Password = string.Empty;
                            }
                        }
                    }
                    // The validation-system button is offered only for ReqPro.
                    this.ViewModel.ChooseValidationSystemVisible = this.rmsType == RequirementManagementSystem.ReqPro;
                }
            }
            else
            {
                this.ViewModel.CanRememberCredentials = false;

                // Remove credentials:
                SaveProductUser(string.Empty);
                // Stored user and password are wiped on every load while remembering is
                // disallowed.
                SaveProductPassword(string.Empty);

                // A selected system decides whether credentials are needed. Only without one does
                // rmsType decide, and only then is the button visibility set here.
                if (this.ViewModel.SelectedRMS != null)
                {
                    this.ViewModel.CredentialsEnabled = this.ViewModel.SelectedRMS.DbType.NeedCredentials();
                }
                else
                {
                    this.ViewModel.CredentialsEnabled = this.rmsType.NeedCredentials();
                    this.ViewModel.ChooseValidationSystemVisible = (this.rmsType == RequirementManagementSystem.ReqPro);
                }

                if (!this.ViewModel.CredentialsEnabled)
                {
                    this.ViewModel.User = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                }
                else
                    this.ViewModel.User = string.Empty;
                this.ViewModel.Password = string.Empty;
                requirementRepositoryPasswordTextBox.Password = string.Empty;
            }
            // Runs after every branch, so the box ends up holding ViewModel.ShowingPassword
            // whatever a branch wrote into it above.
            requirementRepositoryPasswordTextBox.Password = ViewModel.ShowingPassword;
        }

        // --------------------------------------------------------------------------
        internal void Refresh()
        {
            System.Windows.Controls.BooleanToVisibilityConverter converter = new System.Windows.Controls.BooleanToVisibilityConverter();
            if (this.ViewModel != null)
            {
                if (this.ViewModel.SelectedRMS != null)
                {
                    string credentialsMemoryKeyRMSName = RequirementManagementSystemResources.Title(this.ViewModel.SelectedRMS.DbType);

                    // Credentials and remember rules are recomputed from the newly selected
                    // system's DbType.
                    this.ViewModel.CredentialsEnabled = this.ViewModel.SelectedRMS.DbType.NeedCredentials();
                    this.ViewModel.CanRememberCredentials = this.ViewModel.CredentialsEnabled && this.canUserRememberCredentials;
                    if (this.ViewModel.CredentialsEnabled)
                    {
                        // Reloading can change CanRememberCredentials again; its last branch sets
                        // it to false when remembering is disallowed.
                        LoadUserCredentials();
                    }
                    else
                    {
                        this.ViewModel.User = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                        this.ViewModel.Password = string.Empty;
                        requirementRepositoryPasswordTextBox.Password = string.Empty;
                    }
                    this.ViewModel.ChooseValidationSystemVisible = (this.ViewModel.SelectedRMS.DbType == RequirementManagementSystem.ReqPro);
                }
                else
                {
                    this.ViewModel.User = string.Empty;
                    this.ViewModel.Password = string.Empty;
                    // BooleanToVisibilityConverter maps true to Visible, so the credentials group
                    // box stays shown even with no system selected.
                    requirementRepositoryCredentialsGroupBox.Visibility = (System.Windows.Visibility)converter.Convert(true, null, true, System.Threading.Thread.CurrentThread.CurrentCulture);
                    this.ViewModel.ChooseValidationSystemVisible = false;
                }
            }
        }

        // --------------------------------------------------------------------------
        protected virtual bool SaveProductUser(string user)
        {
            // Always reports true; any failure inside the configuration-file call surfaces as an
            // exception.
            QuarinorClientLoginXmlConfigurationFile.SaveLastRmsUser(user);
            return true;
        }

        protected virtual bool SaveProductPassword(string ciphedPassword)
        {
            QuarinorClientLoginXmlConfigurationFile.SaveLastRmsUserPassword(ciphedPassword);
            return true;
        }

        // --------------------------------------------------------------------------
        public void GetCurrentValidationMode(ref int validationMode, ref string domain, ref string server)
        {
            // Each ref argument is overwritten from the overridable getters, so the caller's
            // incoming values are ignored.
            validationMode = this.GetValidationMode();
            domain = this.GetValidationDomain();
            server = this.GetValidationServer();
        }

        private void SaveValidationModeParameters(int validationMode, string domain, string server)
        {
            this.SaveValidationMode(validationMode);
            this.SaveValidationDomain(domain);
            this.SaveValidationServer(server);
        }

        protected virtual bool SaveValidationMode(int validationMode)
        {
            QuarinorClientLoginXmlConfigurationFile.SaveLastValidationMode(validationMode);
            return true;
        }

        protected virtual bool SaveValidationDomain(string domain)
        {
            QuarinorClientLoginXmlConfigurationFile.SaveLastValidationDomain(domain);
            return true;
        }

        protected virtual bool SaveValidationServer(string server)
        {
            QuarinorClientLoginXmlConfigurationFile.SaveLastValidationServer(server);
            return true;
        }

        // --------------------------------------------------------------------------
        internal void SaveUserCredentialsSetting()
        {
            // Guarda la configuración de usuario y password del Connection Manager:
            if (this.canUserRememberCredentials && this.ViewModel.RememberCredentials)
            {
                SaveProductUser(this.ViewModel.User);
                // A blank user is saved as blank, but the stored password is left as it was.
                if (!string.IsNullOrWhiteSpace(this.ViewModel.User))
                {
                    // An untouched placeholder means the user kept the remembered password, so
                    // Password gives the real one from the view model before encrypting.
                    string passwd = this.Password;

                    if (!string.IsNullOrWhiteSpace(passwd))
                        passwd = RSACryptography.Encrypt(passwd);

                    SaveProductPassword(passwd);
                }
            }
            else
            {
                SaveProductUser(string.Empty);
                SaveProductPassword(string.Empty);
            }
        }

        private void chooseValidationSystemButton_Click(object sender, EventArgs e)
        {
            // The click only opens the validation-system dialog. It changes nothing in the view
            // model.
            ChooseValidationSystem();
        }
    }
}
