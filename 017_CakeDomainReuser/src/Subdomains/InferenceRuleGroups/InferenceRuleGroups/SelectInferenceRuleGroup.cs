/*
 * Two WinForms dialogs for choosing pattern groups. SelectInferenceRuleGroup hosts a WPF grid
 * inside an ElementHost and binds it to the engine's Pattern_Groups observable collection. The
 * resulting collection view is filtered by subdomain, by an optional pattern the group must
 * contain, and by the name typed in the text box. Init has to run first, because it sets the
 * fields the filter reads and then loads the grid. Accept stores either a set of groups or a
 * single group. SelectPatternsGroupsForm wraps an InferenceRuleGroups control, passes its wizard
 * requests on to its own events and, in selector mode, copies the control's selection on accept.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL;
using Cake.DomainReuser.Properties;
using System.Collections.Generic;
using Cake.Utilities;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Subdomains.InferenceRuleGroups.InferenceRuleGroups
{
    [Obsolete("Use SelectInferenceRuleGroupWindow ")]
    public class SelectInferenceRuleGroup : CakeElementSelectorForm
    {
        public EventHandler DoubleClickPerformed;
        /// <summary>
        /// View returned by LoadPatternsGroupsDatagrid. It stays null until then, and while it is
        /// null ApplyFiltersInPatternsGroupsView installs no filter.
        /// </summary>
        private System.ComponentModel.ICollectionView myPatternsGroupsView = null;
        private Pattern_Group selectedPatternGroup = null;
        /// <summary>
        /// Filled only by Accept when multiSelect is true; stays null otherwise.
        /// </summary>
        private HashSet<Pattern_Group> seledtedPatternsGroups = null;
        /// <summary>
        /// Chosen in Init. The filter keeps only groups whose SubDomain compares equal to it with
        /// ==.
        /// </summary>
        private SubDomain subdomain = null;
        /// <summary>
        /// When non-null, the filter keeps only groups whose AllPatterns result has this pattern as
        /// a key.
        /// </summary>
        private Pattern pattern = null;
        private bool multiSelect;

        private System.ComponentModel.IContainer components = null;
        private GroupBox inferenceRuleGrouplFiltersGroupBox;
        private Button selectInferenceRuleGroupButton;
        private Label inferenceRuleGroupLabel;
        private TextBox patternGroupNameTextBox;
        private Button acceptButton;
        private Button cancelButton;
        private TableLayoutPanel inferenceRuleGroupsTableLayoutPanel;
        private Label showingOnlyNonDeletionMessageLabel;
        private KnowledgeManager.PL.Patterns.Wizard.Slots.Marks.Pattern pattern1;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private KnowledgeManager.PL.PatternGroups.PatternsGroupsDatagrid PatternsGroupsDatagrid;

        /// <summary>
        /// Set only by Accept in single-select mode; null if the dialog was cancelled.
        /// </summary>
        public Pattern_Group SelectedPatternGroup
        {
            get
            {
                return selectedPatternGroup;
            }
        }

        public HashSet<Pattern_Group> SelectedPatternsGroups
        {
            get
            {
                return seledtedPatternsGroups;
            }
        }

        /// <summary>
        /// Kept so Init can tell whether the caller supplied an icon; the RQSTool icon is applied
        /// only when none was given.
        /// </summary>
        private Icon _parentIcon = null;

        public SelectInferenceRuleGroup(Icon parentIcon)
        {
            InitializeComponent();

            if (parentIcon != null)
            {
                this.Icon = parentIcon;
                _parentIcon = parentIcon;
            }

        }

        /// <summary>
        /// Builds a DataStore from the engine, passing null for three arguments and the current
        /// time, then delegates to the other Init. The dummy argument is not read.
        /// </summary>
        public bool Init(CAKEEngine engine, int dummy, Pattern pattern, bool multiSelect, bool RQSTool, bool showDeletions = false)
        {
            this.dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            return this.Init(dataStore, pattern, multiSelect, RQSTool, showDeletions);

        }

        /// <summary>
        /// Returns false without loading the grid when base.Init fails. Otherwise the pattern,
        /// multiSelect and showDeletions fields are set before the grid is loaded, because the
        /// filter installed by the load reads them.
        /// </summary>
        public bool Init(DataStore dataStore,  Pattern pattern, bool multiSelect, bool RQSTool, bool showDeletions = false)
        {

            bool success = base.Init(dataStore);

            if (success)
            {

                // Only in RQSTool mode with no caller icon: the form takes the built-in icon and
                // the deletion message label is hidden.
                if (RQSTool && _parentIcon == null)
                {
                    base.Icon = Resources.quarinor;
                    showingOnlyNonDeletionMessageLabel.Visible = false;
                }

                // With no subdomains in the engine, a new SubDomain is built from the
                // DefaultSubDomain setting. Otherwise the first value of the SubDomains collection
                // is used.
                if (dataStore.Engine.SubDomains.Values.Count == 0)
                {
                    subdomain = new SubDomain(dataStore.Engine, Settings.Default.DefaultSubDomain, 0, 0);
                }
                else
                {
                    subdomain = dataStore.Engine.SubDomains.Values.FirstOrDefault<SubDomain>();
                }

                this.pattern = pattern;
                this.multiSelect = multiSelect;
                this.showDeletions = showDeletions;

                int x = this.inferenceRuleGroupLabel.Location.X + this.inferenceRuleGroupLabel.Width;
                int y = this.inferenceRuleGroupLabel.Location.Y;

                x = x - this.inferenceRuleGroupLabel.Width;

                this.inferenceRuleGroupLabel.Location = new Point(x, y);

                // Selecting a group in the grid (SelectedPatternInForm) goes through the same path
                // as the accept button. The grid's refresh menu item re-applies the filter.
                PatternsGroupsDatagrid.Init(dataStore, subdomain, false, RQSTool, true, false, false);
                PatternsGroupsDatagrid.SelectedPatternInForm += acceptButton_Click;
                PatternsGroupsDatagrid.RefreshMenuItemClicked += RefreshPatternsGroupsDatagrid;
                PatternsGroupsDatagrid.AnimatedSplitterProperty.Visibility = System.Windows.Visibility.Collapsed;

                this.LoadPatternsGroupsDatagrid();

            }

            return success;
        }

        /// <summary>
        /// Shows the wait cursor and binds the observable collection to the grid, sorted ascending
        /// by the identifier column's SortMemberPath. It keeps the returned view and applies the
        /// filter. Any exception is logged and swallowed, leaving the view as it was, and the
        /// cursor is restored in the finally block.
        /// </summary>
        public void LoadPatternsGroupsDatagrid()
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            try
            {

                // The CollectionView must implement INotifyCollectionChanged
                dataStore.Engine.Pattern_Groups.CheckCollectionIsObservable();


                // The stored view is what later filter calls replace the predicate on.
                this.myPatternsGroupsView = this.PatternsGroupsDatagrid.PatternsGroupsWPFDataGridProperty.LoadDatasInDatagrid<Pattern_Group>( dataStore.Engine.Pattern_Groups.ObservableCollection, PatternsGroupsDatagrid.IdentifierColumnProperty.SortMemberPath, ListSortDirection.Ascending);

                this.FilterPatternsGroupsDatagrid();


            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        private void selectInferenceRuleGroupButton_Click(object sender, EventArgs e)
        {

            this.FilterPatternsGroupsDatagrid();
         
        }

        /// <summary>
        /// Pressing Enter ('\r') in the name box runs the same filter as the search button.
        /// </summary>
        private void inferenceRuleGroupTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.FilterPatternsGroupsDatagrid();
            }
        }

        /// <summary>
        /// The count returned by ApplyFiltersInPatternsGroupsView is discarded.
        /// </summary>
        private void FilterPatternsGroupsDatagrid()
        {

            int count = 0;
            count = ApplyFiltersInPatternsGroupsView();
        }

        /// <summary>
        /// Installs a new Filter predicate on the view on every call. The variables success,
        /// myTextRegExp and patterns are captured by the closure and shared by every row the view
        /// evaluates. myTextRegExp is passed by ref, so whatever Matches stores there is reused for
        /// later rows under the same predicate. Items that are not Pattern_Group are always
        /// rejected.
        /// </summary>
        private int ApplyFiltersInPatternsGroupsView()
        {
            int count = 0;

            if (this.myPatternsGroupsView != null)
            {

                bool success = false;
                System.Text.RegularExpressions.Regex myTextRegExp = null;
                SortedList<Pattern, int> patterns = null;

                myPatternsGroupsView.Filter = delegate (Object obj)
                {
                    Pattern_Group myPattern_Group = obj as Pattern_Group;

                    if (myPattern_Group != null)
                    {

                        // With no pattern set, every group passes this step. Otherwise the group
                        // passes only if AllPatterns is non-null and contains the pattern as a
                        // key.
                        if (this.pattern != null)
                        {

                            patterns = myPattern_Group.AllPatterns();

                            if (patterns != null)
                            {
                                success = patterns.ContainsKey(this.pattern);

                            }
                            else
                            {
                                success = false;
                            }
                        }
                        else
                        {
                            success = true;
                        }

                        if (success)
                        {
                            // A group that passed the pattern check must also have this dialog's
                            // subdomain and a name that the text box text matches. The fourth flag
                            // to Matches is true only when the engine and its working language are
                            // present and its JC value is 33.
                            success = myPattern_Group.SubDomain == this.subdomain &&  this.patternGroupNameTextBox.Text.Matches( myPattern_Group.Name, ref myTextRegExp, true, engine != null && engine.WorkingLanguage != null && engine.WorkingLanguage.JC == 33, true);

                        }

                        if (success)
                        {
                            count++;

                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    }
                    return false;
                };
            }

            return count;
        }

        private void acceptButton_Click(object sender, EventArgs e)
        {
            Accept();
        }

        /// <summary>
        /// A null or empty grid selection shows a warning and returns, which leaves the dialog open
        /// and the previous results untouched. Multi-select replaces the whole set with all
        /// selected items. Single-select casts SelectedItem. Setting DialogResult to OK closes a
        /// modally shown dialog.
        /// </summary>
        private void Accept()
        {

                    if (PatternsGroupsDatagrid.PatternsGroupsWPFDataGridProperty.SelectedItems == null || (PatternsGroupsDatagrid.PatternsGroupsWPFDataGridProperty.SelectedItems != null && PatternsGroupsDatagrid.PatternsGroupsWPFDataGridProperty.SelectedItems.Count == 0))
                    {
                        MessageBox.Show(this.FindForm(), Resources.NO_TERM_TAG_SELECTED, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (this.multiSelect)
                    {
                        this.seledtedPatternsGroups = new HashSet<Pattern_Group>();

                        foreach (Pattern_Group item in PatternsGroupsDatagrid.PatternsGroupsWPFDataGridProperty.SelectedItems)
                        {
                            this.seledtedPatternsGroups.Add(item);
                        }
                    }
                    else
                    {
                        this.selectedPatternGroup = (Pattern_Group)PatternsGroupsDatagrid.PatternsGroupsWPFDataGridProperty.SelectedItem;
                    }

                this.DialogResult = DialogResult.OK;

        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void RefreshPatternsGroupsDatagrid(object sender, System.EventArgs e)
        {
            FilterPatternsGroupsDatagrid();
        }

        /// <summary>
        /// Declared with new, so it hides the base Refresh only when called through this type. It
        /// re-applies the filter and shows the deletion label whenever deletions are not shown.
        /// </summary>
        private new void Refresh()
        {
            base.Refresh();
            this.FilterPatternsGroupsDatagrid();

            this.showingOnlyNonDeletionMessageLabel.Visible = !showDeletions;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The form's AcceptButton is the search button, so Enter runs the filter
        /// rather than Accept. The cancel button carries DialogResult.Cancel and is also the form's
        /// CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectInferenceRuleGroup));
            this.inferenceRuleGrouplFiltersGroupBox = new GroupBox();
            this.selectInferenceRuleGroupButton = new Button();
            this.inferenceRuleGroupLabel = new Label();
            this.patternGroupNameTextBox = new TextBox();
            this.acceptButton = new Button();
            this.cancelButton = new Button();
            this.inferenceRuleGroupsTableLayoutPanel = new TableLayoutPanel();
            this.showingOnlyNonDeletionMessageLabel = new Label();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.PatternsGroupsDatagrid = new KnowledgeManager.PL.PatternGroups.PatternsGroupsDatagrid();
            this.pattern1 = new KnowledgeManager.PL.Patterns.Wizard.Slots.Marks.Pattern();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.inferenceRuleGrouplFiltersGroupBox.SuspendLayout();
            this.inferenceRuleGroupsTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // inferenceRuleGrouplFiltersGroupBox
            // 
            resources.ApplyResources(this.inferenceRuleGrouplFiltersGroupBox, "inferenceRuleGrouplFiltersGroupBox");
            this.inferenceRuleGrouplFiltersGroupBox.Controls.Add(this.selectInferenceRuleGroupButton);
            this.inferenceRuleGrouplFiltersGroupBox.Controls.Add(this.inferenceRuleGroupLabel);
            this.inferenceRuleGrouplFiltersGroupBox.Controls.Add(this.patternGroupNameTextBox);
            this.errorProvider1.SetError(this.inferenceRuleGrouplFiltersGroupBox, resources.GetString("inferenceRuleGrouplFiltersGroupBox.Error"));
            this.inferenceRuleGrouplFiltersGroupBox.FlatStyle = FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.inferenceRuleGrouplFiltersGroupBox, ((ErrorIconAlignment)(resources.GetObject("inferenceRuleGrouplFiltersGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.inferenceRuleGrouplFiltersGroupBox, ((int)(resources.GetObject("inferenceRuleGrouplFiltersGroupBox.IconPadding"))));
            this.inferenceRuleGrouplFiltersGroupBox.Name = "inferenceRuleGrouplFiltersGroupBox";
            this.inferenceRuleGrouplFiltersGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.inferenceRuleGrouplFiltersGroupBox, resources.GetString("inferenceRuleGrouplFiltersGroupBox.ToolTip"));
            // 
            // selectInferenceRuleGroupButton
            // 
            resources.ApplyResources(this.selectInferenceRuleGroupButton, "selectInferenceRuleGroupButton");
            this.errorProvider1.SetError(this.selectInferenceRuleGroupButton, resources.GetString("selectInferenceRuleGroupButton.Error"));
            this.errorProvider1.SetIconAlignment(this.selectInferenceRuleGroupButton, ((ErrorIconAlignment)(resources.GetObject("selectInferenceRuleGroupButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.selectInferenceRuleGroupButton, ((int)(resources.GetObject("selectInferenceRuleGroupButton.IconPadding"))));
            this.selectInferenceRuleGroupButton.Image = Resources.search;
            this.selectInferenceRuleGroupButton.Name = "selectInferenceRuleGroupButton";
            this.toolTip1.SetToolTip(this.selectInferenceRuleGroupButton, resources.GetString("selectInferenceRuleGroupButton.ToolTip"));
            this.selectInferenceRuleGroupButton.Click += new EventHandler(this.selectInferenceRuleGroupButton_Click);
            // 
            // inferenceRuleGroupLabel
            // 
            resources.ApplyResources(this.inferenceRuleGroupLabel, "inferenceRuleGroupLabel");
            this.errorProvider1.SetError(this.inferenceRuleGroupLabel, resources.GetString("inferenceRuleGroupLabel.Error"));
            this.inferenceRuleGroupLabel.FlatStyle = FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.inferenceRuleGroupLabel, ((ErrorIconAlignment)(resources.GetObject("inferenceRuleGroupLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.inferenceRuleGroupLabel, ((int)(resources.GetObject("inferenceRuleGroupLabel.IconPadding"))));
            this.inferenceRuleGroupLabel.Name = "inferenceRuleGroupLabel";
            this.toolTip1.SetToolTip(this.inferenceRuleGroupLabel, resources.GetString("inferenceRuleGroupLabel.ToolTip"));
            // 
            // patternGroupNameTextBox
            // 
            resources.ApplyResources(this.patternGroupNameTextBox, "patternGroupNameTextBox");
            this.patternGroupNameTextBox.BackColor = Color.White;
            this.errorProvider1.SetError(this.patternGroupNameTextBox, resources.GetString("patternGroupNameTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.patternGroupNameTextBox, ((ErrorIconAlignment)(resources.GetObject("patternGroupNameTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.patternGroupNameTextBox, ((int)(resources.GetObject("patternGroupNameTextBox.IconPadding"))));
            this.patternGroupNameTextBox.Name = "patternGroupNameTextBox";
            this.toolTip1.SetToolTip(this.patternGroupNameTextBox, resources.GetString("patternGroupNameTextBox.ToolTip"));
            this.patternGroupNameTextBox.KeyPress += new KeyPressEventHandler(this.inferenceRuleGroupTextBox_KeyPress);
            // 
            // acceptButton
            // 
            resources.ApplyResources(this.acceptButton, "acceptButton");
            this.errorProvider1.SetError(this.acceptButton, resources.GetString("acceptButton.Error"));
            this.errorProvider1.SetIconAlignment(this.acceptButton, ((ErrorIconAlignment)(resources.GetObject("acceptButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.acceptButton, ((int)(resources.GetObject("acceptButton.IconPadding"))));
            this.acceptButton.Name = "acceptButton";
            this.toolTip1.SetToolTip(this.acceptButton, resources.GetString("acceptButton.ToolTip"));
            this.acceptButton.UseVisualStyleBackColor = true;
            this.acceptButton.Click += new EventHandler(this.acceptButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.errorProvider1.SetError(this.cancelButton, resources.GetString("cancelButton.Error"));
            this.errorProvider1.SetIconAlignment(this.cancelButton, ((ErrorIconAlignment)(resources.GetObject("cancelButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cancelButton, ((int)(resources.GetObject("cancelButton.IconPadding"))));
            this.cancelButton.Name = "cancelButton";
            this.toolTip1.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // inferenceRuleGroupsTableLayoutPanel
            // 
            resources.ApplyResources(this.inferenceRuleGroupsTableLayoutPanel, "inferenceRuleGroupsTableLayoutPanel");
            this.inferenceRuleGroupsTableLayoutPanel.Controls.Add(this.showingOnlyNonDeletionMessageLabel, 0, 1);
            this.inferenceRuleGroupsTableLayoutPanel.Controls.Add(this.elementHost1, 0, 0);
            this.errorProvider1.SetError(this.inferenceRuleGroupsTableLayoutPanel, resources.GetString("inferenceRuleGroupsTableLayoutPanel.Error"));
            this.errorProvider1.SetIconAlignment(this.inferenceRuleGroupsTableLayoutPanel, ((ErrorIconAlignment)(resources.GetObject("inferenceRuleGroupsTableLayoutPanel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.inferenceRuleGroupsTableLayoutPanel, ((int)(resources.GetObject("inferenceRuleGroupsTableLayoutPanel.IconPadding"))));
            this.inferenceRuleGroupsTableLayoutPanel.Name = "inferenceRuleGroupsTableLayoutPanel";
            this.toolTip1.SetToolTip(this.inferenceRuleGroupsTableLayoutPanel, resources.GetString("inferenceRuleGroupsTableLayoutPanel.ToolTip"));
            // 
            // showingOnlyNonDeletionMessageLabel
            // 
            resources.ApplyResources(this.showingOnlyNonDeletionMessageLabel, "showingOnlyNonDeletionMessageLabel");
            this.errorProvider1.SetError(this.showingOnlyNonDeletionMessageLabel, resources.GetString("showingOnlyNonDeletionMessageLabel.Error"));
            this.showingOnlyNonDeletionMessageLabel.FlatStyle = FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.showingOnlyNonDeletionMessageLabel, ((ErrorIconAlignment)(resources.GetObject("showingOnlyNonDeletionMessageLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.showingOnlyNonDeletionMessageLabel, ((int)(resources.GetObject("showingOnlyNonDeletionMessageLabel.IconPadding"))));
            this.showingOnlyNonDeletionMessageLabel.Name = "showingOnlyNonDeletionMessageLabel";
            this.toolTip1.SetToolTip(this.showingOnlyNonDeletionMessageLabel, resources.GetString("showingOnlyNonDeletionMessageLabel.ToolTip"));
            // 
            // elementHost1
            // 
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.errorProvider1.SetError(this.elementHost1, resources.GetString("elementHost1.Error"));
            this.errorProvider1.SetIconAlignment(this.elementHost1, ((ErrorIconAlignment)(resources.GetObject("elementHost1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.elementHost1, ((int)(resources.GetObject("elementHost1.IconPadding"))));
            this.elementHost1.Name = "elementHost1";
            this.toolTip1.SetToolTip(this.elementHost1, resources.GetString("elementHost1.ToolTip"));
            this.elementHost1.Child = this.PatternsGroupsDatagrid;
            // 
            // pattern1
            // 
            resources.ApplyResources(this.pattern1, "pattern1");
            this.errorProvider1.SetError(this.pattern1, resources.GetString("pattern1.Error"));
            this.pattern1.GradientHighColor = Color.Firebrick;
            this.pattern1.GradientLowColor = Color.White;
            this.pattern1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.errorProvider1.SetIconAlignment(this.pattern1, ((ErrorIconAlignment)(resources.GetObject("pattern1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.pattern1, ((int)(resources.GetObject("pattern1.IconPadding"))));
            this.pattern1.Name = "pattern1";
            this.toolTip1.SetToolTip(this.pattern1, resources.GetString("pattern1.ToolTip"));
            // 
            // SelectInferenceRuleGroup
            // 
            this.AcceptButton = this.selectInferenceRuleGroupButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.inferenceRuleGroupsTableLayoutPanel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.acceptButton);
            this.Controls.Add(this.inferenceRuleGrouplFiltersGroupBox);
            this.Controls.Add(this.pattern1);
            this.MinimizeBox = false;
            this.Name = "SelectInferenceRuleGroup";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Controls.SetChildIndex(this.pattern1, 0);
            this.Controls.SetChildIndex(this.inferenceRuleGrouplFiltersGroupBox, 0);
            this.Controls.SetChildIndex(this.acceptButton, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.inferenceRuleGroupsTableLayoutPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.inferenceRuleGrouplFiltersGroupBox.ResumeLayout(false);
            this.inferenceRuleGrouplFiltersGroupBox.PerformLayout();
            this.inferenceRuleGroupsTableLayoutPanel.ResumeLayout(false);
            this.inferenceRuleGroupsTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Dialog that shows an InferenceRuleGroups control and, in selector mode, returns the groups
    /// checked in it.
    /// </summary>
    public class SelectPatternsGroupsForm : KnowledgeManagerBaseForm
    {
        /// <summary>
        /// Handlers return the wizard's DialogResult. The forwarding methods below return Cancel
        /// when nobody has subscribed.
        /// </summary>
        public delegate System.Windows.Forms.DialogResult ShowWizardForPatternEventHandler(Cake.Engine.Pattern inferenceRule, bool showFormalizationRelationships, bool showFormalizationProperties);
        [Category("knowledgeMANANGER")]
        [Browsable(true)]
        public event ShowWizardForPatternEventHandler OnShowWizardForPatternNeeded = null;

        public delegate System.Windows.Forms.DialogResult ShowWizardForPatternOnlyStepNEventHandler(Cake.Engine.Pattern inferenceRule, int stepNumber, Type controlType);
        [Category("knowledgeMANANGER")]
        [Browsable(true)]
        public event ShowWizardForPatternOnlyStepNEventHandler OnShowWizardForPatternOnlyStepN = null;

        /// <summary>
        /// Selector mode shows the accept button, copies the selection on accept, and clears the
        /// control's property checkboxes on accept or cancel.
        /// </summary>
        private bool selector = false;

        private System.ComponentModel.IContainer components = null;
        private Button closeButton;
        private Button acceptButton;
        private InferenceRuleGroups InferenceRuleGroups;

        public HashSet<Cake.Engine.Pattern_Group> SelectedPatternsGroups
        {
            get
            {
                return this.selectPatternsGroups;
            }
        }

        /// <summary>
        /// Assigned only by acceptButton_Click in selector mode; otherwise stays null.
        /// </summary>
        HashSet<Cake.Engine.Pattern_Group> selectPatternsGroups = null;

        public SelectPatternsGroupsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// In selector mode the accept button is shown and the close button is relabelled as
        /// cancel. The returned value comes from the control's Init once base.Init succeeds. The
        /// wizard events are subscribed even if the control's Init reports failure.
        /// </summary>
        public bool Init(Cake.DomainReuser.BLL.DataStore dataStore, Cake.Engine.SubDomain selectedSubdomain, bool selector, HashSet<Cake.Engine.Pattern_Group> selectedPatternsGroups)
        {
            bool success = base.Init(dataStore);

            if (success)
            {
                
                this.selector = selector;

                if (selector)
                {
                    this.acceptButton.Visible = true;
                    this.closeButton.Text = Cake.DomainReuser.Properties.Resources.CancelButtonText;
                }

                success = this.InferenceRuleGroups.Init(dataStore, selectedSubdomain, selector, selectedPatternsGroups);

                this.InferenceRuleGroups.OnShowWizardForPatternNeeded += PatternsDataGrid_OnShowWizardForPatternNeeded;
                this.InferenceRuleGroups.OnShowWizardForPatternOnlyStepN += PatternsDataGrid_OnShowWizardForPatternOnlyStepN;

            }

            return success;
        }

        /// <summary>
        /// Passes the control's request to this form's subscriber and returns its result, or Cancel
        /// when there is none.
        /// </summary>
        private DialogResult PatternsDataGrid_OnShowWizardForPatternNeeded(Pattern pattern, bool showFormalizationRelationships, bool showFormalizationProperties)
        {
            DialogResult dialogResult = DialogResult.Cancel;

            if (OnShowWizardForPatternNeeded != null)
            {
                dialogResult = OnShowWizardForPatternNeeded(pattern, showFormalizationRelationships, showFormalizationProperties);
            }

            return dialogResult;

        }
        /// <summary>
        /// Same forwarding as above for the single-step wizard request.
        /// </summary>
        private DialogResult PatternsDataGrid_OnShowWizardForPatternOnlyStepN(Pattern pattern, int stepNumber, Type controlType)
        {
            DialogResult dialogResult = DialogResult.Cancel;

            if (OnShowWizardForPatternOnlyStepN != null)
            {
                dialogResult = OnShowWizardForPatternOnlyStepN(pattern, stepNumber, controlType);
            }

            return dialogResult;

        }

        /// <summary>
        /// Refreshes the form and then the hosted control.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            this.InferenceRuleGroups.Refresh();

        }

        /// <summary>
        /// Set after the first close-button click, so later clicks do nothing.
        /// </summary>
        private bool close = false;

        /// <summary>
        /// The close button also has DialogResult.Cancel and is the form's CancelButton, so Esc
        /// runs this handler too.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            if (!close)
            {
                this.CancelButtonForm();
                close = true;
                this.Close();
            }

        }

        private void CancelButtonForm()
        {
            this.ClearPropertiesCheckBoxInEngine();
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Takes the control's SelectedPatternsGroups only in selector mode, then clears the
        /// checkboxes before returning OK.
        /// </summary>
        private void acceptButton_Click(object sender, EventArgs e)
        {
            if (this.selector)
            {
                this.selectPatternsGroups = this.InferenceRuleGroups.SelectedPatternsGroups;
            }

            this.ClearPropertiesCheckBoxInEngine();

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Does nothing outside selector mode.
        /// </summary>
        private void ClearPropertiesCheckBoxInEngine()
        {

            if (this.selector)
            {
                this.InferenceRuleGroups.ClearPropertiesCheckbox();
            }
        }

        /// <summary>
        /// Any close that is not OK, including the window's close box, runs the cancel path so the
        /// checkboxes are cleared and the result is Cancel.
        /// </summary>
        private void PatternsGroupsSelector_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                this.CancelButtonForm();
            }


        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectPatternsGroupsForm));
            this.closeButton = new Button();
            this.acceptButton = new Button();
            this.InferenceRuleGroups = new InferenceRuleGroups();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // acceptButton
            // 
            resources.ApplyResources(this.acceptButton, "acceptButton");
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.UseVisualStyleBackColor = true;
            this.acceptButton.Click += new EventHandler(this.acceptButton_Click);
            // 
            // InferenceRuleGroups
            // 
            resources.ApplyResources(this.InferenceRuleGroups, "InferenceRuleGroups");
            this.InferenceRuleGroups.Name = "InferenceRuleGroups";
            // 
            // SelectPatternsGroupsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.InferenceRuleGroups);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.acceptButton);
            this.MinimizeBox = false;
            this.Name = "SelectPatternsGroupsForm";
            this.FormClosing += new FormClosingEventHandler(this.PatternsGroupsSelector_FormClosing);
            this.Controls.SetChildIndex(this.acceptButton, 0);
            this.Controls.SetChildIndex(this.closeButton, 0);
            this.Controls.SetChildIndex(this.InferenceRuleGroups, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
