using wyDay.Controls;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Windows.Forms;
using System.Drawing;
using Cake.Utilities;
using Quarinor.Face;

namespace Garravik.RmsConnectionManager
{
    [DesignerGenerated()]
    public partial class IntegrityConnectionDialog : QuarinorBaseForm
    {
        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is not null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(IntegrityConnectionDialog));
            credentialsGroup = new GroupBox();
            passwordTextbox = new TextBox();
            passwordTitle = new Label();
            loginTextbox = new TextBox();
            loginTitle = new Label();
            serverTextbox = new TextBox();
            validationServerTitle = new Label();
            portTextbox = new TextBox();
            domainTitle = new Label();
            deleteServerToolStripMenuItem = new ToolStripMenuItem();
            databaseServerGroupBox = new GroupBox();
            prefixTextBox = new TextBox();
            Label1 = new Label();
            loadProjectsButton = new Button();
            loadingPanel = new Panel();
            PictureBox1 = new PictureBox();
            loadingLabel = new Label();
            projectsTree = new TreeView();
            projectsImageList = new ImageList(components);
            RefreshToolStripMenuItem = new ToolStripMenuItem();
            myCancelButton = new Button();
            openSplitButton = new SplitButton();
            OpenToolStripMenuItem = new ToolStripMenuItem();
            OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem = new ToolStripMenuItem();
            projectGroupBox = new GroupBox();
            connectionNameGroupBox = new GroupBox();
            connectionDescriptionTextBox = new TextBox();
            connectionDescriptionLabel = new Label();
            connectionNameTextBox = new TextBox();
            connectionNameLabel = new Label();
            QuarinorCorporativeBanner1 = new QuarinorCorporativeBanner();
            QualityDBGroupBox = new GroupBox();
            btnSelectQualityDB = new SplitButton();
            txtQualityConnecionDB = new TextBox();
            useSpecificQualityDB = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)ErrorProvider1).BeginInit();
            credentialsGroup.SuspendLayout();
            databaseServerGroupBox.SuspendLayout();
            loadingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PictureBox1).BeginInit();
            projectGroupBox.SuspendLayout();
            connectionNameGroupBox.SuspendLayout();
            QualityDBGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // credentialsGroup
            // 
            credentialsGroup.Controls.Add(passwordTextbox);
            credentialsGroup.Controls.Add(passwordTitle);
            credentialsGroup.Controls.Add(loginTextbox);
            credentialsGroup.Controls.Add(loginTitle);
            resources.ApplyResources(credentialsGroup, "credentialsGroup");
            credentialsGroup.Name = "credentialsGroup";
            credentialsGroup.TabStop = false;
            // 
            // passwordTextbox
            // 
            resources.ApplyResources(passwordTextbox, "passwordTextbox");
            passwordTextbox.Name = "passwordTextbox";
            passwordTextbox.UseSystemPasswordChar = true;
            // 
            // passwordTitle
            // 
            resources.ApplyResources(passwordTitle, "passwordTitle");
            passwordTitle.Name = "passwordTitle";
            // 
            // loginTextbox
            // 
            resources.ApplyResources(loginTextbox, "loginTextbox");
            loginTextbox.Name = "loginTextbox";
            // 
            // loginTitle
            // 
            resources.ApplyResources(loginTitle, "loginTitle");
            loginTitle.Name = "loginTitle";
            // 
            // serverTextbox
            // 
            resources.ApplyResources(serverTextbox, "serverTextbox");
            serverTextbox.Name = "serverTextbox";
            // 
            // validationServerTitle
            // 
            resources.ApplyResources(validationServerTitle, "validationServerTitle");
            validationServerTitle.Name = "validationServerTitle";
            // 
            // portTextbox
            // 
            resources.ApplyResources(portTextbox, "portTextbox");
            portTextbox.Name = "portTextbox";
            // 
            // domainTitle
            // 
            resources.ApplyResources(domainTitle, "domainTitle");
            domainTitle.Name = "domainTitle";
            // 
            // deleteServerToolStripMenuItem
            // 
            resources.ApplyResources(deleteServerToolStripMenuItem, "deleteServerToolStripMenuItem");
            deleteServerToolStripMenuItem.Name = "deleteServerToolStripMenuItem";
            // 
            // databaseServerGroupBox
            // 
            databaseServerGroupBox.Controls.Add(prefixTextBox);
            databaseServerGroupBox.Controls.Add(Label1);
            databaseServerGroupBox.Controls.Add(portTextbox);
            databaseServerGroupBox.Controls.Add(domainTitle);
            databaseServerGroupBox.Controls.Add(serverTextbox);
            databaseServerGroupBox.Controls.Add(validationServerTitle);
            resources.ApplyResources(databaseServerGroupBox, "databaseServerGroupBox");
            databaseServerGroupBox.Name = "databaseServerGroupBox";
            databaseServerGroupBox.TabStop = false;
            // 
            // prefixTextBox
            // 
            resources.ApplyResources(prefixTextBox, "prefixTextBox");
            prefixTextBox.Name = "prefixTextBox";
            // 
            // Label1
            // 
            resources.ApplyResources(Label1, "Label1");
            Label1.Name = "Label1";
            // 
            // loadProjectsButton
            // 
            loadProjectsButton.Image = global::Garravik.RmsConnectionManager.My.Resources.Resources.refresh16x16;
            resources.ApplyResources(loadProjectsButton, "loadProjectsButton");
            loadProjectsButton.Name = "loadProjectsButton";
            loadProjectsButton.UseVisualStyleBackColor = true;
            // 
            // loadingPanel
            // 
            resources.ApplyResources(loadingPanel, "loadingPanel");
            loadingPanel.Controls.Add(PictureBox1);
            loadingPanel.Controls.Add(loadingLabel);
            loadingPanel.Name = "loadingPanel";
            // 
            // PictureBox1
            // 
            resources.ApplyResources(PictureBox1, "PictureBox1");
            PictureBox1.Name = "PictureBox1";
            PictureBox1.TabStop = false;
            // 
            // loadingLabel
            // 
            resources.ApplyResources(loadingLabel, "loadingLabel");
            loadingLabel.Name = "loadingLabel";
            // 
            // projectsTree
            // 
            resources.ApplyResources(projectsTree, "projectsTree");
            projectsTree.HideSelection = false;
            projectsTree.ImageList = projectsImageList;
            projectsTree.Name = "projectsTree";
            projectsTree.Nodes.AddRange(new TreeNode[] { (TreeNode)resources.GetObject("projectsTree.Nodes") });
            // 
            // projectsImageList
            // 
            projectsImageList.ImageStream = (ImageListStreamer)resources.GetObject("projectsImageList.ImageStream");
            projectsImageList.TransparentColor = Color.Transparent;
            projectsImageList.Images.SetKeyName(0, "integrity-project.png");
            projectsImageList.Images.SetKeyName(1, "Folder.ico");
            projectsImageList.Images.SetKeyName(2, "data.png");
            projectsImageList.Images.SetKeyName(3, "refresh.png");
            // 
            // RefreshToolStripMenuItem
            // 
            RefreshToolStripMenuItem.Image = global::Garravik.RmsConnectionManager.My.Resources.Resources.refresh;
            RefreshToolStripMenuItem.Name = "RefreshToolStripMenuItem";
            resources.ApplyResources(RefreshToolStripMenuItem, "RefreshToolStripMenuItem");
            // 
            // myCancelButton
            // 
            resources.ApplyResources(myCancelButton, "myCancelButton");
            myCancelButton.DialogResult = DialogResult.Cancel;
            myCancelButton.Name = "myCancelButton";
            myCancelButton.UseVisualStyleBackColor = true;
            // 
            // openSplitButton
            // 
            resources.ApplyResources(openSplitButton, "openSplitButton");
            openSplitButton.Name = "openSplitButton";
            openSplitButton.UseVisualStyleBackColor = true;
            // 
            // OpenToolStripMenuItem
            // 
            OpenToolStripMenuItem.Name = "OpenToolStripMenuItem";
            resources.ApplyResources(OpenToolStripMenuItem, "OpenToolStripMenuItem");
            // 
            // OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem
            // 
            OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem.Name = "OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem";
            resources.ApplyResources(OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem, "OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem");
            // 
            // projectGroupBox
            // 
            resources.ApplyResources(projectGroupBox, "projectGroupBox");
            projectGroupBox.Controls.Add(loadingPanel);
            projectGroupBox.Controls.Add(projectsTree);
            projectGroupBox.Name = "projectGroupBox";
            projectGroupBox.TabStop = false;
            // 
            // connectionNameGroupBox
            // 
            resources.ApplyResources(connectionNameGroupBox, "connectionNameGroupBox");
            connectionNameGroupBox.Controls.Add(connectionDescriptionTextBox);
            connectionNameGroupBox.Controls.Add(connectionDescriptionLabel);
            connectionNameGroupBox.Controls.Add(connectionNameTextBox);
            connectionNameGroupBox.Controls.Add(connectionNameLabel);
            connectionNameGroupBox.Name = "connectionNameGroupBox";
            connectionNameGroupBox.TabStop = false;
            // 
            // connectionDescriptionTextBox
            // 
            connectionDescriptionTextBox.AcceptsReturn = true;
            resources.ApplyResources(connectionDescriptionTextBox, "connectionDescriptionTextBox");
            connectionDescriptionTextBox.Name = "connectionDescriptionTextBox";
            // 
            // connectionDescriptionLabel
            // 
            resources.ApplyResources(connectionDescriptionLabel, "connectionDescriptionLabel");
            connectionDescriptionLabel.Name = "connectionDescriptionLabel";
            // 
            // connectionNameTextBox
            // 
            resources.ApplyResources(connectionNameTextBox, "connectionNameTextBox");
            ErrorProvider1.SetError(connectionNameTextBox, resources.GetString("connectionNameTextBox.Error"));
            ErrorProvider1.SetIconPadding(connectionNameTextBox, Conversions.ToInteger(resources.GetObject("connectionNameTextBox.IconPadding")));
            connectionNameTextBox.Name = "connectionNameTextBox";
            // 
            // connectionNameLabel
            // 
            resources.ApplyResources(connectionNameLabel, "connectionNameLabel");
            connectionNameLabel.Name = "connectionNameLabel";
            // 
            // QuarinorCorporativeBanner1
            // 
            QuarinorCorporativeBanner1.BackColor = Color.White;
            QuarinorCorporativeBanner1.BackgroundImage = global::Garravik.RmsConnectionManager.My.Resources.Resources.background1;
            resources.ApplyResources(QuarinorCorporativeBanner1, "QuarinorCorporativeBanner1");
            QuarinorCorporativeBanner1.BannerBackGroundImage = global::Garravik.RmsConnectionManager.My.Resources.Resources.background1;
            QuarinorCorporativeBanner1.BannerBetaText = "Beta";
            QuarinorCorporativeBanner1.BannerImage = global::Garravik.RmsConnectionManager.My.Resources.Resources.iconQUARINOR;
            QuarinorCorporativeBanner1.Name = "QuarinorCorporativeBanner1";
            QuarinorCorporativeBanner1.TabStop = false;
            // 
            // QualityDBGroupBox
            // 
            resources.ApplyResources(QualityDBGroupBox, "QualityDBGroupBox");
            QualityDBGroupBox.Controls.Add(btnSelectQualityDB);
            QualityDBGroupBox.Controls.Add(txtQualityConnecionDB);
            QualityDBGroupBox.Controls.Add(useSpecificQualityDB);
            QualityDBGroupBox.Name = "QualityDBGroupBox";
            QualityDBGroupBox.TabStop = false;
            // 
            // btnSelectQualityDB
            // 
            resources.ApplyResources(btnSelectQualityDB, "btnSelectQualityDB");
            btnSelectQualityDB.Image = global::Garravik.RmsConnectionManager.My.Resources.Resources.search_9_16;
            btnSelectQualityDB.Name = "btnSelectQualityDB";
            btnSelectQualityDB.UseVisualStyleBackColor = true;
            // 
            // txtQualityConnecionDB
            // 
            resources.ApplyResources(txtQualityConnecionDB, "txtQualityConnecionDB");
            txtQualityConnecionDB.Name = "txtQualityConnecionDB";
            txtQualityConnecionDB.ReadOnly = true;
            // 
            // useSpecificQualityDB
            // 
            resources.ApplyResources(useSpecificQualityDB, "useSpecificQualityDB");
            useSpecificQualityDB.Name = "useSpecificQualityDB";
            useSpecificQualityDB.UseVisualStyleBackColor = true;
            // 
            // IntegrityConnectionDialog
            // 
            AcceptButton = openSplitButton;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoValidate = AutoValidate.Disable;
            CancelButton = myCancelButton;
            Controls.Add(QualityDBGroupBox);
            Controls.Add(openSplitButton);
            Controls.Add(myCancelButton);
            Controls.Add(connectionNameGroupBox);
            Controls.Add(loadProjectsButton);
            Controls.Add(projectGroupBox);
            Controls.Add(QuarinorCorporativeBanner1);
            Controls.Add(databaseServerGroupBox);
            Controls.Add(credentialsGroup);
            MinimizeBox = false;
            Name = "IntegrityConnectionDialog";
            Controls.SetChildIndex(credentialsGroup, 0);
            Controls.SetChildIndex(databaseServerGroupBox, 0);
            Controls.SetChildIndex(QuarinorCorporativeBanner1, 0);
            Controls.SetChildIndex(projectGroupBox, 0);
            Controls.SetChildIndex(loadProjectsButton, 0);
            Controls.SetChildIndex(connectionNameGroupBox, 0);
            Controls.SetChildIndex(myCancelButton, 0);
            Controls.SetChildIndex(openSplitButton, 0);
            Controls.SetChildIndex(QualityDBGroupBox, 0);
            ((System.ComponentModel.ISupportInitialize)ErrorProvider1).EndInit();
            credentialsGroup.ResumeLayout(false);
            credentialsGroup.PerformLayout();
            databaseServerGroupBox.ResumeLayout(false);
            databaseServerGroupBox.PerformLayout();
            loadingPanel.ResumeLayout(false);
            loadingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)PictureBox1).EndInit();
            projectGroupBox.ResumeLayout(false);
            connectionNameGroupBox.ResumeLayout(false);
            connectionNameGroupBox.PerformLayout();
            QualityDBGroupBox.ResumeLayout(false);
            QualityDBGroupBox.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #region Data members
        private GroupBox _credentialsGroup;

        private GroupBox credentialsGroup
        {
            get
            {
                return _credentialsGroup;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _credentialsGroup = value;
            }
        }

        private TextBox _serverTextbox;

        private TextBox serverTextbox
        {
            get
            {
                return _serverTextbox;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var eventHandler = new EventHandler(serverTextbox_TextChanged);
                if (_serverTextbox is not null)
                {
                    _serverTextbox.TextChanged -= eventHandler;
                }

                _serverTextbox = value;
                if (_serverTextbox is not null)
                {
                    _serverTextbox.TextChanged += eventHandler;
                }
            }
        }

        private Label _validationServerTitle;

        private Label validationServerTitle
        {
            get
            {
                return _validationServerTitle;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _validationServerTitle = value;
            }
        }

        private TextBox _portTextbox;

        private TextBox portTextbox
        {
            get
            {
                return _portTextbox;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var eventHandler = new EventHandler(portTextbox_TextChanged);
                if (_portTextbox is not null)
                {
                    _portTextbox.TextChanged -= eventHandler;
                }

                _portTextbox = value;
                if (_portTextbox is not null)
                {
                    _portTextbox.TextChanged += eventHandler;
                }
            }
        }

        private Label _domainTitle;

        private Label domainTitle
        {
            get
            {
                return _domainTitle;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _domainTitle = value;
            }
        }

        private TextBox _passwordTextbox;

        private TextBox passwordTextbox
        {
            get
            {
                return _passwordTextbox;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var eventHandler = new EventHandler(passwordTextbox_TextChanged);
                if (_passwordTextbox is not null)
                {
                    _passwordTextbox.TextChanged -= eventHandler;
                }

                _passwordTextbox = value;
                if (_passwordTextbox is not null)
                {
                    _passwordTextbox.TextChanged += eventHandler;
                }
            }
        }

        private Label _passwordTitle;

        private Label passwordTitle
        {
            get
            {
                return _passwordTitle;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _passwordTitle = value;
            }
        }

        private TextBox _loginTextbox;

        private TextBox loginTextbox
        {
            get
            {
                return _loginTextbox;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var eventHandler = new EventHandler(loginTextbox_TextChanged);
                if (_loginTextbox is not null)
                {
                    _loginTextbox.TextChanged -= eventHandler;
                }

                _loginTextbox = value;
                if (_loginTextbox is not null)
                {
                    _loginTextbox.TextChanged += eventHandler;
                }
            }
        }

        private Label _loginTitle;

        private Label loginTitle
        {
            get
            {
                return _loginTitle;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _loginTitle = value;
            }
        }

        private GroupBox _databaseServerGroupBox;

        private GroupBox databaseServerGroupBox
        {
            get
            {
                return _databaseServerGroupBox;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _databaseServerGroupBox = value;
            }
        }

        private Button _myCancelButton;

        private Button myCancelButton
        {
            get
            {
                return _myCancelButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _myCancelButton = value;
            }
        }

        private ContextMenuStrip _availableServerOptions;

        private ContextMenuStrip availableServerOptions
        {
            get
            {
                return _availableServerOptions;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _availableServerOptions = value;
            }
        }

        private ToolStripMenuItem _deleteServerToolStripMenuItem;

        private ToolStripMenuItem deleteServerToolStripMenuItem
        {
            get
            {
                return _deleteServerToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _deleteServerToolStripMenuItem = value;
            }
        }

        private Panel _loadingPanel;

        private Panel loadingPanel
        {
            get
            {
                return _loadingPanel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _loadingPanel = value;
            }
        }

        private Label _loadingLabel;

        private Label loadingLabel
        {
            get
            {
                return _loadingLabel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _loadingLabel = value;
            }
        }

        private PictureBox _PictureBox1;

        private PictureBox PictureBox1
        {
            get
            {
                return _PictureBox1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _PictureBox1 = value;
            }
        }

        private TreeView _projectsTree;

        private TreeView projectsTree
        {
            get
            {
                return _projectsTree;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var eventHandler = new EventHandler(projectsTree_DoubleClick);
                var eventHandler1 = new TreeViewCancelEventHandler(projectsTree_BeforeExpand);
                var eventHandler2 = new TreeViewEventHandler(projectsTree_AfterSelect);
                if (_projectsTree is not null)
                {
                    _projectsTree.DoubleClick -= eventHandler;
                    _projectsTree.BeforeExpand -= eventHandler1;
                    _projectsTree.AfterSelect -= eventHandler2;
                }

                _projectsTree = value;
                if (_projectsTree is not null)
                {
                    _projectsTree.DoubleClick += eventHandler;
                    _projectsTree.BeforeExpand += eventHandler1;
                    _projectsTree.AfterSelect += eventHandler2;
                }
            }
        }

        private ContextMenuStrip _projectContextMenuStrip;

        private ContextMenuStrip projectContextMenuStrip
        {
            get
            {
                return _projectContextMenuStrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _projectContextMenuStrip = value;
            }
        }

        private ToolStripMenuItem _RefreshToolStripMenuItem;

        private ToolStripMenuItem RefreshToolStripMenuItem
        {
            get
            {
                return _RefreshToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var eventHandler = new EventHandler(RefreshToolStripMenuItem_Click);
                if (_RefreshToolStripMenuItem is not null)
                {
                    _RefreshToolStripMenuItem.Click -= eventHandler;
                }

                _RefreshToolStripMenuItem = value;
                if (_RefreshToolStripMenuItem is not null)
                {
                    _RefreshToolStripMenuItem.Click += eventHandler;
                }
            }
        }

        private Button _loadProjectsButton;

        private Button loadProjectsButton
        {
            get
            {
                return _loadProjectsButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var eventHandler = new EventHandler(loadProjectsButton_Click);
                if (_loadProjectsButton is not null)
                {
                    _loadProjectsButton.Click -= eventHandler;
                }

                _loadProjectsButton = value;
                if (_loadProjectsButton is not null)
                {
                    _loadProjectsButton.Click += eventHandler;
                }
            }
        }

        private QuarinorCorporativeBanner _QuarinorCorporativeBanner1;

        private QuarinorCorporativeBanner QuarinorCorporativeBanner1
        {
            get
            {
                return _QuarinorCorporativeBanner1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _QuarinorCorporativeBanner1 = value;
            }
        }

        private SplitButton _openSplitButton;

        private SplitButton openSplitButton
        {
            get
            {
                return _openSplitButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var eventHandler = new EventHandler(openSplitButton_Click);
                if (_openSplitButton is not null)
                {
                    _openSplitButton.Click -= eventHandler;
                }

                _openSplitButton = value;
                if (_openSplitButton is not null)
                {
                    _openSplitButton.Click += eventHandler;
                }
            }
        }

        private ContextMenuStrip _openContextMenuStrip;

        private ContextMenuStrip openContextMenuStrip
        {
            get
            {
                return _openContextMenuStrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _openContextMenuStrip = value;
            }
        }

        private ToolStripMenuItem _OpenToolStripMenuItem;

        private ToolStripMenuItem OpenToolStripMenuItem
        {
            get
            {
                return _OpenToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _OpenToolStripMenuItem = value;
            }
        }

        private ToolStripMenuItem _OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem;

        private ToolStripMenuItem OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem
        {
            get
            {
                return _OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem = value;
            }
        }

        private GroupBox _projectGroupBox;

        private GroupBox projectGroupBox
        {
            get
            {
                return _projectGroupBox;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _projectGroupBox = value;
            }
        }

        private GroupBox _connectionNameGroupBox;

        private GroupBox connectionNameGroupBox
        {
            get
            {
                return _connectionNameGroupBox;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _connectionNameGroupBox = value;
            }
        }

        private TextBox _connectionDescriptionTextBox;

        private TextBox connectionDescriptionTextBox
        {
            get
            {
                return _connectionDescriptionTextBox;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _connectionDescriptionTextBox = value;
            }
        }

        private Label _connectionDescriptionLabel;

        private Label connectionDescriptionLabel
        {
            get
            {
                return _connectionDescriptionLabel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _connectionDescriptionLabel = value;
            }
        }

        private TextBox _connectionNameTextBox;

        private TextBox connectionNameTextBox
        {
            get
            {
                return _connectionNameTextBox;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var eventHandler = new CancelEventHandler(connectionNameTextBox_Validating);
                if (_connectionNameTextBox is not null)
                {
                    _connectionNameTextBox.Validating -= eventHandler;
                }

                _connectionNameTextBox = value;
                if (_connectionNameTextBox is not null)
                {
                    _connectionNameTextBox.Validating += eventHandler;
                }
            }
        }

        private Label _connectionNameLabel;

        private Label connectionNameLabel
        {
            get
            {
                return _connectionNameLabel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _connectionNameLabel = value;
            }
        }

        private ImageList _projectsImageList;

        private ImageList projectsImageList
        {
            get
            {
                return _projectsImageList;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _projectsImageList = value;
            }
        }

        private GroupBox _QualityDBGroupBox;

        internal virtual GroupBox QualityDBGroupBox
        {
            get
            {
                return _QualityDBGroupBox;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _QualityDBGroupBox = value;
            }
        }

        private SplitButton _btnSelectQualityDB;

        private SplitButton btnSelectQualityDB
        {
            get
            {
                return _btnSelectQualityDB;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var eventHandler = new EventHandler(btnSelectQualityDB_Click);
                if (_btnSelectQualityDB is not null)
                {
                    _btnSelectQualityDB.Click -= eventHandler;
                }

                _btnSelectQualityDB = value;
                if (_btnSelectQualityDB is not null)
                {
                    _btnSelectQualityDB.Click += eventHandler;
                }
            }
        }

        private TextBox _txtQualityConnecionDB;

        private TextBox txtQualityConnecionDB
        {
            get
            {
                return _txtQualityConnecionDB;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtQualityConnecionDB = value;
            }
        }

        private CheckBox _useSpecificQualityDB;

        internal virtual CheckBox useSpecificQualityDB
        {
            get
            {
                return _useSpecificQualityDB;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var eventHandler = new EventHandler(useSpecificQualityDB_CheckedChanged);
                if (_useSpecificQualityDB is not null)
                {
                    _useSpecificQualityDB.CheckedChanged -= eventHandler;
                }

                _useSpecificQualityDB = value;
                if (_useSpecificQualityDB is not null)
                {
                    _useSpecificQualityDB.CheckedChanged += eventHandler;
                }
            }
        }

        private TextBox _prefixTextBox;

        private TextBox prefixTextBox
        {
            get
            {
                return _prefixTextBox;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _prefixTextBox = value;
            }
        }

        private Label _Label1;

        private Label Label1
        {
            get
            {
                return _Label1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }

        #endregion
    }
}
