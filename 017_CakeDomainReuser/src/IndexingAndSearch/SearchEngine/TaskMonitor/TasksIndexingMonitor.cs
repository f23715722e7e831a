/*
 * Shows the crawler database connection of the selected indexing environment in a read-only filter
 * panel, and hosts five tabbed monitors, one per crawler processor (discovery, indexing,
 * clustering, patterns summary, AI summary). Init must succeed before the monitors are given the
 * data store and their processor names. Each later call to RefreshConnectionParams passes the
 * selected environment to all five monitors and copies its connection fields into the text boxes.
 */
#pragma warning disable 1591

namespace Cake.DomainReuser.IndexingAndSearch.SearchEngine.TaskMonitor
{
    public class TasksIndexingMonitor : IndexingEnvironmentBaseUserControl
    {
        public TasksIndexingMonitor()
        {
            InitializeComponent();

            // Hands the base class the panel it may hide (paramsPanel) and the panel that shows
            // the monitors.
            CanHideFilter = true;
            FilterControl = paramsPanel;
            MainControl = mainControlPanel;

            // Read before HideFilter is called, so it records the anchor set by the designer.
            originalExpandibleAnchor = mainControlPanel.Anchor;

            HideFilter();
        }

        public bool Init(Cake.DomainReuser.BLL.DataStore dataStore)
        {
            // On failure the combo box and monitors are left untouched and false is returned.
            var initOK = base.Init(dataStore);

            if (initOK)
            {
                this.crawlerDatabaseTypeComboBox.DataSource = Utilities.CakeDbConnectionTypeRepository.GetCakeDbConnectionsForComboBox();
                // The value is set after DataSource so it can match an item's ID, since
                // ValueMember is "ID". The box is then disabled: it always shows the crawler
                // database type.
                this.crawlerDatabaseTypeComboBox.SelectedValue = CrawlerDatabaseType;
                this.crawlerDatabaseTypeComboBox.Enabled = false;
                // InitMonitors reads the dataStore member, not this method's parameter, so it runs
                // only after base.Init has returned true.
                InitMonitors();
            }

            return initOK;
        }

        /// <summary>
        /// Binds each monitor to one processor by name; each monitor sits on its own tab in the
        /// same order.
        /// </summary>
        private void InitMonitors()
        {
            discoveryMonitor.Init(dataStore, KnowledgeCrawler.Process.ProcessorSettings.DiscoveryProcessorName);
            indexingMonitor.Init(dataStore, KnowledgeCrawler.Process.ProcessorSettings.IndexingProcessorName);
            clusteringMonitor.Init(dataStore, KnowledgeCrawler.Process.ProcessorSettings.ClusteringProcessorName);
            patternsSummaryMonitor.Init(dataStore, KnowledgeCrawler.Process.ProcessorSettings.PatternsSummaryProcessorName);
            aiSummaryMonitor.Init(dataStore, KnowledgeCrawler.Process.ProcessorSettings.AiSummaryProcessorName);
        }

        /// <summary>
        /// Every monitor gets the same environment, including null when none is selected.
        /// </summary>
        private void RefreshMonitors()
        {
            discoveryMonitor.RefreshIndexingEnvironment(SelectedIndexingEnvironment);
            indexingMonitor.RefreshIndexingEnvironment(SelectedIndexingEnvironment);
            clusteringMonitor.RefreshIndexingEnvironment(SelectedIndexingEnvironment);
            patternsSummaryMonitor.RefreshIndexingEnvironment(SelectedIndexingEnvironment);
            aiSummaryMonitor.RefreshIndexingEnvironment(SelectedIndexingEnvironment);
        }

        /// <summary>
        /// Runs the base refresh first, so SelectedIndexingEnvironment is read only after the base
        /// has had its turn.
        /// </summary>
        public override void RefreshConnectionParams()
        {
            base.RefreshConnectionParams();

            // The monitors are refreshed even when the environment is null; only the text boxes
            // below are skipped.
            RefreshMonitors();

            // With no environment selected, the boxes keep whatever text they showed before.
            if (SelectedIndexingEnvironment != null)
            {
                this.hostTextBox.Text = SelectedIndexingEnvironment.CrawlerDbHost;
                this.databaseTextBox.Text = SelectedIndexingEnvironment.CrawlerDbDatabase;
                this.userTextBox.Text = SelectedIndexingEnvironment.CrawlerDbUser;
                // The password is shown as plain text in a read-only box.
                this.passwordTextBox.Text = SelectedIndexingEnvironment.CrawlerDbPassword;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when called from Dispose(), not from a finalizer, and
            // only if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vista del Diseñador

        /// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TasksIndexingMonitor));
            this.crawlerDbGroupBox = new System.Windows.Forms.GroupBox();
            this.crawlerDatabaseTypeComboBox = new System.Windows.Forms.ComboBox();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.userTextBox = new System.Windows.Forms.TextBox();
            this.databaseTextBox = new System.Windows.Forms.TextBox();
            this.hostTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.hostLabel = new System.Windows.Forms.Label();
            this.userLabel = new System.Windows.Forms.Label();
            this.databaseType = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.paramsPanel = new System.Windows.Forms.Panel();
            this.mainControlPanel = new System.Windows.Forms.Panel();
            this.tasksTabControl = new System.Windows.Forms.TabControl();
            this.discoveryTabPage = new System.Windows.Forms.TabPage();
            this.discoveryMonitor = new Cake.DomainReuser.IndexingAndSearch.SearchEngine.TaskMonitor.IndividualMonitorUserControl();
            this.idxTabPage = new System.Windows.Forms.TabPage();
            this.indexingMonitor = new Cake.DomainReuser.IndexingAndSearch.SearchEngine.TaskMonitor.IndividualMonitorUserControl();
            this.clusteringTabPage = new System.Windows.Forms.TabPage();
            this.clusteringMonitor = new Cake.DomainReuser.IndexingAndSearch.SearchEngine.TaskMonitor.IndividualMonitorUserControl();
            this.patternsSummaryTabPage = new System.Windows.Forms.TabPage();
            this.patternsSummaryMonitor = new Cake.DomainReuser.IndexingAndSearch.SearchEngine.TaskMonitor.IndividualMonitorUserControl();
            this.aiSummaryTabPage = new System.Windows.Forms.TabPage();
            this.aiSummaryMonitor = new Cake.DomainReuser.IndexingAndSearch.SearchEngine.TaskMonitor.IndividualMonitorUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.crawlerDbGroupBox.SuspendLayout();
            this.paramsPanel.SuspendLayout();
            this.mainControlPanel.SuspendLayout();
            this.tasksTabControl.SuspendLayout();
            this.discoveryTabPage.SuspendLayout();
            this.idxTabPage.SuspendLayout();
            this.clusteringTabPage.SuspendLayout();
            this.patternsSummaryTabPage.SuspendLayout();
            this.aiSummaryTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // crawlerDbGroupBox
            // 
            resources.ApplyResources(this.crawlerDbGroupBox, "crawlerDbGroupBox");
            this.crawlerDbGroupBox.Controls.Add(this.crawlerDatabaseTypeComboBox);
            this.crawlerDbGroupBox.Controls.Add(this.passwordTextBox);
            this.crawlerDbGroupBox.Controls.Add(this.userTextBox);
            this.crawlerDbGroupBox.Controls.Add(this.databaseTextBox);
            this.crawlerDbGroupBox.Controls.Add(this.hostTextBox);
            this.crawlerDbGroupBox.Controls.Add(this.passwordLabel);
            this.crawlerDbGroupBox.Controls.Add(this.hostLabel);
            this.crawlerDbGroupBox.Controls.Add(this.userLabel);
            this.crawlerDbGroupBox.Controls.Add(this.databaseType);
            this.crawlerDbGroupBox.Controls.Add(this.nameLabel);
            this.errorProvider1.SetError(this.crawlerDbGroupBox, resources.GetString("crawlerDbGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.crawlerDbGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("crawlerDbGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.crawlerDbGroupBox, ((int)(resources.GetObject("crawlerDbGroupBox.IconPadding"))));
            this.crawlerDbGroupBox.Name = "crawlerDbGroupBox";
            this.crawlerDbGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.crawlerDbGroupBox, resources.GetString("crawlerDbGroupBox.ToolTip"));
            // 
            // crawlerDatabaseTypeComboBox
            // 
            resources.ApplyResources(this.crawlerDatabaseTypeComboBox, "crawlerDatabaseTypeComboBox");
            this.crawlerDatabaseTypeComboBox.DisplayMember = "NAME";
            this.crawlerDatabaseTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.crawlerDatabaseTypeComboBox, resources.GetString("crawlerDatabaseTypeComboBox.Error"));
            this.crawlerDatabaseTypeComboBox.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.crawlerDatabaseTypeComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("crawlerDatabaseTypeComboBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.crawlerDatabaseTypeComboBox, ((int)(resources.GetObject("crawlerDatabaseTypeComboBox.IconPadding"))));
            this.crawlerDatabaseTypeComboBox.Name = "crawlerDatabaseTypeComboBox";
            this.toolTip1.SetToolTip(this.crawlerDatabaseTypeComboBox, resources.GetString("crawlerDatabaseTypeComboBox.ToolTip"));
            this.crawlerDatabaseTypeComboBox.ValueMember = "ID";
            // 
            // passwordTextBox
            // 
            resources.ApplyResources(this.passwordTextBox, "passwordTextBox");
            this.passwordTextBox.BackColor = System.Drawing.SystemColors.Info;
            this.errorProvider1.SetError(this.passwordTextBox, resources.GetString("passwordTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.passwordTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("passwordTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.passwordTextBox, ((int)(resources.GetObject("passwordTextBox.IconPadding"))));
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.passwordTextBox, resources.GetString("passwordTextBox.ToolTip"));
            // 
            // userTextBox
            // 
            resources.ApplyResources(this.userTextBox, "userTextBox");
            this.userTextBox.BackColor = System.Drawing.SystemColors.Info;
            this.errorProvider1.SetError(this.userTextBox, resources.GetString("userTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.userTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("userTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.userTextBox, ((int)(resources.GetObject("userTextBox.IconPadding"))));
            this.userTextBox.Name = "userTextBox";
            this.userTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.userTextBox, resources.GetString("userTextBox.ToolTip"));
            // 
            // databaseTextBox
            // 
            resources.ApplyResources(this.databaseTextBox, "databaseTextBox");
            this.databaseTextBox.BackColor = System.Drawing.SystemColors.Info;
            this.errorProvider1.SetError(this.databaseTextBox, resources.GetString("databaseTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.databaseTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("databaseTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.databaseTextBox, ((int)(resources.GetObject("databaseTextBox.IconPadding"))));
            this.databaseTextBox.Name = "databaseTextBox";
            this.databaseTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.databaseTextBox, resources.GetString("databaseTextBox.ToolTip"));
            // 
            // hostTextBox
            // 
            resources.ApplyResources(this.hostTextBox, "hostTextBox");
            this.hostTextBox.BackColor = System.Drawing.SystemColors.Info;
            this.errorProvider1.SetError(this.hostTextBox, resources.GetString("hostTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.hostTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("hostTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.hostTextBox, ((int)(resources.GetObject("hostTextBox.IconPadding"))));
            this.hostTextBox.Name = "hostTextBox";
            this.hostTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.hostTextBox, resources.GetString("hostTextBox.ToolTip"));
            // 
            // passwordLabel
            // 
            resources.ApplyResources(this.passwordLabel, "passwordLabel");
            this.errorProvider1.SetError(this.passwordLabel, resources.GetString("passwordLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.passwordLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("passwordLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.passwordLabel, ((int)(resources.GetObject("passwordLabel.IconPadding"))));
            this.passwordLabel.Name = "passwordLabel";
            this.toolTip1.SetToolTip(this.passwordLabel, resources.GetString("passwordLabel.ToolTip"));
            // 
            // hostLabel
            // 
            resources.ApplyResources(this.hostLabel, "hostLabel");
            this.errorProvider1.SetError(this.hostLabel, resources.GetString("hostLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.hostLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("hostLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.hostLabel, ((int)(resources.GetObject("hostLabel.IconPadding"))));
            this.hostLabel.Name = "hostLabel";
            this.toolTip1.SetToolTip(this.hostLabel, resources.GetString("hostLabel.ToolTip"));
            // 
            // userLabel
            // 
            resources.ApplyResources(this.userLabel, "userLabel");
            this.errorProvider1.SetError(this.userLabel, resources.GetString("userLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.userLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("userLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.userLabel, ((int)(resources.GetObject("userLabel.IconPadding"))));
            this.userLabel.Name = "userLabel";
            this.toolTip1.SetToolTip(this.userLabel, resources.GetString("userLabel.ToolTip"));
            // 
            // databaseType
            // 
            resources.ApplyResources(this.databaseType, "databaseType");
            this.errorProvider1.SetError(this.databaseType, resources.GetString("databaseType.Error"));
            this.errorProvider1.SetIconAlignment(this.databaseType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("databaseType.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.databaseType, ((int)(resources.GetObject("databaseType.IconPadding"))));
            this.databaseType.Name = "databaseType";
            this.toolTip1.SetToolTip(this.databaseType, resources.GetString("databaseType.ToolTip"));
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.errorProvider1.SetError(this.nameLabel, resources.GetString("nameLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.nameLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nameLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.nameLabel, ((int)(resources.GetObject("nameLabel.IconPadding"))));
            this.nameLabel.Name = "nameLabel";
            this.toolTip1.SetToolTip(this.nameLabel, resources.GetString("nameLabel.ToolTip"));
            // 
            // paramsPanel
            // 
            resources.ApplyResources(this.paramsPanel, "paramsPanel");
            this.paramsPanel.Controls.Add(this.crawlerDbGroupBox);
            this.errorProvider1.SetError(this.paramsPanel, resources.GetString("paramsPanel.Error"));
            this.errorProvider1.SetIconAlignment(this.paramsPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("paramsPanel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.paramsPanel, ((int)(resources.GetObject("paramsPanel.IconPadding"))));
            this.paramsPanel.Name = "paramsPanel";
            this.toolTip1.SetToolTip(this.paramsPanel, resources.GetString("paramsPanel.ToolTip"));
            // 
            // mainControlPanel
            // 
            resources.ApplyResources(this.mainControlPanel, "mainControlPanel");
            this.mainControlPanel.Controls.Add(this.tasksTabControl);
            this.errorProvider1.SetError(this.mainControlPanel, resources.GetString("mainControlPanel.Error"));
            this.errorProvider1.SetIconAlignment(this.mainControlPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mainControlPanel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.mainControlPanel, ((int)(resources.GetObject("mainControlPanel.IconPadding"))));
            this.mainControlPanel.Name = "mainControlPanel";
            this.toolTip1.SetToolTip(this.mainControlPanel, resources.GetString("mainControlPanel.ToolTip"));
            // 
            // tasksTabControl
            // 
            resources.ApplyResources(this.tasksTabControl, "tasksTabControl");
            this.tasksTabControl.Controls.Add(this.discoveryTabPage);
            this.tasksTabControl.Controls.Add(this.idxTabPage);
            this.tasksTabControl.Controls.Add(this.clusteringTabPage);
            this.tasksTabControl.Controls.Add(this.patternsSummaryTabPage);
            this.tasksTabControl.Controls.Add(this.aiSummaryTabPage);
            this.errorProvider1.SetError(this.tasksTabControl, resources.GetString("tasksTabControl.Error"));
            this.errorProvider1.SetIconAlignment(this.tasksTabControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tasksTabControl.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.tasksTabControl, ((int)(resources.GetObject("tasksTabControl.IconPadding"))));
            this.tasksTabControl.Name = "tasksTabControl";
            this.tasksTabControl.SelectedIndex = 0;
            this.toolTip1.SetToolTip(this.tasksTabControl, resources.GetString("tasksTabControl.ToolTip"));
            // 
            // discoveryTabPage
            // 
            resources.ApplyResources(this.discoveryTabPage, "discoveryTabPage");
            this.discoveryTabPage.Controls.Add(this.discoveryMonitor);
            this.errorProvider1.SetError(this.discoveryTabPage, resources.GetString("discoveryTabPage.Error"));
            this.errorProvider1.SetIconAlignment(this.discoveryTabPage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("discoveryTabPage.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.discoveryTabPage, ((int)(resources.GetObject("discoveryTabPage.IconPadding"))));
            this.discoveryTabPage.Name = "discoveryTabPage";
            this.toolTip1.SetToolTip(this.discoveryTabPage, resources.GetString("discoveryTabPage.ToolTip"));
            this.discoveryTabPage.UseVisualStyleBackColor = true;
            // 
            // discoveryMonitor
            // 
            resources.ApplyResources(this.discoveryMonitor, "discoveryMonitor");
            this.errorProvider1.SetError(this.discoveryMonitor, resources.GetString("discoveryMonitor.Error"));
            this.errorProvider1.SetIconAlignment(this.discoveryMonitor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("discoveryMonitor.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.discoveryMonitor, ((int)(resources.GetObject("discoveryMonitor.IconPadding"))));
            this.discoveryMonitor.MinimumSize = new System.Drawing.Size(577, 300);
            this.discoveryMonitor.Name = "discoveryMonitor";
            this.discoveryMonitor.SelectedIndexingEnvironment = null;
            this.toolTip1.SetToolTip(this.discoveryMonitor, resources.GetString("discoveryMonitor.ToolTip"));
            // 
            // idxTabPage
            // 
            resources.ApplyResources(this.idxTabPage, "idxTabPage");
            this.idxTabPage.Controls.Add(this.indexingMonitor);
            this.errorProvider1.SetError(this.idxTabPage, resources.GetString("idxTabPage.Error"));
            this.errorProvider1.SetIconAlignment(this.idxTabPage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("idxTabPage.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.idxTabPage, ((int)(resources.GetObject("idxTabPage.IconPadding"))));
            this.idxTabPage.Name = "idxTabPage";
            this.toolTip1.SetToolTip(this.idxTabPage, resources.GetString("idxTabPage.ToolTip"));
            this.idxTabPage.UseVisualStyleBackColor = true;
            // 
            // indexingMonitor
            // 
            resources.ApplyResources(this.indexingMonitor, "indexingMonitor");
            this.errorProvider1.SetError(this.indexingMonitor, resources.GetString("indexingMonitor.Error"));
            this.errorProvider1.SetIconAlignment(this.indexingMonitor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("indexingMonitor.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.indexingMonitor, ((int)(resources.GetObject("indexingMonitor.IconPadding"))));
            this.indexingMonitor.MinimumSize = new System.Drawing.Size(577, 300);
            this.indexingMonitor.Name = "indexingMonitor";
            this.indexingMonitor.SelectedIndexingEnvironment = null;
            this.toolTip1.SetToolTip(this.indexingMonitor, resources.GetString("indexingMonitor.ToolTip"));
            // 
            // clusteringTabPage
            // 
            resources.ApplyResources(this.clusteringTabPage, "clusteringTabPage");
            this.clusteringTabPage.Controls.Add(this.clusteringMonitor);
            this.errorProvider1.SetError(this.clusteringTabPage, resources.GetString("clusteringTabPage.Error"));
            this.errorProvider1.SetIconAlignment(this.clusteringTabPage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("clusteringTabPage.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.clusteringTabPage, ((int)(resources.GetObject("clusteringTabPage.IconPadding"))));
            this.clusteringTabPage.Name = "clusteringTabPage";
            this.toolTip1.SetToolTip(this.clusteringTabPage, resources.GetString("clusteringTabPage.ToolTip"));
            this.clusteringTabPage.UseVisualStyleBackColor = true;
            // 
            // clusteringMonitor
            // 
            resources.ApplyResources(this.clusteringMonitor, "clusteringMonitor");
            this.errorProvider1.SetError(this.clusteringMonitor, resources.GetString("clusteringMonitor.Error"));
            this.errorProvider1.SetIconAlignment(this.clusteringMonitor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("clusteringMonitor.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.clusteringMonitor, ((int)(resources.GetObject("clusteringMonitor.IconPadding"))));
            this.clusteringMonitor.MinimumSize = new System.Drawing.Size(577, 300);
            this.clusteringMonitor.Name = "clusteringMonitor";
            this.clusteringMonitor.SelectedIndexingEnvironment = null;
            this.toolTip1.SetToolTip(this.clusteringMonitor, resources.GetString("clusteringMonitor.ToolTip"));
            // 
            // patternsSummaryTabPage
            // 
            resources.ApplyResources(this.patternsSummaryTabPage, "patternsSummaryTabPage");
            this.patternsSummaryTabPage.Controls.Add(this.patternsSummaryMonitor);
            this.errorProvider1.SetError(this.patternsSummaryTabPage, resources.GetString("patternsSummaryTabPage.Error"));
            this.errorProvider1.SetIconAlignment(this.patternsSummaryTabPage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("patternsSummaryTabPage.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.patternsSummaryTabPage, ((int)(resources.GetObject("patternsSummaryTabPage.IconPadding"))));
            this.patternsSummaryTabPage.Name = "patternsSummaryTabPage";
            this.toolTip1.SetToolTip(this.patternsSummaryTabPage, resources.GetString("patternsSummaryTabPage.ToolTip"));
            this.patternsSummaryTabPage.UseVisualStyleBackColor = true;
            // 
            // patternsSummaryMonitor
            // 
            resources.ApplyResources(this.patternsSummaryMonitor, "patternsSummaryMonitor");
            this.errorProvider1.SetError(this.patternsSummaryMonitor, resources.GetString("patternsSummaryMonitor.Error"));
            this.errorProvider1.SetIconAlignment(this.patternsSummaryMonitor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("patternsSummaryMonitor.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.patternsSummaryMonitor, ((int)(resources.GetObject("patternsSummaryMonitor.IconPadding"))));
            this.patternsSummaryMonitor.MinimumSize = new System.Drawing.Size(577, 300);
            this.patternsSummaryMonitor.Name = "patternsSummaryMonitor";
            this.patternsSummaryMonitor.SelectedIndexingEnvironment = null;
            this.toolTip1.SetToolTip(this.patternsSummaryMonitor, resources.GetString("patternsSummaryMonitor.ToolTip"));
            // 
            // aiSummaryTabPage
            // 
            resources.ApplyResources(this.aiSummaryTabPage, "aiSummaryTabPage");
            this.aiSummaryTabPage.Controls.Add(this.aiSummaryMonitor);
            this.errorProvider1.SetError(this.aiSummaryTabPage, resources.GetString("aiSummaryTabPage.Error"));
            this.errorProvider1.SetIconAlignment(this.aiSummaryTabPage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("aiSummaryTabPage.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.aiSummaryTabPage, ((int)(resources.GetObject("aiSummaryTabPage.IconPadding"))));
            this.aiSummaryTabPage.Name = "aiSummaryTabPage";
            this.toolTip1.SetToolTip(this.aiSummaryTabPage, resources.GetString("aiSummaryTabPage.ToolTip"));
            this.aiSummaryTabPage.UseVisualStyleBackColor = true;
            // 
            // aiSummaryMonitor
            // 
            resources.ApplyResources(this.aiSummaryMonitor, "aiSummaryMonitor");
            this.errorProvider1.SetError(this.aiSummaryMonitor, resources.GetString("aiSummaryMonitor.Error"));
            this.errorProvider1.SetIconAlignment(this.aiSummaryMonitor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("aiSummaryMonitor.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.aiSummaryMonitor, ((int)(resources.GetObject("aiSummaryMonitor.IconPadding"))));
            this.aiSummaryMonitor.MinimumSize = new System.Drawing.Size(577, 300);
            this.aiSummaryMonitor.Name = "aiSummaryMonitor";
            this.aiSummaryMonitor.SelectedIndexingEnvironment = null;
            this.toolTip1.SetToolTip(this.aiSummaryMonitor, resources.GetString("aiSummaryMonitor.ToolTip"));
            // 
            // TasksIndexingMonitor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainControlPanel);
            this.Controls.Add(this.paramsPanel);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.MinimumSize = new System.Drawing.Size(577, 408);
            this.Name = "TasksIndexingMonitor";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.crawlerDbGroupBox.ResumeLayout(false);
            this.crawlerDbGroupBox.PerformLayout();
            this.paramsPanel.ResumeLayout(false);
            this.mainControlPanel.ResumeLayout(false);
            this.tasksTabControl.ResumeLayout(false);
            this.discoveryTabPage.ResumeLayout(false);
            this.idxTabPage.ResumeLayout(false);
            this.clusteringTabPage.ResumeLayout(false);
            this.patternsSummaryTabPage.ResumeLayout(false);
            this.aiSummaryTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox crawlerDbGroupBox;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.TextBox userTextBox;
        private System.Windows.Forms.TextBox databaseTextBox;
        private System.Windows.Forms.TextBox hostTextBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label hostLabel;
        private System.Windows.Forms.Label userLabel;
        private System.Windows.Forms.Label databaseType;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.ComboBox crawlerDatabaseTypeComboBox;
        private System.Windows.Forms.Panel paramsPanel;
        private System.Windows.Forms.Panel mainControlPanel;
        private System.Windows.Forms.TabControl tasksTabControl;
        private System.Windows.Forms.TabPage discoveryTabPage;
        private System.Windows.Forms.TabPage idxTabPage;
        /// <summary>
        /// Each IndividualMonitorUserControl keeps its own processor name from InitMonitors but
        /// shares the environment passed in RefreshMonitors.
        /// </summary>
        private IndividualMonitorUserControl discoveryMonitor;
        private IndividualMonitorUserControl indexingMonitor;
        private System.Windows.Forms.TabPage clusteringTabPage;
        private IndividualMonitorUserControl clusteringMonitor;
        private System.Windows.Forms.TabPage patternsSummaryTabPage;
        private IndividualMonitorUserControl patternsSummaryMonitor;
        private System.Windows.Forms.TabPage aiSummaryTabPage;
        private IndividualMonitorUserControl aiSummaryMonitor;
    }
}
