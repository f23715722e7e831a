/*
 * Hosts a WPF patterns-groups view inside a WinForms user control and narrows two grids: pattern
 * groups by the selected subdomain and the name typed in the filter box, and patterns by the group
 * currently selected in the groups grid. Init resolves the subdomain and initialises the child
 * datagrid controls. It then wires their refresh events back to the filter methods and loads the
 * groups grid before the patterns grid. The group filter always runs first and, when at least one
 * group passes, the pattern filter is re-applied against the selected group. In selector mode the
 * patterns grid, its wizard events and the rule columns are left out, and the given set of groups
 * is handed to a checkbox-state extension. Wizard requests raised by the patterns grid are relayed
 * through this control's own events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

using Cake.Engine;
using Cake.DomainReuser.BLL;
using Cake.IConnectionFactory;
using KnowledgeManager.PL.Patterns;
using KnowledgeManager.PL.Thesaurus;
using KnowledgeManager.PL.Extensions;
using String = System.String;
using Cake.Utilities;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Subdomains.InferenceRuleGroups.InferenceRuleGroups
{
    public partial class InferenceRuleGroups : KnowledgeManagerBaseUserControl
    {
        #region Properties

        /// <summary>
        /// /Defino el tipo de evento que voy a lanzar para que lo recojan desde fuera de mi control.
        /// Estoy definiendo un delegado.
        /// </summary>
        [Browsable(true)]
        [Category("knowledgeMANANGER")]
        public event ShowWizardForPatternEventHandler OnShowWizardForPatternNeeded;
        /// <summary>
        /// Signature used to relay the patterns grid's wizard request; the DialogResult a handler
        /// returns is handed back to the grid.
        /// </summary>
        public delegate DialogResult ShowWizardForPatternEventHandler(Pattern inferenceRule, bool showFormalizationRelationships, bool showFormalizationProperties);

        [Browsable(true)]
        [Category("knowledgeMANANGER")]
        public event ShowWizardForPatternOnlyStepNEventHandler OnShowWizardForPatternOnlyStepN;
        /// <summary>
        /// Same relay for opening the wizard at a single step; stepNumber and controlType are
        /// passed through untouched.
        /// </summary>
        public delegate DialogResult ShowWizardForPatternOnlyStepNEventHandler(Pattern inferenceRule, int stepNumber, System.Type controlType);

        /// <summary>
        /// Set by Init to the resolved subdomain and compared by reference in the group filter, so
        /// only groups whose SubDomain is this exact object pass.
        /// </summary>
        private SubDomain selectedSubdomain;
        public SubDomain SelectedSubdomain
        {
            get
            {
                return selectedSubdomain;
            }
        }
        /// <summary>
        /// Views returned when the grids are loaded. The filter methods do nothing while a view is
        /// still null, which is the case for myPatternsView until LoadPatternsDatagrid runs.
        /// </summary>
        private ICollectionView myPatternsGroupsView;
        private ICollectionView myPatternsView;
        /// <summary>
        /// Read live from the groups datagrid on every access rather than kept here.
        /// </summary>
        public HashSet<Pattern_Group> SelectedPatternsGroups
        {
            get
            {
                return PatternsGroupsUserControl.PatternsGroupsDatagridControl.GetSelectedPatternsGroups();
            }
        }
        #endregion Properties

        #region Constructor

        public InferenceRuleGroups()
        {
            InitializeComponent();

            //Hay campo de filtros.
            this.CanHideFilter = true;
            // The filter group box and the hosted WPF control are handed to the base class as its
            // filter and main parts, and the host's anchor as set by InitializeComponent is
            // recorded.
            this.FilterControl = this.inferenceRuleGroupsFiltersGroupBox;
            this.MainControl = this.ElementHost;

            this.originalExpandibleAnchor = this.ElementHost.Anchor;

            // The splitter inside the WPF control asks for the filter to expand or collapse
            // through this event, and the handler passes the request on to the base class.
            this.PatternsGroupsUserControl.AnimatedSplitter.ExpandOrCollapseFilters += new EventHandler(this.AnimatedSplitter_ExpandOrCollapseFilters);
            // Any change of selection in the groups grid re-filters the patterns grid to the newly
            // selected group.
            this.PatternsGroupsUserControl.PatternsGroupsDatagridControl.PatternsGroupsWPFDataGridProperty.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.PatternsGroupsWPFDataGrid_SelectionChanged);
        }

        public bool Init(DataStore dataStore, SubDomain subdomain)
        {
            // Edition mode: selector is false and no preselected groups are given, so the null set
            // is never read.
            return this.Init(dataStore, subdomain, false, null);
        }

        public bool Init(CAKEEngine engine, CAKERetrieval retrieval, Cake.Indexer.Indexer indexer, HashSet<Pattern_Group> selectedPatternsGroups, bool selector)
        {
            // Builds a fresh DataStore stamped with the current time and passes null for the
            // subdomain, so it is always resolved from the engine.
            var dataStore = new DataStore(engine, retrieval, indexer, indexer.IndexConfiguration, DateTime.Now);
            return this.Init(dataStore, null, selector, selectedPatternsGroups);
        }


        /// <summary>
        /// A null subdomain argument is replaced: a new default subdomain when the engine has
        /// none, otherwise the engine's first subdomain.
        /// </summary>
        public bool Init(DataStore dataStore, SubDomain subdomain, bool selector, HashSet<Pattern_Group> selectedPatternsGroups)
        {
            // When the base initialisation fails nothing else happens and false is returned,
            // leaving both grids unloaded.
            bool initialized = base.Init(dataStore);

            if (initialized)
            {
                // Example: an engine with no subdomains gets a new one named from the
                // DefaultSubDomain setting, and one with subdomains A and B gets whichever
                // Values.FirstOrDefault yields. A non-null argument is used as given.
                if (subdomain == null && dataStore.Engine.SubDomains.Values.Count == 0)
                {
                    subdomain = new SubDomain(dataStore.Engine, Cake.DomainReuser.Properties.Settings.Default.DefaultSubDomain, 0, 0);
                }
                else if (subdomain == null)
                {
                    subdomain = dataStore.Engine.SubDomains.Values.FirstOrDefault();

                }

                this.selectedSubdomain = subdomain;
                // Selector mode hides editing, filtering and ordering in the groups datagrid; the
                // other two false arguments are passed as they are.
                bool showFilteringAndOrderingControls = !selector;
                bool showEditionButton = !selector;
                this.PatternsGroupsUserControl.PatternsGroupsDatagridControl.Init(dataStore, subdomain, selector, false, showEditionButton, showFilteringAndOrderingControls, false);

                // The groups grid's refresh menu and its group-filter refresh rerun the group
                // filter, while its pattern-filter refresh reruns only the pattern filter.
                this.PatternsGroupsUserControl.PatternsGroupsDatagridControl.RefreshMenuItemClicked += this.RefreshPatternsGroupsDatagrid;
                this.PatternsGroupsUserControl.PatternsGroupsDatagridControl.RefreshPatternGroupsFiltersView += this.RefreshPatternsGroupsDatagrid;
                this.PatternsGroupsUserControl.PatternsGroupsDatagridControl.RefreshPatternsFiltersView += this.RefreshPatternsDatagrid;

                //Cargo el grid asociado con la entidad que estoy editando.
                this.LoadPatternsGroupsDatagrid();

                if (selector)
                {
                    // Selector mode hides the two rule columns of the WPF control.
                    this.PatternsGroupsUserControl.ColumnDef0.Visible = false;//no muestro reglas.
                    this.PatternsGroupsUserControl.ColumnDef1.Visible = false;//no muestro reglas.
                    // Only in selector mode is selectedPatternsGroups used, through this extension
                    // call.
                    selectedPatternsGroups.RecuperateCheckboxStatesDatagrid<Pattern_Group>();
                }
                
                if (!selector)
                {
                    // The patterns grid is initialised only outside selector mode, with a new
                    // PatternsDelegatedActions from CreateNew.
                    this.PatternsGroupsUserControl.PatternsDatagridControl.InitFromPatternsGroups(dataStore, PatternsDelegatedActions.CreateNew());

                    //Cuando me refrescan el control hijo tengo que actualizar los filtros.
                    this.PatternsGroupsUserControl.PatternsDatagridControl.RefreshMenuItemClicked += this.RefreshPatternsDatagrid;
                    // Both refresh paths of the patterns grid only re-apply the pattern filter and
                    // leave the group filter untouched.
                    this.PatternsGroupsUserControl.PatternsDatagridControl.RefreshFiltersView += this.RefreshPatternsDatagrid;

                    //Gestion de los eventos cuando en el wizard es necesario crear un elemento.
                    this.PatternsGroupsUserControl.PatternsDatagridControl.OnShowWizardForPatternNeeded += this.PatternsDataGrid_OnShowWizardForPatternNeeded;
                    // The patterns grid's wizard requests are routed through the two relay methods
                    // at the end of this class.
                    this.PatternsGroupsUserControl.PatternsDatagridControl.OnShowWizardForPatternOnlyStepN += this.PatternsDataGrid_OnShowWizardForPatternOnlyStepN;

                    //Cargo el grid asociado con la entidad que estoy editando.
                    this.LoadPatternsDatagrid();
                }
            }

            // Returns the base result, which is true even if a grid load failed, because load
            // errors are logged and not rethrown.
            return initialized;
        }

        #endregion Constructor

        #region LoadingDatagrid

        public void LoadPatternsGroupsDatagrid()
        {
            // The cursor is set back to default in finally, so it is restored even when loading
            // throws.
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // Makes sure the engine's group collection is observable before its
                // ObservableCollection is bound. The view is then sorted ascending by the
                // identifier column's sort path.
                this.dataStore.Engine.Pattern_Groups.CheckCollectionIsObservable();
                myPatternsGroupsView = this.PatternsGroupsUserControl.PatternsGroupsDatagridControl.PatternsGroupsWPFDataGridProperty.LoadDatasInDatagrid<Pattern_Group>(this.dataStore.Engine.Pattern_Groups.ObservableCollection, PatternsGroupsUserControl.PatternsGroupsDatagridControl.IdentifierColumnProperty.SortMemberPath, System.ComponentModel.ListSortDirection.Ascending);

                // During Init myPatternsView is still null, so this call filters groups only, and
                // the patterns view is filtered later when it is loaded.
                FilterPatternsGroupsDatagrid();


            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, so myPatternsGroupsView may stay null
                // and later group filtering does nothing.
                LogV15.GetInstance().WriteException(e);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion LoadingDatagrid

        #region Filters
        private void FilterPatternsGroupsDatagrid()
        {
            int count = 0;
            count = this.ApplyFiltersInPatternsGroupsView();
            // Example: a name that no group in the subdomain matches gives count 0, so the
            // patterns grid keeps its previous filter. With at least one match, the patterns grid
            // is re-filtered against the selected group.
            if (count > 0)
            {
                FilterPatternsDatagrid();
            }
        }

        private int ApplyFiltersInPatternsGroupsView()
        {
            int count = 0;
            // Returns 0 without changing anything when the groups view has not been loaded.
            if (myPatternsGroupsView != null)
            {
                bool success = false;
                // One Regex variable is passed by ref to every Matches call, so whatever Matches
                // stores in it is shared by all items of this filter.
                Regex myTextRegExp = null;

                // count and success are captured by the delegate, so the returned value is
                // whatever the delegate has counted by the time this method returns.
                myPatternsGroupsView.Filter = delegate (object obj)
                {
                    var patternGroup = obj as Pattern_Group;

                    if (patternGroup != null)
                    {
                        // A group passes when it belongs to the selected subdomain, compared by
                        // reference, and its name matches the text box. The fourth Matches flag is
                        // true only when an engine and a working language exist and that
                        // language's JC equals 33.
                        success = ((patternGroup.SubDomain == this.selectedSubdomain) && (patternGroup.Name.Matches(this.nameTextBox.Text, ref myTextRegExp, true, this.engine != null && this.engine.WorkingLanguage != null && this.engine.WorkingLanguage.JC == 33, true)));

                        if (success)
                        {
                            ++count;
                            return true;
                        }
                    }

                    // Objects that are not a Pattern_Group are hidden.
                    return false;
                };
            }

            return count;
        }

        private void PatternsGroupsWPFDataGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            this.FilterPatternsDatagrid();
        }

        private void lookUpButton_Click(object sender, EventArgs e)
        {
            this.FilterPatternsGroupsDatagrid();
        }

        private void nameTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter triggers filtering; any other key just edits the text.
            if (e.KeyChar == (char)Keys.Enter)
            {
                this.FilterPatternsGroupsDatagrid();
            }
        }
        private void RefreshPatternsGroupsDatagrid(object sender, EventArgs e)
        {
            this.FilterPatternsGroupsDatagrid();
        }
        #endregion Filters


        #region Datagrid


        #region LoadingDatagrid
        private void LoadPatternsDatagrid()
        {
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // Patterns are bound from the engine's observable collection and sorted ascending
                // by the weight column's sort path. The filter applied right after hides every
                // pattern until a group is selected.
                this.myPatternsView = this.PatternsGroupsUserControl.PatternsDatagridControl.PatternsWPFDataGridProperty.LoadDatasInDatagrid<Pattern>(this.dataStore.Engine.Patterns.ObservableCollection, PatternsGroupsUserControl.PatternsDatagridControl.WeightColumnProperty.SortMemberPath, System.ComponentModel.ListSortDirection.Ascending);

                FilterPatternsDatagrid();


            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown; myPatternsView stays null if binding failed,
                // so pattern filtering does nothing afterwards.
                LogV15.GetInstance().WriteException(e);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion LoadingDatagrid

        /// <summary>
        /// Re-applies the filters to the existing views without reloading the collections.
        /// </summary>
        public override void Refresh()
        {
            FilterPatternsGroupsDatagrid();
        }

        private void FilterPatternsDatagrid()
        {
            int count = 0;
            // The matched count is discarded, because only the filter's effect on the view matters
            // here.
            count = this.ApplyFiltersInPatternsView();
        }

        private int ApplyFiltersInPatternsView()
        {
            int count = 0;
            if (myPatternsView != null)
            {
                bool success = false;
                // The selected group is read once per filter pass, outside the delegate, so every
                // item is tested against the same group.
                var selectedPatternsGroup = (Pattern_Group)this.PatternsGroupsUserControl.PatternsGroupsDatagridControl.PatternsGroupsWPFDataGridProperty.SelectedItem;

                //StringConstants que me sirve para replicar el grid con las reglas tipo en un wizard.
                if (selectedPatternsGroup != null)
                {
                    // Stored only for a non-null selection, so clearing the selection leaves the
                    // last selected group in StringConstants.
                    StringConstants.SelectedPatternGroup = selectedPatternsGroup;
                }

                // The group's patterns are built once before the delegate runs and then looked up
                // by key for each item. With no group selected this is null and every pattern is
                // hidden.
                var allInferenceRulesByGroup = (selectedPatternsGroup != null) ? selectedPatternsGroup.AllPatterns() : null;

                myPatternsView.Filter = delegate (object obj)
                {
                    var inferenceRule = obj as Pattern;

                    if (inferenceRule != null && allInferenceRulesByGroup != null)
                    {
                        success = allInferenceRulesByGroup.ContainsKey(inferenceRule);

                        if (success)
                        {
                            ++count;
                            return true;
                        }
                    }

                    return false;
                };
            }

            return count;
        }

        private void RefreshPatternsDatagrid(object sender, EventArgs e)
        {
            this.FilterPatternsDatagrid();
        }


        private void AnimatedSplitter_ExpandOrCollapseFilters(object sender, EventArgs e)
        {
            this.ExpandOrCollapseFilter();
        }

        /// <summary>
        /// Passes the request to the groups datagrid control, which owns the checkboxes.
        /// </summary>
        public void ClearPropertiesCheckbox()
        {
            this.PatternsGroupsUserControl.PatternsGroupsDatagridControl.ClearPropertiesCheckbox();
        }

        #endregion Datagrid

        /// <summary>
        /// Returns Cancel when nobody subscribes to this control's event; otherwise the
        /// subscriber's DialogResult goes back to the patterns grid. With several subscribers,
        /// invoking the delegate returns the last one's result.
        /// </summary>
        private DialogResult PatternsDataGrid_OnShowWizardForPatternNeeded(Pattern pattern, bool showFormalizationRelationships, bool showFormalizationProperties)
        {
            DialogResult retVal = DialogResult.Cancel;

            if (this.OnShowWizardForPatternNeeded != null)
            {
                retVal = OnShowWizardForPatternNeeded(pattern, showFormalizationRelationships, showFormalizationProperties);
            }

            return retVal;
        }

        /// <summary>
        /// Same relay for the single-step wizard, which also defaults to Cancel.
        /// </summary>
        private DialogResult PatternsDataGrid_OnShowWizardForPatternOnlyStepN(Pattern pattern, int stepNumber, Type controlType)
        {
            DialogResult retVal = DialogResult.Cancel;

            if (this.OnShowWizardForPatternOnlyStepN != null)
            {
                retVal = OnShowWizardForPatternOnlyStepN(pattern, stepNumber, controlType);
            }

            return retVal;
        }
    }
}
