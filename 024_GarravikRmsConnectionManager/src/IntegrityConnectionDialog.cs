/*
 * Provides a modal Windows Forms dialog that connects to an Integrity server using the typed host,
 * port, login, password and prefix. It lists that server's projects in a tree and exposes the
 * selected project, connection name and description to the caller. Init must run before the dialog
 * is shown; for an existing connection it fills the text boxes, splits the stored server into host
 * and port, and restores any custom quality database. Load then calls LoadControls, which resolves
 * the stored project code into currentProject, and the first matching Activated event reloads and
 * expands the tree for it. Expanding the root raises BeforeExpand, which calls RefreshProjects to
 * connect, reset the root to its placeholder and add one node per project, with the IProject in
 * its Tag; editing a credential or server field collapses the tree so the next expansion reloads.
 * The fields db and currentProject are static and therefore shared by every instance of the
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cake.Engine;
using Cake.Utilities;
using Microsoft.VisualBasic.CompilerServices;
using Quarinor.Face;
using Quarinor.Face.Integrity;
using Cake.RepositoryConnectionManager;
using System.Windows.Interop;
using Quarinor.Licensing;
using Quarinor.Licensing.Server;
using RqsConnectionsDataSet = Quarinor.Licensing.Server.RqsConnectionsDataSet;

namespace Garravik.RmsConnectionManager
{

    public partial class IntegrityConnectionDialog : QuarinorBaseForm, IRmsConnectionDialog, IRmsProjectConnectionDialog
    {
        #region Constants

        /// <summary>
        /// Prefixes checked by GetServerUri. Only HttpSchema is ever prepended there, and
        /// SetServerValue strips HttpSchema plus "//" when it splits a stored server back into host
        /// and port.
        /// </summary>
        private const string HttpSchema = "http:";
        private const string HttpsSchema = "https:";
        private const string ServerPortUriFormat = "{0}:{1}";
        private const string ServerAddressUriFormat = "{0}//{1}";
        /// <summary>
        /// Separator of the slash-delimited project paths handled by GetParentProjectNode,
        /// CreateSortedProjectNode and CreateMiddleProjectNode.
        /// </summary>
        private const string ProjectSeparator = "/";

        #endregion

        #region Fields

        /// <summary>
        /// Text of the placeholder child under the root node. LoadControls replaces this default
        /// with the placeholder text loaded from the designer resources, and RestoreProjectsTree
        /// reinserts it before each reload.
        /// </summary>
        private string NoProjectsLoaded = "...";
        /// <summary>
        /// Project exposed by the GetSelected... properties and by ConnectedProject; each of those
        /// returns null while this is null.
        /// </summary>
        private IProject selectedProject = null;

        /// <summary>
        /// Set by LoadControls when an initial project is known, and cleared on the first matching
        /// Activated event, so the automatic reload and expansion happen once per dialog.
        /// </summary>
        private bool autoexpandProjectsTree = false;

        /// <summary>
        /// Name check supplied through Init and handed to RmsConnectionManagerSettings.ValidateName
        /// whenever the connection name is validated.
        /// </summary>
        private Func<string, int?, bool> validationFunction;

        /// <summary>
        /// Stays null unless Init receives a non-blank connection string; it is passed to
        /// ValidateName together with the typed name.
        /// </summary>
        private int? connectionId = null;

        /// <summary>
        /// Code of the project to preselect; LoadControls looks it up on initialDatabase only when
        /// it is non-blank.
        /// </summary>
        private string projectInternalCode;

        private string projectName;

        /// <summary>
        /// Server built by Init from the stored connection string plus the password. It stays null
        /// when Init got no connection string, which makes LoadControls skip the initial lookup.
        /// </summary>
        private IDatabase initialDatabase;

        /// <summary>
        /// True only while RefreshProjects expands the root itself, so projectsTree_BeforeExpand
        /// does not start a second reload from inside the first.
        /// </summary>
        private bool loadingRootNode;

        private bool myIsQualityDBSelectorVisible = false;

        #endregion

        /// <summary>
        /// Write-only: stores the flag and shows or hides the whole quality database group box.
        /// </summary>
        public bool IsQualityDBSelectorVisible
        {
            set
            {
                myIsQualityDBSelectorVisible = value;
                this.QualityDBGroupBox.Visible = value;
            }
        }

        #region Properties

        public string ConnectionName
        {
            get { return connectionNameTextBox.Text; }
        }

        public string ConnectionDescription
        {
            get { return connectionDescriptionTextBox.Text; }
        }

        public RequirementManagementSystem RMSType
        {
            get { return RequirementManagementSystem.Integrity; }
        }

        /// <summary>
        /// Returns the Name of the selected project's database, not its Server value; returns null
        /// when no project is selected.
        /// </summary>
        public string GetSelectedServerName
        {
            get
            {
                string selectedServer = null;

                if (selectedProject is not null)
                {
                    selectedServer = selectedProject.Database.Name;
                }

                return selectedServer;
            }
        }

        public string GetSelectedProjectInternalCode
        {
            get
            {
                string selectedProjectInternalCode = null;

                if (selectedProject is not null)
                {
                    selectedProjectInternalCode = selectedProject.Code;
                }

                return selectedProjectInternalCode;
            }
        }

        /// <summary>
        /// The cast assumes the selected project is an IntegrityProject; any other IProject
        /// implementation throws InvalidCastException here.
        /// </summary>
        public string GetSelectedProjectName
        {
            get
            {
                string selectedProjectName = null;

                if (selectedProject is not null)
                {
                    selectedProjectName = ((IntegrityProject)selectedProject).Name;
                }

                return selectedProjectName;
            }
        }

        /// <summary>
        /// Returns the RmsConnectionSource of the selected project's database, or null when there
        /// is no selection.
        /// </summary>
        public string GetSelectedConnectionString
        {
            get
            {
                string selectedProjectName = null;

                if (selectedProject is not null)
                {
                    selectedProjectName = selectedProject.Database.RmsConnectionSource;
                }

                return selectedProjectName;
            }
        }

        IProject IRmsProjectConnectionDialog.ConnectedProject
        {
            get
            {
                return this.selectedProject;
            }
        }

        #endregion

        #region Form events handlers

        /// <summary>
        /// Load and Activated are attached here but run only once the form is shown. Init therefore
        /// has to be called between construction and ShowDialog for LoadControls to see the editing
        /// state.
        /// </summary>
        public IntegrityConnectionDialog()
        {
            Activated += new EventHandler(ConnectionDialog_Activated);
            Load += new EventHandler(ConnectionDialog_Load);
            InitializeComponent();
            LoadLocalizedErrorMessagesForControlCollection(this.Controls);
            ClearErrorMessagesForControlCollection(this.Controls);
        }

        /// <summary>
        /// Refreshes and expands the project tree on activation when a current project is set
        /// </summary>
        private void ConnectionDialog_Activated(object sender, EventArgs e)
        {
            // Runs only when a current project exists, the root is collapsed and the auto-expand
            // flag is set. The flag is cleared first so that later activations, such as returning
            // from a message box, do not reload again.
            if (currentProject is not null && !projectsTree.Nodes[0].IsExpanded && autoexpandProjectsTree)
            {
                autoexpandProjectsTree = false;
                RefreshProjects(true);
                // If RefreshProjects left the root collapsed, for example after a failed
                // connection, this Expand raises BeforeExpand. That starts one more reload,
                // because loadingRootNode is false by then.
                if (projectsTree.Nodes.Count > 0)
                    projectsTree.Nodes[0].Expand();

                // Credentials stay read-only from LoadControls until this initial load has run,
                // and only then become editable.
                LockCredentialsFields(false);
            }
        }

        private void ConnectionDialog_Load(object sender, EventArgs e)
        {
            // LoadControls relies on the state stored by Init; Refresh then repaints the form.
            LoadControls();
            Refresh();
        }

        /// <summary>
        /// Validates connection name, preventing the cake from save name connection with existent name
        /// </summary>
        private void connectionNameTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Cancels for an empty name or when ValidateName rejects it. AutoValidate is Disable
            // on this form, so this handler runs only when validation is requested explicitly, for
            // example through ValidateChildren.
            e.Cancel = connectionNameTextBox.Text.Length == 0 || !RmsConnectionManagerSettings.ValidateName(validationFunction, connectionNameTextBox.Text, connectionId);
            if (e.Cancel)
            {
                // The error icon and the focus are set only when a non-blank localized message is
                // registered for this box. Otherwise the validation still fails, but no message is
                // shown.
                if (this.localizedErrorMessages.TryGetValue(this.connectionNameTextBox, out string errorMessage) && !string.IsNullOrWhiteSpace(errorMessage))
                {
                    ErrorProvider1.SetError(this.connectionNameTextBox, errorMessage);
                    this.connectionNameTextBox.Focus();
                }
                else
                {
                    ErrorProvider1.SetError(this.connectionNameTextBox, string.Empty);
                }
            }
            else
                ErrorProvider1.SetError(this.connectionNameTextBox, string.Empty);
        }

        /// <summary>
        /// Checks if a Project has been selected and opens it after button click
        /// </summary>
        private void openSplitButton_Click(object sender, EventArgs e)
        {
            // A button click and a tree double-click both go through OpenSelectedProject.
            OpenSelectedProject();
        }

        /// <summary>
        /// Checks if a Project has been selected and opens it after a double click event
        /// </summary>
        private void projectsTree_DoubleClick(object sender, EventArgs e)
        {
            OpenSelectedProject();
        }

        /// <summary>
        /// Refresh project tree after changing login text
        /// </summary>
        private void loginTextbox_TextChanged(object sender, EventArgs e)
        {
            // Every credential or server edit collapses the tree, so the next expansion of the
            // root raises BeforeExpand and reloads with the new values.
            CollapseProjectsTree();
        }

        /// <summary>
        /// Refresh project tree after changing login password text
        /// </summary>
        private void passwordTextbox_TextChanged(object sender, EventArgs e)
        {
            CollapseProjectsTree();
        }

        /// <summary>
        /// Refresh project tree after changing login version used
        /// </summary>
        private void versionDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            CollapseProjectsTree();
        }

        /// <summary>
        /// Refresh project tree after changing login server name text
        /// </summary>
        private void serverTextbox_TextChanged(object sender, EventArgs e)
        {
            CollapseProjectsTree();
        }

        /// <summary>
        /// Refresh project tree after changing login server name port text
        /// </summary>
        private void portTextbox_TextChanged(object sender, EventArgs e)
        {
            CollapseProjectsTree();
        }

        /// <summary>
        ///  Refresh project tree after changing additional parameters
        /// </summary>
        private void additionalParametersTextBox_TextChanged(object sender, EventArgs e)
        {
            CollapseProjectsTree();
        }

        /// <summary>
        ///  Refresh project tree after changing levels number 
        /// </summary>
        private void levelsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            CollapseProjectsTree();
        }

        /// <summary>
        ///  When clicking on load button, the server tree root node it is forced to expand
        /// </summary>
        private void loadProjectsButton_Click(object sender, EventArgs e)
        {
            // Expanding a collapsed root raises BeforeExpand, and that handler performs the actual
            // reload.
            if (projectsTree.Nodes.Count > 0)
                projectsTree.Nodes[0].Expand();
        }

        /// <summary>
        /// Clicking on Refresh menu item forces the tree to reload
        /// </summary>
        private void RefreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reloads unconditionally, whatever the root's expansion state.
            RefreshProjects(true);
        }

        /// <summary>
        /// In case of the node being expand, refresh the tree, reloading it if necessary.
        /// </summary>
        private void projectsTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Only the root node triggers a load, and child nodes expand normally. The
            // loadingRootNode check stops the Expand call inside RefreshProjects from reentering
            // it.
            if (e.Node == projectsTree.Nodes[0] && !loadingRootNode)
                RefreshProjects(true);
        }

        private void projectsTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Keeps the open button in step with the current selection.
            UpdateOpenUI(e.Node);
        }

        /// <summary>
        /// Wraps the WPF window's native handle in a NativeWindow so that it can act as the
        /// IWin32Window owner of this modal dialog. A null owner falls back to an ownerless
        /// ShowDialog.
        /// </summary>
        public DialogResult ShowDialog(System.Windows.Window onwer)
        {
            DialogResult result;

            if (onwer is not null)
            {
                var nativeWindow = new NativeWindow();
                nativeWindow.AssignHandle(new WindowInteropHelper(onwer).Handle);
                result = ShowDialog(nativeWindow);
            }
            else
            {
                result = ShowDialog();
            }

            return result;
        }

        #endregion Form events handlers

        #region Other handlers

        /// <summary>
        /// Collapses the server tree root node, so it can be expanded again by the refresh method
        /// </summary>
        private void CollapseProjectsTree()
        {
            // CollapseAll also collapses the root, and that is what makes the next root expansion
            // reload.
            projectsTree.CollapseAll();
        }

        /// <summary>
        /// Toggles the credentials lock 
        /// </summary>
        /// <param name="locked">True if exisiting text fields MUST be readonly</param>
        private void LockCredentialsFields(bool locked)
        {
            // Both boxes share the same lock state, and focus moves to the login box in either
            // case.
            passwordTextbox.ReadOnly = locked;
            loginTextbox.ReadOnly = locked;
            loginTextbox.Focus();
        }

        /// <summary>
        /// Updates open controls based on project list node state
        /// </summary>
        private void UpdateOpenUI(TreeNode node)
        {
            var enabled = false;

            // Project nodes built by RefreshProjects carry their IProject in Tag, while
            // placeholder and folder nodes have no Tag, so only project nodes enable opening.
            if (node is not null && node.Tag is not null && node.Tag is IProject)
            {
                enabled = true;
            }

            openSplitButton.Enabled = enabled;
        }

        #endregion

        #region Custom methods

        /// <summary>
        /// Refreshes form, overriding base implementation
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
        }

        private string GetServerUri()
        {
            string uriString;
            if (serverTextbox.Text.StartsWith(HttpSchema) || serverTextbox.Text.StartsWith(HttpsSchema))
            {
                uriString =
                    string.Format(ServerPortUriFormat,
                        serverTextbox.Text.Trim(),
                        portTextbox.Text.Trim());
            }
            else
            {
                var serverAddress =
                    string.Format(
                        ServerPortUriFormat,
                        serverTextbox.Text.Trim(),
                        portTextbox.Text.Trim());
                uriString =
                    string.Format(
                        ServerAddressUriFormat,
                        HttpSchema,
                        serverAddress);
            }

            return uriString;
        }

        /// <summary>
        /// Load organization servers and projects
        /// It runs when this dialog opens
        /// </summary>
        private void LoadControls()
        {
            // Credentials start read-only. They are unlocked at the end of this method only when
            // no auto-expansion is pending; otherwise ConnectionDialog_Activated unlocks them
            // after the first load.
            LockCredentialsFields(true);

            // Requires the designer's root node with at least one child, the placeholder whose
            // text becomes NoProjectsLoaded. Image index 2 is the image the designer keys as
            // data.png.
            var rootNode = projectsTree.Nodes[0];

            if (rootNode is not null)
            {
                rootNode.ImageIndex = 2;
                rootNode.SelectedImageIndex = 2;
                NoProjectsLoaded = rootNode.Nodes[0].Text;
            }

            // When editing, the stored login and password are appended to the connection source
            // before connecting, and the project with the stored code becomes currentProject.
            if (!string.IsNullOrWhiteSpace(projectInternalCode) && initialDatabase is not null)
            {
                initialDatabase.ConnectionSource = $"{initialDatabase.ConnectionSource};{ConnectionParams.ProjectLogin}={loginTextbox.Text};{ConnectionParams.ProjectPassword}={passwordTextbox.Text}";
                initialDatabase.Connect();
                currentProject = initialDatabase.GetProjectByCode(projectInternalCode);
            }


            // currentProject is static, so a project found by an earlier instance of the dialog
            // also turns on auto-expansion here.
            if (currentProject is not null)
            {
                autoexpandProjectsTree = true;
            }

            if (!autoexpandProjectsTree)
            {
                LockCredentialsFields(false);
            }
        }

        /// <summary>
        /// Refreshes project list search for new projects on selected server 
        /// </summary>
        /// <param name="reload">True if the list must be reloaded, false if already loaded</param>
        private void RefreshProjects(bool reload)
        {
            // Every caller in this class passes true; false returns without touching the tree.
            if (!reload)
                return;

            try
            {
                TreeNode currentNode = null;
                string currentVersion = null;
                if (currentProject is not null)
                {
                    // The current project's Version parameter is read once, so that each loaded
                    // project can be compared with it.
                    currentVersion = GetVersionFromConnectionSource(currentProject.Database.ConnectionParams);
                }

                // DoEvents lets the loading panel paint before the blocking connection call.
                loadingPanel.Visible = true;
                Application.DoEvents();

                Cursor = Cursors.WaitCursor;


                // Restoring Integrity Project List
                int port;
                // Nothing is loaded unless server and port are non-empty and the port text parses
                // as an integer. The parsed value itself is not used, because the text goes into
                // GetServerUri. When the check fails, only the panel is hidden and no message
                // appears.
                if (!string.IsNullOrEmpty(serverTextbox.Text) && !string.IsNullOrEmpty(portTextbox.Text) && int.TryParse(portTextbox.Text, out port))
                {
                    if (reload)
                    {
                        // Resets the root to the single placeholder child, so the project nodes
                        // added below are appended after it.
                        RestoreProjectsTree();
                        // The new server goes into the static db field, which is shared by every
                        // instance of the dialog.
                        db = new IntegrityServer(GetServerUri(), loginTextbox.Text, passwordTextbox.Text, prefixTextBox.Text);
                        if (db.Connect())
                        {
                            // A successful connect that returns no projects is reported with the
                            // same user-and-password message as a failed connect.
                            if (db.Projects is not null && db.Projects.Count > 0)
                            {
                                var rootNode = projectsTree.Nodes[0];

                                if (db.Projects is not null && db.Projects.Count > 0)
                                {
                                    // Projects are ordered by Name with the default string
                                    // comparer, and the tree is filled in this order, so no node
                                    // sorting is needed. For example, Beta and Alpha become Alpha
                                    // then Beta.
                                    IProject[] sortedProjects = db.Projects.OrderBy(prj => ((IntegrityProject)prj).Name).Select(prj => prj).ToArray();
                                    if (sortedProjects is not null && sortedProjects.Count() > 0)
                                    {
                                        IntegrityProject integrityProject;
                                        TreeNode newNode = null;
                                        foreach (var project in sortedProjects)
                                        {
                                            integrityProject = (IntegrityProject)project;
                                            newNode = new TreeNode(project.Name);
                                            newNode.Tag = project;
                                            newNode.Name = integrityProject.Name;
                                            // Marks the node for the project being edited. Server
                                            // and database name are compared case-insensitively,
                                            // version and code case-sensitively. Two missing
                                            // versions match, since both sides are then null.
                                            if (currentProject is not null && string.Compare(currentProject.Database.Server, integrityProject.Database.Server, true) == 0 && string.Compare(currentProject.Database.Name, integrityProject.Database.Name, true) == 0 && string.Compare(currentVersion, GetVersionFromConnectionSource(integrityProject.Database.ConnectionParams), false) == 0 && Operators.CompareString(currentProject.Code, integrityProject.Code, false) == 0)
                                            {
                                                currentNode = newNode;
                                            }

                                            // Appends under the root, keeping the order of the
                                            // sorted array.
                                            CreateProjectNode(rootNode, newNode);
                                        }
                                    }
                                    else
                                    {
                                        Cursor = Cursors.Default;
                                        Application.DoEvents();
                                        MessageBox.Show(this, Garravik.RmsConnectionManager.My.Resources.Resources.ERROR_SORTING_PROJECTS, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        openSplitButton.Enabled = false;
                                    }
                                }
                                else
                                {
                                    Cursor = Cursors.Default;
                                    Application.DoEvents();
                                    openSplitButton.Enabled = false;
                                }

                                Cursor = Cursors.Default;
                                Application.DoEvents();
                                // Index 0 is still the placeholder inserted by
                                // RestoreProjectsTree, since all project nodes were appended after
                                // it.
                                rootNode.Nodes[0].Remove();
                                if (reload)
                                {
                                    // Guard around the expansion so that BeforeExpand does not
                                    // start another reload.
                                    loadingRootNode = true;
                                    rootNode.Expand();
                                    loadingRootNode = false;
                                }
                            }
                            else
                            {
                                Cursor = Cursors.Default;
                                Application.DoEvents();
                                MessageBox.Show(this, Garravik.RmsConnectionManager.My.Resources.Resources.CheckUserAndPassword, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                openSplitButton.Enabled = false;
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, Garravik.RmsConnectionManager.My.Resources.Resources.CheckUserAndPassword, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }

                // Selects and scrolls to the edited project when it was found in the new list.
                if (currentNode is not null)
                {
                    currentNode.EnsureVisible();
                    currentNode.TreeView.SelectedNode = currentNode;
                }

                Cursor = Cursors.Default;
                loadingPanel.Visible = false;
            }
            catch (Exception ex)
            {
                // Any exception during loading is logged and reported; the loading panel is hidden.
                LogV15.GetInstance().WriteException(ex);
                loadingPanel.Visible = false;
                Cursor = Cursors.Default;
                MessageBox.Show(this, ex.Message, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The cursor is reset on every path, including after the catch block has shown its
                // message.
                Cursor = Cursors.Default;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Creates a node on project tree view
        /// </summary>
        /// <param name="rootNode">Server node</param>
        /// <param name="projectNode">Project node</param>
        private void CreateProjectNode(TreeNode rootNode, TreeNode projectNode)
        {
            // Plain append without sorting; RefreshProjects relies on its presorted array for the
            // order.
            rootNode.Nodes.Add(projectNode);
        }

        /// <summary>
        /// Creates a node on project tree vien if it does not exist and sorts nodes after creation.
        /// </summary>
        /// <param name="rootNode">Server node</param>
        /// <param name="projectNode">Project node</param>
        /// <param name="projectPath">Path to project node</param>
        private void CreateSortedProjectNode(TreeNode rootNode, TreeNode projectNode, string projectPath)
        {
            // Nodes.Find matches node Name keys across all descendants, so projectPath must equal
            // the Name given to a folder node by CreateMiddleProjectNode, such as "/a/b/".
            TreeNode[] searchResult = null;
            if (!string.IsNullOrEmpty(projectPath))
            {
                searchResult = rootNode.Nodes.Find(projectPath, true);
            }

            if (searchResult is not null && searchResult.Length > 0)
            {
                searchResult[0].AddSortedTreeNode(projectNode);
            }
            else
            {
                // An empty path puts the node directly under the root. A path with no matching
                // node first has its missing folder chain built.
                if (string.IsNullOrEmpty(projectPath))
                {
                    rootNode.AddSortedTreeNode(projectNode);
                }
                else
                {
                    var projectMiddleNode = CreateMiddleProjectNode(projectPath);
                    // If the folder chain could not be built, the node is not added anywhere.
                    if (projectMiddleNode is not null)
                    {
                        projectMiddleNode.AddSortedTreeNode(projectNode);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the parent project node from the path. If not found returns nothing.
        /// </summary>
        /// <param name="projectPath">Project path from TreeNode tag</param>
        /// <returns>Project parent TreeNode. Server node is the parent when a module in the first level is found.</returns>
        private TreeNode GetParentProjectNode(string projectPath)
        {
            // Returns the node whose key equals the path up to and including its last separator.
            // For example, "/a/b/" trims to "/a/b", lastIndex is 2, and the search key is "/a/". A
            // path whose only separator is the first character, such as "/a", yields the root; a
            // path without a separator, or an unmatched key, yields null.
            TreeNode parentProjectNode = null;
            // The last node of a path
            string projectName = string.Empty;
            // The prefix of a path to search in the tree
            string prefix = string.Empty;
            // The index of the last occurrence for the path separator
            int lastIndex = -1;

            var rootNode = projectsTree.Nodes[0];

            // A trailing separator is dropped first, so that the last segment, not an empty
            // string, is treated as the node's own name.
            if (projectPath.EndsWith(ProjectSeparator))
            {
                projectPath = projectPath.Substring(0, projectPath.Length - 1);
            }

            // Searching the last slash symbol
            lastIndex = projectPath.LastIndexOf(ProjectSeparator);

            if (lastIndex > 0)
            {
                // The path is not a root
                projectName = projectPath.Substring(lastIndex + 1);
                prefix = projectPath.Substring(0, lastIndex + 1);
                TreeNode[] searchResult = null;
                searchResult = rootNode.Nodes.Find(prefix, true);
                if (searchResult is not null && searchResult.Length > 0)
                {
                    // Parent node found
                    parentProjectNode = searchResult[0];
                }
            }
            else if (lastIndex == 0)
            {
                // The server root node is the parent
                parentProjectNode = rootNode;
            }

            return parentProjectNode;
        }

        /// <summary>
        /// Creates a node on project tree vien if it does not exist and sorts nodes after creation.
        /// </summary>
        /// <param name="projectPath">Path to project node</param>
        private TreeNode CreateMiddleProjectNode(string projectPath)
        {
            // Builds folder nodes recursively from the left. For "/a/b/", the key "/a/" is
            // searched first. If it is absent, the call for "/a/" trims it to "/a", finds the
            // separator at index 0, and adds folder "a" keyed "/a/" under the root. Back in the
            // first call, folder "b" keyed "/a/b/" is added under it. Each folder keeps the
            // untrimmed path as its Name, so later Find calls match it.
            TreeNode parentProjectNode = null;
            // The last node of a path
            string projectName = string.Empty;
            // The prefix of a path to search in the tree
            string prefix = string.Empty;
            // The index of the last occurrence for the path separator
            int lastIndex = -1;

            var rootNode = projectsTree.Nodes[0];
            var originalProjectPath = projectPath;

            if (projectPath.EndsWith(ProjectSeparator))
            {
                projectPath = projectPath.Substring(0, projectPath.Length - 1);
            }

            // Searching the last slash symbol
            lastIndex = projectPath.LastIndexOf(ProjectSeparator);

            if (lastIndex > 0)
            {
                // The path is not a root
                projectName = projectPath.Substring(lastIndex + 1);
                prefix = projectPath.Substring(0, lastIndex + 1);
                TreeNode[] searchResult = null;
                TreeNode parentNode = null;
                searchResult = rootNode.Nodes.Find(prefix, true);
                if (searchResult is not null && searchResult.Length > 0)
                {
                    // Parent node found
                    parentNode = searchResult[0];
                }
                else
                {
                    parentNode = CreateMiddleProjectNode(prefix);
                }

                if (parentNode is not null)
                {
                    parentProjectNode = new TreeNode(projectName);
                    parentProjectNode.Name = originalProjectPath;
                    // Image index 1 is the image keyed Folder.ico in the designer image list.
                    parentProjectNode.ImageIndex = 1;
                    parentProjectNode.SelectedImageIndex = 1;
                    parentNode.AddSortedTreeNode(parentProjectNode);
                }
            }
            else if (projectPath.Length > 0)
            {
                // Drops the leading separator, so "/a" gives the name "a".
                projectName = projectPath.Substring(1);
                prefix = "/";
                parentProjectNode = new TreeNode(projectName);
                parentProjectNode.Name = originalProjectPath;
                parentProjectNode.ImageIndex = 1;
                parentProjectNode.SelectedImageIndex = 1;
                rootNode.AddSortedTreeNode(parentProjectNode);
            }
            else
            {
                // An empty path, or a bare "/" after trimming, resolves to the root itself.
                parentProjectNode = rootNode;
            }

            return parentProjectNode;
        }

        private void RestoreProjectsTree()
        {
            // Clears the root's children and puts the placeholder back at index 0, unless the root
            // already holds a single child whose Name equals NoProjectsLoaded. In both cases the
            // root is then selected and the tree collapsed.
            TreeNode rootNode = projectsTree.Nodes[0];

            if (rootNode.Nodes.Count != 1 || rootNode.Nodes.Count == 1 && Operators.CompareString(rootNode.Nodes[0].Name, NoProjectsLoaded, false) != 0)
            {
                rootNode.Nodes.Clear();
                rootNode.Nodes.Insert(0, NoProjectsLoaded);
            }

            projectsTree.SelectedNode = rootNode;
            projectsTree.CollapseAll();
        }

        private void RemoveNotLoadedTreeNode(TreeNode incompleteNode)
        {
            projectsTree.Nodes.Remove(incompleteNode);
        }

        private static string GetVersionFromConnectionSource(Dictionary<string, string> connectionParameters)
        {
            // Returns an empty string for a null dictionary but null when the dictionary lacks the
            // Version key, because TryGetValue resets the out value on a miss.
            string serverVersion = string.Empty;

            if (connectionParameters is not null)
            {
                connectionParameters.TryGetValue(ConnectionParams.Version, out serverVersion);
            }

            return serverVersion;
        }

        #endregion

        /// <summary>
        /// Overload for a new connection: all connection details are null, so the main Init leaves
        /// the fields empty and skips the editing setup.
        /// </summary>
        public bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, bool isExcelTemplate, System.Windows.Media.Imaging.BitmapImage bannerImage = null, System.Windows.Media.Imaging.BitmapImage bannerLogo = null, System.Windows.Media.Imaging.BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            return Init(validationFunction, rms, connectionId, null, null, null, null, null, null, null, isExcelTemplate, bannerImage, bannerLogo, icon, showQualityDBSelector);
        }

        public bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, bool isExcelTemplate, System.Windows.Media.Imaging.BitmapImage bannerImage = null, System.Windows.Media.Imaging.BitmapImage bannerLogo = null, System.Windows.Media.Imaging.BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            // Forwards with a null user name and password; a null password interpolates as empty
            // in the connection string built by the main Init.
            return Init(validationFunction, rms, connectionId, connectionName, connectionDescription, rmsConnectionString, projectInternalCode, projectName, null, null, isExcelTemplate, bannerImage, bannerLogo, icon, showQualityDBSelector);
        }

        public bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, int validationSystem, string server, string domain, bool isExcelTemplate, System.Windows.Media.Imaging.BitmapImage bannerImage = null, System.Windows.Media.Imaging.BitmapImage bannerLogo = null, System.Windows.Media.Imaging.BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            // validationSystem, server and domain are not forwarded. The main Init takes the
            // server from the DatabaseServer parameter of the connection string instead.
            return Init(validationFunction, rms, connectionId, connectionName, connectionDescription, rmsConnectionString, projectInternalCode, projectName, userName, password, isExcelTemplate, bannerImage, bannerLogo, icon, showQualityDBSelector);
        }

        /// <summary>
        /// Iniitilizes dialog with values to edit existing connection
        /// </summary>
        /// <param name="validationFunction">Name validation function</param>
        /// <param name="connectionId">Id od editted connection</param>        
        /// <param name="isExcelTemplate">Is this an excel connection?</param>
        /// <param name="bannerImage">Non-mandatory: Custom banner image</param>
        /// <param name="icon">The icon image</param>
        /// <param name="showQualityDBSelector">Non-mandatory: Indicates if this dialog user must be able to select a QualityDB</param>

        public bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, bool isExcelTemplate, System.Windows.Media.Imaging.BitmapImage bannerImage = null, System.Windows.Media.Imaging.BitmapImage bannerLogo = null, System.Windows.Media.Imaging.BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            // Applied first, so the group's visibility is set even when no connection string
            // follows.
            IsQualityDBSelectorVisible = showQualityDBSelector;
            if (bannerImage is not null)
            {
                this.QuarinorCorporativeBanner1.BackgroundImage = Cake.Utilities.Utilities.IconConverters.BitmapImageToBitMapPNG(bannerImage);
            }
            if (bannerLogo is not null)
            {
                this.QuarinorCorporativeBanner1.BannerImage = Cake.Utilities.Utilities.IconConverters.BitmapImageToBitMapPNG(bannerLogo);
            }
            if (icon is not null)
            {
                this.Icon = Cake.Utilities.Utilities.IconConverters.BitMapToIcon(Cake.Utilities.Utilities.IconConverters.BitmapImageToBitMapPNG(icon));
            }

            this.QuarinorCorporativeBanner1.SetAppTitle(WindowExtension.GetCurrentExeTitle().EscapeAmpersands());

            this.validationFunction = validationFunction;

            // Only a non-blank connection string switches the dialog into editing mode. Otherwise
            // connectionId, the project fields and every text box keep their defaults.
            if (!string.IsNullOrWhiteSpace(rmsConnectionString))
            {
                this.connectionId = connectionId;
                this.projectInternalCode = projectInternalCode;
                this.projectName = projectName;

                connectionNameTextBox.Text = connectionName;
                connectionDescriptionTextBox.Text = connectionDescription;
                loginTextbox.Text = userName;
                passwordTextbox.Text = password;

                // The password is appended to the stored string under the DatabasePassword key
                // before the server object is created from it.
                string connectionString = $"{rmsConnectionString};{ConnectionParams.DatabasePassword}={password}";

                initialDatabase = new IntegrityServer(connectionString);

                if (initialDatabase is not null)
                {
                    string useActiveQualityDatabaseParameter = string.Empty;
                    initialDatabase.ConnectionParams.TryGetValue(ConnectionParams.UseActiveQualityDatabase, out useActiveQualityDatabaseParameter);
                    // The custom quality database is restored only when UseActiveQualityDatabase
                    // is present and Conversions.ToBoolean reads it as false. A missing, empty or
                    // true value leaves the check box unchecked.
                    if (useActiveQualityDatabaseParameter is not null && !string.IsNullOrEmpty(useActiveQualityDatabaseParameter) && !Conversions.ToBoolean(useActiveQualityDatabaseParameter))
                    {
                        string customQualityDatabaseId = string.Empty;
                        initialDatabase.ConnectionParams.TryGetValue(ConnectionParams.CustomQualityDatabase, out customQualityDatabaseId);

                        if (!string.IsNullOrEmpty(customQualityDatabaseId))
                        {
                            //We obtain connection parameters
                            string licenseServerURL = null;
                            int port = -1;
                            QuarinorClientLoginXmlConfigurationFile.GetLicenseInfo(ref licenseServerURL, ref port);
                            // The license server address and port come from the client login
                            // configuration. The lookup runs only when both are set and the server
                            // answers; otherwise the selection stays empty.
                            if (!string.IsNullOrWhiteSpace(licenseServerURL) && port > 0 && LicenseChecker.IsQuarinorServerRunning(licenseServerURL, port))
                            {
                                var customQualityDBRow = this.SelectedQualityDataBase;
                                // GetConnectionById fills the row passed by reference. The row is
                                // then stored through the property, which also writes its
                                // connection name into the text box.
                                LicenseChecker.GetConnectionById(licenseServerURL, port, ref customQualityDBRow, Conversions.ToInteger(customQualityDatabaseId));
                                this.SelectedQualityDataBase = customQualityDBRow;
                                // This is true here, since the parameter converted to false.
                                // Setting it raises useSpecificQualityDB_CheckedChanged, whose
                                // checked branch only enables the selector button, so the row just
                                // stored is kept.
                                this.useSpecificQualityDB.Checked = !Conversions.ToBoolean(useActiveQualityDatabaseParameter);
                                this.txtQualityConnecionDB.Text = this.SelectedQualityDataBase is null ? null : this.SelectedQualityDataBase.ConnectionName;
                            }
                        }
                    }

                    string server = null;
                    initialDatabase.ConnectionParams.TryGetValue(ConnectionParams.DatabaseServer, out server);

                    SetServerValue = server;

                    string solutionPrefix = string.Empty;
                    initialDatabase.ConnectionParams.TryGetValue(IntegrityServer.SolutionPrefixConnectionParam, out solutionPrefix);
                    // A missing prefix parameter sets the box to null, which a TextBox shows as
                    // empty text.
                    this.prefixTextBox.Text = solutionPrefix;
                }
            }

            // Returns true whenever no exception is thrown along the way.
            return true;
        }

        /// <summary>
        /// Splits at the last colon, so a value without a colon, or with one only at index 0,
        /// changes neither box. The HttpSchema plus "//" prefix is removed from the host part, and
        /// an empty host or port part leaves that box unchanged.
        /// </summary>
        private string SetServerValue {
            set
            {
                string serverName = string.Empty;
                string serverPort = string.Empty;
                if (! string.IsNullOrEmpty(value))
                {
                    var portSeparatorIndex = value.LastIndexOf(":");
                    if (portSeparatorIndex > 0)
                    {
                        string searchString = $"{HttpSchema}//";
                        serverName = value.Substring(0, portSeparatorIndex);
                        if (serverName.StartsWith(searchString))
                        {
                            serverName = serverName.Substring(searchString.Length);
                        }

                        serverPort = value.Substring(portSeparatorIndex + 1);
                        if (!string.IsNullOrEmpty(serverName))
                        {
                            this.serverTextbox.Text = serverName;
                        }

                        if (!string.IsNullOrEmpty(serverPort))
                        {
                            this.portTextbox.Text = serverPort;
                        }
                    }

                }
            } }

        #region Designer props.

        #region Fields

        /// <summary>
        /// Static: holds the server connected by the most recent RefreshProjects call in any
        /// instance of the dialog.
        /// </summary>
        private static IntegrityServer db;

        //Actual selection QualityDataBaseConnection
        private RqsConnectionsDataSet.RqsConnectionsRow mySelectedQualityDataBase;

        /// <summary>
        /// Static and shared across instances. It is set by LoadControls when editing and read by
        /// ConnectionDialog_Activated, LoadControls and RefreshProjects.
        /// </summary>
        private static IProject currentProject = null;

        private static string lastUsedPassword = string.Empty;

        private static string lastUsedQualityDatabasePassword = string.Empty;

        private static bool lastAutoCloseDoorsWindowOnLoginError = true;

        #endregion Fields
        #endregion

        /// <summary>
        /// Assigning also mirrors the connection name into the read-only text box; assigning null
        /// clears it.
        /// </summary>
        internal RqsConnectionsDataSet.RqsConnectionsRow SelectedQualityDataBase
        {
            get { return mySelectedQualityDataBase; }

            set
            {
                mySelectedQualityDataBase = value;
                txtQualityConnecionDB.Text = mySelectedQualityDataBase?.ConnectionName;
            }
        }

        private void btnSelectQualityDB_Click(object sender, EventArgs e)
        {
            var canceled = false;
            // Opens the quality database picker with the banner images converted for it; a chosen
            // row comes back through NewConnectionSelected.
            QualityDatabaseConnectionExtensions.SelectQualityDataBase(Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(new System.Drawing.Bitmap(this.QuarinorCorporativeBanner1.BannerBackGroundImage)),
                                                          Cake.Utilities.Utilities.IconConverters.BitmapToImageSource(new System.Drawing.Bitmap(this.QuarinorCorporativeBanner1.BannerImage)),
                                                          NewConnectionSelected, this, ref canceled);
        }

        private void NewConnectionSelected(RqsConnectionsDataSet.RqsConnectionsRow selectedRow)
        {
            // A null row leaves the current selection in place.
            if (selectedRow is not null)
                this.SelectedQualityDataBase = selectedRow;
        }

        private void useSpecificQualityDB_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking discards the selection and disables the picker. Checking only re-enables
            // the picker and leaves any stored row as it is.
            if (!useSpecificQualityDB.Checked)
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

        /// <summary>
        /// Applies the quality database choice to a database and returns its project with the same code
        /// </summary>
        private IProject GetProjectWithCustomQualityInfo(IProject projectToTransform, IDatabase databaseToTransfor)
        {
            // Works on the database object passed in, since the local is the same reference. Its
            // quality settings are overwritten with the dialog's choice: UseActiveQualityDatabase
            // becomes the inverse of the check box, and CustomQualityDatabase becomes the selected
            // row's Id as text, or null.
            var databaseRelatedProjects = databaseToTransfor;
            IProject selectedProject = null;
            var useSpecificQualityDBValue = useSpecificQualityDB.Checked;
            databaseRelatedProjects.UseActiveQualityDatabase = !useSpecificQualityDBValue;
            databaseRelatedProjects.CustomQualityDatabase = SelectedQualityDataBase is null ? null : SelectedQualityDataBase.Id.ToString();
            var projectToTransformIntegritry = (IntegrityProject)projectToTransform;

            // Returns the first project of that database whose Code equals the given project's
            // code in an ordinal, case-sensitive comparison, or null when none matches. The given
            // project must be an IntegrityProject, or the cast throws.
            foreach (var prj in databaseRelatedProjects.Projects)
            {
                if (Operators.CompareString(prj.Code, projectToTransformIntegritry.Code, false) == 0)
                {
                    selectedProject = prj;
                    break;
                }
            }

            return selectedProject;
        }
    }
}
