using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace Garravik.RmsConnectionManager;

[DesignerGenerated]
public class AdditionalValidationSystems : Form
{
    // Fields
    private System.ComponentModel.IContainer components;
    private Button _connectButton;
    private Button _quitButton;
    private GroupBox _validationSystemGroupBox;
    private Label _serverLabel;
    private Label _domainLabel;
    private TextBox _serverTextBox;
    private TextBox _domainTextBox;
    private Label _validationSystemLabel;
    private ComboBox _validationModeComboBox;

    public AdditionalValidationSystems()
    {
        this.InitializeComponent();
    }

    // Methods

    [DebuggerNonUserCode]
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    [DebuggerStepThrough]
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(global::Garravik.RmsConnectionManager.AdditionalValidationSystems));
        this.validationSystemGroupBox = new System.Windows.Forms.GroupBox();
        this.serverLabel = new System.Windows.Forms.Label();
        this.domainLabel = new System.Windows.Forms.Label();
        this.serverTextBox = new System.Windows.Forms.TextBox();
        this.domainTextBox = new System.Windows.Forms.TextBox();
        this.validationSystemLabel = new System.Windows.Forms.Label();
        this.validationModeComboBox = new System.Windows.Forms.ComboBox();
        this.connectButton = new System.Windows.Forms.Button();
        this.quitButton = new System.Windows.Forms.Button();
        this.validationSystemGroupBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // validationSystemGroupBox
        // 
        resources.ApplyResources(this.validationSystemGroupBox, "validationSystemGroupBox");
        this.validationSystemGroupBox.Controls.Add(this.serverLabel);
        this.validationSystemGroupBox.Controls.Add(this.domainLabel);
        this.validationSystemGroupBox.Controls.Add(this.serverTextBox);
        this.validationSystemGroupBox.Controls.Add(this.domainTextBox);
        this.validationSystemGroupBox.Controls.Add(this.validationSystemLabel);
        this.validationSystemGroupBox.Controls.Add(this.validationModeComboBox);
        this.validationSystemGroupBox.Name = "validationSystemGroupBox";
        this.validationSystemGroupBox.TabStop = false;
        // 
        // serverLabel
        // 
        resources.ApplyResources(this.serverLabel, "serverLabel");
        this.serverLabel.Name = "serverLabel";
        // 
        // domainLabel
        // 
        resources.ApplyResources(this.domainLabel, "domainLabel");
        this.domainLabel.Name = "domainLabel";
        // 
        // serverTextBox
        // 
        resources.ApplyResources(this.serverTextBox, "serverTextBox");
        this.serverTextBox.Name = "serverTextBox";
        // 
        // domainTextBox
        // 
        resources.ApplyResources(this.domainTextBox, "domainTextBox");
        this.domainTextBox.Name = "domainTextBox";
        // 
        // validationSystemLabel
        // 
        resources.ApplyResources(this.validationSystemLabel, "validationSystemLabel");
        this.validationSystemLabel.Name = "validationSystemLabel";
        // 
        // validationModeComboBox
        // 
        resources.ApplyResources(this.validationModeComboBox, "validationModeComboBox");
        this.validationModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.validationModeComboBox.FormattingEnabled = true;
        this.validationModeComboBox.Name = "validationModeComboBox";
        // 
        // connectButton
        // 
        resources.ApplyResources(this.connectButton, "connectButton");
        this.connectButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.connectButton.Name = "connectButton";
        this.connectButton.UseVisualStyleBackColor = true;
        // 
        // quitButton
        // 
        resources.ApplyResources(this.quitButton, "quitButton");
        this.quitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.quitButton.Name = "quitButton";
        this.quitButton.UseVisualStyleBackColor = true;
        // 
        // AdditionalValidationSystems
        // 
        this.AcceptButton = this.connectButton;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
        this.CancelButton = this.quitButton;
        this.Controls.Add(this.connectButton);
        this.Controls.Add(this.quitButton);
        this.Controls.Add(this.validationSystemGroupBox);
        this.Name = "AdditionalValidationSystems";
        this.validationSystemGroupBox.ResumeLayout(false);
        this.validationSystemGroupBox.PerformLayout();
        this.ResumeLayout(false);

    }

    // Properties

    private Button connectButton  {
        get { return this._connectButton; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._connectButton = value;
        }
            }

    private Button quitButton  {
        get { return this._quitButton; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._quitButton = value;
        }
            }

    private GroupBox validationSystemGroupBox  {
        get { return this._validationSystemGroupBox; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._validationSystemGroupBox = value;
        }
            }

    private Label serverLabel  {
        get { return this._serverLabel; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._serverLabel = value;
        }
            }

    private Label domainLabel  {
        get { return this._domainLabel; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._domainLabel = value;
        }
            }

    private TextBox serverTextBox  {
        get { return this._serverTextBox; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._serverTextBox = value;
        }
            }

    private TextBox domainTextBox  {
        get { return this._domainTextBox; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._domainTextBox = value;
        }
            }

    private Label validationSystemLabel  {
        get { return this._validationSystemLabel; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._validationSystemLabel = value;
        }
            }

    private ComboBox validationModeComboBox  {
        get { return this._validationModeComboBox; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._validationModeComboBox = value;
        }
            }

    internal int ValidationMode  {
        get
        {
            int selValMode = 1;
            if (this.validationModeComboBox.SelectedValue != null)
            {
                int.TryParse(Conversions.ToString(this.validationModeComboBox.SelectedValue), out selValMode);
            }

            return selValMode;
        }
        private set
        {
            this.validationModeComboBox.SelectedValue = value.ToString();
        }
            }

    internal string ValidationDomain  {
        get
        {
            return this.domainTextBox.Text;
        }
        private set
        {
            this.domainTextBox.Text = value;
        }
            }

    internal string ValidationServer  {
        get
        {
            return this.serverTextBox.Text;
        }
        private set
        {
            this.serverTextBox.Text = value;
        }
            }

    // Methods

    internal void Init(int validationMode, string domain, string server) 
    {
        this.LoadValidationModes();
        if (validationMode < 1 || validationMode > 4)
        {
            validationMode = 1;
        }

        this.ValidationMode = validationMode;
        this.ValidationServer = server;
        this.ValidationDomain = domain;
        this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
    }

    private void LoadValidationModes() 
    {
        System.Data.DataTable dt = TalrariaRequirementsConnectionDialog.CreateValidationsSystemDataTable();
        this.validationModeComboBox.ValueMember = "id";
        this.validationModeComboBox.DisplayMember = "name";
        this.validationModeComboBox.DataSource = dt;
    }
}
