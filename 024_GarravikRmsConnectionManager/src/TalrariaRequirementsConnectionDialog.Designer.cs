namespace Garravik.RmsConnectionManager
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class TalrariaRequirementsConnectionDialog
    {
        private global::System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.CheckBox _showAllRepositoriesCheckbox;
        private global::System.Windows.Forms.ComboBox _userGroupDropDown;
        private global::System.Windows.Forms.ComboBox _projectDropDown;
        private global::System.Windows.Forms.Button _connectButton;
        private global::System.Windows.Forms.Button _cancelButton;
        private global::System.Windows.Forms.TextBox _validationServerTextbox;
        private global::System.Windows.Forms.TextBox _domainTextbox;
        private global::System.Windows.Forms.ComboBox _validationSystemDropDown;
        private global::System.Windows.Forms.TextBox _passwordTextbox;
        private global::System.Windows.Forms.TextBox _loginTextbox;
        private global::System.Windows.Forms.DataGridView _repositoryList;
        private QuarinorCorporativeBanner _QuarinorCorporativeBanner1;
        private global::System.Windows.Forms.TextBox _connectionNameTextBox;
        private global::wyDay.Controls.SplitButton _btnSelectQualityDB;
        private global::System.Windows.Forms.CheckBox _useSpecificQualityDB;

        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        internal virtual global::System.Windows.Forms.DataGridViewTextBoxColumn repositoryIdColumn { get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set; }

        internal virtual global::System.Windows.Forms.DataGridViewTextBoxColumn repositoryColumn { get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set; }

        private global::System.Windows.Forms.GroupBox repositoriesGroup { get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set; }

        private global::System.Windows.Forms.CheckBox showAllRepositoriesCheckbox
        {
            get
            {
                return _showAllRepositoriesCheckbox;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler eventHandler = showAllRepositoriesCheckbox_CheckedChanged;
                if (_showAllRepositoriesCheckbox != null)
                {
                    _showAllRepositoriesCheckbox.CheckedChanged -= eventHandler;
                }
                _showAllRepositoriesCheckbox = value;
                if (_showAllRepositoriesCheckbox != null)
                {
                    _showAllRepositoriesCheckbox.CheckedChanged += eventHandler;
                }
            }
        }

        private global::System.Windows.Forms.Label userGroupTitle { get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set; }

        private global::System.Windows.Forms.ComboBox userGroupDropDown
        {
            get
            {
                return _userGroupDropDown;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler eventHandler = userGroupDropDown_EnabledChanged;
                if (_userGroupDropDown != null)
                {
                    _userGroupDropDown.EnabledChanged -= eventHandler;
                }
                _userGroupDropDown = value;
                if (_userGroupDropDown != null)
                {
                    _userGroupDropDown.EnabledChanged += eventHandler;
                }
            }
        }

        private global::System.Windows.Forms.Label projectsTitle { get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set; }

        private global::System.Windows.Forms.ComboBox projectDropDown
        {
            get
            {
                return _projectDropDown;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler eventHandler = projectDropDown_SelectedIndexChanged;
                if (_projectDropDown != null)
                {
                    _projectDropDown.SelectedIndexChanged -= eventHandler;
                }
                _projectDropDown = value;
                if (_projectDropDown != null)
                {
                    _projectDropDown.SelectedIndexChanged += eventHandler;
                }
            }
        }

        private global::System.Windows.Forms.Button connectButton
        {
            get
            {
                return _connectButton;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler eventHandler = connectButton_Click;
                if (_connectButton != null)
                {
                    _connectButton.Click -= eventHandler;
                }
                _connectButton = value;
                if (_connectButton != null)
                {
                    _connectButton.Click += eventHandler;
                }
            }
        }

        private global::System.Windows.Forms.Button cancelButton
        {
            get
            {
                return _cancelButton;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler eventHandler = cancelButton_Click;
                if (_cancelButton != null)
                {
                    _cancelButton.Click -= eventHandler;
                }
                _cancelButton = value;
                if (_cancelButton != null)
                {
                    _cancelButton.Click += eventHandler;
                }
            }
        }

        private global::System.Windows.Forms.GroupBox talrariaRequirementsCredentialsGroupBox { get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set; }

        private global::System.Windows.Forms.TextBox validationServerTextbox
        {
            get
            {
                return _validationServerTextbox;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler eventHandler = validationServerTextbox_Leave;
                if (_validationServerTextbox != null)
                {
                    _validationServerTextbox.Leave -= eventHandler;
                }
                _validationServerTextbox = value;
                if (_validationServerTextbox != null)
                {
                    _validationServerTextbox.Leave += eventHandler;
                }
            }
        }

        private global::System.Windows.Forms.Label validationServerTitle { get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set; }

        private global::System.Windows.Forms.TextBox domainTextbox
        {
            get
            {
                return _domainTextbox;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler eventHandler = domainTextbox_Leave;
                if (_domainTextbox != null)
                {
                    _domainTextbox.Leave -= eventHandler;
                }
                _domainTextbox = value;
                if (_domainTextbox != null)
                {
                    _domainTextbox.Leave += eventHandler;
                }
            }
        }

        private global::System.Windows.Forms.Label domainTitle { get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set; }

        private global::System.Windows.Forms.ComboBox validationSystemDropDown
        {
            get
            {
                return _validationSystemDropDown;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler eventHandler = validationSystemDropDown_SelectedIndexChanged;
                if (_validationSystemDropDown != null)
                {
                    _validationSystemDropDown.SelectedIndexChanged -= eventHandler;
                }
                _validationSystemDropDown = value;
                if (_validationSystemDropDown != null)
                {
                    _validationSystemDropDown.SelectedIndexChanged += eventHandler;
                }
            }
        }

        private global::System.Windows.Forms.Label validationSystemTitle { get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set; }

        private global::System.Windows.Forms.TextBox passwordTextbox
        {
            get
            {
                return _passwordTextbox;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler eventHandler = passwordTextbox_Leave;
                if (_passwordTextbox != null)
                {
                    _passwordTextbox.Leave -= eventHandler;
                }
                _passwordTextbox = value;
                if (_passwordTextbox != null)
                {
                    _passwordTextbox.Leave += eventHandler;
                }
            }
        }

        private global::System.Windows.Forms.Label passwordTitle { get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set; }

        private global::System.Windows.Forms.TextBox loginTextbox
        {
            get
            {
                return _loginTextbox;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler eventHandler = loginTextbox_Leave;
                if (_loginTextbox != null)
                {
                    _loginTextbox.Leave -= eventHandler;
                }
                _loginTextbox = value;
                if (_loginTextbox != null)
                {
                    _loginTextbox.Leave += eventHandler;
                }
            }
        }

        private global::System.Windows.Forms.Label loginTitle { get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set; }

        private global::System.Windows.Forms.DataGridView repositoryList
        {
            get
            {
                return _repositoryList;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler eventHandler = repositoryList_SelectionChanged;
                if (_repositoryList != null)
                {
                    _repositoryList.SelectionChanged -= eventHandler;
                }
                _repositoryList = value;
                if (_repositoryList != null)
                {
                    _repositoryList.SelectionChanged += eventHandler;
                }
            }
        }

        internal virtual QuarinorCorporativeBanner QuarinorCorporativeBanner1
        {
            get
            {
                return _QuarinorCorporativeBanner1;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _QuarinorCorporativeBanner1 = value;
            }
        }
        
        private global::System.Windows.Forms.GroupBox connectionNameGroupBox { get; 
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set; }

        private global::System.Windows.Forms.TextBox connectionDescriptionTextBox { get; 
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set; }

        private global::System.Windows.Forms.Label connectionDescriptionLabel { get; 
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set; }

        private global::System.Windows.Forms.TextBox connectionNameTextBox
        {
            get
            {
                return _connectionNameTextBox;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.ComponentModel.CancelEventHandler eventHandler = connectionNameTextBox_Validating;
                if (_connectionNameTextBox != null)
                {
                    _connectionNameTextBox.Validating -= eventHandler;
                }
                _connectionNameTextBox = value;
                if (_connectionNameTextBox != null)
                {
                    _connectionNameTextBox.Validating += eventHandler;
                }
            }
        }

        private global::System.Windows.Forms.Label connectionNameLabel { get; 
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set; }

        internal virtual global::System.Windows.Forms.GroupBox QualityDBGroupBox { get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set; }

        private global::wyDay.Controls.SplitButton btnSelectQualityDB
        {
            get
            {
                return _btnSelectQualityDB;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler eventHandler = btnSelectQualityDB_Click;
                if (_btnSelectQualityDB != null)
                {
                    _btnSelectQualityDB.Click -= eventHandler;
                }
                _btnSelectQualityDB = value;
                if (_btnSelectQualityDB != null)
                {
                    _btnSelectQualityDB.Click += eventHandler;
                }
            }
        }

        private global::System.Windows.Forms.TextBox txtQualityConnecionDB { get; 
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set; }

        internal virtual global::System.Windows.Forms.CheckBox useSpecificQualityDB
        {
            get
            {
                return _useSpecificQualityDB;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler eventHandler = useSpecificQualityDB_CheckedChanged;
                if (_useSpecificQualityDB != null)
                {
                    _useSpecificQualityDB.CheckedChanged -= eventHandler;
                }
                _useSpecificQualityDB = value;
                if (_useSpecificQualityDB != null)
                {
                    _useSpecificQualityDB.CheckedChanged += eventHandler;
                }
            }
        }

        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TalrariaRequirementsConnectionDialog));
            this.repositoriesGroup = new System.Windows.Forms.GroupBox();
            this.repositoryList = new System.Windows.Forms.DataGridView();
            this.repositoryIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.repositoryColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.showAllRepositoriesCheckbox = new System.Windows.Forms.CheckBox();
            this.userGroupTitle = new System.Windows.Forms.Label();
            this.userGroupDropDown = new System.Windows.Forms.ComboBox();
            this.projectsTitle = new System.Windows.Forms.Label();
            this.projectDropDown = new System.Windows.Forms.ComboBox();
            this.QualityDBGroupBox = new System.Windows.Forms.GroupBox();
            this.btnSelectQualityDB = new wyDay.Controls.SplitButton();
            this.txtQualityConnecionDB = new System.Windows.Forms.TextBox();
            this.useSpecificQualityDB = new System.Windows.Forms.CheckBox();
            this.connectButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.talrariaRequirementsCredentialsGroupBox = new System.Windows.Forms.GroupBox();
            this.validationServerTextbox = new System.Windows.Forms.TextBox();
            this.validationServerTitle = new System.Windows.Forms.Label();
            this.domainTitle = new System.Windows.Forms.Label();
            this.validationSystemDropDown = new System.Windows.Forms.ComboBox();
            this.validationSystemTitle = new System.Windows.Forms.Label();
            this.passwordTextbox = new System.Windows.Forms.TextBox();
            this.passwordTitle = new System.Windows.Forms.Label();
            this.loginTextbox = new System.Windows.Forms.TextBox();
            this.loginTitle = new System.Windows.Forms.Label();
            this.domainTextbox = new System.Windows.Forms.TextBox();
            this.QuarinorCorporativeBanner1 = new QuarinorCorporativeBanner();
            this.connectionNameGroupBox = new System.Windows.Forms.GroupBox();
            this.connectionDescriptionTextBox = new System.Windows.Forms.TextBox();
            this.connectionDescriptionLabel = new System.Windows.Forms.Label();
            this.connectionNameTextBox = new System.Windows.Forms.TextBox();
            this.connectionNameLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.repositoriesGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryList)).BeginInit();
            this.QualityDBGroupBox.SuspendLayout();
            this.talrariaRequirementsCredentialsGroupBox.SuspendLayout();
            this.connectionNameGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ErrorProvider1
            // 
            resources.ApplyResources(this.ErrorProvider1, "ErrorProvider1");
            // 
            // repositoriesGroup
            // 
            resources.ApplyResources(this.repositoriesGroup, "repositoriesGroup");
            this.repositoriesGroup.Controls.Add(this.repositoryList);
            this.repositoriesGroup.Controls.Add(this.showAllRepositoriesCheckbox);
            this.repositoriesGroup.Controls.Add(this.userGroupTitle);
            this.repositoriesGroup.Controls.Add(this.userGroupDropDown);
            this.repositoriesGroup.Controls.Add(this.projectsTitle);
            this.repositoriesGroup.Controls.Add(this.projectDropDown);
            this.ErrorProvider1.SetError(this.repositoriesGroup, resources.GetString("repositoriesGroup.Error"));
            this.ErrorProvider1.SetIconAlignment(this.repositoriesGroup, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("repositoriesGroup.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.repositoriesGroup, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("repositoriesGroup.IconPadding")));
            this.repositoriesGroup.Name = "repositoriesGroup";
            this.repositoriesGroup.TabStop = false;
            // 
            // repositoryList
            // 
            resources.ApplyResources(this.repositoryList, "repositoryList");
            this.repositoryList.AllowUserToAddRows = false;
            this.repositoryList.AllowUserToDeleteRows = false;
            this.repositoryList.AllowUserToResizeColumns = false;
            this.repositoryList.AllowUserToResizeRows = false;
            this.repositoryList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.repositoryList.BackgroundColor = System.Drawing.Color.White;
            this.repositoryList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.repositoryList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.repositoryList.ColumnHeadersVisible = false;
            this.repositoryList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.repositoryIdColumn, this.repositoryColumn });
            this.repositoryList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.ErrorProvider1.SetError(this.repositoryList, resources.GetString("repositoryList.Error"));
            this.repositoryList.GridColor = System.Drawing.Color.White;
            this.ErrorProvider1.SetIconAlignment(this.repositoryList, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("repositoryList.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.repositoryList, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("repositoryList.IconPadding")));
            this.repositoryList.MultiSelect = false;
            this.repositoryList.Name = "repositoryList";
            this.repositoryList.ReadOnly = true;
            this.repositoryList.RowHeadersVisible = false;
            this.repositoryList.RowTemplate.Height = 18;
            this.repositoryList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // repositoryIdColumn
            // 
            resources.ApplyResources(this.repositoryIdColumn, "repositoryIdColumn");
            this.repositoryIdColumn.Name = "repositoryIdColumn";
            this.repositoryIdColumn.ReadOnly = true;
            // 
            // repositoryColumn
            // 
            resources.ApplyResources(this.repositoryColumn, "repositoryColumn");
            this.repositoryColumn.Name = "repositoryColumn";
            this.repositoryColumn.ReadOnly = true;
            // 
            // showAllRepositoriesCheckbox
            // 
            resources.ApplyResources(this.showAllRepositoriesCheckbox, "showAllRepositoriesCheckbox");
            this.ErrorProvider1.SetError(this.showAllRepositoriesCheckbox, resources.GetString("showAllRepositoriesCheckbox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.showAllRepositoriesCheckbox, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("showAllRepositoriesCheckbox.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.showAllRepositoriesCheckbox, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("showAllRepositoriesCheckbox.IconPadding")));
            this.showAllRepositoriesCheckbox.Name = "showAllRepositoriesCheckbox";
            this.showAllRepositoriesCheckbox.UseVisualStyleBackColor = true;
            // 
            // userGroupTitle
            // 
            resources.ApplyResources(this.userGroupTitle, "userGroupTitle");
            this.ErrorProvider1.SetError(this.userGroupTitle, resources.GetString("userGroupTitle.Error"));
            this.ErrorProvider1.SetIconAlignment(this.userGroupTitle, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("userGroupTitle.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.userGroupTitle, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("userGroupTitle.IconPadding")));
            this.userGroupTitle.Name = "userGroupTitle";
            // 
            // userGroupDropDown
            // 
            resources.ApplyResources(this.userGroupDropDown, "userGroupDropDown");
            this.userGroupDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ErrorProvider1.SetError(this.userGroupDropDown, resources.GetString("userGroupDropDown.Error"));
            this.userGroupDropDown.FormattingEnabled = true;
            this.ErrorProvider1.SetIconAlignment(this.userGroupDropDown, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("userGroupDropDown.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.userGroupDropDown, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("userGroupDropDown.IconPadding")));
            this.userGroupDropDown.Name = "userGroupDropDown";
            // 
            // projectsTitle
            // 
            resources.ApplyResources(this.projectsTitle, "projectsTitle");
            this.ErrorProvider1.SetError(this.projectsTitle, resources.GetString("projectsTitle.Error"));
            this.ErrorProvider1.SetIconAlignment(this.projectsTitle, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("projectsTitle.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.projectsTitle, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("projectsTitle.IconPadding")));
            this.projectsTitle.Name = "projectsTitle";
            // 
            // projectDropDown
            // 
            resources.ApplyResources(this.projectDropDown, "projectDropDown");
            this.projectDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ErrorProvider1.SetError(this.projectDropDown, resources.GetString("projectDropDown.Error"));
            this.projectDropDown.FormattingEnabled = true;
            this.ErrorProvider1.SetIconAlignment(this.projectDropDown, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("projectDropDown.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.projectDropDown, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("projectDropDown.IconPadding")));
            this.projectDropDown.Name = "projectDropDown";
            // 
            // QualityDBGroupBox
            // 
            resources.ApplyResources(this.QualityDBGroupBox, "QualityDBGroupBox");
            this.QualityDBGroupBox.Controls.Add(this.btnSelectQualityDB);
            this.QualityDBGroupBox.Controls.Add(this.txtQualityConnecionDB);
            this.QualityDBGroupBox.Controls.Add(this.useSpecificQualityDB);
            this.ErrorProvider1.SetError(this.QualityDBGroupBox, resources.GetString("QualityDBGroupBox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.QualityDBGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("QualityDBGroupBox.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.QualityDBGroupBox, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("QualityDBGroupBox.IconPadding")));
            this.QualityDBGroupBox.Name = "QualityDBGroupBox";
            this.QualityDBGroupBox.TabStop = false;
            // 
            // btnSelectQualityDB
            // 
            resources.ApplyResources(this.btnSelectQualityDB, "btnSelectQualityDB");
            this.ErrorProvider1.SetError(this.btnSelectQualityDB, resources.GetString("btnSelectQualityDB.Error"));
            this.ErrorProvider1.SetIconAlignment(this.btnSelectQualityDB, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("btnSelectQualityDB.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.btnSelectQualityDB, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("btnSelectQualityDB.IconPadding")));
            this.btnSelectQualityDB.Image = global::Garravik.RmsConnectionManager.My.Resources.Resources.search_9_16;
            this.btnSelectQualityDB.Name = "btnSelectQualityDB";
            this.btnSelectQualityDB.UseVisualStyleBackColor = true;
            // 
            // txtQualityConnecionDB
            // 
            resources.ApplyResources(this.txtQualityConnecionDB, "txtQualityConnecionDB");
            this.ErrorProvider1.SetError(this.txtQualityConnecionDB, resources.GetString("txtQualityConnecionDB.Error"));
            this.ErrorProvider1.SetIconAlignment(this.txtQualityConnecionDB, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("txtQualityConnecionDB.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.txtQualityConnecionDB, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("txtQualityConnecionDB.IconPadding")));
            this.txtQualityConnecionDB.Name = "txtQualityConnecionDB";
            this.txtQualityConnecionDB.ReadOnly = true;
            // 
            // useSpecificQualityDB
            // 
            resources.ApplyResources(this.useSpecificQualityDB, "useSpecificQualityDB");
            this.ErrorProvider1.SetError(this.useSpecificQualityDB, resources.GetString("useSpecificQualityDB.Error"));
            this.ErrorProvider1.SetIconAlignment(this.useSpecificQualityDB, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("useSpecificQualityDB.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.useSpecificQualityDB, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("useSpecificQualityDB.IconPadding")));
            this.useSpecificQualityDB.Name = "useSpecificQualityDB";
            this.useSpecificQualityDB.UseVisualStyleBackColor = true;
            // 
            // connectButton
            // 
            resources.ApplyResources(this.connectButton, "connectButton");
            this.ErrorProvider1.SetError(this.connectButton, resources.GetString("connectButton.Error"));
            this.ErrorProvider1.SetIconAlignment(this.connectButton, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("connectButton.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.connectButton, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("connectButton.IconPadding")));
            this.connectButton.Name = "connectButton";
            this.connectButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ErrorProvider1.SetError(this.cancelButton, resources.GetString("cancelButton.Error"));
            this.ErrorProvider1.SetIconAlignment(this.cancelButton, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("cancelButton.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.cancelButton, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("cancelButton.IconPadding")));
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // talrariaRequirementsCredentialsGroupBox
            // 
            resources.ApplyResources(this.talrariaRequirementsCredentialsGroupBox, "talrariaRequirementsCredentialsGroupBox");
            this.talrariaRequirementsCredentialsGroupBox.Controls.Add(this.validationServerTextbox);
            this.talrariaRequirementsCredentialsGroupBox.Controls.Add(this.validationServerTitle);
            this.talrariaRequirementsCredentialsGroupBox.Controls.Add(this.domainTitle);
            this.talrariaRequirementsCredentialsGroupBox.Controls.Add(this.validationSystemDropDown);
            this.talrariaRequirementsCredentialsGroupBox.Controls.Add(this.validationSystemTitle);
            this.talrariaRequirementsCredentialsGroupBox.Controls.Add(this.passwordTextbox);
            this.talrariaRequirementsCredentialsGroupBox.Controls.Add(this.passwordTitle);
            this.talrariaRequirementsCredentialsGroupBox.Controls.Add(this.loginTextbox);
            this.talrariaRequirementsCredentialsGroupBox.Controls.Add(this.loginTitle);
            this.talrariaRequirementsCredentialsGroupBox.Controls.Add(this.domainTextbox);
            this.ErrorProvider1.SetError(this.talrariaRequirementsCredentialsGroupBox, resources.GetString("talrariaRequirementsCredentialsGroupBox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.talrariaRequirementsCredentialsGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("talrariaRequirementsCredentialsGroupBox.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.talrariaRequirementsCredentialsGroupBox, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("talrariaRequirementsCredentialsGroupBox.IconPadding")));
            this.talrariaRequirementsCredentialsGroupBox.Name = "talrariaRequirementsCredentialsGroupBox";
            this.talrariaRequirementsCredentialsGroupBox.TabStop = false;
            // 
            // validationServerTextbox
            // 
            resources.ApplyResources(this.validationServerTextbox, "validationServerTextbox");
            this.ErrorProvider1.SetError(this.validationServerTextbox, resources.GetString("validationServerTextbox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.validationServerTextbox, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("validationServerTextbox.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.validationServerTextbox, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("validationServerTextbox.IconPadding")));
            this.validationServerTextbox.Name = "validationServerTextbox";
            // 
            // validationServerTitle
            // 
            resources.ApplyResources(this.validationServerTitle, "validationServerTitle");
            this.ErrorProvider1.SetError(this.validationServerTitle, resources.GetString("validationServerTitle.Error"));
            this.ErrorProvider1.SetIconAlignment(this.validationServerTitle, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("validationServerTitle.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.validationServerTitle, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("validationServerTitle.IconPadding")));
            this.validationServerTitle.Name = "validationServerTitle";
            // 
            // domainTitle
            // 
            resources.ApplyResources(this.domainTitle, "domainTitle");
            this.ErrorProvider1.SetError(this.domainTitle, resources.GetString("domainTitle.Error"));
            this.ErrorProvider1.SetIconAlignment(this.domainTitle, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("domainTitle.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.domainTitle, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("domainTitle.IconPadding")));
            this.domainTitle.Name = "domainTitle";
            // 
            // validationSystemDropDown
            // 
            resources.ApplyResources(this.validationSystemDropDown, "validationSystemDropDown");
            this.validationSystemDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ErrorProvider1.SetError(this.validationSystemDropDown, resources.GetString("validationSystemDropDown.Error"));
            this.validationSystemDropDown.FormattingEnabled = true;
            this.ErrorProvider1.SetIconAlignment(this.validationSystemDropDown, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("validationSystemDropDown.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.validationSystemDropDown, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("validationSystemDropDown.IconPadding")));
            this.validationSystemDropDown.Name = "validationSystemDropDown";
            // 
            // validationSystemTitle
            // 
            resources.ApplyResources(this.validationSystemTitle, "validationSystemTitle");
            this.ErrorProvider1.SetError(this.validationSystemTitle, resources.GetString("validationSystemTitle.Error"));
            this.ErrorProvider1.SetIconAlignment(this.validationSystemTitle, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("validationSystemTitle.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.validationSystemTitle, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("validationSystemTitle.IconPadding")));
            this.validationSystemTitle.Name = "validationSystemTitle";
            // 
            // passwordTextbox
            // 
            resources.ApplyResources(this.passwordTextbox, "passwordTextbox");
            this.ErrorProvider1.SetError(this.passwordTextbox, resources.GetString("passwordTextbox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.passwordTextbox, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("passwordTextbox.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.passwordTextbox, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("passwordTextbox.IconPadding")));
            this.passwordTextbox.Name = "passwordTextbox";
            this.passwordTextbox.UseSystemPasswordChar = true;
            // 
            // passwordTitle
            // 
            resources.ApplyResources(this.passwordTitle, "passwordTitle");
            this.ErrorProvider1.SetError(this.passwordTitle, resources.GetString("passwordTitle.Error"));
            this.ErrorProvider1.SetIconAlignment(this.passwordTitle, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("passwordTitle.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.passwordTitle, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("passwordTitle.IconPadding")));
            this.passwordTitle.Name = "passwordTitle";
            // 
            // loginTextbox
            // 
            resources.ApplyResources(this.loginTextbox, "loginTextbox");
            this.ErrorProvider1.SetError(this.loginTextbox, resources.GetString("loginTextbox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.loginTextbox, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("loginTextbox.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.loginTextbox, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("loginTextbox.IconPadding")));
            this.loginTextbox.Name = "loginTextbox";
            // 
            // loginTitle
            // 
            resources.ApplyResources(this.loginTitle, "loginTitle");
            this.ErrorProvider1.SetError(this.loginTitle, resources.GetString("loginTitle.Error"));
            this.ErrorProvider1.SetIconAlignment(this.loginTitle, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("loginTitle.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.loginTitle, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("loginTitle.IconPadding")));
            this.loginTitle.Name = "loginTitle";
            // 
            // domainTextbox
            // 
            resources.ApplyResources(this.domainTextbox, "domainTextbox");
            this.ErrorProvider1.SetError(this.domainTextbox, resources.GetString("domainTextbox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.domainTextbox, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("domainTextbox.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.domainTextbox, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("domainTextbox.IconPadding")));
            this.domainTextbox.Name = "domainTextbox";
            // 
            // QuarinorCorporativeBanner1
            // 
            resources.ApplyResources(this.QuarinorCorporativeBanner1, "QuarinorCorporativeBanner1");
            this.QuarinorCorporativeBanner1.BackColor = System.Drawing.Color.White;
            this.QuarinorCorporativeBanner1.BackgroundImage = global::Garravik.RmsConnectionManager.My.Resources.Resources.background1;
            this.QuarinorCorporativeBanner1.BannerBackGroundImage = global::Garravik.RmsConnectionManager.My.Resources.Resources.background1;
            this.QuarinorCorporativeBanner1.BannerBetaText = "";
            this.QuarinorCorporativeBanner1.BannerImage = global::Garravik.RmsConnectionManager.My.Resources.Resources.iconQUARINOR;
            this.ErrorProvider1.SetError(this.QuarinorCorporativeBanner1, resources.GetString("QuarinorCorporativeBanner1.Error"));
            this.ErrorProvider1.SetIconAlignment(this.QuarinorCorporativeBanner1, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("QuarinorCorporativeBanner1.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.QuarinorCorporativeBanner1, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("QuarinorCorporativeBanner1.IconPadding")));
            this.QuarinorCorporativeBanner1.Name = "QuarinorCorporativeBanner1";
            // 
            // connectionNameGroupBox
            // 
            resources.ApplyResources(this.connectionNameGroupBox, "connectionNameGroupBox");
            this.connectionNameGroupBox.Controls.Add(this.connectionDescriptionTextBox);
            this.connectionNameGroupBox.Controls.Add(this.connectionDescriptionLabel);
            this.connectionNameGroupBox.Controls.Add(this.connectionNameTextBox);
            this.connectionNameGroupBox.Controls.Add(this.connectionNameLabel);
            this.ErrorProvider1.SetError(this.connectionNameGroupBox, resources.GetString("connectionNameGroupBox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.connectionNameGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("connectionNameGroupBox.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.connectionNameGroupBox, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("connectionNameGroupBox.IconPadding")));
            this.connectionNameGroupBox.Name = "connectionNameGroupBox";
            this.connectionNameGroupBox.TabStop = false;
            // 
            // connectionDescriptionTextBox
            // 
            resources.ApplyResources(this.connectionDescriptionTextBox, "connectionDescriptionTextBox");
            this.ErrorProvider1.SetError(this.connectionDescriptionTextBox, resources.GetString("connectionDescriptionTextBox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.connectionDescriptionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("connectionDescriptionTextBox.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.connectionDescriptionTextBox, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("connectionDescriptionTextBox.IconPadding")));
            this.connectionDescriptionTextBox.Name = "connectionDescriptionTextBox";
            // 
            // connectionDescriptionLabel
            // 
            resources.ApplyResources(this.connectionDescriptionLabel, "connectionDescriptionLabel");
            this.ErrorProvider1.SetError(this.connectionDescriptionLabel, resources.GetString("connectionDescriptionLabel.Error"));
            this.ErrorProvider1.SetIconAlignment(this.connectionDescriptionLabel, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("connectionDescriptionLabel.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.connectionDescriptionLabel, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("connectionDescriptionLabel.IconPadding")));
            this.connectionDescriptionLabel.Name = "connectionDescriptionLabel";
            // 
            // connectionNameTextBox
            // 
            resources.ApplyResources(this.connectionNameTextBox, "connectionNameTextBox");
            this.ErrorProvider1.SetError(this.connectionNameTextBox, resources.GetString("connectionNameTextBox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.connectionNameTextBox, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("connectionNameTextBox.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.connectionNameTextBox, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("connectionNameTextBox.IconPadding")));
            this.connectionNameTextBox.Name = "connectionNameTextBox";
            // 
            // connectionNameLabel
            // 
            resources.ApplyResources(this.connectionNameLabel, "connectionNameLabel");
            this.ErrorProvider1.SetError(this.connectionNameLabel, resources.GetString("connectionNameLabel.Error"));
            this.ErrorProvider1.SetIconAlignment(this.connectionNameLabel, ((System.Windows.Forms.ErrorIconAlignment)(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("connectionNameLabel.IconAlignment")))));
            this.ErrorProvider1.SetIconPadding(this.connectionNameLabel, global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(resources.GetObject("connectionNameLabel.IconPadding")));
            this.connectionNameLabel.Name = "connectionNameLabel";
            // 
            // TalrariaRequirementsConnectionDialog
            // 
            this.AcceptButton = this.connectButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.Controls.Add(this.QualityDBGroupBox);
            this.Controls.Add(this.connectButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.connectionNameGroupBox);
            this.Controls.Add(this.talrariaRequirementsCredentialsGroupBox);
            this.Controls.Add(this.QuarinorCorporativeBanner1);
            this.Controls.Add(this.repositoriesGroup);
            this.MaximizeBox = false;
            this.Name = "TalrariaRequirementsConnectionDialog";
            this.Controls.SetChildIndex(this.repositoriesGroup, 0);
            this.Controls.SetChildIndex(this.QuarinorCorporativeBanner1, 0);
            this.Controls.SetChildIndex(this.talrariaRequirementsCredentialsGroupBox, 0);
            this.Controls.SetChildIndex(this.connectionNameGroupBox, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.connectButton, 0);
            this.Controls.SetChildIndex(this.QualityDBGroupBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.repositoriesGroup.ResumeLayout(false);
            this.repositoriesGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryList)).EndInit();
            this.QualityDBGroupBox.ResumeLayout(false);
            this.QualityDBGroupBox.PerformLayout();
            this.talrariaRequirementsCredentialsGroupBox.ResumeLayout(false);
            this.talrariaRequirementsCredentialsGroupBox.PerformLayout();
            this.connectionNameGroupBox.ResumeLayout(false);
            this.connectionNameGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
