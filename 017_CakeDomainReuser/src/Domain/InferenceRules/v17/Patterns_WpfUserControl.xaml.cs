// The main window's WPF rules screen, which the ribbon opens in place of the WinForms screen (InferenceRules): the
// filter panel FilterPatternsWpf over 029's PatternsDatagrid, the grid's wizard requests passed on to the main window.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Extensions;

namespace Cake.DomainReuser.Domain.InferenceRules.v17
{
    public partial class Patterns_WpfUserControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The handler's DialogResult goes back to the grid that raised the request; with no
        /// subscriber the screen answers DialogResult.Cancel.
        /// </summary>
        public delegate DialogResult ShowWizardForPatternEventHandler(Pattern inferenceRule, bool showFormalizationRelationships, bool showFormalizationProperties);

        /// <summary>
        /// Asks for the wizard at one step only, given by its number and the control type that step
        /// shows.
        /// </summary>
        public delegate DialogResult ShowWizardForPatternOnlyStepNEventHandler(Pattern inferenceRule, int stepNumber, Type controlType);

        public event ShowWizardForPatternEventHandler OnShowWizardForPatternNeeded;

        public event ShowWizardForPatternOnlyStepNEventHandler OnShowWizardForPatternOnlyStepN;

        /// <summary>
        /// Invoked by OnRefreshFilteredView with the grid's sender and arguments, so that other
        /// rule forms can follow a change made here.
        /// </summary>
        public EventHandler RefreshOtherPatternForms;

        /// <summary>
        /// Set by Init even when Init then returns false; Refresh reads the patterns through it.
        /// </summary>
        private DataStore dataStore;

        /// <summary>
        /// Kept from Init because Refresh queries the standard or the complex rules according to
        /// it.
        /// </summary>
        private bool showingComplexPatterns;

        /// <summary>
        /// The grid's collection view; it stays null until Init has loaded the grid, and Refresh
        /// and OnRefreshFilteredView do nothing until then.
        /// </summary>
        private ICollectionView myView;

        public Patterns_WpfUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the engine's standard (or complex) rules in the grid, in weight order, filtered as the filter panel says.
        /// As the WinForms screen: the wizard alone excludes the formalization views, and the relationships one the
        /// metaproperties one; as a selector, the given rules come checked. False without a data store or when the grid
        /// cannot start. The main window passes itself.
        /// </summary>
        public bool Init(ref DataStore dataStore, System.Windows.Window fluentMenuControl, Pattern selectedPattern, bool listingComplexPatterns,
            bool onlyWizard, bool onlyRelationshipFormalizationsAndOtherInfo, bool onlyMetapropertiesFormalizationsAndOtherInfo,
            bool selector = false, HashSet<Pattern> selectedPatterns = null)
        {
            this.dataStore = dataStore;
            if (dataStore == null || dataStore.Engine == null)
            {
                return false;
            }

            // The three view choices are cut down to at most one. For example, onlyWizard false
            // with both formalization flags true reaches the grid as relationships true and
            // metaproperties false, and onlyWizard true clears both.
            if (onlyWizard)
            {
                onlyRelationshipFormalizationsAndOtherInfo = false;
                onlyMetapropertiesFormalizationsAndOtherInfo = false;
            }
            else if (onlyRelationshipFormalizationsAndOtherInfo)
            {
                onlyMetapropertiesFormalizationsAndOtherInfo = false;
            }

            showingComplexPatterns = listingComplexPatterns;
            if (selector && selectedPatterns != null)
            {
                selectedPatterns.RecuperateCheckboxStatesDatagrid();
            }

            // The filter panel starts before anything can call Refresh, which reads its view
            // model.
            FilterPatterns.Init(ref dataStore, listingComplexPatterns);
            // The grid's wizard requests pass through these lambdas; when nobody handles them they
            // come back as Cancel.
            PatternsDataGrid.OnShowWizardForPatternNeeded += (pattern, relationships, properties) =>
                OnShowWizardForPatternNeeded != null ? OnShowWizardForPatternNeeded(pattern, relationships, properties) : DialogResult.Cancel;
            PatternsDataGrid.OnShowWizardForPatternOnlyStepN += (pattern, stepNumber, controlType) =>
                OnShowWizardForPatternOnlyStepN != null ? OnShowWizardForPatternOnlyStepN(pattern, stepNumber, controlType) : DialogResult.Cancel;
            PatternsDataGrid.RefreshFiltersView += OnRefreshFilteredView;
            PatternsDataGrid.RefreshMenuItemClicked += (sender, e) => Refresh();
            // If the grid cannot start, Init returns false before the view exists, so myView stays
            // null and Refresh returns at once.
            if (!PatternsDataGrid.Init(dataStore, listingComplexPatterns, onlyWizard, onlyRelationshipFormalizationsAndOtherInfo,
                onlyMetapropertiesFormalizationsAndOtherInfo, selector, PatternsDelegatedActions.CreateNew()))
            {
                return false;
            }

            // The engine's patterns must be observable before their ObservableCollection is read
            // for the grid.
            dataStore.Engine.Patterns.CheckCollectionIsObservable();
            // The grid shows the whole observable collection sorted by the weight column,
            // ascending; the filter set by Refresh then hides rows.
            myView = PatternsDataGrid.PatternsWPFDataGridProperty.LoadDatasInDatagrid(dataStore.Engine.Patterns.ObservableCollection,
                PatternsDataGrid.WeightColumnProperty.SortMemberPath, ListSortDirection.Ascending);
            // The first Refresh applies the filter panel's starting values and shows the first
            // count.
            Refresh();
            return true;
        }

        /// <summary>
        /// Filters the grid again with the filter panel's values and shows the count.
        /// </summary>
        public void Refresh()
        {
            // Returns at once when the view does not exist yet, for example on a search click
            // before Init has finished.
            if (myView == null)
            {
                return;
            }

            FilterPatternsViewModel filter = FilterPatterns.ViewModel;
            // Each restriction whose enabled flag is off goes in as null. The used-as-subpattern
            // choice goes in negated, so true becomes false, and null stays null.
            HashSet<Pattern> shown = new HashSet<Pattern>(dataStore.Patterns.GetStandardPatternsForDataGridView(
                showingComplexPatterns,
                filter.FilterName,
                filter.PatternGroup,
                filter.TextRestrictionIsEnabled ? filter.TextRestriction : null,
                filter.TermRestrictionIsEnabled ? filter.TermRestriction : null,
                filter.TermTagRestrictionIsEnabled ? filter.TermTagRestriction : null,
                filter.ClusterRestrictionIsEnabled ? filter.ClusterRestriction : null,
                filter.OnlyClusterAndTermTagRestrictions,
                filter.PatternRestrictionIsEnabled ? filter.PatternRestriction : null,
                filter.PatternEnabled,
                filter.Indexable,
                filter.UsedAsSubpattern.HasValue ? !filter.UsedAsSubpattern : null,
                filter.Flag,
                filter.Summary,
                filter.GreaterThanFilterIsEnabled ? (int?)filter.GreaterThanFilter : null,
                filter.LowerThanFilterIsEnabled ? (int?)filter.LowerThanFilter : null,
                filter.EqualsToFilterIsEnabled ? (int?)filter.EqualsToFilter : null,
                filter.HasRSHPs,
                filter.HasExamples,
                true).Cast<PatternsDataSet.PatternRow>().Select(row => row.Pattern)
                .Where(pattern => (filter.Revised == null || pattern.Revised == filter.Revised)
                    && (string.IsNullOrWhiteSpace(filter.FilterPatternExample)
                        || pattern.Pattern_Examples.Any(example => example.TextualExample != null
                            && example.TextualExample.IndexOf(filter.FilterPatternExample, StringComparison.OrdinalIgnoreCase) >= 0))));
            // The view keeps the rows found in the set and hides everything else, including items
            // that are not Pattern.
            myView.Filter = item => item is Pattern && shown.Contains((Pattern)item);
            // The count shown is the size of the set, not the number of rows the view kept.
            PatternsDataGrid.SetCount(shown.Count);
        }

        private void FilterPatterns_SearchClick(object sender, EventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Applies the existing filter again without running the query again, then passes the same
        /// sender and arguments on to RefreshOtherPatternForms.
        /// </summary>
        private void OnRefreshFilteredView(object sender, EventArgs e)
        {
            if (myView != null)
            {
                myView.Refresh();
            }

            if (RefreshOtherPatternForms != null)
            {
                RefreshOtherPatternForms(sender, e);
            }
        }
    }
}
