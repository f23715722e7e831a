/*
 * Lets a user build a connection to a requirements repository. The user picks a repository from
 * the installed list, enters credentials and a validation system, chooses a project and, on
 * versions above 3, a user group, and can optionally choose a specific quality database. The
 * choices cascade: selecting a repository connects with the typed credentials and fills the
 * project list, and selecting a project fills the user groups. Editing any credential clears the
 * repository selection, so the chain starts over. Init must run before the form loads, because the
 * Load handler parses the connection string that Init stored to reselect each level. A successful
 * Connect exposes the opened project and a connection string with the user group appended.
 */
using Cake.Engine;
using Cake.Indexer;
using Cake.RepositoryConnectionManager;
using Cake.Utilities;
using Quarinor.Face;
using Quarinor.Face.Irqa;
using Quarinor.Licensing;
using Quarinor.Licensing.Server;
using RqsConnectionsDataSet = Quarinor.Licensing.Server.RqsConnectionsDataSet;
using Garravik.RmsConnectionManager.My.Resources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using Cake.Utilities.Utilities;
using IRQASVRLib;

namespace Garravik.RmsConnectionManager
{
    public partial class TalrariaRequirementsConnectionDialog : QuarinorBaseForm, IRmsConnectionDialog, IRmsProjectConnectionDialog
    {
        /// <summary>
        /// These column names are shared by every backing DataTable and by the grid and combo box
        /// bindings, so the same id/name pattern serves repositories, projects, user groups and
        /// validation systems.
        /// </summary>
        public const string IdColumnName = "id";
        public const string NameColumnName = "name";
        /// <summary>
        /// Read from settings in the constructor and passed to every repository lookup. When it is
        /// greater than 3, it enables the user group step in RefreshUserGroups.
        /// </summary>
        private int irqaVersion;
        /// <summary>
        /// Stays false until the Load event. This suppresses the "no projects" message while
        /// construction and Init change the grid selection before the window appears.
        /// </summary>
        private bool hasBeenShown;

        /// <summary>
        /// Built lazily, once, by CreateValidationsSystemTable and bound to the validation system
        /// drop-down.
        /// </summary>
        private DataTable validationSystems = null;

        /// <summary>
        /// Each row holds a repository DSN as its id and a display name. The same instance is
        /// refilled on every reload. selectedDatabase is the repository most recently connected by
        /// RefreshProjects or OpenProject.
        /// </summary>
        private DataTable databases;
        private IDatabase selectedDatabase = null;

        /// <summary>
        /// Holds a code (id) and name row for each project of the currently connected repository;
        /// selectedProject is set both while browsing and on Connect.
        /// </summary>
        private DataTable projects;
        private IProject selectedProject = null;

        /// <summary>
        /// Stays null until MakeUserGroupTable first runs, which needs a selected project with user
        /// groups enabled; GetUserGroupByCode tolerates the null.
        /// </summary>
        private DataTable userGroups;

        /// <summary>
        /// Set only after a successful Connect: the repository's connection source with the chosen
        /// user group appended.
        /// </summary>
        private string connectedConnectionString;

        /// <summary>
        /// All four come from Init. The validator and connection id feed the name check, while the
        /// connection string and project code drive reselection in the Load handler.
        /// </summary>
        private Func<string, int?, bool> validationFunction;
        private int? connectionId;
        private string rmsConnectionString;
        private string projectInternalCode;

        /// <summary>
        /// Write-only. It shows or hides the whole quality database group, and Init sets it from
        /// its showQualityDBSelector argument.
        /// </summary>
        public bool IsQualityDBSelectorVisible
        {
            set
            {
                QualityDBGroupBox.Visible = value;
                myIsQualityDBSelectorVisible = value;
            }
        }

        private RqsConnectionsDataSet.RqsConnectionsRow mySelectedQualityDataBase;
        /// <summary>
        /// The setter mirrors the chosen row's name into the read-only text box, and null clears
        /// it. The Load handler writes the backing field directly, so it has to update the text box
        /// itself.
        /// </summary>
        internal RqsConnectionsDataSet.RqsConnectionsRow SelectedQualityDataBase
        {
            get
            {
                return mySelectedQualityDataBase;
            }
            set
            {  
                mySelectedQualityDataBase = value; 
                txtQualityConnecionDB.Text = mySelectedQualityDataBase?.ConnectionName;
            }
        }

        private IDatabase initialRepository;
        private bool myIsQualityDBSelectorVisible;

        public string ConnectionName
        {
            get
            {
                return connectionNameTextBox.Text;
            }
        }
        public string ConnectionDescription
        {
            get
            {
                return connectionDescriptionTextBox.Text;
            }
        }
        public RequirementManagementSystem RMSType
        {
            get
            {
                return RequirementManagementSystem.IRQA;
            }
        }
        /// <summary>
        /// Gives the name of whichever repository was last connected, which RefreshProjects updates
        /// while the user browses, not only on Connect. The Get... properties below return null
        /// while nothing is picked.
        /// </summary>
        public string GetSelectedServerName
        {
            get
            {
                string databaseName = null;
                if (selectedDatabase != null)
                {
                    databaseName = selectedDatabase.Name;
                }
                return databaseName;
            }
        }
        public string GetSelectedProjectInternalCode
        {
            get
            {
                string projectCode = null;
                if (selectedProject != null)
                {
                    projectCode = selectedProject.Code;
                }
                return projectCode;
            }
        }
        public string GetSelectedProjectName
        {
            get
            {
                string projectName = null;
                if (selectedProject != null)
                {
                    projectName = selectedProject.Name;
                }
                return projectName;
            }
        }
        /// <summary>
        /// Null until connectButton_Click succeeds.
        /// </summary>
        public string GetSelectedConnectionString
        {
            get
            {
                return connectedConnectionString;
            }
        }
        /// <summary>
        /// InitializeComponent must create the controls before the error messages are loaded and
        /// the validation list is bound. Binding that list here leaves its first entry, code 1, as
        /// the default selection.
        /// </summary>
        public TalrariaRequirementsConnectionDialog()
        {
            Load += IrqaConnectionForm_Load;
            irqaVersion = RmsConnectionManagerSettings.IrqaVersion();
            hasBeenShown = false;
            myIsQualityDBSelectorVisible = false;

            InitializeComponent();

            // set the error provider messages:
            LoadLocalizedErrorMessagesForControlCollection(Controls);
            ClearErrorMessagesForControlCollection(Controls);

            // initial form state
            LoadValidationSystems();

            repositoryList.AutoGenerateColumns = false;
            repositoryColumn.DataPropertyName = NameColumnName;
            repositoryIdColumn.DataPropertyName = IdColumnName;
            projectDropDown.ValueMember = IdColumnName;
            projectDropDown.DisplayMember = NameColumnName;

            ActiveControl = connectionNameTextBox;
        }

        /// <summary>
        /// The shorter overloads forward to the full Init, passing null for the missing values and
        /// 0 for the validation system, which leaves the validation drop-down on its default entry.
        /// </summary>
        public bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            return Init(validationFunction, rms, connectionId, null, null, null, null, null, null, null, 0, null, null, isExcelTemplate, bannerImage, bannerLogo, icon, showQualityDBSelector);
        }

        public bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            return Init(validationFunction, rms, connectionId, connectionName, connectionDescription, rmsConnectionString, projectInternalCode, projectName, null, null, 0, null, null, isExcelTemplate, bannerImage, bannerLogo, icon, showQualityDBSelector);
        }

        public bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            return Init(validationFunction, rms, connectionId, connectionName, connectionDescription, rmsConnectionString, projectInternalCode, projectName, userName, password, 0, null, null, isExcelTemplate, bannerImage, bannerLogo, icon, showQualityDBSelector);
        }

        /// <summary>
        /// Returns false when the session library reports it is not installed; in that case only
        /// the quality group's visibility has been applied. Otherwise it applies branding, stores
        /// the values the Load handler needs, fills the repository list and pre-fills the text
        /// fields.
        /// </summary>
        public bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, int validationSystem, string server, string domain, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            IsQualityDBSelectorVisible = showQualityDBSelector;

            if (Quarinor.Face.Irqa.Session.IsIrqaFaceInstalled())
            {
                if (bannerImage != null)
                {
                    // Optional WPF images are converted to bitmaps for the WinForms banner and
                    // window icon; a null argument keeps the designer's image.
                    QuarinorCorporativeBanner1.BackgroundImage = IconConverters.BitmapImageToBitMapPNG(bannerImage);
                }
                if (bannerLogo != null)
                {
                    QuarinorCorporativeBanner1.BannerImage = IconConverters.BitmapImageToBitMapPNG(bannerLogo);
                }
                if (icon != null)
                {
                    Icon = IconConverters.BitMapToIcon(IconConverters.BitmapImageToBitMapPNG(icon));
                }
                QuarinorCorporativeBanner1.SetAppTitle(WindowExtension.GetCurrentExeTitle().EscapeAmpersands());

                this.validationFunction = validationFunction;
                this.connectionId = connectionId;
                this.rmsConnectionString = rmsConnectionString;
                this.projectInternalCode = projectInternalCode;

                bool hideCloseDatabases = false;
                // The flag goes straight through as GetDatabases' all argument, so this first load
                // asks for the list with all set to false.
                GetDatabases(hideCloseDatabases);
                connectionNameTextBox.Text = connectionName;
                connectionDescriptionTextBox.Text = connectionDescription;
                loginTextbox.Text = userName;
                passwordTextbox.Text = password;
                // A value of 0, as passed by the shorter overloads, keeps the default selection.
                // Positive values are the validation codes 1 to 4 from
                // CreateValidationsSystemDataTable.
                if (validationSystem > 0)
                {
                    validationSystemDropDown.SelectedValue = (IrqaUserValidation)validationSystem;
                }
                domainTextbox.Text = domain;
                validationServerTextbox.Text = server;

                if (!string.IsNullOrWhiteSpace(rmsConnectionString))
                {
                    // The connection string is parsed here only to read its DSN; the Load handler
                    // parses it again for the other parameters.
                    initialRepository = new Quarinor.Face.Irqa.Database(rmsConnectionString);
                    string dsnName = null;
                    initialRepository.ConnectionParams.TryGetValue(ConnectionParams.Dsn, out dsnName);
                    if (!string.IsNullOrWhiteSpace(dsnName))
                    {
                        bool repositoryFound = false;
                        //find repository in repository drop down:
                        if (databases != null && databases.Rows.Count > 0)
                        {
                            // GetDatabaseByDsnName already yields -1 on a miss, so the range check
                            // is an extra guard before the repository counts as present.
                            int dsnIndex = -1;
                            if (GetDatabaseByDsnName(dsnName, ref dsnIndex))
                            {
                                if (dsnIndex >= 0 && dsnIndex < databases.Rows.Count)
                                {
                                    hideCloseDatabases = false;
                                    repositoryFound = true;
                                }
                            }
                        }
                        // When the stored DSN is missing from the first list, the list is reloaded
                        // with all set to true and searched again. For example, a DSN absent from
                        // the first load but present in the full one ends up as a row that the
                        // Load handler can select.
                        if (!repositoryFound)
                        {
                            hideCloseDatabases = true;
                            GetDatabases(hideCloseDatabases);
                            if (databases != null && databases.Rows.Count > 0)
                            {
                                int dsnIndex = -1;
                                if (GetDatabaseByDsnName(dsnName, ref dsnIndex))
                                {
                                    if (dsnIndex >= 0 && dsnIndex < databases.Rows.Count)
                                    {
                                        repositoryFound = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // Returns true once the library check passes, whether or not the stored repository
                // was found.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs when the form loads, after Init. It marks the dialog as shown and replays the
        /// stored connection: quality database first, then repository, project and user group. Each
        /// step depends on the previous one. The project table is filled only by RefreshProjects,
        /// via repositoryList_SelectionChanged, and the user group table only by RefreshUserGroups,
        /// via projectDropDown_SelectedIndexChanged.
        /// </summary>
        private void IrqaConnectionForm_Load(object sender, EventArgs e)
        {
            hasBeenShown = true;

            if (!string.IsNullOrWhiteSpace(rmsConnectionString))
            {
                initialRepository = new Quarinor.Face.Irqa.Database(rmsConnectionString);

                if (initialRepository != null)
                {
                    string useActiveQualityDatabaseString = string.Empty;
                    initialRepository.ConnectionParams.TryGetValue(ConnectionParams.UseActiveQualityDatabase, out useActiveQualityDatabaseString);
                    // A specific quality database is restored only when the
                    // UseActiveQualityDatabase parameter is present and converts to false. For
                    // example, "False" leads on to the CustomQualityDatabase id, while "True" or a
                    // missing parameter leaves the checkbox unchecked.
                    if (useActiveQualityDatabaseString != null && !string.IsNullOrEmpty(useActiveQualityDatabaseString) && !Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(useActiveQualityDatabaseString))
                    {
                        string customQualityDatabaseString = string.Empty;
                        initialRepository.ConnectionParams.TryGetValue(ConnectionParams.CustomQualityDatabase, out customQualityDatabaseString);
                        if (!string.IsNullOrEmpty(customQualityDatabaseString))
                        {
                            string trunkHost = null;
                            int trunkPort = -1;
                            // The row for the stored id is fetched from the server named in the
                            // client login configuration, and only when host and port are set and
                            // that server is running; otherwise the checkbox stays unchecked.
                            QuarinorClientLoginXmlConfigurationFile.GetLicenseInfo(ref trunkHost, ref trunkPort);
                            if (!string.IsNullOrWhiteSpace(trunkHost) && trunkPort > 0 && LicenseChecker.IsQuarinorServerRunning(trunkHost, trunkPort))
                            {
                                LicenseChecker.GetConnectionById(trunkHost, trunkPort, ref mySelectedQualityDataBase, Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(customQualityDatabaseString));
                                // Checking the box raises useSpecificQualityDB_CheckedChanged,
                                // which enables the picker button. Because the new state is
                                // checked, that handler does not clear the row just loaded.
                                useSpecificQualityDB.Checked = !Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(useActiveQualityDatabaseString);
                                txtQualityConnecionDB.Text = mySelectedQualityDataBase?.ConnectionName;
                            }
                        }

                    }
                }

                string dsnName = null;
                initialRepository.ConnectionParams.TryGetValue(ConnectionParams.Dsn, out dsnName);
                if (!string.IsNullOrWhiteSpace(dsnName) && databases != null && databases.Rows.Count > 0)
                {
                    int dsnIndex = -1;
                    if (GetDatabaseByDsnName(dsnName, ref dsnIndex))
                    {
                        if (dsnIndex >= 0 && dsnIndex < databases.Rows.Count)
                        {
                            // The projects table checked next holds rows only if this selection
                            // has reached repositoryList_SelectionChanged and connected with the
                            // current credentials.
                            repositoryList.SetSelectedRow(dsnIndex);
                        }
                    }
                }

                if (projects != null && projects.Rows.Count > 0)
                {
                    int projectIndex = -1;
                    if (GetProjectByCode(projectInternalCode, ref projectIndex))
                    {
                        if (projectIndex >= 0 && projectIndex < projects.Rows.Count)
                        {
                            // Project ids are stored as strings, so the code from the table is
                            // assigned as is. A change of selection runs
                            // projectDropDown_SelectedIndexChanged, which loads the user groups
                            // searched next.
                            projectDropDown.SelectedValue = projects.Rows[projectIndex][IdColumnName].ToString();
                        }
                    }
                }

                string userGroupCode = null;
                // The group id comes from the ProjectUserGroup parameter that connectButton_Click
                // appends. A stored -1, meaning no group, matches no row.
                initialRepository.ConnectionParams.TryGetValue(ConnectionParams.ProjectUserGroup, out userGroupCode);
                if (!string.IsNullOrWhiteSpace(userGroupCode))
                {
                    int userGroupIndex = -1;
                    if (GetUserGroupByCode(userGroupCode, ref userGroupIndex))
                    {
                        if (userGroupIndex >= 0 && userGroupIndex < userGroups.Rows.Count)
                        {
                            userGroupDropDown.SelectedValue = userGroups.Rows[userGroupIndex][IdColumnName].ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs from ValidateChildren in connectButton_Click, because the form's AutoValidate is
        /// disabled in the designer code. An empty name, or one rejected by
        /// RmsConnectionManagerSettings.ValidateName, cancels validation and so blocks Connect.
        /// </summary>
        private void connectionNameTextBox_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = (connectionNameTextBox.Text.Length == 0 || !RmsConnectionManagerSettings.ValidateName(validationFunction, connectionNameTextBox.Text, connectionId));
            if (e.Cancel)
            {
                string msg = null;
                // The error icon and refocus happen only when a localized message exists for this
                // control; otherwise validation still fails but the error text is left empty.
                if (localizedErrorMessages.TryGetValue(connectionNameTextBox, out msg) && !string.IsNullOrWhiteSpace(msg))
                {
                    ErrorProvider1.SetError(connectionNameTextBox, msg);
                    connectionNameTextBox.Focus();
                }
                else
                {
                    ErrorProvider1.SetError(connectionNameTextBox, string.Empty);
                }
            }
            else
            {
                ErrorProvider1.SetError(connectionNameTextBox, string.Empty);
            }
        }

        private void connectButton_Click(object sender, EventArgs e)
        {
            // Proceeds only when the button is usable and every child control passes validation,
            // which includes the connection name check.
            if (connectButton.Enabled && connectButton.Visible && ValidateChildren())
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    int userGroup;
                    // -1 stands for no user group and is used whenever the drop-down is unbound,
                    // as for the admin login or for versions of 3 or lower.
                    if (userGroupDropDown.DataSource != null && userGroupDropDown.SelectedValue != null)
                    {
                        userGroup = Convert.ToInt32(userGroupDropDown.SelectedValue);
                    }
                    else
                    {
                        userGroup = -1;
                    }

                    // The selected validation value is converted to an int and then to the enum,
                    // matching the integer codes stored in the validation table.
                    if (OpenProject(loginTextbox.Text, passwordTextbox.Text, (IrqaUserValidation)Convert.ToInt32(validationSystemDropDown.SelectedValue), domainTextbox.Text, validationServerTextbox.Text, userGroup))
                    {
                        // This check runs after OpenProject has succeeded. When no row is chosen,
                        // the warning appears and the dialog stays open with its DialogResult
                        // unchanged.
                        if (useSpecificQualityDB.Checked && SelectedQualityDataBase == null)
                        {
                            MessageBox.Show(this, global::Garravik.RmsConnectionManager.My.Resources.Resources.CUSTOMQUALITYDBVALIDATION, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // Using the active quality database is the inverse of the checkbox; the
                        // custom id is null when no row is selected.
                        selectedDatabase.UseActiveQualityDatabase = !useSpecificQualityDB.Checked;
                        selectedDatabase.CustomQualityDatabase = SelectedQualityDataBase?.Id.ToString();
                        connectedConnectionString = selectedDatabase.RmsConnectionSource;

                        if (!string.IsNullOrWhiteSpace(connectedConnectionString))
                        {
                            // Appends the user group as one more parameter. For example, group 5
                            // adds ParamSeparator, ProjectUserGroup, KeyValueSeparator and "5",
                            // and no group adds "-1". The Load handler reads this parameter back
                            // when the dialog is reopened with the saved string.
                            connectedConnectionString += string.Format("{0}{1}{2}{3}", ConnectionParams.ParamSeparator, ConnectionParams.ProjectUserGroup, ConnectionParams.KeyValueSeparator, userGroup.ToString());
                        }
                        // Setting DialogResult on a modal form closes it and makes ShowDialog
                        // return OK.
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show(this, global::Garravik.RmsConnectionManager.My.Resources.Resources.UnableToOpenProject, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from connecting or opening is logged with its stack trace and
                    // reported with the same message as a failed open. The finally block restores
                    // the cursor on every path, including the early returns.
                    LogV15.GetInstance().WriteEntry("The Talraria Requirements project could not be open with " + WindowExtension.GetCurrentExeTitle(), TraceEventType.Error);
                    LogV15.GetInstance().WriteException(ex);
                    LogV15.GetInstance().WriteEntry(string.Format("More information about the error: {0}", ex.StackTrace), TraceEventType.Error);
                    MessageBox.Show(this, global::Garravik.RmsConnectionManager.My.Resources.Resources.UnableToOpenProject, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel, so ShowDialog returns
            // Cancel.
            Close();
        }

        /// <summary>
        /// Each new repository selection reconnects with the current credentials and reloads the
        /// projects. The message appears only when a row is selected but RefreshProjects left the
        /// project drop-down unbound, meaning the login was empty or the connection failed.
        /// </summary>
        private void repositoryList_SelectionChanged(object sender, EventArgs e)
        {
            RefreshProjects(loginTextbox.Text, passwordTextbox.Text, (IrqaUserValidation)Convert.ToInt32(validationSystemDropDown.SelectedValue), domainTextbox.Text, validationServerTextbox.Text);
            if (projectDropDown.DataSource == null && repositoryList.SelectedRows.Count > 0)
            {
                ShowNoProjectAvailableMessage();
            }
        }

        private void projectDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing project first re-applies the domain and server enabling, then reloads that
            // project's user groups.
            CheckDomainAndServer();
            RefreshUserGroups(loginTextbox.Text);
        }

        private void validationSystemDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new validation system changes which fields are enabled and resets the repository
            // selection through RefreshIRQAHierachy.
            CheckDomainAndServer();
            RefreshIRQAHierachy();
        }

        private void domainTextbox_Leave(object sender, EventArgs e)
        {
            // Leaving any credential field resets the cascade in the same way, so projects and
            // groups are listed only for the credentials currently typed.
            RefreshIRQAHierachy();
        }

        private void loginTextbox_Leave(object sender, EventArgs e)
        {
            RefreshIRQAHierachy();
        }

        private void passwordTextbox_Leave(object sender, EventArgs e)
        {
            RefreshIRQAHierachy();
        }

        private void validationServerTextbox_Leave(object sender, EventArgs e)
        {
            RefreshIRQAHierachy();
        }

        private void showAllRepositoriesCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            // Reloads the repository list using the checkbox state as the all flag. Refilling the
            // table drops the current selection.
            GetDatabases(showAllRepositoriesCheckbox.Checked);
        }

        private void userGroupDropDown_EnabledChanged(object sender, EventArgs e)
        {
            // Keeps the label's enabled look in step with the drop-down.
            userGroupTitle.Enabled = userGroupDropDown.Enabled;
        }

        /// <summary>
        /// Lets a WPF window own this WinForms dialog by wrapping the window's native handle in a
        /// NativeWindow. With null, the parameterless ShowDialog is used.
        /// </summary>
        public DialogResult ShowDialog(System.Windows.Window onwer)
        {
            DialogResult result;
            if (onwer != null)
            {
                var current = new NativeWindow();
                current.AssignHandle(new System.Windows.Interop.WindowInteropHelper(onwer).Handle);
                result = base.ShowDialog(current);
            }
            else
            {
                result = base.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// Built only once; later calls reuse the same table.
        /// </summary>
        private void CreateValidationsSystemTable()
        {
            if (validationSystems == null)
            {
                validationSystems = CreateValidationsSystemDataTable();
            }
        }

        /// <summary>
        /// Public and static, so other code can get the same code-to-text table. enumCodes and
        /// descriptions are paired by position, so both arrays must keep the same length and order.
        /// </summary>
        public static DataTable CreateValidationsSystemDataTable()
        {
            // The validation systems are as follow:

            // The order follows IrqaUserValidation enumeration order and are the same as the integers:
            // vsrTalrariaRequirements          = 1
            // vsrWindowsDomain               = 2
            // vsrActiveDirectory             = 3
            // vsrLDAP                        = 4

            DataTable validationSystemTable = new DataTable("ValidationSystems");
            validationSystemTable.Columns.Add(IdColumnName, typeof(int));
            validationSystemTable.Columns.Add(NameColumnName, typeof(string));

            int[] enumCodes = { 1, 2, 3, 4};
            string[] descriptions = { global::Garravik.RmsConnectionManager.My.Resources.Resources.TalrariaRequirementsUsersValidationSystem, 
                                      global::Garravik.RmsConnectionManager.My.Resources.Resources.WindowsDomainValidationSystem, 
                                      global::Garravik.RmsConnectionManager.My.Resources.Resources.ActiveDirectoryValidationSystem,
                                      global::Garravik.RmsConnectionManager.My.Resources.Resources.LDAPServerValidationSystem};
            int index = 0;

            foreach (int enumCode in enumCodes)
            {
                var dataRow = validationSystemTable.NewRow();
                dataRow[IdColumnName] = enumCode;
                dataRow[NameColumnName] = descriptions[index];
                validationSystemTable.Rows.Add(dataRow);
                index++;
            }

            // AcceptChanges marks the new rows as unchanged.
            validationSystemTable.AcceptChanges();

            return validationSystemTable;
        }

        /// <summary>
        /// These three helpers create the schema only on first use. Afterwards the existing tables
        /// are cleared and refilled, so any control bound to them stays attached to the same
        /// object.
        /// </summary>
        private void CreateDatabasesTable()
        {
            if (databases == null)
            {
                databases = new DataTable("Databases");
                databases.Columns.Add(IdColumnName, typeof(string));
                databases.Columns.Add(NameColumnName, typeof(string));
            }
        }

        private void CreateProjectTable()
        {
            if (projects == null)
            {
                projects = new DataTable("Projects");
                projects.Columns.Add(IdColumnName, typeof(string));
                projects.Columns.Add(NameColumnName, typeof(string));
            }
        }

        private void CreateUserGroupTable()
        {
            if (userGroups == null)
            {
                userGroups = new DataTable("User Groups");
                userGroups.Columns.Add(IdColumnName, typeof(string));
                userGroups.Columns.Add(NameColumnName, typeof(string));
            }
        }

        /// <summary>
        /// Dictionary keys become ids, which Init and the Load handler compare against DSN names,
        /// and values become display names, in the dictionary's enumeration order.
        /// </summary>
        private void MakeDatabaseTable(Dictionary<string, string> newDatabaseDictionary)
        {
            CreateDatabasesTable();
            databases.Rows.Clear();

            foreach (var database in newDatabaseDictionary)
            {
                var row = databases.NewRow();
                row[IdColumnName] = database.Key;
                row[NameColumnName] = database.Value;
                databases.Rows.Add(row);
            }
        }

        /// <summary>
        /// Linear, case-sensitive search of the id column. For rows "A", "B", "C" and dsnName "B",
        /// it stops at dsnIndex 1 and returns true. For "Z", the index runs to 3, is reset to -1
        /// and false is returned. databases must not be null; callers check this first.
        /// </summary>
        private Boolean GetDatabaseByDsnName(string dsnName, ref int dsnIndex)
        {
            dsnIndex = 0;
            System.Data.DataRow repositoryRow = null;
            while (repositoryRow == null & dsnIndex < databases.Rows.Count)
            {
                if (string.Compare(databases.Rows[dsnIndex][IdColumnName].ToString(), dsnName) == 0)
                {
                    repositoryRow = databases.Rows[dsnIndex];
                }
                if (repositoryRow == null)
                {
                    dsnIndex += 1;
                }
            }
            if (repositoryRow == null)
            {
                dsnIndex = -1;
            }
            return (repositoryRow != null);
        }

        /// <summary>
        /// Re-sets the display and value members before refilling, and stores each project's Code
        /// as its id. SelectedValue therefore yields the code that OpenProject and
        /// RefreshUserGroups pass to GetProjectByCode.
        /// </summary>
        private void MakeProjectTable(ReadOnlyCollection<IProject> newProjects)
        {
            CreateProjectTable();
            projectDropDown.ValueMember = IdColumnName;
            projectDropDown.DisplayMember = NameColumnName;
            projects.Rows.Clear();

            foreach (var project in newProjects)
            {
                var row = projects.NewRow();
                row[IdColumnName] = project.Code;
                row[NameColumnName] = project.Name;
                projects.Rows.Add(row);
            }
        }

        /// <summary>
        /// Works like GetDatabaseByDsnName, but over project codes; projects must already exist,
        /// which the Load handler checks. A null code matches nothing and yields -1.
        /// </summary>
        private Boolean GetProjectByCode(string projectCode, ref int projectIndex)
        {
            projectIndex = 0;
            System.Data.DataRow projectRowResult = null;
            while (projectRowResult == null & projectIndex < projects.Rows.Count)
            {
                if (string.Compare(projects.Rows[projectIndex][IdColumnName].ToString(), projectCode) == 0)
                {
                    projectRowResult = projects.Rows[projectIndex];
                }
                if (projectRowResult == null)
                {
                    projectIndex += 1;
                }
            }
            if (projectRowResult == null)
            {
                projectIndex = -1;
            }
            return (projectRowResult != null);
        }

        /// <summary>
        /// Integer group ids are stored in a string column, so later lookups compare their text
        /// form; 12 becomes "12".
        /// </summary>
        private void MakeUserGroupTable(Dictionary<int, string> newUserGroups)
        {
            CreateUserGroupTable();
            userGroupDropDown.ValueMember = IdColumnName;
            userGroupDropDown.DisplayMember = NameColumnName;
            userGroups.Rows.Clear();

            foreach (var userGroup in newUserGroups)
            {
                var row = userGroups.NewRow();
                row[IdColumnName] = userGroup.Key;
                row[NameColumnName] = userGroup.Value;
                userGroups.Rows.Add(row);
            }
        }

        /// <summary>
        /// Unlike the other two searches, this one handles a null table, returning false and -1
        /// when no groups have been loaded.
        /// </summary>
        private Boolean GetUserGroupByCode(string userGroupCode, ref int userGroupIndex)
        {
            userGroupIndex = 0;
            System.Data.DataRow userGroupRowResult = null;
            if (userGroups != null)
            {
                while (userGroupRowResult == null & userGroupIndex < userGroups.Rows.Count)
                {
                    if (string.Compare(userGroups.Rows[userGroupIndex][IdColumnName].ToString(), userGroupCode) == 0)
                    {
                        userGroupRowResult = userGroups.Rows[userGroupIndex];
                    }
                    if (userGroupRowResult == null)
                    {
                        userGroupIndex += 1;
                    }
                }
            }
            if (userGroupRowResult == null)
            {
                userGroupIndex = -1;
            }
            return (userGroupRowResult != null);
        }

        private void LoadValidationSystems()
        {
            // The members are set before DataSource so the combo box binds to the id and name
            // columns from the start.
            validationSystemDropDown.ValueMember = IdColumnName;
            validationSystemDropDown.DisplayMember = NameColumnName;
            CreateValidationsSystemTable();
            validationSystemDropDown.DataSource = validationSystems;
        }

        /// <summary>
        /// Enables the server and domain fields according to the validation code. Code 1 disables
        /// both, LDAP (4) enables only the server, and any other code, such as 2 or 3, enables
        /// both. With nothing selected, both are disabled.
        /// </summary>
        private void CheckDomainAndServer()
        {
            if (validationSystemDropDown.SelectedValue != null)
            {
                switch ((IrqaUserValidation)Convert.ToInt32(validationSystemDropDown.SelectedValue))
                {
                    case IrqaUserValidation.vsrTalrariaRequirements:
                        validationServerTextbox.Enabled = false;
                        domainTextbox.Enabled = false;
                        break;
                    case IrqaUserValidation.vsrLDAP:
                        validationServerTextbox.Enabled = true;
                        domainTextbox.Enabled = false;
                        break;
                    default:
                        validationServerTextbox.Enabled = true;
                        domainTextbox.Enabled = true;
                        break;
                }
            }
            else
            {
                validationServerTextbox.Enabled = false;
                domainTextbox.Enabled = false;
            }
        }

        /// <summary>
        /// Needs exactly one selected repository. It builds a fresh database object from the grid's
        /// id and the credentials, connects, looks up the project by the drop-down's code and opens
        /// it with the group as text, for example "-1". Exceptions from these calls reach the catch
        /// in connectButton_Click.
        /// </summary>
        private bool OpenProject(string login, string password, IrqaUserValidation validationMode, string domain, string validationServer, int userGroup)
        {
            bool result = false;
            if (repositoryList.SelectedRows.Count == 1)
            {
                string databaseId = repositoryList.SelectedRows[0].Cells[repositoryIdColumn.Name].Value.ToString();
                selectedDatabase = Quarinor.Face.Irqa.Session.GetDatabaseForClient(databaseId, login, password, (int)validationMode, domain, validationServer, irqaVersion);
                selectedDatabase.Connect();
                selectedProject = selectedDatabase.GetProjectByCode(projectDropDown.SelectedValue.ToString());
                result = selectedProject.Open(Cake.Utilities.WindowExtension.GetCurrentExeTitle(), true, null, null, userGroup.ToString());
            }
            return result;
        }

        private void RefreshProjects(string login, string password, IrqaUserValidation validationMode, string domain, string validationServer)
        {
            // Starting as true means the reset below is triggered only by a missing login, a
            // missing selection or a failed connection; an exception while connecting counts as
            // failure.
            bool connected = true;
            if (!string.IsNullOrEmpty(login) & repositoryList.SelectedRows.Count > 0)
            {
                string databaseId = repositoryList.SelectedRows[0].Cells[repositoryIdColumn.Name].Value.ToString();
                try
                {
                    selectedDatabase = Quarinor.Face.Irqa.Session.GetDatabaseForClient(databaseId, login, password, (int)validationMode, domain, validationServer, irqaVersion);
                    connected = selectedDatabase.Connect();
                }
                catch (Exception)
                {
                    connected = false;
                }
                if (connected)
                {
                    MakeProjectTable(selectedDatabase.Projects);
                    projectDropDown.Enabled = true;
                    projectDropDown.DataSource = projects;
                    // Connect is allowed only when the repository has at least one project.
                    if (projects.Rows.Count > 0)
                    {
                        connectButton.Enabled = true;
                    }
                    else
                    {
                        connectButton.Enabled = false;
                    }
                }
            }
            // Reset path: both drop-downs are unbound and disabled and Connect is turned off. For
            // example, an empty login always lands here, even with a repository selected.
            if ((string.IsNullOrEmpty(login) || (repositoryList.SelectedRows.Count == 0)) || !(connected))
            {
                connectButton.Enabled = false;
                projectDropDown.DataSource = null;
                userGroupDropDown.DataSource = null;
                projectDropDown.Enabled = false;
                userGroupDropDown.Enabled = false;
            }
        }

        private void RefreshUserGroups(string login)
        {
            // Does nothing for versions of 3 or lower, or before both a project and a connected
            // repository exist. Otherwise it resolves the selected project and, unless the login
            // equals the admin login (compared ignoring case), binds that project's user groups.
            if ((irqaVersion > 3) && ((projectDropDown.SelectedValue != null) && (selectedDatabase != null)))
            {
                string code = projectDropDown.SelectedValue.ToString();
                selectedProject = selectedDatabase.GetProjectByCode(code);
                if (string.Compare(login, Quarinor.Face.Irqa.Session.AdminLogin(), true,  System.Globalization.CultureInfo.CurrentCulture) != 0)
                {
                    // The cast requires selectedProject to be the concrete Project type; any other
                    // type throws InvalidCastException.
                    MakeUserGroupTable(((Quarinor.Face.Irqa.Project)selectedProject).UserGroups);
                    userGroupDropDown.DataSource = userGroups;
                    connectButton.Enabled = true;
                    userGroupDropDown.Enabled = true;
                }
                else
                {
                    // The admin login gets no group choice, so Connect then sends -1 as the group.
                    userGroupDropDown.DataSource = null;
                    userGroupDropDown.Enabled = false;
                    connectButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Clearing the selection first means RefreshProjects sees no selected row and resets
        /// projects, groups and Connect; the user must pick a repository again before the new
        /// credentials are used. RefreshUserGroups then finds no selected project and does nothing.
        /// </summary>
        private void RefreshIRQAHierachy()
        {
            repositoryList.ClearSelection();
            RefreshProjects(loginTextbox.Text, passwordTextbox.Text, (IrqaUserValidation)Convert.ToInt32(validationSystemDropDown.SelectedValue), domainTextbox.Text, validationServerTextbox.Text);
            RefreshUserGroups(loginTextbox.Text);
        }

        private void GetDatabases(bool all)
        {
            // Reloads the installed repositories, passing the all flag through, and rebinds the
            // grid to the refilled table.
            MakeDatabaseTable(Quarinor.Face.Irqa.Session.GetInstalledIrqaDatabases(all));
            repositoryList.DataSource = databases;
        }

        private void ShowNoProjectAvailableMessage()
        {
            // Suppressed before the Load event, because the constructor and Init can change the
            // grid selection before the window is visible.
            if (hasBeenShown)
            {
                MessageBox.Show(this, global::Garravik.RmsConnectionManager.My.Resources.Resources.NO_PROJECTS, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns the last project resolved, either by OpenProject on Connect or by
        /// RefreshUserGroups while browsing.
        /// </summary>
        public Quarinor.Face.IProject ConnectedProject
        {
            get
            {
                return selectedProject;
            }
        }

        /// <summary>
        /// Looks up the name of the group stored in the connected database's ProjectUserGroup
        /// parameter. For "7" it returns the name of the row with id 7; for "-1", a non-number or
        /// no match it returns null. ConnectedProject and the userGroups table must both be set.
        /// </summary>
        public string UserGroup
        {
            get
            {
                int userGroupId;
                string result = null;
                if (int.TryParse(ConnectedProject.Database.ConnectionParams[ConnectionParams.ProjectUserGroup], out userGroupId) && userGroupId >= 0)
                {
                    DataRow[] userGroupRows = userGroups.Select(string.Format(" {0} = {1} ", IdColumnName, userGroupId), string.Empty);
                    if (userGroupRows != null && userGroupRows.Length > 0)
                    {
                        result = userGroupRows[0][NameColumnName].ToString();
                    }
                }
                return result;
            }
        }

        private void useSpecificQualityDB_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking discards any chosen quality database and disables the picker; checking
            // only enables the picker, leaving the choice to btnSelectQualityDB_Click.
            if (!useSpecificQualityDB.Checked)
            {
                txtQualityConnecionDB.Text = string.Empty;
                SelectedQualityDataBase = null;
                btnSelectQualityDB.Enabled = false;
            }
            else
            {
                btnSelectQualityDB.Enabled = true;
            }
        }

        private void btnSelectQualityDB_Click(object sender, EventArgs e)
        {
            bool isAguredoConnectionOk = false;
            // Opens the quality database picker with the banner's two images converted for WPF,
            // and passes NewConnectionSelected as the callback for the chosen row.
            QualityDatabaseConnectionExtensions.SelectQualityDataBase(IconConverters.BitmapToImageSource(new Bitmap(QuarinorCorporativeBanner1.BannerBackGroundImage)), IconConverters.BitmapToImageSource(new Bitmap(QuarinorCorporativeBanner1.BannerImage)), NewConnectionSelected, this, ref isAguredoConnectionOk);
        }

        private void NewConnectionSelected(RqsConnectionsDataSet.RqsConnectionsRow selectedRow)
        {
            // A null row leaves the previous choice in place; otherwise the property setter also
            // updates the text box.
            if (selectedRow != null)
            {
                SelectedQualityDataBase = selectedRow;
            }
        }
    }
}
