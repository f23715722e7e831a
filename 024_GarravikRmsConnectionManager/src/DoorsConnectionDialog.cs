/*
 * Runs a WinForms dialog that creates or edits a requirements repository connection. It collects
 * the server, port, version, credentials and advanced loading options, formats them into a
 * key=value connection string, connects through a Database object and lists the returned projects
 * in a tree that fills in lazily. Init must run before the dialog is shown: it fills the fields
 * from a stored connection string, and the Load and Activated handlers then try to reopen the
 * project that string named. RefreshProjects rebuilds the whole tree on a new connection, while
 * LoadProjectsNotLoaded expands one placeholder folder at a time against the same static db.
 * Editing the login, password, server, port, additional parameters or level count collapses the
 * tree, so the next expansion of the root reloads it with the new values.
 */
using Cake.Engine;
using Cake.RepositoryConnectionManager;
using Cake.Utilities;
using Microsoft.VisualBasic.CompilerServices;
using Quarinor.Face;
using Quarinor.Face.Doors;
using Quarinor.Licensing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using wyDay.Controls;

namespace Garravik.RmsConnectionManager
{
    public partial class DoorsConnectionDialog : QuarinorBaseForm, IRmsConnectionDialog, IRmsProjectConnectionDialog
    {
        #region Fields

        /// <summary>
        /// True while the advanced group box is shown; showHideAdvancedConnectionOptions_Click
        /// toggles it and the Refresh override reads it to choose the form height.
        /// </summary>
        private bool advancedConfigurationShown;
        /// <summary>
        /// Vertical gap between the bottom of QualityDBGroupBox and the top of the advanced group
        /// box, measured once in the constructor from the designer layout; Refresh subtracts it,
        /// together with the group height, when the advanced options are hidden.
        /// </summary>
        private int marginBetweenStandardAndAdvancedConfigurationGroupBoxes;
        /// <summary>
        /// Designer height of the advanced group box, which Refresh restores each time the options
        /// are hidden.
        /// </summary>
        private int advancedConfigurationGroupBoxInitialHeight;
        /// <summary>
        /// Full form height with the advanced options included, captured right after
        /// InitializeComponent; both branches of Refresh compute the form height from it.
        /// </summary>
        private int InitialHeightForm;
        /// <summary>
        /// Template filled by RefreshProjects. Slot 0 is the port and slot 1 the server, so
        /// DatabaseServer reads port@server, which is the order SetServerValue splits on. Slot 9 is
        /// the inverse of useSpecificQualityDB.Checked, and slot 10 is the selected quality
        /// database Id, which string.Format writes as empty when no row is selected. The password
        /// and additional parameters are escaped before they fill slots 3 and 5, so they cannot end
        /// a value early.
        /// </summary>
        private const string DoorsConnectionStringClientFormat = "provider=doors;DatabaseServer={0}@{1};ProjectLogin={2};ProjectPassword={3};version={4};additionalParameters={5};MaxRmsLevelsByOperation={6};LoadOneLevelOrAllLevelsWhenOpeningProject={7};KeepRmsConsoleOpened={8};UseActiveQualityDatabase={9};CustomQualityDatabase={10}";
        private const string PortColumnName = "port";
        private const string ServerColumnName = "server";
        private const string VersionColumnName = "version";
        private const string AdditionalParametersColumnName = "additionalParameters";
        private const string ProjectSeparator = "/";
        /// <summary>
        /// Text of the placeholder child under the root node; LoadControls replaces this default
        /// with the designer's placeholder text, and RestoreProjectsTree reinserts it whenever the
        /// tree is reset.
        /// </summary>
        private string NoProjectsLoaded;
        /// <summary>
        /// Connection string of the last attempt to fill the tree, written by RefreshProjects after
        /// a rebuild and by LoadProjectsNotLoaded after every lazy load.
        /// </summary>
        private string selectedConnectionSource;
        /// <summary>
        /// Backs the GetSelected properties and ConnectedProject; each of them returns null while
        /// this is null.
        /// </summary>
        private IProject selectedProject;
        /// <summary>
        /// Set by LoadControls when a stored project was found; DoorsConnectionDialog_Activated
        /// consumes it once to load and expand the tree.
        /// </summary>
        private bool autoexpandProjectsTree;
        /// <summary>
        /// Name validator supplied to Init and passed, together with connectionId, to
        /// RmsConnectionManagerSettings.ValidateName when the name field is validated.
        /// </summary>
        private Func<string, int?, bool> validationFunction;
        /// <summary>
        /// Identity of the connection being edited; Init sets this and the next two fields only
        /// when it receives a non-blank stored connection string.
        /// </summary>
        private int? connectionId;
        private string projectInternalCode;
        private string projectName;
        /// <summary>
        /// Database built from the stored connection string in Init; LoadControls appends the typed
        /// credentials to its ConnectionSource and looks the stored project up in it.
        /// </summary>
        private IDatabase initialDatabase;
        /// <summary>
        /// Static, so all instances of the dialog share one Database. RefreshProjects replaces it
        /// on each rebuild, and LoadProjectsNotLoaded and the option handlers work on whichever
        /// instance is current.
        /// </summary>
        private static Database db;
        /// <summary>
        /// Quality database row chosen by the user or restored by Init; its Id becomes
        /// CustomQualityDatabase in the connection string.
        /// </summary>
        private Quarinor.Licensing.Server.RqsConnectionsDataSet.RqsConnectionsRow mySelectedQualityDataBase;
        /// <summary>
        /// Set only while RefreshProjects expands the root itself, so that
        /// projectsTree_BeforeExpand does not start a second reload for that same expansion.
        /// </summary>
        private bool loadingRootNode;
        private bool myIsQualityDBSelectorVisible;
        /// <summary>
        /// Static project to reselect after a reload. LoadControls sets it from the stored project
        /// code, it persists between dialog instances, and tree nodes are matched against it by
        /// server, database name, version and code.
        /// </summary>
        private static IProject currentProject = null;
        private static string lastUsedPassword = string.Empty;
        private static string lastUsedQualityDatabasePassword = string.Empty;
        private static bool lastAutoCloseDoorsWindowOnLoginError = true;

        #endregion

        /// <summary>
        /// Write-only. Init sets it before checking for the client, so the quality group is shown
        /// or hidden even when Init returns false.
        /// </summary>
        public bool IsQualityDBSelectorVisible
        {
            set
            {
                myIsQualityDBSelectorVisible = value;
                QualityDBGroupBox.Visible = value;
            }
        }
        #region Getters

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
                return RequirementManagementSystem.Doors;
            }
        }

        /// <summary>
        /// Returns the selected project's database name, or null when no project is selected.
        /// </summary>
        public string GetSelectedServerName
        {
            get
            {
                string selectedServerName = null;
                if (selectedProject != null)
                {
                    selectedServerName = selectedProject.Database.Name;
                }
                return selectedServerName;
            }
        }

        public string GetSelectedProjectInternalCode
        {
            get
            {
                string selectedProjectInternalCode = null;
                if (selectedProject != null)
                {
                    selectedProjectInternalCode = selectedProject.Code;
                }
                return selectedProjectInternalCode;
            }
        }

        public string GetSelectedProjectName
        {
            get
            {
                string selectedProjectName = null;
                if (selectedProject != null)
                {
                    // Casts to Project to read Location, so an IProject of any other type throws
                    // InvalidCastException here.
                    selectedProjectName = ((Project)selectedProject).Location;
                }
                return selectedProjectName;
            }
        }

        /// <summary>
        /// Returns the selected project's RmsConnectionSource, or null when nothing is selected.
        /// </summary>
        public string GetSelectedConnectionString
        {
            get 
            {
                string selectedConnecionString = null;
                if (selectedProject != null)
                {
                    selectedConnecionString = selectedProject.Database.RmsConnectionSource;
                }

                return selectedConnecionString;
            }
        }

        public string GetUserNameOnlyForRhapsody
        {
            get
            {
                return loginTextbox.Text;
            }
        }

        public string GetCiphedPasswordOnlyForRhapsody
        {
            get
            {
                // Encrypts the password field with RSACryptography; an empty or whitespace-only
                // password is returned as typed, without encryption.
                string password = passwordTextbox.Text;
                if (!string.IsNullOrWhiteSpace(password))
                {
                    password = RSACryptography.Encrypt(password);
                }
                return password;
            }
        }

        IProject IRmsProjectConnectionDialog.ConnectedProject
        {
            get 
            {
                return selectedProject;
            }
        }

        internal Quarinor.Licensing.Server.RqsConnectionsDataSet.RqsConnectionsRow SelectedQualityDataBase
        {
            get
            {
                return mySelectedQualityDataBase;
            }
            // Keeps the read-only text box in step with the row; a null row empties the box
            // through the null-conditional access.
            set
            {
                mySelectedQualityDataBase = value;
                txtQualityConnecionDB.Text = mySelectedQualityDataBase?.ConnectionName;
            }
        }
        #endregion

        #region Setters

        /// <summary>
        /// Write-only helper that splits a stored DatabaseServer value across the server and port
        /// boxes. A value with '@' after its first character is read as port@server, one with ':'
        /// as server:port, and anything else as a bare server. For example "36677@dbhost" and
        /// "dbhost:36677" both give port 36677 and server dbhost. An empty part leaves its box
        /// unchanged, and a null or empty value changes nothing.
        /// </summary>
        private string SetServerValue
        {
            set
            {
                string port = string.Empty;
                string server = string.Empty;
                if (!string.IsNullOrEmpty(value))
                {
                    string[] parts;
                    // IndexOf > 0 means a leading '@' or ':' is not treated as a separator; such a
                    // value falls through to the bare-server branch, so "@abc" becomes the server
                    // name "@abc".
                    if (value.IndexOf("@") > 0)
                    {
                        // With more than one '@', only the first two pieces are used: "a@b@c"
                        // gives port a and server b.
                        parts = value.Split(new char[] { '@' });
                        if (parts.Length > 1)
                        {
                            port = parts[0];
                            server = parts[1];
                        }
                    }
                    else if (value.IndexOf(":") > 0)
                    {
                        parts = value.Split(new char[] { ':' });
                        if (parts.Length > 1)
                        {
                            server = parts[0];
                            port = parts[1];
                        }
                    }
                    else
                    {
                        server = value;
                    }

                    if (!string.IsNullOrEmpty(server))
                    {
                        serverTextbox.Text = server;
                    }

                    if (!string.IsNullOrEmpty(port))
                    {
                        portTextbox.Text = port;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only the major and minor parts: "9.6.1" becomes "9.6" and "9" stays "9". The
        /// result is selected only when versionDropDown already contains it; otherwise the current
        /// selection is kept.
        /// </summary>
        private string SetVersionValue
        {
            set
            {
                string version = string.Empty;
                if (!string.IsNullOrEmpty(value))
                {
                    string[] parts = value.Split(new char[] { '.' });
                    if (parts.Length > 0)
                    {
                        version = parts[0];
                    }

                    if (parts.Length > 1)
                    {
                        version = (parts[0] + ("." + parts[1]));
                    }

                    if (!string.IsNullOrEmpty(version) && versionDropDown.Items.Contains(version))
                    {
                        versionDropDown.SelectedItem = version;
                    }
                }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The handlers are attached before InitializeComponent, and the layout measurements below
        /// are taken after it, because they read the designer positions and sizes of the group
        /// boxes.
        /// </summary>
        public DoorsConnectionDialog()
        {
            Activated += DoorsConnectionDialog_Activated;
            Load += DoorsConnectionDialog_Load;
            this.NoProjectsLoaded = "...";
            this.selectedConnectionSource = string.Empty;
            this.selectedProject = null;
            this.autoexpandProjectsTree = false;
            this.loadingRootNode = false;
            this.myIsQualityDBSelectorVisible = false;
            this.InitializeComponent();
            LoadLocalizedErrorMessagesForControlCollection(this.Controls);
            ClearErrorMessagesForControlCollection(this.Controls);
            this.advancedConfigurationShown = false;
            // Example: an advanced group at Y 400 and a quality group at Y 300 with height 90 give
            // a margin of 10.
            this.marginBetweenStandardAndAdvancedConfigurationGroupBoxes = this.advanceConnectionCnfigurationGroupBox.Location.Y - (this.QualityDBGroupBox.Location.Y + QualityDBGroupBox.Height);
            this.advancedConfigurationGroupBoxInitialHeight = this.advanceConnectionCnfigurationGroupBox.Height;
            // Recorded before the first Refresh runs, so it is the designer height, which still
            // includes the advanced group.
            this.InitialHeightForm = this.Height;
        }
        #endregion

        /// <param name="validationFunction">Must check if the new name os unique available.</param>
        /// <param name="rms">IBM Rational DOORS connection / Telelogic DOORS connection.</param>
        public bool Init(Func<String, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            // Overload for a new connection: no stored connection string is passed, so Init only
            // sets up the banner, the version list and the verbose list.
            return this.Init(validationFunction, rms, connectionId, null, null, null, null, null, null, null, isExcelTemplate, bannerImage, bannerLogo, icon,showQualityDBSelector);
        }

        public bool Init(Func<String, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            // Overload for editing without credentials; the login and password boxes receive null
            // and show empty.
            return this.Init(validationFunction, rms, connectionId, connectionName, connectionDescription, rmsConnectionString, projectInternalCode, projectName, null, null, isExcelTemplate, bannerImage, bannerLogo, icon, showQualityDBSelector);
        }

        /// <param name="validationFunction">Must check if the new name os unique available.</param>
        /// <param name="rms">IBM Rational DOORS connection / Telelogic DOORS connection.</param>
        public bool Init(Func<String, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, int validationSystem, string server, string domain, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            // Forwards to the main overload; the server and port come from rmsConnectionString
            // rather than from these arguments.
            return this.Init(validationFunction, rms, connectionId, connectionName, connectionDescription, rmsConnectionString, projectInternalCode, projectName, userName, password, isExcelTemplate, bannerImage, bannerLogo, icon, showQualityDBSelector);
        }

        /// <summary>
        /// Returns false when Session reports no client installed, and the fields then keep their
        /// designer state. Otherwise it applies the banner images and title, fills the version and
        /// verbose lists, and restores every option found in rmsConnectionString.
        /// </summary>
        public bool Init(Func<String, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, bool isExcelTemplate, BitmapImage bannerImage = null, BitmapImage bannerLogo = null, BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            this.IsQualityDBSelectorVisible = showQualityDBSelector;
            bool initOk = Session.IsDoorsClientInstalled();
            if (initOk)
            {
                if (bannerImage != null)
                {
                    QuarinorCorporativeBanner1.BackgroundImage = Cake.Utilities.Utilities.IconConverters.BitmapImageToBitMapPNG(bannerImage);
                }

                if (bannerLogo != null)
                {
                    QuarinorCorporativeBanner1.BannerImage = Cake.Utilities.Utilities.IconConverters.BitmapImageToBitMapPNG(bannerLogo);
                }

                if (icon != null)
                {
                    Icon = Cake.Utilities.Utilities.IconConverters.BitMapToIcon(Cake.Utilities.Utilities.IconConverters.BitmapImageToBitMapPNG(icon));
                }

                QuarinorCorporativeBanner1.SetAppTitle(WindowExtension.GetCurrentExeTitle().EscapeAmpersands());
                this.validationFunction = validationFunction;
                // The verbose list is rebuilt so that its index matches the stored
                // LoadingLogVerboseLevel: 0 none, 1 debug, 2 full debug.
                loadingLogVerboseModeComboBox.Items.Clear();
                loadingLogVerboseModeComboBox.Items.Add(Garravik.RmsConnectionManager.My.Resources.Resources.LOADING_LOG_VERBOSE_MODE_NONE);
                loadingLogVerboseModeComboBox.Items.Add(Garravik.RmsConnectionManager.My.Resources.Resources.LOADING_LOG_VERBOSE_MODE_DEBUG);
                loadingLogVerboseModeComboBox.Items.Add(Garravik.RmsConnectionManager.My.Resources.Resources.LOADING_LOG_VERBOSE_MODE_FULL_DEBUG);
                loadingLogVerboseModeComboBox.SelectedIndex = 0;
                // The designer list is replaced only when Session returns at least one version;
                // otherwise its single resource item remains, and index 0 selects it.
                List<string> versions = Session.GetListOfVersions();
                if (versions != null && versions.Count > 0)
                {
                    this.versionDropDown.Items.Clear();
                    this.versionDropDown.Items.AddRange(versions.ToArray());
                }

                this.versionDropDown.SelectedIndex = 0;

                // A blank connection string means a new connection, so everything below is skipped
                // and the fields keep their defaults.
                if (!string.IsNullOrWhiteSpace(rmsConnectionString))
                {
                    this.connectionId = connectionId;
                    this.projectInternalCode = projectInternalCode;
                    this.projectName = projectName;
                    this.connectionNameTextBox.Text = connectionName;
                    this.connectionDescriptionTextBox.Text = connectionDescription;
                    this.loginTextbox.Text = userName;
                    this.passwordTextbox.Text = password;
                    this.initialDatabase = new Database(rmsConnectionString);
                    if (this.initialDatabase != null)
                    {                       
                        string useActiveQualityDatabase = string.Empty;
                        // The quality database is restored only when UseActiveQualityDatabase is
                        // present and converts to false, CustomQualityDatabase holds an id, and
                        // the configured license server answers. Conversions.ToBoolean throws on
                        // text it cannot convert.
                        this.initialDatabase.ConnectionParams.TryGetValue(ConnectionParams.UseActiveQualityDatabase, out useActiveQualityDatabase);
                        if (useActiveQualityDatabase != null && !string.IsNullOrEmpty(useActiveQualityDatabase) && !Conversions.ToBoolean(useActiveQualityDatabase))
                        {
                            string customQualityDatabase = string.Empty;
                            this.initialDatabase.ConnectionParams.TryGetValue(ConnectionParams.CustomQualityDatabase, out customQualityDatabase);
                            if (!string.IsNullOrEmpty(customQualityDatabase))
                            {
                                string licenseServer = null;
                                int licensePort = -1;
                                QuarinorClientLoginXmlConfigurationFile.GetLicenseInfo(ref licenseServer, ref licensePort);
                                if (!string.IsNullOrWhiteSpace(licenseServer) && licensePort > 0 && LicenseChecker.IsQuarinorServerRunning(licenseServer, licensePort))
                                {
                                    // GetConnectionById fills the backing field by ref and
                                    // bypasses the SelectedQualityDataBase setter, so the text box
                                    // is filled explicitly two lines below.
                                    LicenseChecker.GetConnectionById(licenseServer, licensePort, ref this.mySelectedQualityDataBase, Conversions.ToInteger(customQualityDatabase));
                                    // Setting Checked raises useSpecificQualityDB_CheckedChanged,
                                    // which enables the selection button.
                                    this.useSpecificQualityDB.Checked = !Conversions.ToBoolean(useActiveQualityDatabase);
                                    this.txtQualityConnecionDB.Text = this.SelectedQualityDataBase?.ConnectionName;
                                }
                            }
                        }

                        string additionalParameters = null;
                        this.initialDatabase.ConnectionParams.TryGetValue(ConnectionParams.AdditionalParameters, out additionalParameters);
                        // TryGetValue leaves null when the key is absent, and a null Text shows as
                        // an empty box.
                        this.additionalParametersTextBox.Text = additionalParameters;
                        string verboseLevel = null;
                        this.initialDatabase.ConnectionParams.TryGetValue(ConnectionParams.LoadingLogVerboseLevel, out verboseLevel);
                        if (!string.IsNullOrWhiteSpace(verboseLevel))
                        {
                            int verboseIndex = 0;
                            if (int.TryParse(verboseLevel, out verboseIndex))
                            {
                                // The parsed number is used directly as an index; a value outside
                                // 0 to 2 makes the ComboBox throw ArgumentOutOfRangeException.
                                this.loadingLogVerboseModeComboBox.SelectedIndex = verboseIndex;
                            }
                        }

                        string keepOpenedConsoleString = null;
                        this.initialDatabase.ConnectionParams.TryGetValue(ConnectionParams.KeepRmsConsoleOpened, out keepOpenedConsoleString);
                        if (!string.IsNullOrWhiteSpace(keepOpenedConsoleString))
                        {
                            bool keepConsoleOpened = false;
                            if (bool.TryParse(keepOpenedConsoleString, out keepConsoleOpened))
                            {
                                // Only text that bool.TryParse accepts, such as "True" or "false",
                                // changes the checkbox; anything else leaves it unchanged.
                                this.keepConsoleOpenedCheckBox.Checked = keepConsoleOpened;
                            }
                        }

                        string maxRmsLevelsByOperation = null;
                        this.initialDatabase.ConnectionParams.TryGetValue(ConnectionParams.MaxRmsLevelsByOperation, out maxRmsLevelsByOperation);
                        if (!string.IsNullOrWhiteSpace(maxRmsLevelsByOperation))
                        {
                            int numberOfLevels = 8;
                            if (int.TryParse(maxRmsLevelsByOperation, out numberOfLevels))
                            {
                                // The designer limits this control to 1 through 10 with a default
                                // of 2; a stored value outside that range makes NumericUpDown
                                // throw ArgumentOutOfRangeException.
                                this.levelsNumericUpDown.Value = numberOfLevels;
                            }
                        }

                        string oneLevelOrAll = null;
                        this.initialDatabase.ConnectionParams.TryGetValue(ConnectionParams.LoadOneLevelOrAllLevelsWhenOpeningProject, out oneLevelOrAll);
                        if ((!string.IsNullOrWhiteSpace(oneLevelOrAll)))
                        {
                            bool openAll = false;
                            if (bool.TryParse(oneLevelOrAll, out openAll))
                            {
                                // true means open all modules and false only the first level. Both
                                // radio buttons are set so the pair stays consistent, and each
                                // change runs OpenFirstOrOpenAllChanged.
                                this.openFirstLevelRadioButton.Checked = !openAll;
                                this.openAllModulesRadioButton.Checked = openAll;
                            }
                        }

                        string version = null;
                        this.initialDatabase.ConnectionParams.TryGetValue(ConnectionParams.Version, out version);
                        // Applied as stored, without the major.minor trimming that SetVersionValue
                        // performs.
                        this.versionDropDown.SelectedItem = version;
                        string databaseServer = null;
                        this.initialDatabase.ConnectionParams.TryGetValue(ConnectionParams.DatabaseServer, out databaseServer);
                        // Goes through SetServerValue, so a port@server value fills both the
                        // server and the port box.
                        this.SetServerValue = databaseServer;
                    }
                }
            }

            return initOk;
        }

        /// <summary>
        /// Runs on every activation but acts only once: after LoadControls finds the stored
        /// project, it clears autoexpandProjectsTree first, rebuilds the tree from the current
        /// fields, expands the root and then unlocks the credential fields that LoadControls
        /// locked.
        /// </summary>
        private void DoorsConnectionDialog_Activated(object sender, EventArgs e)
        {
            if (currentProject != null & !projectsTree.Nodes[0].IsExpanded & this.autoexpandProjectsTree)
            {
                this.autoexpandProjectsTree = false;
                // With a current project set, RefreshProjects loads the path down to that project
                // and selects its node when it is found.
                this.RefreshProjects(true, false);
                if (projectsTree.Nodes.Count > 0)
                {
                    projectsTree.Nodes[0].Expand();
                }
                this.LockCredentialsFields(false);
            }
        }

        private void DoorsConnectionDialog_Load(object sender, EventArgs e)
        {
            // LoadControls runs first; Refresh then applies the collapsed or expanded layout that
            // matches advancedConfigurationShown.
            this.LoadControls();
            Refresh();
        }

        private void connectionNameTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Cancels when the name is empty or ValidateName rejects it for this connectionId. The
            // form's AutoValidate is Disable in the designer, so this handler runs on explicit
            // validation calls rather than on focus changes.
            e.Cancel = this.connectionNameTextBox.Text.Length == 0 || !RmsConnectionManagerSettings.ValidateName(this.validationFunction, this.connectionNameTextBox.Text, this.connectionId);
            if (e.Cancel)
            {
                string errorMessage = null;
                // The message comes from localizedErrorMessages. When that map has no text for
                // this box, the error is cleared even though validation stays cancelled, so no
                // icon appears.
                if (localizedErrorMessages.TryGetValue(this.connectionNameTextBox, out errorMessage) && !string.IsNullOrWhiteSpace(errorMessage))
                {
                    this.ErrorProvider1.SetError(this.connectionNameTextBox, errorMessage);
                    this.connectionNameTextBox.Focus();
                }
                else
                {
                    this.ErrorProvider1.SetError(this.connectionNameTextBox, string.Empty);
                }
            }
            else
            {
                this.ErrorProvider1.SetError(this.connectionNameTextBox, string.Empty);
            }
        }

        private void openSplitButton_Click(object sender, EventArgs e)
        {
            // Clicking the main part of the split button and double-clicking the tree both go to
            // OpenSelectedProject.
            this.OpenSelectedProject();
        }

        private void projectsTree_DoubleClick(object sender, EventArgs e)
        {
            this.OpenSelectedProject();
        }

        // Methods that collapse the projects treeview when one of the credentials was changed. This makes that the user have to reload the projects.
        private void loginTextbox_TextChanged(object sender, EventArgs e)
        {
            this.CollapseProjectsTree();
        }

        private void passwordTextbox_TextChanged(object sender, EventArgs e)
        {
            this.CollapseProjectsTree();
        }

        private void versionDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CollapseProjectsTree();
        }

        private void serverTextbox_TextChanged(object sender, EventArgs e)
        {
            this.CollapseProjectsTree();
        }

        private void portTextbox_TextChanged(object sender, EventArgs e)
        {
            this.CollapseProjectsTree();
        }

        private void additionalParametersTextBox_TextChanged(object sender, EventArgs e)
        {
            this.CollapseProjectsTree();
        }

        private void levelsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            this.CollapseProjectsTree();
        }

        private void openFirstLevelRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The designer wires both radio buttons to this handler, so one click that switches
            // the choice raises it for each button and pushes the setting twice.
            this.OpenFirstOrOpenAllChanged();
        }

        private void keepConsoleOpenedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.KeepConsoleOpenedCheckedChanged();
        }

        private void showHideAdvancedConnectionOptions_Click(object sender, EventArgs e)
        {
            // Flips the flag; the Refresh override then shows or hides the group and resizes the
            // form.
            this.advancedConfigurationShown = !this.advancedConfigurationShown;
            this.Refresh();
        }

        private void loadProjectsButton_Click(object sender, EventArgs e)
        {
            // Rebuilds the tree from the current fields and then makes sure the root is open.
            this.RefreshProjects(true, !keepConsoleOpenedCheckBox.Checked);
            if (projectsTree.Nodes.Count > 0)
            {
                projectsTree.Nodes[0].Expand();
            }
        }

        private void RefreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.RefreshProjects(true, !keepConsoleOpenedCheckBox.Checked);
        }


        private void projectsTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Expanding the root reloads the whole tree, unless RefreshProjects is doing that
            // expansion itself. Any other node loads only when its type derives from TreeNode.
            // Plain folder and project nodes are TreeNode itself, so only derived placeholders
            // such as NotLoadedTreeNode fetch their children lazily.
            if (e.Node == projectsTree.Nodes[0])
            {
                if (!this.loadingRootNode)
                {
                    RefreshProjects(true, false);
                }
            }
            else if (e.Node.GetType().IsSubclassOf(typeof(TreeNode)))
            {
                this.LoadProjectsNotLoaded(e.Node);
            }
        }

        private void projectsTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A selection change only decides whether the open button is enabled; see
            // UpdateOpenUI.
            this.UpdateOpenUI(e.Node);
        }

        public DialogResult ShowDialog(System.Windows.Window onwer)
        {
            DialogResult dr;
            // A WPF owner is accepted by wrapping its window handle in a NativeWindow, which
            // WinForms takes as the IWin32Window owner; with a null owner the dialog opens
            // unowned.
            if (onwer != null)
            {
                System.Windows.Forms.NativeWindow nativeWindow = new System.Windows.Forms.NativeWindow();
                nativeWindow.AssignHandle(new WindowInteropHelper(onwer).Handle);
                dr = this.ShowDialog(nativeWindow);
            }
            else
            {
                dr = this.ShowDialog();
            }

            return dr;
        }

        #region Private Methods

        private void KeepConsoleOpenedCheckedChanged()
        {
            // Does nothing until RefreshProjects has created db; after that, a checked box turns
            // off the automatic closing of the client error window.
            if (db != null)
            {
                db.SetAutoCloseErrorWindow(!keepConsoleOpenedCheckBox.Checked);
            }
        }

        private void OpenFirstOrOpenAllChanged()
        {
            // Sends the radio choice to the current db when one exists; true means all modules.
            if (db != null)
            {
                db.SetLoadOneLevelOrAllLevelsWhenOpeningProject(openAllModulesRadioButton.Checked);
            }
        }

        private void CollapseProjectsTree()
        {
            // Collapsing hides the loaded projects; expanding the root again raises BeforeExpand,
            // which reloads with the edited fields.
            this.projectsTree.CollapseAll();
        }

        private void LockCredentialsFields(bool locked)
        {
            this.passwordTextbox.ReadOnly = locked;
            this.loginTextbox.ReadOnly = locked;
            // Focus moves to the login box on both locking and unlocking.
            this.loginTextbox.Focus();
        }

        private void UpdateOpenUI(TreeNode node)
        {
            // Only a node whose Tag is an IProject enables the open button; folder nodes and the
            // root carry no project and disable it.
            bool enableOpenButtons = false;
            if (node != null && node.Tag != null && node.Tag is IProject)
            {
                enableOpenButtons = true;
            }

            this.openSplitButton.Enabled = enableOpenButtons;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Besides repainting, it sets the form height. When the options are hidden, the form
        /// shrinks by the advanced group height plus the margin: for example 700 minus 150 minus 10
        /// gives 540, and the minimum size follows. When they are shown, both the height and the
        /// minimum return to InitialHeightForm. The minimum width is always 592.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            this.advanceConnectionCnfigurationGroupBox.Visible = this.advancedConfigurationShown;
            if (!this.advancedConfigurationShown)
            {
                this.showHideAdvancedConnectionOptions.Text = Garravik.RmsConnectionManager.My.Resources.Resources.SHOW_ADVANCED_DOORS_CONFIGURATION_PARAMETERS;
                // MinimumSize is set before Height so that the smaller height is not clamped by
                // the previous minimum.
                this.MinimumSize = new System.Drawing.Size(592, InitialHeightForm - this.advanceConnectionCnfigurationGroupBox.Height - this.marginBetweenStandardAndAdvancedConfigurationGroupBoxes);
                // Resets the group to its designer height so that the next show starts from the
                // measured size.
                this.advanceConnectionCnfigurationGroupBox.Height = this.advancedConfigurationGroupBoxInitialHeight;
                this.Height = InitialHeightForm - this.advanceConnectionCnfigurationGroupBox.Height - this.marginBetweenStandardAndAdvancedConfigurationGroupBoxes;
            }
            else
            {
                this.showHideAdvancedConnectionOptions.Text = Garravik.RmsConnectionManager.My.Resources.Resources.HIDE_ADVANCED_DOORS_CONFIGURATION_PARAMETERS;
                this.MinimumSize = new System.Drawing.Size(592, InitialHeightForm);
                this.Height = InitialHeightForm;
            }
        }
        #endregion

        #region System actions

        /// <summary>
        /// Locks the credentials until the stored project is loaded, and unlocks them at the end
        /// when there is none to load. With a stored project code, it appends the login and
        /// password to the initial connection source, loads the path down to projectName and looks
        /// the project up by code.
        /// </summary>
        private void LoadControls()
        {
            // Disable credential controls to force loading.
            this.LockCredentialsFields(true);

            // Modify root node before showing.
            TreeNode rootNode = projectsTree.Nodes[0];
            if (rootNode != null)
            {
                // Image 2 of projectsImageList is the one keyed data.png in the designer; 0
                // (project15.png) marks project nodes and 1 (Folder.ico) marks folders.
                rootNode.ImageIndex = 2;
                rootNode.SelectedImageIndex = 2;
                // The designer's placeholder child supplies the marker text that
                // RestoreProjectsTree reinserts, so the root must have that child when the form
                // loads.
                this.NoProjectsLoaded = rootNode.Nodes[0].Text;
            }

            if (!string.IsNullOrWhiteSpace(projectInternalCode) && this.initialDatabase != null)
            {
                // Appends ";<login key>=<login>;<password key>=<password>", using the
                // ConnectionParams key names and the unescaped field text, so the stored project
                // can be looked up with the typed credentials.
                this.initialDatabase.ConnectionSource = string.Format("{0};{1}={2};{3}={4}", this.initialDatabase.ConnectionSource, ConnectionParams.ProjectLogin, this.loginTextbox.Text, ConnectionParams.ProjectPassword, this.passwordTextbox.Text);
                if (!string.IsNullOrWhiteSpace(projectName))
                {
                    ((Database)this.initialDatabase).LoadAllProjectUpToPath(projectName);
                }

                // Overwrites the static currentProject, which stays null when no project has that
                // code.
                currentProject = this.initialDatabase.GetProjectByCode(projectInternalCode);
            }

            if (currentProject != null)
            {
                this.autoexpandProjectsTree = true;
            }

            if (!autoexpandProjectsTree)
            {
                LockCredentialsFields(false);
            }
        }

        private void RefreshProjects(bool refresh, bool openRootNode)
        {
            // Reads the console checkbox and the level count from the form; the four-argument
            // overload does the work.
            RefreshProjects(refresh, openRootNode, !this.keepConsoleOpenedCheckBox.Checked, Convert.ToInt32(this.levelsNumericUpDown.Value));
        }

        private void LoadProjectsNotLoaded(TreeNode incompleteNode)
        {
            this.LoadProjectsNotLoaded(false, !this.keepConsoleOpenedCheckBox.Checked, incompleteNode);
        }

        /// <summary>
        /// Rebuilds the whole tree from a fresh connection. Projects become nodes keyed by
        /// Location, and folders that were not loaded become lazy NotLoadedTreeNode entries. Errors
        /// are logged and reported rather than thrown, and the loading panel is hidden.
        /// </summary>
        private void RefreshProjects(bool reload, bool openRootNode, bool autoCloseDOORSWindowOnLoginError, int numberOfLevelsForEachNodeExpansion)
        {
            // Does nothing when reload is false; every caller in this class passes true.
            if (reload)
            {
                // Variable Declaration
                try
                {
                    TreeNode fakeNode = null;
                    string currentVersion = null;
                    if (currentProject != null)
                    {
                        // The stored project's version is later compared as text with each node's
                        // version to find the node to reselect.
                        currentVersion = DoorsConnectionDialog.GetVersionFromConnectionSource(currentProject.Database.ConnectionParams);
                    }

                    this.loadingPanel.Visible = true;
                    // DoEvents lets the loading panel paint before the blocking connection calls
                    // below.
                    Application.DoEvents();
                    Cursor = Cursors.WaitCursor;
                    // Check what information was filled and set it accordingly
                    #region ValidateInputData
                    int numberOfLevels;
                    string myLogin = this.loginTextbox.Text;
                    // The tree is rebuilt only when the server and port are filled, the port
                    // parses as an integer and the version text starts with a digit; the parsed
                    // numbers themselves are discarded. Otherwise the tree is left as it is and no
                    // message appears. An empty version text makes Substring throw, and the catch
                    // below reports it.
                    if (!string.IsNullOrEmpty(this.serverTextbox.Text) && !string.IsNullOrEmpty(this.portTextbox.Text) && int.TryParse(this.portTextbox.Text, out numberOfLevels) && int.TryParse(this.versionDropDown.Text.Substring(0, 1), out numberOfLevels))
                    {
                        string password = this.passwordTextbox.Text;
                        if (!string.IsNullOrWhiteSpace(password))
                        {
                            // '=' and ';' would end a value in the key=value;... string, so they
                            // are swapped for 'ª' and '¬'; for example a=b;c becomes aªb¬c.
                            password = password.Replace("=", "ª").Replace(";", "¬");
                        }

                        // The additional parameters get the same swap, while db below is
                        // constructed with their unescaped text.
                        string newConnectionSource = string.Format(DoorsConnectionStringClientFormat, this.portTextbox.Text, this.serverTextbox.Text, myLogin, password, this.versionDropDown.Text, this.additionalParametersTextBox.Text.Replace(";", "¬").Replace("=", "ª"), numberOfLevelsForEachNodeExpansion, this.openAllModulesRadioButton.Checked, this.keepConsoleOpenedCheckBox.Checked, !this.useSpecificQualityDB.Checked, this.SelectedQualityDataBase?.Id);
                        #endregion

                        if ((reload) || (string.Compare(this.selectedConnectionSource, newConnectionSource, false) != 0))
                        {
                            // Set the Projects Tree to a virgin state
                            this.RestoreProjectsTree();
                            #region Refresh only if the connection parameters have changed
                            // Set server as new Database.
                            db = new Database(this.versionDropDown.Text, this.additionalParametersTextBox.Text, true, this.loadingLogVerboseModeComboBox.SelectedIndex);
                            // Connect receives the autoclose flag; when it fails, the tree keeps
                            // only the placeholder left by RestoreProjectsTree and this method
                            // shows no message.
                            db.ConnectionSource = newConnectionSource;
                            if (db.Connect(autoCloseDOORSWindowOnLoginError))
                            {
                                #region Connect to Doors database
                                if (currentProject != null)
                                {
                                    // Loading the stored project's path first lets its node be
                                    // created and selected further down.
                                    db.LoadAllProjectUpToPath(((Project)currentProject).Location);
                                }

                                if (((db.Projects != null) && (db.Projects.Count > 0)) || ((db.NotLoadedPaths != null) && (db.NotLoadedPaths.Count > 0)))
                                {
                                    TreeNode doorsRootNode = projectsTree.Nodes[0];
                                    if (db.Projects != null && db.Projects.Count > 0)
                                    {
                                        // Sorting by Location attaches projects in path order.
                                        IProject[] orderedProjectsByLocation = ((IEnumerable<IProject>)db.Projects).OrderBy(prj => ((Project)prj).Location).Select(prj => prj).ToArray();
                                        if (orderedProjectsByLocation != null && orderedProjectsByLocation.Count() > 0)
                                        {
                                            string myParentNodeKeyName = string.Empty;
                                            TreeNode projectNode = null;

                                            foreach (Project myProject in orderedProjectsByLocation)
                                            {
                                                // If the project is not into the list of not loaded projects then create its node.
                                                if (db.NotLoadedPaths == null || db.NotLoadedPaths.Count == 0 || ((db.NotLoadedPaths != null) && (db.NotLoadedPaths.Count > 0) && (!db.NotLoadedPaths.Contains(myProject.Location))))
                                                {
                                                    // Nodes are keyed by Location, which is the value
                                                    // Nodes.Find and the parent-key logic search on.
                                                    projectNode = new TreeNode(myProject.Name);
                                                    projectNode.Tag = myProject;
                                                    projectNode.Name = myProject.Location;
                                                    // Matches the stored project by server and database
                                                    // name ignoring case, and by version and code
                                                    // exactly; the match becomes fakeNode, which is
                                                    // selected at the end.
                                                    if ((currentProject != null) && (string.Compare(currentProject.Database.Server, myProject.Database.Server, true) == 0) && (string.Compare(currentProject.Database.Name, myProject.Database.Name, true) == 0) && (string.Compare(currentVersion, DoorsConnectionDialog.GetVersionFromConnectionSource(myProject.Database.ConnectionParams), false) == 0) && (StringType.StrCmp(currentProject.Code, myProject.Code, false) == 0))
                                                    {
                                                        fakeNode = projectNode;
                                                    }

                                                    // The parent key is the Location without the name
                                                    // and the separator before it: "/A/B/Proj" with name
                                                    // "Proj" keeps 9 - 4 - 1 = 4 characters, "/A/B".
                                                    myParentNodeKeyName = myProject.Location.Substring(0, myProject.Location.Length - myProject.Name.Length - 1);
                                                    CreateProjectNode(doorsRootNode, projectNode, myParentNodeKeyName);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Cursor = Cursors.Default;
                                            Application.DoEvents();
                                            MessageBox.Show(this, Garravik.RmsConnectionManager.My.Resources.Resources.ERROR_SORTING_PROJECTS, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            this.openSplitButton.Enabled = false;
                                        }
                                    }
                                    else
                                    {
                                        Cursor = Cursors.Default;
                                        Application.DoEvents();
                                        this.openSplitButton.Enabled = false;
                                    }

                                    // Check which projects weren't loaded.
                                    if (db.NotLoadedPaths != null && db.NotLoadedPaths.Count > 0)
                                    {
                                        // Distinct drops repeated paths, so each path gets a
                                        // single placeholder node.
                                        foreach (string notLoadedPath in ((IEnumerable<string>)db.NotLoadedPaths).Distinct())
                                        {
                                            IProject notLoadedProject = db.GetProjectByLocation(notLoadedPath);

                                            // The placeholder is built from the path minus its
                                            // last character and from the project found at that
                                            // location, which may be null.
                                            NotLoadedTreeNode newNotLoadedTreeNode = new NotLoadedTreeNode(notLoadedPath.Substring(0, notLoadedPath.Length - 1), notLoadedProject, "/");
                                            if ((currentProject != null) && (notLoadedProject != null) && (string.Compare(currentProject.Database.Server, notLoadedProject.Database.Server, true) == 0) && (string.Compare(currentProject.Database.Name, notLoadedProject.Database.Name, true) == 0) && (string.Compare(currentVersion, DoorsConnectionDialog.GetVersionFromConnectionSource(notLoadedProject.Database.ConnectionParams), false) == 0) && (StringType.StrCmp(currentProject.Code, notLoadedProject.Code, false) == 0))
                                            {
                                                fakeNode = newNotLoadedTreeNode;
                                            }

                                            // The parent key is the path minus the node text and
                                            // one more character; CreateSortedProjectNode then
                                            // inserts the placeholder in sorted position.
                                            string parentNodeKeyName = notLoadedPath.Substring(0, notLoadedPath.Length - newNotLoadedTreeNode.Text.Length - 1);
                                            CreateSortedProjectNode(doorsRootNode, newNotLoadedTreeNode, parentNodeKeyName);
                                        }
                                    }
                                    else
                                    {
                                        Cursor = Cursors.Default;
                                        Application.DoEvents();
                                    }

                                    // Remove the previous loaded target node representing the doors root node
                                    doorsRootNode.Nodes[0].Remove();

                                    if (reload)
                                    {
                                        // The flag is held around Expand so that
                                        // projectsTree_BeforeExpand sees a root expansion it must
                                        // not turn into another reload.
                                        this.loadingRootNode = true;
                                        doorsRootNode.Expand();
                                        this.loadingRootNode = false;
                                    }
                                }
                                else
                                {
                                    // Projects list is empty.
                                    Cursor = Cursors.Default;
                                    Application.DoEvents();
                                    // Reached when Connect succeeded but returned neither projects
                                    // nor unloaded paths; the message treats this as a credentials
                                    // problem.
                                    MessageBox.Show(this, Garravik.RmsConnectionManager.My.Resources.Resources.CheckUserAndPassword, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    this.openSplitButton.Enabled = false;
                                }
                                #endregion
                            }
                            #endregion

                            // Recorded even when Connect failed, so it reflects the last attempt
                            // rather than the last success.
                            this.selectedConnectionSource = newConnectionSource;
                        }
                    }

                    if (fakeNode != null)
                    {
                        // When the stored project's node was built, it is scrolled into view and
                        // selected, which also runs UpdateOpenUI through AfterSelect.
                        fakeNode.EnsureVisible();
                        fakeNode.TreeView.SelectedNode = fakeNode;
                    }
                    // Ensure that at least the path to the selected project is shown as expanded
                    else if ((currentProject != null) && (db.NotLoadedPaths != null) && (string.Compare(currentProject.Database.Server, db.Server, true) == 0) && (string.Compare(currentProject.Database.Name, db.Name, true) == 0) && (string.Compare(currentVersion, DoorsConnectionDialog.GetVersionFromConnectionSource(db.ConnectionParams), false) == 0))
                    {
                        // Otherwise, on the same server, database and version, the first unloaded
                        // path that is a prefix of the stored project's Location is loaded through
                        // LoadProjectsNotLoaded. That method repeats this step one level deeper
                        // until the project node appears or no prefix remains.
                        var referenceProjects = db.NotLoadedPaths.Where(path => ((Project)currentProject).Location.StartsWith(path)).Select(path => path);
                        string referenceProject = referenceProjects.FirstOrDefault();
                        if (!string.IsNullOrWhiteSpace(referenceProject))
                        {
                            TreeNode referenceTreeNode = this.projectsTree.Nodes.Find(referenceProject, true).FirstOrDefault();
                            if (referenceTreeNode != null)
                            {
                                this.LoadProjectsNotLoaded(false, autoCloseDOORSWindowOnLoginError, referenceTreeNode);
                            }
                        }
                    }
                    this.Cursor = Cursors.Default;
                    this.loadingPanel.Visible = false;
                }
                catch (Exception ex)
                {
                    // Errors are logged and shown in a message box instead of propagating; the
                    // ProjectData calls set and then clear the VisualBasic Err state.
                    ProjectData.SetProjectError(ex);
                    LogV15.GetInstance().WriteException(ex);
                    this.loadingPanel.Visible = false;
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(this, ex.Message, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Expands one unloaded folder. It reconnects db, fetches the projects and further unloaded
        /// paths under the node's Name, replaces the placeholder with a plain node, hangs the
        /// results under it or under folders it creates, and expands it. It needs db from an
        /// earlier RefreshProjects; a null db throws, and the catch reports it.
        /// </summary>
        private void LoadProjectsNotLoaded(bool reload, bool autoCloseDOORSWindowOnLoginError, TreeNode incompleteNode)
        {
            // Variable Declaration
            try
            {
                TreeNode fakeNode = null;
                string currentVersion = null;
                if (currentProject != null)
                {
                    currentVersion = DoorsConnectionDialog.GetVersionFromConnectionSource(currentProject.Database.ConnectionParams);
                }

                List<string> myNotLoadedPaths = null;
                this.loadingPanel.Visible = true;
                Application.DoEvents();
                this.Cursor = Cursors.WaitCursor;
                #region Connect to Doors database
                // Connect is called again on the existing db for each lazy load; when it fails
                // nothing is added, yet selectedConnectionSource is still updated below.
                if (db.Connect(autoCloseDOORSWindowOnLoginError))
                {
                    // A node without a Name has no path to load, so it is skipped.
                    if (incompleteNode != null && !string.IsNullOrWhiteSpace(incompleteNode.Name))
                    {
                        string nodeKeyName = incompleteNode.Name;
                        IProject[] orderedProjectsByLocation;
                        List<IProject> allProjectsToBeAdded = new List<IProject>();
                        myNotLoadedPaths = new List<string>();
                        // Both lists are filled by ref: the projects under the path, and the
                        // subpaths that were left unloaded.
                        db.LoadProjectsFromPath(nodeKeyName, ref allProjectsToBeAdded, ref myNotLoadedPaths);
                        if (allProjectsToBeAdded != null || myNotLoadedPaths != null)
                        {
                            TreeNode parentTreeNode = null;
                            // Looked up before the placeholder is removed. It is the node named
                            // after the parent path ending in '/', or the root for a top-level
                            // path. A null result makes the insert below throw, and the catch
                            // reports it.
                            parentTreeNode = this.GetParentProjectNode(nodeKeyName);
                            // Remove the node and insert all childs...
                            this.RemoveNotLoadedTreeNode(incompleteNode);
                            // A project whose Location equals the node's path means the folder is
                            // itself a project; the rebuilt node then carries that project and
                            // image 0, and otherwise it gets the folder image 1.
                            var oldProject = allProjectsToBeAdded.Where(p => string.Compare(((Project)p).Location, nodeKeyName, false) == 0).FirstOrDefault();
                            // Create again the unloaded node that will hold all new persitent or not persistent objects.
                            TreeNode oldTreeNode = null;
                            // The replacement is a plain TreeNode, so projectsTree_BeforeExpand
                            // will not lazy-load it again.
                            oldTreeNode = new TreeNode(incompleteNode.Text);
                            oldTreeNode.Name = nodeKeyName;
                            if (oldProject == null)
                            {
                                oldTreeNode.ImageIndex = 1;
                                oldTreeNode.SelectedImageIndex = 1;
                            }
                            else
                            {
                                oldTreeNode.Tag = oldProject;
                                oldTreeNode.ImageIndex = 0;
                                oldTreeNode.SelectedImageIndex = 0;
                            }
                            parentTreeNode.AddSortedTreeNode(oldTreeNode);

                            if ((allProjectsToBeAdded != null) && (allProjectsToBeAdded.Count > 0))
                            {
                                orderedProjectsByLocation = allProjectsToBeAdded.OrderBy(prj => ((Project)prj).Location).Select(prj => prj).ToArray();
                                if (orderedProjectsByLocation != null && orderedProjectsByLocation.Count() > 0)
                                {
                                    Project myProject;
                                    string parentNodeKeyName = string.Empty;
                                    TreeNode projectNode = null;
                                    // Distinct removes repeated references before any node is
                                    // created.
                                    foreach (Project p in orderedProjectsByLocation.Distinct())
                                    {
                                        myProject = (Project)p;
                                        // If myProject is not into not loaded projects.
                                        if ((myNotLoadedPaths == null || myNotLoadedPaths.Count == 0) || ((myNotLoadedPaths != null) && (myNotLoadedPaths.Count > 0) && (!myNotLoadedPaths.Contains(myProject.Location))))
                                        {
                                            projectNode = new TreeNode(p.Name);
                                            projectNode.Tag = myProject;
                                            projectNode.Name = myProject.Location;
                                            if ((currentProject != null) && (string.Compare(currentProject.Database.Server, myProject.Database.Server, true) == 0) && (string.Compare(currentProject.Database.Name, myProject.Database.Name, true) == 0) && (string.Compare(currentVersion, DoorsConnectionDialog.GetVersionFromConnectionSource(myProject.Database.ConnectionParams), false) == 0) && (StringType.StrCmp(currentProject.Code, myProject.Code, false) == 0))
                                            {
                                                fakeNode = projectNode;
                                            }

                                            // Same parent-key derivation as in RefreshProjects:
                                            // the Location minus the name and the separator before
                                            // it.
                                            parentNodeKeyName = myProject.Location.Substring(0, myProject.Location.Length - myProject.Name.Length - 1);
                                            TreeNode[] nodeSearchResult = null;
                                            if (!string.IsNullOrEmpty(parentNodeKeyName) && parentTreeNode != null)
                                            {
                                                // The search covers only the subtree of
                                                // parentTreeNode, not the whole tree.
                                                nodeSearchResult = parentTreeNode.Nodes.Find(parentNodeKeyName, true);
                                            }

                                            if ((nodeSearchResult != null) && (nodeSearchResult.Length > 0))
                                            {
                                                nodeSearchResult[0].Nodes.Add(projectNode);
                                            }
                                            else if (string.IsNullOrEmpty(parentNodeKeyName))
                                            {
                                                parentTreeNode.Nodes.Add(projectNode);
                                            }
                                            else if (string.Compare(oldTreeNode.Name, myProject.Location, false) != 0)
                                            {
                                                // Missing parent folders are created from the root
                                                // down by CreateMiddleProjectNode.
                                                TreeNode middleNode = this.CreateMiddleProjectNode(parentNodeKeyName);
                                                if (middleNode != null)
                                                {
                                                    middleNode.Nodes.Add(projectNode);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    Cursor = Cursors.Default;
                                    Application.DoEvents();
                                    MessageBox.Show(this, Garravik.RmsConnectionManager.My.Resources.Resources.ERROR_SORTING_PROJECTS, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    this.openSplitButton.Enabled = false;
                                }
                            }
                            else
                            {
                                Cursor = Cursors.Default;
                                Application.DoEvents();
                                this.openSplitButton.Enabled = false;
                            }
                            // Then check which projects weren't loaded.
                            if (myNotLoadedPaths != null && myNotLoadedPaths.Count > 0)
                            {
                                string parentNodeKeyName = String.Empty;
                                IProject notLoadedProject;
                                NotLoadedTreeNode newNotLoadedTreeNode;
                                foreach (string notLoadedPath in myNotLoadedPaths.Distinct())
                                {
                                    notLoadedProject = db.GetProjectByLocation(notLoadedPath);

                                    newNotLoadedTreeNode = new NotLoadedTreeNode(notLoadedPath.Substring(0, notLoadedPath.Length - 1), notLoadedProject, "/");
                                    if ((currentProject != null) && (notLoadedProject != null) && (string.Compare(currentProject.Database.Server, notLoadedProject.Database.Server, true) == 0) && (string.Compare(currentProject.Database.Name, notLoadedProject.Database.Name, true) == 0) && (string.Compare(currentVersion, DoorsConnectionDialog.GetVersionFromConnectionSource(notLoadedProject.Database.ConnectionParams), false) == 0) && (StringType.StrCmp(currentProject.Code, notLoadedProject.Code, false) == 0))
                                    {
                                        fakeNode = newNotLoadedTreeNode;
                                    }

                                    //Si no se encuentra el nodo padre, crear el nodo padre, y asociarlo con un nuevo nodo en el projectsTree.
                                    parentTreeNode = this.GetParentProjectNode(notLoadedPath);
                                    if (parentTreeNode == null)
                                    {
                                        parentNodeKeyName = notLoadedPath.Substring(0, notLoadedPath.Length - 1);
                                        parentNodeKeyName = parentNodeKeyName.Substring(0, parentNodeKeyName.LastIndexOf("/") + 1);
                                        parentTreeNode = this.CreateMiddleProjectNode(parentNodeKeyName);
                                    }

                                    parentTreeNode.AddSortedTreeNode(newNotLoadedTreeNode);
                                }
                            }
                            else
                            {
                                Cursor = Cursors.Default;
                                Application.DoEvents();
                            }

                            // Expanding the rebuilt node shows the loaded children; being a plain
                            // TreeNode, it triggers no further load.
                            oldTreeNode.Expand();

                        }
                        else
                        {
                            // Projects list is empty.
                            Cursor = Cursors.Default;
                            Application.DoEvents();
                            MessageBox.Show(this, Garravik.RmsConnectionManager.My.Resources.Resources.CheckUserAndPassword, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.openSplitButton.Enabled = false;
                        }
                    }
                }
                #endregion

                // Updated after every lazy load, whether or not the connection succeeded.
                this.selectedConnectionSource = db.ConnectionSource;

                if (fakeNode != null)
                {
                    fakeNode.EnsureVisible();
                    fakeNode.TreeView.SelectedNode = fakeNode;
                }
                // Ensure that at least the path to the selected project is shown as expanded
                else if ((currentProject != null) && (myNotLoadedPaths != null) && (string.Compare(currentProject.Database.Server, db.Server, true) == 0) && (string.Compare(currentProject.Database.Name, db.Name, true) == 0) && (string.Compare(currentVersion, DoorsConnectionDialog.GetVersionFromConnectionSource(db.ConnectionParams), false) == 0))
                {
                    // Repeats the prefix search on the paths just returned, so opening a deeply
                    // nested stored project walks down one unloaded level per recursive call.
                    var referenceProjects = myNotLoadedPaths.Where(path => ((Project)currentProject).Location.StartsWith(path)).Select(path => path);
                    string referenceProject = referenceProjects.FirstOrDefault();
                    if (!string.IsNullOrWhiteSpace(referenceProject))
                    {
                        TreeNode referenceTreeNode = this.projectsTree.Nodes.Find(referenceProject, true).FirstOrDefault();
                        if (referenceTreeNode != null)
                        {
                            this.LoadProjectsNotLoaded(false, autoCloseDOORSWindowOnLoginError, referenceTreeNode);
                        }
                    }
                }
                this.Cursor = Cursors.Default;
                loadingPanel.Visible = false;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                LogV15.GetInstance().WriteException(ex);
                this.loadingPanel.Visible = false;
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, ex.Message, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Add a node to the Doors Projects tree.
        /// </summary>
        private void CreateProjectNode(TreeNode rootNode, TreeNode projectNode, string projectPath)
        {
            TreeNode[] nodeSearchResult = null;
            // An empty projectPath means a top-level project, which goes straight under rootNode.
            // Otherwise the first node anywhere below rootNode whose Name equals projectPath
            // receives the child, and when there is none the folder chain is created. The child is
            // appended without sorting, so this relies on the caller's Location order.
            if (!string.IsNullOrEmpty(projectPath))
            {
                nodeSearchResult = rootNode.Nodes.Find(projectPath, true);
            }
            if ((nodeSearchResult != null) && (nodeSearchResult.Length > 0))
            {
                nodeSearchResult[0].Nodes.Add(projectNode);
                return;
            }
            if (string.IsNullOrEmpty(projectPath))
            {
                rootNode.Nodes.Add(projectNode);
                return;
            }
            TreeNode middleNode = this.CreateMiddleProjectNode(projectPath);
            if (middleNode != null)
            {
                middleNode.Nodes.Add(projectNode);
            }
        }

        private void CreateSortedProjectNode(TreeNode rootNode, TreeNode projectNode, string projectPath)
        {
            // Same placement rules as CreateProjectNode, but inserts with AddSortedTreeNode,
            // because the unloaded paths are not sorted beforehand.
            TreeNode[] nodeSearchResult = null;
            if (!string.IsNullOrEmpty(projectPath))
            {
                nodeSearchResult = rootNode.Nodes.Find(projectPath, true);
            }

            if (nodeSearchResult != null && nodeSearchResult.Length > 0)
            {
                nodeSearchResult[0].AddSortedTreeNode(projectNode);
                return;
            }
            if (string.IsNullOrEmpty(projectPath))
            {
                rootNode.AddSortedTreeNode(projectNode);
                return;
            }
            TreeNode middleNode = this.CreateMiddleProjectNode(projectPath);
            if (middleNode != null)
            {
                middleNode.AddSortedTreeNode(projectNode);
            }
        }

        private TreeNode GetParentProjectNode(string projectPath)
        {
            // Finds the node for the parent folder of a path. "/A/B/" and "/A/B" both search for
            // Name "/A/", "/A" returns the root, and a path without '/' or whose parent is not in
            // the tree returns null.
            TreeNode parentNode = null;
            string nodeKey = string.Empty;
            string parentKey = string.Empty;
            int keyLastIndex = -1;
            TreeNode rootNode = projectsTree.Nodes[0];

            // Dot let the last char to be a slash;
            if (projectPath.EndsWith("/"))
            {
                projectPath = projectPath.Substring(0, projectPath.Length - 1);
            }

            keyLastIndex = projectPath.LastIndexOf("/");
            TreeNode[] nodeSearchResult;
            if (keyLastIndex > 0)
            {
                nodeKey = projectPath.Substring(keyLastIndex + 1);
                parentKey = projectPath.Substring(0, keyLastIndex + 1);
                nodeSearchResult = null;
                nodeSearchResult = rootNode.Nodes.Find(parentKey, true);
                if (nodeSearchResult != null && nodeSearchResult.Length > 0)
                {
                    parentNode = nodeSearchResult[0];
                }
            }
            else if (keyLastIndex == 0)
            {
                parentNode = rootNode;
            }
            return parentNode;
        }

        private TreeNode CreateMiddleProjectNode(string projectPath)
        {
            // Creates the folder node for a path, recursing first to create missing ancestors.
            // Example "/A/B/": it is trimmed to "/A/B" and parent key "/A/" is searched. If that
            // is absent, the recursive call trims "/A/" to "/A", whose only '/' is at index 0, so
            // node "A" named "/A/" goes under the root. Then node "B" named "/A/B/" goes under it.
            TreeNode parentNode = null;
            String nodeKey = String.Empty;
            String parentKey = String.Empty;
            int keyLastIndex = -1;
            TreeNode rootNode = projectsTree.Nodes[0];
            // The untrimmed path becomes the new node's Name, so later lookups must use the same
            // trailing-slash form.
            string originalNodeKey = projectPath;
            // Dot let the last char to be a slash;
            if (projectPath.EndsWith("/"))
            {
                projectPath = projectPath.Substring(0, projectPath.Length - 1);
            }
            keyLastIndex = projectPath.LastIndexOf("/");
            TreeNode[] nodeSearchResult;
            TreeNode middleParentNode = null;
            if (keyLastIndex > 0)
            {
                nodeKey = projectPath.Substring(keyLastIndex + 1);
                parentKey = projectPath.Substring(0, keyLastIndex + 1);
                nodeSearchResult = null;
                nodeSearchResult = rootNode.Nodes.Find(parentKey, true);
                if (nodeSearchResult != null && nodeSearchResult.Length > 0)
                {
                    middleParentNode = nodeSearchResult[0];
                }
                else
                {
                    middleParentNode = CreateMiddleProjectNode(parentKey);
                }
                if (middleParentNode != null)
                {
                    parentNode = new TreeNode(nodeKey);
                    parentNode.Name = originalNodeKey;
                    parentNode.ImageIndex = 1;
                    parentNode.SelectedImageIndex = 1;
                    middleParentNode.AddSortedTreeNode(parentNode);
                }
            }
            else if (projectPath.Length > 0)
            {
                // With the only '/' at index 0, Substring(1) drops it: "/A" gives the text "A".
                nodeKey = projectPath.Substring(1);
                parentKey = "/";
                parentNode = new TreeNode(nodeKey);
                parentNode.Name = originalNodeKey;
                parentNode.ImageIndex = 1;
                parentNode.SelectedImageIndex = 1;
                rootNode.AddSortedTreeNode(parentNode);
            }
            else
            {
                // An empty path, or a lone "/" that trims to empty, maps to the root itself.
                parentNode = rootNode;
            }
            return parentNode;
        }

        private void RestoreProjectsTree()
        {
            // Resets the root to a single placeholder child, selects the root and collapses
            // everything, so a rebuild starts from a known state.
            TreeNode rootNode = this.projectsTree.Nodes[0];
            // Clears and reinserts only when the root does not already have exactly one child
            // whose Name equals the placeholder text.
            if ((rootNode.Nodes.Count != 1) || ((rootNode.Nodes.Count == 1) && (StringType.StrCmp(rootNode.Nodes[0].Name, this.NoProjectsLoaded, false) != 0)))
            {
                rootNode.Nodes.Clear();
                rootNode.Nodes.Insert(0, this.NoProjectsLoaded);
            }
            this.projectsTree.SelectedNode = rootNode;
            this.projectsTree.CollapseAll();
        }

        private void RemoveNotLoadedTreeNode(TreeNode incompleteNode)
        {
            // Runs before LoadProjectsNotLoaded inserts the rebuilt replacement node.
            this.projectsTree.Nodes.Remove(incompleteNode);
        }

        /// <summary>
        /// Gets the version that belongs to the connectionString.
        /// </summary>
        /// <param name="connectionParameters">Connection parameters.</param>
        /// <returns>Version for the connection string.</returns>
        private static string GetVersionFromConnectionSource(Dictionary<string, string> connectionParameters)
        {
            // Returns empty for a null dictionary; TryGetValue sets version to null when the key
            // is missing, so callers may receive either empty or null.
            string version = string.Empty;
            if (connectionParameters != null)
            {
                connectionParameters.TryGetValue(ConnectionParams.Version, out version);
            }

            return version;
        }

        private IProject GetProjectWithCustomQualityInfo(IProject projectToTransform, IDatabase databaseToTransfor)
        {
            // Copies the quality database choice onto the given database, which the caller also
            // sees, then returns the project in its Projects whose Code matches the given
            // project's Code case-sensitively, or null when none matches.
            IProject transformedProject = null;
            var db = databaseToTransfor;
            bool useActiveQualityDatabase = !this.useSpecificQualityDB.Checked;
            db.UseActiveQualityDatabase = useActiveQualityDatabase;
            db.CustomQualityDatabase = this.SelectedQualityDataBase?.Id.ToString();
            var doorsProjectToTransform = (Project)projectToTransform;

            foreach (var p in db.Projects)
            {
                if (StringType.StrCmp(p.Code, doorsProjectToTransform.Code, false) == 0)
                {
                    transformedProject = p;
                    break;
                }
            }

            return transformedProject;
        }
        #endregion

        private void btnSelectQualityDB_Click(object sender, EventArgs e)
        {
            bool closeFormAfterOpenTheModule = false;
            // Opens the quality database picker with the banner images; NewConnectionSelected
            // receives the chosen row.
            QualityDatabaseConnectionExtensions.SelectQualityDataBase(Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(new System.Drawing.Bitmap(this.QuarinorCorporativeBanner1.BannerBackGroundImage)), Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(new System.Drawing.Bitmap(this.QuarinorCorporativeBanner1.BannerImage)), NewConnectionSelected, this, ref closeFormAfterOpenTheModule);
        }

        private void NewConnectionSelected(Quarinor.Licensing.Server.RqsConnectionsDataSet.RqsConnectionsRow selectedRow)
        {
            // A null row leaves the previous selection in place.
            if (selectedRow != null)
            {
                this.SelectedQualityDataBase = selectedRow;
            }
        }

        private void useSpecificQualityDB_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking discards the chosen database, so the next connection string carries
            // UseActiveQualityDatabase=True and an empty CustomQualityDatabase.
            if (!this.useSpecificQualityDB.Checked)
            {
                this.txtQualityConnecionDB.Text = string.Empty;
                this.SelectedQualityDataBase = null;
                this.btnSelectQualityDB.Enabled = false;
            }
            else
            {
                this.btnSelectQualityDB.Enabled = true;
            }

        }
    }
}
