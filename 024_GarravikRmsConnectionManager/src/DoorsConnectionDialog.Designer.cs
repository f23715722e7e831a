namespace Garravik.RmsConnectionManager
{
    using System;
    using System.Windows.Forms;
    using Microsoft.VisualBasic.CompilerServices;
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class DoorsConnectionDialog
    {
        private System.ComponentModel.IContainer components;

        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DoorsConnectionDialog));
            this.credentialsGroup = new System.Windows.Forms.GroupBox();
            this.passwordTextbox = new System.Windows.Forms.TextBox();
            this.passwordTitle = new System.Windows.Forms.Label();
            this.loginTextbox = new System.Windows.Forms.TextBox();
            this.loginTitle = new System.Windows.Forms.Label();
            this.serverTextbox = new System.Windows.Forms.TextBox();
            this.validationServerTitle = new System.Windows.Forms.Label();
            this.portTextbox = new System.Windows.Forms.TextBox();
            this.domainTitle = new System.Windows.Forms.Label();
            this.versionDropDown = new System.Windows.Forms.ComboBox();
            this.validationSystemTitle = new System.Windows.Forms.Label();
            this.deleteServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseServerGroupBox = new System.Windows.Forms.GroupBox();
            this.showHideAdvancedConnectionOptions = new System.Windows.Forms.Button();
            this.additionalParametersTextBox = new System.Windows.Forms.TextBox();
            this.additionalParametersLabel = new System.Windows.Forms.Label();
            this.keepConsoleOpenedCheckBox = new System.Windows.Forms.CheckBox();
            this.loadProjectsButton = new System.Windows.Forms.Button();
            this.loadingPanel = new System.Windows.Forms.Panel();
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.loadingLabel = new System.Windows.Forms.Label();
            this.projectsTree = new System.Windows.Forms.TreeView();
            this.projectsImageList = new System.Windows.Forms.ImageList(this.components);
            this.RefreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myCancelButton = new System.Windows.Forms.Button();
            this.openSplitButton = new wyDay.Controls.SplitButton();
            this.OpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectGroupBox = new System.Windows.Forms.GroupBox();
            this.advanceConnectionCnfigurationGroupBox = new System.Windows.Forms.GroupBox();
            this.loadingLogVerboseModeComboBox = new System.Windows.Forms.ComboBox();
            this.loadingVerboseModeLabel = new System.Windows.Forms.Label();
            this.levelsLabel = new System.Windows.Forms.Label();
            this.levelInfoLabel = new System.Windows.Forms.Label();
            this.levelsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.openingModeGroupBox = new System.Windows.Forms.GroupBox();
            this.openAllModulesRadioButton = new System.Windows.Forms.RadioButton();
            this.openFirstLevelRadioButton = new System.Windows.Forms.RadioButton();
            this.connectionNameGroupBox = new System.Windows.Forms.GroupBox();
            this.connectionDescriptionTextBox = new System.Windows.Forms.TextBox();
            this.connectionDescriptionLabel = new System.Windows.Forms.Label();
            this.connectionNameTextBox = new System.Windows.Forms.TextBox();
            this.connectionNameLabel = new System.Windows.Forms.Label();
            this.QuarinorCorporativeBanner1 = new QuarinorCorporativeBanner();
            this.QualityDBGroupBox = new System.Windows.Forms.GroupBox();
            this.btnSelectQualityDB = new wyDay.Controls.SplitButton();
            this.txtQualityConnecionDB = new System.Windows.Forms.TextBox();
            this.useSpecificQualityDB = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.credentialsGroup.SuspendLayout();
            this.databaseServerGroupBox.SuspendLayout();
            this.loadingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
            this.projectGroupBox.SuspendLayout();
            this.advanceConnectionCnfigurationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.levelsNumericUpDown)).BeginInit();
            this.openingModeGroupBox.SuspendLayout();
            this.connectionNameGroupBox.SuspendLayout();
            this.QualityDBGroupBox.SuspendLayout();
            this.SuspendLayout();
            //
            //ErrorProvider1
            //
            resources.ApplyResources(this.ErrorProvider1, "ErrorProvider1");
            //
            //credentialsGroup
            //
            resources.ApplyResources(this.credentialsGroup, "credentialsGroup");
            this.credentialsGroup.Controls.Add(this.passwordTextbox);
            this.credentialsGroup.Controls.Add(this.passwordTitle);
            this.credentialsGroup.Controls.Add(this.loginTextbox);
            this.credentialsGroup.Controls.Add(this.loginTitle);
            this.ErrorProvider1.SetError(this.credentialsGroup, resources.GetString("credentialsGroup.Error"));
            this.ErrorProvider1.SetIconAlignment(this.credentialsGroup, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("credentialsGroup.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.credentialsGroup, Conversions.ToInteger(resources.GetObject("credentialsGroup.IconPadding")));
            this.credentialsGroup.Name = "credentialsGroup";
            this.credentialsGroup.TabStop = false;
            //
            //passwordTextbox
            //
            resources.ApplyResources(this.passwordTextbox, "passwordTextbox");
            this.ErrorProvider1.SetError(this.passwordTextbox, resources.GetString("passwordTextbox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.passwordTextbox, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("passwordTextbox.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.passwordTextbox, Conversions.ToInteger(resources.GetObject("passwordTextbox.IconPadding")));
            this.passwordTextbox.Name = "passwordTextbox";
            this.passwordTextbox.UseSystemPasswordChar = true;
            //
            //passwordTitle
            //
            resources.ApplyResources(this.passwordTitle, "passwordTitle");
            this.ErrorProvider1.SetError(this.passwordTitle, resources.GetString("passwordTitle.Error"));
            this.ErrorProvider1.SetIconAlignment(this.passwordTitle, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("passwordTitle.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.passwordTitle, Conversions.ToInteger(resources.GetObject("passwordTitle.IconPadding")));
            this.passwordTitle.Name = "passwordTitle";
            //
            //loginTextbox
            //
            resources.ApplyResources(this.loginTextbox, "loginTextbox");
            this.ErrorProvider1.SetError(this.loginTextbox, resources.GetString("loginTextbox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.loginTextbox, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("loginTextbox.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.loginTextbox, Conversions.ToInteger(resources.GetObject("loginTextbox.IconPadding")));
            this.loginTextbox.Name = "loginTextbox";
            //
            //loginTitle
            //
            resources.ApplyResources(this.loginTitle, "loginTitle");
            this.ErrorProvider1.SetError(this.loginTitle, resources.GetString("loginTitle.Error"));
            this.ErrorProvider1.SetIconAlignment(this.loginTitle, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("loginTitle.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.loginTitle, Conversions.ToInteger(resources.GetObject("loginTitle.IconPadding")));
            this.loginTitle.Name = "loginTitle";
            //
            //serverTextbox
            //
            resources.ApplyResources(this.serverTextbox, "serverTextbox");
            this.ErrorProvider1.SetError(this.serverTextbox, resources.GetString("serverTextbox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.serverTextbox, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("serverTextbox.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.serverTextbox, Conversions.ToInteger(resources.GetObject("serverTextbox.IconPadding")));
            this.serverTextbox.Name = "serverTextbox";
            //
            //validationServerTitle
            //
            resources.ApplyResources(this.validationServerTitle, "validationServerTitle");
            this.ErrorProvider1.SetError(this.validationServerTitle, resources.GetString("validationServerTitle.Error"));
            this.ErrorProvider1.SetIconAlignment(this.validationServerTitle, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("validationServerTitle.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.validationServerTitle, Conversions.ToInteger(resources.GetObject("validationServerTitle.IconPadding")));
            this.validationServerTitle.Name = "validationServerTitle";
            //
            //portTextbox
            //
            resources.ApplyResources(this.portTextbox, "portTextbox");
            this.ErrorProvider1.SetError(this.portTextbox, resources.GetString("portTextbox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.portTextbox, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("portTextbox.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.portTextbox, Conversions.ToInteger(resources.GetObject("portTextbox.IconPadding")));
            this.portTextbox.Name = "portTextbox";
            //
            //domainTitle
            //
            resources.ApplyResources(this.domainTitle, "domainTitle");
            this.ErrorProvider1.SetError(this.domainTitle, resources.GetString("domainTitle.Error"));
            this.ErrorProvider1.SetIconAlignment(this.domainTitle, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("domainTitle.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.domainTitle, Conversions.ToInteger(resources.GetObject("domainTitle.IconPadding")));
            this.domainTitle.Name = "domainTitle";
            //
            //versionDropDown
            //
            resources.ApplyResources(this.versionDropDown, "versionDropDown");
            this.versionDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ErrorProvider1.SetError(this.versionDropDown, resources.GetString("versionDropDown.Error"));
            this.versionDropDown.FormattingEnabled = true;
            this.ErrorProvider1.SetIconAlignment(this.versionDropDown, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("versionDropDown.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.versionDropDown, Conversions.ToInteger(resources.GetObject("versionDropDown.IconPadding")));
            this.versionDropDown.Items.AddRange(new object[] {
                                    resources.GetString("versionDropDown.Items")});
            this.versionDropDown.Name = "versionDropDown";
            //
            //validationSystemTitle
            //
            resources.ApplyResources(this.validationSystemTitle, "validationSystemTitle");
            this.ErrorProvider1.SetError(this.validationSystemTitle, resources.GetString("validationSystemTitle.Error"));
            this.ErrorProvider1.SetIconAlignment(this.validationSystemTitle, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("validationSystemTitle.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.validationSystemTitle, Conversions.ToInteger(resources.GetObject("validationSystemTitle.IconPadding")));
            this.validationSystemTitle.Name = "validationSystemTitle";
            //
            //deleteServerToolStripMenuItem
            //
            resources.ApplyResources(this.deleteServerToolStripMenuItem, "deleteServerToolStripMenuItem");
            this.deleteServerToolStripMenuItem.Name = "deleteServerToolStripMenuItem";
            //
            //databaseServerGroupBox
            //
            resources.ApplyResources(this.databaseServerGroupBox, "databaseServerGroupBox");
            this.databaseServerGroupBox.Controls.Add(this.showHideAdvancedConnectionOptions);
            this.databaseServerGroupBox.Controls.Add(this.validationSystemTitle);
            this.databaseServerGroupBox.Controls.Add(this.portTextbox);
            this.databaseServerGroupBox.Controls.Add(this.domainTitle);
            this.databaseServerGroupBox.Controls.Add(this.versionDropDown);
            this.databaseServerGroupBox.Controls.Add(this.serverTextbox);
            this.databaseServerGroupBox.Controls.Add(this.validationServerTitle);
            this.ErrorProvider1.SetError(this.databaseServerGroupBox, resources.GetString("databaseServerGroupBox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.databaseServerGroupBox, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("databaseServerGroupBox.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.databaseServerGroupBox, Conversions.ToInteger(resources.GetObject("databaseServerGroupBox.IconPadding")));
            this.databaseServerGroupBox.Name = "databaseServerGroupBox";
            this.databaseServerGroupBox.TabStop = false;
            //
            //showHideAdvancedConnectionOptions
            //
            resources.ApplyResources(this.showHideAdvancedConnectionOptions, "showHideAdvancedConnectionOptions");
            this.ErrorProvider1.SetError(this.showHideAdvancedConnectionOptions, resources.GetString("showHideAdvancedConnectionOptions.Error"));
            this.ErrorProvider1.SetIconAlignment(this.showHideAdvancedConnectionOptions, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("showHideAdvancedConnectionOptions.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.showHideAdvancedConnectionOptions, Conversions.ToInteger(resources.GetObject("showHideAdvancedConnectionOptions.IconPadding")));
            this.showHideAdvancedConnectionOptions.Name = "showHideAdvancedConnectionOptions";
            this.showHideAdvancedConnectionOptions.UseVisualStyleBackColor = true;
            //
            //additionalParametersTextBox
            //
            resources.ApplyResources(this.additionalParametersTextBox, "additionalParametersTextBox");
            this.ErrorProvider1.SetError(this.additionalParametersTextBox, resources.GetString("additionalParametersTextBox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.additionalParametersTextBox, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("additionalParametersTextBox.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.additionalParametersTextBox, Conversions.ToInteger(resources.GetObject("additionalParametersTextBox.IconPadding")));
            this.additionalParametersTextBox.Name = "additionalParametersTextBox";
            //
            //additionalParametersLabel
            //
            resources.ApplyResources(this.additionalParametersLabel, "additionalParametersLabel");
            this.ErrorProvider1.SetError(this.additionalParametersLabel, resources.GetString("additionalParametersLabel.Error"));
            this.ErrorProvider1.SetIconAlignment(this.additionalParametersLabel, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("additionalParametersLabel.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.additionalParametersLabel, Conversions.ToInteger(resources.GetObject("additionalParametersLabel.IconPadding")));
            this.additionalParametersLabel.Name = "additionalParametersLabel";
            //
            //keepConsoleOpenedCheckBox
            //
            resources.ApplyResources(this.keepConsoleOpenedCheckBox, "keepConsoleOpenedCheckBox");
            this.ErrorProvider1.SetError(this.keepConsoleOpenedCheckBox, resources.GetString("keepConsoleOpenedCheckBox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.keepConsoleOpenedCheckBox, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("keepConsoleOpenedCheckBox.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.keepConsoleOpenedCheckBox, Conversions.ToInteger(resources.GetObject("keepConsoleOpenedCheckBox.IconPadding")));
            this.keepConsoleOpenedCheckBox.Name = "keepConsoleOpenedCheckBox";
            this.keepConsoleOpenedCheckBox.UseVisualStyleBackColor = true;
            //
            //loadProjectsButton
            //
            resources.ApplyResources(this.loadProjectsButton, "loadProjectsButton");
            this.ErrorProvider1.SetError(this.loadProjectsButton, resources.GetString("loadProjectsButton.Error"));
            this.ErrorProvider1.SetIconAlignment(this.loadProjectsButton, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("loadProjectsButton.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.loadProjectsButton, Conversions.ToInteger(resources.GetObject("loadProjectsButton.IconPadding")));
            this.loadProjectsButton.Image = global::Garravik.RmsConnectionManager.My.Resources.Resources.refresh16x16;
            this.loadProjectsButton.Name = "loadProjectsButton";
            this.loadProjectsButton.UseVisualStyleBackColor = true;
            //
            //loadingPanel
            //
            resources.ApplyResources(this.loadingPanel, "loadingPanel");
            this.loadingPanel.Controls.Add(this.PictureBox1);
            this.loadingPanel.Controls.Add(this.loadingLabel);
            this.ErrorProvider1.SetError(this.loadingPanel, resources.GetString("loadingPanel.Error"));
            this.ErrorProvider1.SetIconAlignment(this.loadingPanel, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("loadingPanel.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.loadingPanel, Conversions.ToInteger(resources.GetObject("loadingPanel.IconPadding")));
            this.loadingPanel.Name = "loadingPanel";
            //
            //PictureBox1
            //
            resources.ApplyResources(this.PictureBox1, "PictureBox1");
            this.ErrorProvider1.SetError(this.PictureBox1, resources.GetString("PictureBox1.Error"));
            this.ErrorProvider1.SetIconAlignment(this.PictureBox1, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("PictureBox1.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.PictureBox1, Conversions.ToInteger(resources.GetObject("PictureBox1.IconPadding")));
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.TabStop = false;
            //
            //loadingLabel
            //
            resources.ApplyResources(this.loadingLabel, "loadingLabel");
            this.ErrorProvider1.SetError(this.loadingLabel, resources.GetString("loadingLabel.Error"));
            this.ErrorProvider1.SetIconAlignment(this.loadingLabel, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("loadingLabel.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.loadingLabel, Conversions.ToInteger(resources.GetObject("loadingLabel.IconPadding")));
            this.loadingLabel.Name = "loadingLabel";
            //
            //projectsTree
            //
            resources.ApplyResources(this.projectsTree, "projectsTree");
            this.ErrorProvider1.SetError(this.projectsTree, resources.GetString("projectsTree.Error"));
            this.projectsTree.HideSelection = false;
            this.ErrorProvider1.SetIconAlignment(this.projectsTree, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("projectsTree.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.projectsTree, Conversions.ToInteger(resources.GetObject("projectsTree.IconPadding")));
            this.projectsTree.ImageList = this.projectsImageList;
            this.projectsTree.Name = "projectsTree";
            this.projectsTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
                    ((System.Windows.Forms.TreeNode)(resources.GetObject("projectsTree.Nodes")))});
            //
            //projectsImageList
            //
            this.projectsImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("projectsImageList.ImageStream"));
            this.projectsImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.projectsImageList.Images.SetKeyName(0, "project15.png");
            this.projectsImageList.Images.SetKeyName(1, "Folder.ico");
            this.projectsImageList.Images.SetKeyName(2, "data.png");
            this.projectsImageList.Images.SetKeyName(3, "refresh.png");
            //
            //RefreshToolStripMenuItem
            //
            resources.ApplyResources(this.RefreshToolStripMenuItem, "RefreshToolStripMenuItem");
            this.RefreshToolStripMenuItem.Image = global::Garravik.RmsConnectionManager.My.Resources.Resources.refresh;
            this.RefreshToolStripMenuItem.Name = "RefreshToolStripMenuItem";
            //
            //myCancelButton
            //
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ErrorProvider1.SetError(this.myCancelButton, resources.GetString("myCancelButton.Error"));
            this.ErrorProvider1.SetIconAlignment(this.myCancelButton, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("myCancelButton.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.myCancelButton, Conversions.ToInteger(resources.GetObject("myCancelButton.IconPadding")));
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.UseVisualStyleBackColor = true;
            //
            //openSplitButton
            //
            resources.ApplyResources(this.openSplitButton, "openSplitButton");
            this.ErrorProvider1.SetError(this.openSplitButton, resources.GetString("openSplitButton.Error"));
            this.ErrorProvider1.SetIconAlignment(this.openSplitButton, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("openSplitButton.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.openSplitButton, Conversions.ToInteger(resources.GetObject("openSplitButton.IconPadding")));
            this.openSplitButton.Name = "openSplitButton";
            this.openSplitButton.UseVisualStyleBackColor = true;
            //
            //OpenToolStripMenuItem
            //
            resources.ApplyResources(this.OpenToolStripMenuItem, "OpenToolStripMenuItem");
            this.OpenToolStripMenuItem.Name = "OpenToolStripMenuItem";
            //
            //OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem
            //
            resources.ApplyResources(this.OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem, "OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem");
            this.OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem.Name = "OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem";
            //
            //projectGroupBox
            //
            resources.ApplyResources(this.projectGroupBox, "projectGroupBox");
            this.projectGroupBox.Controls.Add(this.loadingPanel);
            this.projectGroupBox.Controls.Add(this.projectsTree);
            this.ErrorProvider1.SetError(this.projectGroupBox, resources.GetString("projectGroupBox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.projectGroupBox, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("projectGroupBox.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.projectGroupBox, Conversions.ToInteger(resources.GetObject("projectGroupBox.IconPadding")));
            this.projectGroupBox.Name = "projectGroupBox";
            this.projectGroupBox.TabStop = false;
            //
            //advanceConnectionCnfigurationGroupBox
            //
            resources.ApplyResources(this.advanceConnectionCnfigurationGroupBox, "advanceConnectionCnfigurationGroupBox");
            this.advanceConnectionCnfigurationGroupBox.Controls.Add(this.loadingLogVerboseModeComboBox);
            this.advanceConnectionCnfigurationGroupBox.Controls.Add(this.loadingVerboseModeLabel);
            this.advanceConnectionCnfigurationGroupBox.Controls.Add(this.levelsLabel);
            this.advanceConnectionCnfigurationGroupBox.Controls.Add(this.levelInfoLabel);
            this.advanceConnectionCnfigurationGroupBox.Controls.Add(this.levelsNumericUpDown);
            this.advanceConnectionCnfigurationGroupBox.Controls.Add(this.openingModeGroupBox);
            this.advanceConnectionCnfigurationGroupBox.Controls.Add(this.keepConsoleOpenedCheckBox);
            this.advanceConnectionCnfigurationGroupBox.Controls.Add(this.additionalParametersLabel);
            this.advanceConnectionCnfigurationGroupBox.Controls.Add(this.additionalParametersTextBox);
            this.ErrorProvider1.SetError(this.advanceConnectionCnfigurationGroupBox, resources.GetString("advanceConnectionCnfigurationGroupBox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.advanceConnectionCnfigurationGroupBox, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("advanceConnectionCnfigurationGroupBox.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.advanceConnectionCnfigurationGroupBox, Conversions.ToInteger(resources.GetObject("advanceConnectionCnfigurationGroupBox.IconPadding")));
            this.advanceConnectionCnfigurationGroupBox.Name = "advanceConnectionCnfigurationGroupBox";
            this.advanceConnectionCnfigurationGroupBox.TabStop = false;
            //
            //loadingLogVerboseModeComboBox
            //
            resources.ApplyResources(this.loadingLogVerboseModeComboBox, "loadingLogVerboseModeComboBox");
            this.loadingLogVerboseModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ErrorProvider1.SetError(this.loadingLogVerboseModeComboBox, resources.GetString("loadingLogVerboseModeComboBox.Error"));
            this.loadingLogVerboseModeComboBox.FormattingEnabled = true;
            this.ErrorProvider1.SetIconAlignment(this.loadingLogVerboseModeComboBox, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("loadingLogVerboseModeComboBox.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.loadingLogVerboseModeComboBox, Conversions.ToInteger(resources.GetObject("loadingLogVerboseModeComboBox.IconPadding")));
            this.loadingLogVerboseModeComboBox.Items.AddRange(new object[] {
                                    resources.GetString("loadingLogVerboseModeComboBox.Items")});
            this.loadingLogVerboseModeComboBox.Name = "loadingLogVerboseModeComboBox";
            //
            //loadingVerboseModeLabel
            //
            resources.ApplyResources(this.loadingVerboseModeLabel, "loadingVerboseModeLabel");
            this.ErrorProvider1.SetError(this.loadingVerboseModeLabel, resources.GetString("loadingVerboseModeLabel.Error"));
            this.ErrorProvider1.SetIconAlignment(this.loadingVerboseModeLabel, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("loadingVerboseModeLabel.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.loadingVerboseModeLabel, Conversions.ToInteger(resources.GetObject("loadingVerboseModeLabel.IconPadding")));
            this.loadingVerboseModeLabel.Name = "loadingVerboseModeLabel";
            //
            //levelsLabel
            //
            resources.ApplyResources(this.levelsLabel, "levelsLabel");
            this.ErrorProvider1.SetError(this.levelsLabel, resources.GetString("levelsLabel.Error"));
            this.ErrorProvider1.SetIconAlignment(this.levelsLabel, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("levelsLabel.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.levelsLabel, Conversions.ToInteger(resources.GetObject("levelsLabel.IconPadding")));
            this.levelsLabel.Name = "levelsLabel";
            //
            //levelInfoLabel
            //
            resources.ApplyResources(this.levelInfoLabel, "levelInfoLabel");
            this.ErrorProvider1.SetError(this.levelInfoLabel, resources.GetString("levelInfoLabel.Error"));
            this.ErrorProvider1.SetIconAlignment(this.levelInfoLabel, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("levelInfoLabel.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.levelInfoLabel, Conversions.ToInteger(resources.GetObject("levelInfoLabel.IconPadding")));
            this.levelInfoLabel.Name = "levelInfoLabel";
            //
            //levelsNumericUpDown
            //
            resources.ApplyResources(this.levelsNumericUpDown, "levelsNumericUpDown");
            this.ErrorProvider1.SetError(this.levelsNumericUpDown, resources.GetString("levelsNumericUpDown.Error"));
            this.ErrorProvider1.SetIconAlignment(this.levelsNumericUpDown, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("levelsNumericUpDown.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.levelsNumericUpDown, Conversions.ToInteger(resources.GetObject("levelsNumericUpDown.IconPadding")));
            this.levelsNumericUpDown.Maximum = new decimal(new int[] {
                    10,
                    0,
                    0,
                    0});
            this.levelsNumericUpDown.Minimum = new decimal(new int[] {
                    1,
                    0,
                    0,
                    0});
            this.levelsNumericUpDown.Name = "levelsNumericUpDown";
            this.levelsNumericUpDown.Value = new decimal(new int[] {
                    2,
                    0,
                    0,
                    0});
            //
            //openingModeGroupBox
            //
            resources.ApplyResources(this.openingModeGroupBox, "openingModeGroupBox");
            this.openingModeGroupBox.Controls.Add(this.openAllModulesRadioButton);
            this.openingModeGroupBox.Controls.Add(this.openFirstLevelRadioButton);
            this.ErrorProvider1.SetError(this.openingModeGroupBox, resources.GetString("openingModeGroupBox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.openingModeGroupBox, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("openingModeGroupBox.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.openingModeGroupBox, Conversions.ToInteger(resources.GetObject("openingModeGroupBox.IconPadding")));
            this.openingModeGroupBox.Name = "openingModeGroupBox";
            this.openingModeGroupBox.TabStop = false;
            //
            //openAllModulesRadioButton
            //
            resources.ApplyResources(this.openAllModulesRadioButton, "openAllModulesRadioButton");
            this.openAllModulesRadioButton.Checked = true;
            this.ErrorProvider1.SetError(this.openAllModulesRadioButton, resources.GetString("openAllModulesRadioButton.Error"));
            this.ErrorProvider1.SetIconAlignment(this.openAllModulesRadioButton, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("openAllModulesRadioButton.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.openAllModulesRadioButton, Conversions.ToInteger(resources.GetObject("openAllModulesRadioButton.IconPadding")));
            this.openAllModulesRadioButton.Name = "openAllModulesRadioButton";
            this.openAllModulesRadioButton.TabStop = true;
            this.openAllModulesRadioButton.UseVisualStyleBackColor = true;
            //
            //openFirstLevelRadioButton
            //
            resources.ApplyResources(this.openFirstLevelRadioButton, "openFirstLevelRadioButton");
            this.ErrorProvider1.SetError(this.openFirstLevelRadioButton, resources.GetString("openFirstLevelRadioButton.Error"));
            this.ErrorProvider1.SetIconAlignment(this.openFirstLevelRadioButton, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("openFirstLevelRadioButton.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.openFirstLevelRadioButton, Conversions.ToInteger(resources.GetObject("openFirstLevelRadioButton.IconPadding")));
            this.openFirstLevelRadioButton.Name = "openFirstLevelRadioButton";
            this.openFirstLevelRadioButton.UseVisualStyleBackColor = true;
            //
            //connectionNameGroupBox
            //
            resources.ApplyResources(this.connectionNameGroupBox, "connectionNameGroupBox");
            this.connectionNameGroupBox.Controls.Add(this.connectionDescriptionTextBox);
            this.connectionNameGroupBox.Controls.Add(this.connectionDescriptionLabel);
            this.connectionNameGroupBox.Controls.Add(this.connectionNameTextBox);
            this.connectionNameGroupBox.Controls.Add(this.connectionNameLabel);
            this.ErrorProvider1.SetError(this.connectionNameGroupBox, resources.GetString("connectionNameGroupBox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.connectionNameGroupBox, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("connectionNameGroupBox.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.connectionNameGroupBox, Conversions.ToInteger(resources.GetObject("connectionNameGroupBox.IconPadding")));
            this.connectionNameGroupBox.Name = "connectionNameGroupBox";
            this.connectionNameGroupBox.TabStop = false;
            //
            //connectionDescriptionTextBox
            //
            this.connectionDescriptionTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.connectionDescriptionTextBox, "connectionDescriptionTextBox");
            this.ErrorProvider1.SetError(this.connectionDescriptionTextBox, resources.GetString("connectionDescriptionTextBox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.connectionDescriptionTextBox, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("connectionDescriptionTextBox.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.connectionDescriptionTextBox, Conversions.ToInteger(resources.GetObject("connectionDescriptionTextBox.IconPadding")));
            this.connectionDescriptionTextBox.Name = "connectionDescriptionTextBox";
            //
            //connectionDescriptionLabel
            //
            resources.ApplyResources(this.connectionDescriptionLabel, "connectionDescriptionLabel");
            this.ErrorProvider1.SetError(this.connectionDescriptionLabel, resources.GetString("connectionDescriptionLabel.Error"));
            this.ErrorProvider1.SetIconAlignment(this.connectionDescriptionLabel, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("connectionDescriptionLabel.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.connectionDescriptionLabel, Conversions.ToInteger(resources.GetObject("connectionDescriptionLabel.IconPadding")));
            this.connectionDescriptionLabel.Name = "connectionDescriptionLabel";
            //
            //connectionNameTextBox
            //
            resources.ApplyResources(this.connectionNameTextBox, "connectionNameTextBox");
            this.ErrorProvider1.SetError(this.connectionNameTextBox, resources.GetString("connectionNameTextBox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.connectionNameTextBox, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("connectionNameTextBox.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.connectionNameTextBox, Conversions.ToInteger(resources.GetObject("connectionNameTextBox.IconPadding")));
            this.connectionNameTextBox.Name = "connectionNameTextBox";
            //
            //connectionNameLabel
            //
            resources.ApplyResources(this.connectionNameLabel, "connectionNameLabel");
            this.ErrorProvider1.SetError(this.connectionNameLabel, resources.GetString("connectionNameLabel.Error"));
            this.ErrorProvider1.SetIconAlignment(this.connectionNameLabel, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("connectionNameLabel.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.connectionNameLabel, Conversions.ToInteger(resources.GetObject("connectionNameLabel.IconPadding")));
            this.connectionNameLabel.Name = "connectionNameLabel";
            //
            //QuarinorCorporativeBanner1
            //
            resources.ApplyResources(this.QuarinorCorporativeBanner1, "QuarinorCorporativeBanner1");
            this.QuarinorCorporativeBanner1.BackColor = System.Drawing.Color.White;
            this.QuarinorCorporativeBanner1.BackgroundImage = global::Garravik.RmsConnectionManager.My.Resources.Resources.background1;
            this.QuarinorCorporativeBanner1.BannerBackGroundImage = global::Garravik.RmsConnectionManager.My.Resources.Resources.background1;
            this.QuarinorCorporativeBanner1.BannerBetaText = "Beta";
            this.QuarinorCorporativeBanner1.BannerImage = global::Garravik.RmsConnectionManager.My.Resources.Resources.iconQUARINOR;
            this.ErrorProvider1.SetError(this.QuarinorCorporativeBanner1, resources.GetString("QuarinorCorporativeBanner1.Error"));
            this.ErrorProvider1.SetIconAlignment(this.QuarinorCorporativeBanner1, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("QuarinorCorporativeBanner1.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.QuarinorCorporativeBanner1, Conversions.ToInteger(resources.GetObject("QuarinorCorporativeBanner1.IconPadding")));
            this.QuarinorCorporativeBanner1.Name = "QuarinorCorporativeBanner1";
            this.QuarinorCorporativeBanner1.TabStop = false;
            //
            //QualityDBGroupBox
            //
            resources.ApplyResources(this.QualityDBGroupBox, "QualityDBGroupBox");
            this.QualityDBGroupBox.Controls.Add(this.btnSelectQualityDB);
            this.QualityDBGroupBox.Controls.Add(this.txtQualityConnecionDB);
            this.QualityDBGroupBox.Controls.Add(this.useSpecificQualityDB);
            this.ErrorProvider1.SetError(this.QualityDBGroupBox, resources.GetString("QualityDBGroupBox.Error"));
            this.ErrorProvider1.SetIconAlignment(this.QualityDBGroupBox, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("QualityDBGroupBox.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.QualityDBGroupBox, Conversions.ToInteger(resources.GetObject("QualityDBGroupBox.IconPadding")));
            this.QualityDBGroupBox.Name = "QualityDBGroupBox";
            this.QualityDBGroupBox.TabStop = false;
            //
            //btnSelectQualityDB
            //
            resources.ApplyResources(this.btnSelectQualityDB, "btnSelectQualityDB");
            this.ErrorProvider1.SetError(this.btnSelectQualityDB, resources.GetString("btnSelectQualityDB.Error"));
            this.ErrorProvider1.SetIconAlignment(this.btnSelectQualityDB, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("btnSelectQualityDB.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.btnSelectQualityDB, Conversions.ToInteger(resources.GetObject("btnSelectQualityDB.IconPadding")));
            this.btnSelectQualityDB.Image = global::Garravik.RmsConnectionManager.My.Resources.Resources.search_9_16;
            this.btnSelectQualityDB.Name = "btnSelectQualityDB";
            this.btnSelectQualityDB.UseVisualStyleBackColor = true;
            //
            //txtQualityConnecionDB
            //
            resources.ApplyResources(this.txtQualityConnecionDB, "txtQualityConnecionDB");
            this.ErrorProvider1.SetError(this.txtQualityConnecionDB, resources.GetString("txtQualityConnecionDB.Error"));
            this.ErrorProvider1.SetIconAlignment(this.txtQualityConnecionDB, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("txtQualityConnecionDB.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.txtQualityConnecionDB, Conversions.ToInteger(resources.GetObject("txtQualityConnecionDB.IconPadding")));
            this.txtQualityConnecionDB.Name = "txtQualityConnecionDB";
            this.txtQualityConnecionDB.ReadOnly = true;
            //
            //useSpecificQualityDB
            //
            resources.ApplyResources(this.useSpecificQualityDB, "useSpecificQualityDB");
            this.ErrorProvider1.SetError(this.useSpecificQualityDB, resources.GetString("useSpecificQualityDB.Error"));
            this.ErrorProvider1.SetIconAlignment(this.useSpecificQualityDB, (System.Windows.Forms.ErrorIconAlignment)Conversions.ToInteger(resources.GetObject("useSpecificQualityDB.IconAlignment")));
            this.ErrorProvider1.SetIconPadding(this.useSpecificQualityDB, Conversions.ToInteger(resources.GetObject("useSpecificQualityDB.IconPadding")));
            this.useSpecificQualityDB.Name = "useSpecificQualityDB";
            this.useSpecificQualityDB.UseVisualStyleBackColor = true;
            //
            //DoorsConnectionDialog
            //
            this.AcceptButton = this.openSplitButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.QualityDBGroupBox);
            this.Controls.Add(this.openSplitButton);
            this.Controls.Add(this.myCancelButton);
            this.Controls.Add(this.connectionNameGroupBox);
            this.Controls.Add(this.advanceConnectionCnfigurationGroupBox);
            this.Controls.Add(this.loadProjectsButton);
            this.Controls.Add(this.projectGroupBox);
            this.Controls.Add(this.QuarinorCorporativeBanner1);
            this.Controls.Add(this.databaseServerGroupBox);
            this.Controls.Add(this.credentialsGroup);
            this.MinimizeBox = false;
            this.Name = "DoorsConnectionDialog";
            this.Controls.SetChildIndex(this.credentialsGroup, 0);
            this.Controls.SetChildIndex(this.databaseServerGroupBox, 0);
            this.Controls.SetChildIndex(this.QuarinorCorporativeBanner1, 0);
            this.Controls.SetChildIndex(this.projectGroupBox, 0);
            this.Controls.SetChildIndex(this.loadProjectsButton, 0);
            this.Controls.SetChildIndex(this.advanceConnectionCnfigurationGroupBox, 0);
            this.Controls.SetChildIndex(this.connectionNameGroupBox, 0);
            this.Controls.SetChildIndex(this.myCancelButton, 0);
            this.Controls.SetChildIndex(this.openSplitButton, 0);
            this.Controls.SetChildIndex(this.QualityDBGroupBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.credentialsGroup.ResumeLayout(false);
            this.credentialsGroup.PerformLayout();
            this.databaseServerGroupBox.ResumeLayout(false);
            this.databaseServerGroupBox.PerformLayout();
            this.loadingPanel.ResumeLayout(false);
            this.loadingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
            this.projectGroupBox.ResumeLayout(false);
            this.advanceConnectionCnfigurationGroupBox.ResumeLayout(false);
            this.advanceConnectionCnfigurationGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.levelsNumericUpDown)).EndInit();
            this.openingModeGroupBox.ResumeLayout(false);
            this.openingModeGroupBox.PerformLayout();
            this.connectionNameGroupBox.ResumeLayout(false);
            this.connectionNameGroupBox.PerformLayout();
            this.QualityDBGroupBox.ResumeLayout(false);
            this.QualityDBGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private global::System.Windows.Forms.GroupBox _credentialsGroup;
        private global::System.Windows.Forms.GroupBox credentialsGroup
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _credentialsGroup;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _credentialsGroup = value;
            }
        }
        private global::System.Windows.Forms.TextBox _serverTextbox;
        private global::System.Windows.Forms.TextBox serverTextbox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _serverTextbox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.serverTextbox_TextChanged;
                if ((_serverTextbox != null))
                {
                    _serverTextbox.TextChanged -= eventHandler;
                }
                _serverTextbox = value;
                if ((_serverTextbox != null))
                {
                    _serverTextbox.TextChanged += eventHandler;
                }
            }
        }
        private global::System.Windows.Forms.Label _validationServerTitle;
        private global::System.Windows.Forms.Label validationServerTitle
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _validationServerTitle;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _validationServerTitle = value;
            }
        }
        private global::System.Windows.Forms.TextBox _portTextbox;
        private global::System.Windows.Forms.TextBox portTextbox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _portTextbox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.portTextbox_TextChanged;
                if ((_portTextbox != null))
                {
                    _portTextbox.TextChanged -= eventHandler;
                }
                _portTextbox = value;
                if ((_portTextbox != null))
                {
                    _portTextbox.TextChanged += eventHandler;
                }
            }
        }
        private global::System.Windows.Forms.Label _domainTitle;
        private global::System.Windows.Forms.Label domainTitle
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _domainTitle;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _domainTitle = value;
            }
        }
        private global::System.Windows.Forms.ComboBox _versionDropDown;
        private global::System.Windows.Forms.ComboBox versionDropDown
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _versionDropDown;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _versionDropDown = value;
            }
        }
        private global::System.Windows.Forms.Label _validationSystemTitle;
        private global::System.Windows.Forms.Label validationSystemTitle
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _validationSystemTitle;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _validationSystemTitle = value;
            }
        }
        private global::System.Windows.Forms.TextBox _passwordTextbox;
        private global::System.Windows.Forms.TextBox passwordTextbox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _passwordTextbox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.passwordTextbox_TextChanged;
                if ((_passwordTextbox != null))
                {
                    _passwordTextbox.TextChanged -= eventHandler;
                }
                _passwordTextbox = value;
                if ((_passwordTextbox != null))
                {
                    _passwordTextbox.TextChanged += eventHandler;
                }
            }
        }
        private global::System.Windows.Forms.Label _passwordTitle;
        private global::System.Windows.Forms.Label passwordTitle
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _passwordTitle;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _passwordTitle = value;
            }
        }
        private global::System.Windows.Forms.TextBox _loginTextbox;
        private global::System.Windows.Forms.TextBox loginTextbox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _loginTextbox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.loginTextbox_TextChanged;
                if ((_loginTextbox != null))
                {
                    _loginTextbox.TextChanged -= eventHandler;
                }
                _loginTextbox = value;
                if ((_loginTextbox != null))
                {
                    _loginTextbox.TextChanged += eventHandler;
                }
            }
        }
        private global::System.Windows.Forms.Label _loginTitle;
        private global::System.Windows.Forms.Label loginTitle
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _loginTitle;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _loginTitle = value;
            }
        }
        private global::System.Windows.Forms.GroupBox _databaseServerGroupBox;
        private global::System.Windows.Forms.GroupBox databaseServerGroupBox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _databaseServerGroupBox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _databaseServerGroupBox = value;
            }
        }
        private global::System.Windows.Forms.Button _myCancelButton;
        private global::System.Windows.Forms.Button myCancelButton
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _myCancelButton;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _myCancelButton = value;
            }
        }
        private global::System.Windows.Forms.ContextMenuStrip _availableServerOptions;
        private global::System.Windows.Forms.ContextMenuStrip availableServerOptions
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _availableServerOptions;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _availableServerOptions = value;
            }
        }
        private global::System.Windows.Forms.ToolStripMenuItem _deleteServerToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem deleteServerToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _deleteServerToolStripMenuItem;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _deleteServerToolStripMenuItem = value;
            }
        }
        private global::System.Windows.Forms.Panel _loadingPanel;
        private global::System.Windows.Forms.Panel loadingPanel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _loadingPanel;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _loadingPanel = value;
            }
        }
        private global::System.Windows.Forms.Label _loadingLabel;
        private global::System.Windows.Forms.Label loadingLabel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _loadingLabel;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _loadingLabel = value;
            }
        }
        private global::System.Windows.Forms.PictureBox _PictureBox1;
        private global::System.Windows.Forms.PictureBox PictureBox1
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _PictureBox1;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _PictureBox1 = value;
            }
        }
        private global::System.Windows.Forms.TreeView _projectsTree;
        private global::System.Windows.Forms.TreeView projectsTree
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _projectsTree;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.projectsTree_DoubleClick;
                TreeViewCancelEventHandler eventHandler1 = this.projectsTree_BeforeExpand;
                TreeViewEventHandler eventHandler2 = this.projectsTree_AfterSelect;
                if ((_projectsTree != null))
                {
                    _projectsTree.DoubleClick -= eventHandler;
                    _projectsTree.BeforeExpand -= eventHandler1;
                    _projectsTree.AfterSelect -= eventHandler2;
                }
                _projectsTree = value;
                if ((_projectsTree != null))
                {
                    _projectsTree.DoubleClick += eventHandler;
                    _projectsTree.BeforeExpand += eventHandler1;
                    _projectsTree.AfterSelect += eventHandler2;
                }
            }
        }
        private global::System.Windows.Forms.ContextMenuStrip _projectContextMenuStrip;
        private global::System.Windows.Forms.ContextMenuStrip projectContextMenuStrip
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _projectContextMenuStrip;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _projectContextMenuStrip = value;
            }
        }
        private global::System.Windows.Forms.ToolStripMenuItem _RefreshToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem RefreshToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _RefreshToolStripMenuItem;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.RefreshToolStripMenuItem_Click;
                if ((_RefreshToolStripMenuItem != null))
                {
                    _RefreshToolStripMenuItem.Click -= eventHandler;
                }
                _RefreshToolStripMenuItem = value;
                if ((_RefreshToolStripMenuItem != null))
                {
                    _RefreshToolStripMenuItem.Click += eventHandler;
                }
            }
        }
        private global::System.Windows.Forms.Button _loadProjectsButton;
        private global::System.Windows.Forms.Button loadProjectsButton
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _loadProjectsButton;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.loadProjectsButton_Click;
                if ((_loadProjectsButton != null))
                {
                    _loadProjectsButton.Click -= eventHandler;
                }
                _loadProjectsButton = value;
                if ((_loadProjectsButton != null))
                {
                    _loadProjectsButton.Click += eventHandler;
                }
            }
        }
        private global::System.Windows.Forms.CheckBox _keepConsoleOpenedCheckBox;
        private global::System.Windows.Forms.CheckBox keepConsoleOpenedCheckBox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _keepConsoleOpenedCheckBox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.keepConsoleOpenedCheckBox_CheckedChanged;
                if ((_keepConsoleOpenedCheckBox != null))
                {
                    _keepConsoleOpenedCheckBox.CheckedChanged -= eventHandler;
                }
                _keepConsoleOpenedCheckBox = value;
                if ((_keepConsoleOpenedCheckBox != null))
                {
                    _keepConsoleOpenedCheckBox.CheckedChanged += eventHandler;
                }
            }
        }
        private QuarinorCorporativeBanner _QuarinorCorporativeBanner1;
        private QuarinorCorporativeBanner QuarinorCorporativeBanner1
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _QuarinorCorporativeBanner1;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _QuarinorCorporativeBanner1 = value;
            }
        }
        private global::System.Windows.Forms.TextBox _additionalParametersTextBox;
        private global::System.Windows.Forms.TextBox additionalParametersTextBox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _additionalParametersTextBox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.additionalParametersTextBox_TextChanged;
                if ((_additionalParametersTextBox != null))
                {
                    _additionalParametersTextBox.TextChanged -= eventHandler;
                }
                _additionalParametersTextBox = value;
                if ((_additionalParametersTextBox != null))
                {
                    _additionalParametersTextBox.TextChanged += eventHandler;
                }
            }
        }
        private global::System.Windows.Forms.Label _additionalParametersLabel;
        private global::System.Windows.Forms.Label additionalParametersLabel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _additionalParametersLabel;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _additionalParametersLabel = value;
            }
        }
        private wyDay.Controls.SplitButton _openSplitButton;
        private wyDay.Controls.SplitButton openSplitButton
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _openSplitButton;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.openSplitButton_Click;
                if ((_openSplitButton != null))
                {
                    _openSplitButton.Click -= eventHandler;
                }
                _openSplitButton = value;
                if ((_openSplitButton != null))
                {
                    _openSplitButton.Click += eventHandler;
                }
            }
        }
        private global::System.Windows.Forms.ContextMenuStrip _openContextMenuStrip;
        private global::System.Windows.Forms.ContextMenuStrip openContextMenuStrip
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _openContextMenuStrip;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _openContextMenuStrip = value;
            }
        }
        private global::System.Windows.Forms.ToolStripMenuItem _OpenToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem OpenToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _OpenToolStripMenuItem;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _OpenToolStripMenuItem = value;
            }
        }
        private global::System.Windows.Forms.ToolStripMenuItem _OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _OpenOnlyModulesOnTheFirstLevelOfTheTreeToolStripMenuItem = value;
            }
        }
        private global::System.Windows.Forms.GroupBox _projectGroupBox;
        private global::System.Windows.Forms.GroupBox projectGroupBox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _projectGroupBox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _projectGroupBox = value;
            }
        }
        private global::System.Windows.Forms.Button _showHideAdvancedConnectionOptions;
        private global::System.Windows.Forms.Button showHideAdvancedConnectionOptions
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _showHideAdvancedConnectionOptions;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.showHideAdvancedConnectionOptions_Click;
                if ((_showHideAdvancedConnectionOptions != null))
                {
                    _showHideAdvancedConnectionOptions.Click -= eventHandler;
                }
                _showHideAdvancedConnectionOptions = value;
                if ((_showHideAdvancedConnectionOptions != null))
                {
                    _showHideAdvancedConnectionOptions.Click += eventHandler;
                }
            }
        }
        private global::System.Windows.Forms.GroupBox _openingModeGroupBox;
        private global::System.Windows.Forms.GroupBox openingModeGroupBox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _openingModeGroupBox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _openingModeGroupBox = value;
            }
        }
        private global::System.Windows.Forms.RadioButton _openFirstLevelRadioButton;
        private global::System.Windows.Forms.RadioButton openFirstLevelRadioButton
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _openFirstLevelRadioButton;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.openFirstLevelRadioButton_CheckedChanged;
                if ((_openFirstLevelRadioButton != null))
                {
                    _openFirstLevelRadioButton.CheckedChanged -= eventHandler;
                }
                _openFirstLevelRadioButton = value;
                if ((_openFirstLevelRadioButton != null))
                {
                    _openFirstLevelRadioButton.CheckedChanged += eventHandler;
                }
            }
        }
        private global::System.Windows.Forms.GroupBox _advanceConnectionCnfigurationGroupBox;
        private global::System.Windows.Forms.GroupBox advanceConnectionCnfigurationGroupBox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _advanceConnectionCnfigurationGroupBox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _advanceConnectionCnfigurationGroupBox = value;
            }
        }
        private global::System.Windows.Forms.GroupBox _connectionNameGroupBox;
        private global::System.Windows.Forms.GroupBox connectionNameGroupBox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _connectionNameGroupBox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _connectionNameGroupBox = value;
            }
        }
        private global::System.Windows.Forms.RadioButton _openAllModulesRadioButton;
        private global::System.Windows.Forms.RadioButton openAllModulesRadioButton
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _openAllModulesRadioButton;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.openFirstLevelRadioButton_CheckedChanged;
                if ((_openAllModulesRadioButton != null))
                {
                    _openAllModulesRadioButton.CheckedChanged -= eventHandler;
                }
                _openAllModulesRadioButton = value;
                if ((_openAllModulesRadioButton != null))
                {
                    _openAllModulesRadioButton.CheckedChanged += eventHandler;
                }
            }
        }
        private global::System.Windows.Forms.TextBox _connectionDescriptionTextBox;
        private global::System.Windows.Forms.TextBox connectionDescriptionTextBox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _connectionDescriptionTextBox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _connectionDescriptionTextBox = value;
            }
        }
        private global::System.Windows.Forms.Label _connectionDescriptionLabel;
        private global::System.Windows.Forms.Label connectionDescriptionLabel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _connectionDescriptionLabel;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _connectionDescriptionLabel = value;
            }
        }
        private global::System.Windows.Forms.TextBox _connectionNameTextBox;
        private global::System.Windows.Forms.TextBox connectionNameTextBox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _connectionNameTextBox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.ComponentModel.CancelEventHandler eventHandler = this.connectionNameTextBox_Validating;
                if ((_connectionNameTextBox != null))
                {
                    _connectionNameTextBox.Validating -= eventHandler;
                }
                _connectionNameTextBox = value;
                if ((_connectionNameTextBox != null))
                {
                    _connectionNameTextBox.Validating += eventHandler;
                }
            }
        }
        private global::System.Windows.Forms.Label _connectionNameLabel;
        private global::System.Windows.Forms.Label connectionNameLabel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _connectionNameLabel;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _connectionNameLabel = value;
            }
        }
        private global::System.Windows.Forms.ImageList _projectsImageList;
        private global::System.Windows.Forms.ImageList projectsImageList
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _projectsImageList;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _projectsImageList = value;
            }
        }
        private global::System.Windows.Forms.Label _levelsLabel;
        private global::System.Windows.Forms.Label levelsLabel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _levelsLabel;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _levelsLabel = value;
            }
        }
        private global::System.Windows.Forms.Label _levelInfoLabel;
        private global::System.Windows.Forms.Label levelInfoLabel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _levelInfoLabel;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _levelInfoLabel = value;
            }
        }
        private global::System.Windows.Forms.NumericUpDown _levelsNumericUpDown;
        private global::System.Windows.Forms.NumericUpDown levelsNumericUpDown
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _levelsNumericUpDown;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.levelsNumericUpDown_ValueChanged;
                if ((_levelsNumericUpDown != null))
                {
                    _levelsNumericUpDown.ValueChanged -= eventHandler;
                }
                _levelsNumericUpDown = value;
                if ((_levelsNumericUpDown != null))
                {
                    _levelsNumericUpDown.ValueChanged += eventHandler;
                }
            }
        }
        private global::System.Windows.Forms.ComboBox _loadingLogVerboseModeComboBox;
        private global::System.Windows.Forms.ComboBox loadingLogVerboseModeComboBox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _loadingLogVerboseModeComboBox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _loadingLogVerboseModeComboBox = value;
            }
        }
        private global::System.Windows.Forms.Label _loadingVerboseModeLabel;
        private global::System.Windows.Forms.Label loadingVerboseModeLabel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _loadingVerboseModeLabel;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _loadingVerboseModeLabel = value;
            }
        }
        private global::System.Windows.Forms.GroupBox _QualityDBGroupBox;
        internal virtual global::System.Windows.Forms.GroupBox QualityDBGroupBox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _QualityDBGroupBox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _QualityDBGroupBox = value;
            }
        }
        private global::System.Windows.Forms.CheckBox _useSpecificQualityDB;
        internal virtual global::System.Windows.Forms.CheckBox useSpecificQualityDB
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _useSpecificQualityDB;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.useSpecificQualityDB_CheckedChanged;
                if ((_useSpecificQualityDB != null))
                {
                    _useSpecificQualityDB.CheckedChanged -= eventHandler;
                }
                _useSpecificQualityDB = value;
                if ((_useSpecificQualityDB != null))
                {
                    _useSpecificQualityDB.CheckedChanged += eventHandler;
                }
            }
        }
        private wyDay.Controls.SplitButton _btnSelectQualityDB;
        private wyDay.Controls.SplitButton btnSelectQualityDB
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnSelectQualityDB;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.btnSelectQualityDB_Click;
                if ((_btnSelectQualityDB != null))
                {
                    _btnSelectQualityDB.Click -= eventHandler;
                }
                _btnSelectQualityDB = value;
                if ((_btnSelectQualityDB != null))
                {
                    _btnSelectQualityDB.Click += eventHandler;
                }
            }
        }
        private global::System.Windows.Forms.TextBox _txtQualityConnecionDB;
        private global::System.Windows.Forms.TextBox txtQualityConnecionDB
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtQualityConnecionDB;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _txtQualityConnecionDB = value;
            }
        }
    }
}
