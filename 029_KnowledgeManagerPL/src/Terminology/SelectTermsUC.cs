using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Thesaurus;

namespace KnowledgeManager.PL.Terminology
{
    /// <summary>
    /// The terms view of the terminology and of the term pickers: a search box over the terms grid, which lists
    /// the engine's terms that meet the view's filters (ElementHostFilterControl). The grid's menu works on the
    /// terms; after a change the list is read again and the other terminology forms are told.
    /// </summary>
    public partial class SelectTermsUC : UserControl
    {
        private readonly TermsDatagrid termsDatagrid;
        private readonly TextBox searchTextBox;
        private SelectTermsUC selectTermsInMainForm;

        /// <summary>
        /// The data store the view lists the terms of.
        /// </summary>
        internal DataStore dataStore;

        public SelectTermsUC()
        {
            ElementHostFilterControl = new TermsFilter();
            searchTextBox = new TextBox { Name = "searchTextBox", Margin = new Thickness(3) };
            searchTextBox.TextChanged += (sender, e) =>
            {
                ElementHostFilterControl.Term = searchTextBox.Text;
                Refresh();
            };
            termsDatagrid = new TermsDatagrid();
            termsDatagrid.RefreshMenuItemClicked += (sender, e) => Refresh();
            termsDatagrid.RefreshFiltersView += TermsChanged;
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(searchTextBox, Dock.Top);
            panel.Children.Add(searchTextBox);
            panel.Children.Add(termsDatagrid);
            Content = panel;
        }

        public event TermsDatagrid.ViewTermInArtifactsEventHandler ViewTermInArtifacts
        {
            add { termsDatagrid.ViewTermInArtifacts += value; }
            remove { termsDatagrid.ViewTermInArtifacts -= value; }
        }

        public event EventHandler RemoveThesaurusTerm
        {
            add { termsDatagrid.RemoveThesaurusTerm += value; }
            remove { termsDatagrid.RemoveThesaurusTerm -= value; }
        }

        public event EventHandler OnDoubleClickWhenAuthoring
        {
            add { termsDatagrid.OnDoubleClickWhenAuthoring += value; }
            remove { termsDatagrid.OnDoubleClickWhenAuthoring -= value; }
        }

        public event EventHandler OnDoubleClickWhenSelectingOneTerm
        {
            add { termsDatagrid.OnDoubleClickWhenSelectingOneTerm += value; }
            remove { termsDatagrid.OnDoubleClickWhenSelectingOneTerm -= value; }
        }

        /// <summary>
        /// A term chosen in the grid (double click where the grid does not edit).
        /// </summary>
        public event EventHandler SelectTermInForm
        {
            add { termsDatagrid.SelectedTermInForm += value; }
            remove { termsDatagrid.SelectedTermInForm -= value; }
        }

        /// <summary>
        /// Terms were changed here: the other terminology forms have to read them again.
        /// </summary>
        public event EventHandler RefreshOtherTerminologyForms;

        /// <summary>
        /// Terms were changed here: the terminology's integrity has to be worked out again.
        /// </summary>
        public event EventHandler RefreshIntegrity;

        /// <summary>
        /// The view's filters.
        /// </summary>
        public TermsFilter ElementHostFilterControl { get; private set; }

        public TermsDatagrid TermsDatagrid
        {
            get { return termsDatagrid; }
        }

        /// <summary>
        /// The rows selected in the grid.
        /// </summary>
        public HashSet<Term> SelectedTerms
        {
            get { return termsDatagrid.GetSelectedOrFocusedTerms(); }
        }

        public Term SelectedTerm
        {
            get { return termsDatagrid.TheSelectedTerm; }
        }

        /// <summary>
        /// Opens the view: the grid as the selector mode asks (a picker with check boxes, the thesaurus report, or the
        /// terminology with its frequency columns first for the unclassified and frequency views). The QUARINOR
        /// selector lists only selectedTerms.
        /// </summary>
        public bool Init(DataStore dataStore, bool unclassifiedTerms, bool searchInANewFormVisible, bool viewFrequencies, EnumThesaurusSelector enumTs,
            HashSet<Term> selectedTerms = null, bool isAuthoring = false, bool canCheckOnlyOne = false)
        {
            this.dataStore = dataStore;
            ElementHostFilterControl.UnclassifiedTerms = unclassifiedTerms;
            bool result;
            switch (enumTs)
            {
                case EnumThesaurusSelector.ThesaurusReport:
                    result = termsDatagrid.InitForTerminology_WithResultsReportColumns(dataStore);
                    break;
                case EnumThesaurusSelector.ThesaurusSelectorForQUARINOR:
                    ElementHostFilterControl.OnlyTerms = selectedTerms;
                    result = termsDatagrid.InitForTerminologySelector(dataStore, null, isAuthoring, canCheckOnlyOne);
                    break;
                case EnumThesaurusSelector.KM:
                case EnumThesaurusSelector.ConfigurationManagement:
                case EnumThesaurusSelector.NONE:
                    result = unclassifiedTerms || viewFrequencies
                        ? termsDatagrid.InitForFrequenciesAndUnclassifiedTerms(dataStore)
                        : termsDatagrid.InitForTerminology(dataStore, isAuthoring);
                    break;
                default:
                    result = termsDatagrid.InitForTerminologySelector(dataStore, selectedTerms, isAuthoring, canCheckOnlyOne);
                    break;
            }
            Refresh();
            return result;
        }

        /// <summary>
        /// Opens the view on the results of the advanced search: the terms that meet the filters given (null ones
        /// let every term through). Changes made here are shown in the main form's view too.
        /// </summary>
        public bool Init(DataStore dataStore, SelectTermsUC selectTermsinMainForm, int? identifierEqualsTo, int? identifierLowerThan, int? identifierGreaterThan,
            string term, Term_Tag tag, Language languageFilter, SemanticItem semantic, bool? isDomain, bool? flag1, bool? flag2, bool? flag3, bool? flag4,
            bool? synchronizes, bool? frequenciesGreatherThan0, AdvancedTermFilters filters, bool unclassifiedTerms, bool viewFrequencies, bool searchInANewFormVisible)
        {
            this.dataStore = dataStore;
            selectTermsInMainForm = selectTermsinMainForm;
            TermsFilter filter = ElementHostFilterControl;
            filter.IdentifierEqualsTo = identifierEqualsTo;
            filter.IdentifierLowerThan = identifierLowerThan;
            filter.IdentifierGreaterThan = identifierGreaterThan;
            filter.Term = term;
            filter.SelectedTermTag = tag;
            filter.Language = languageFilter;
            filter.Semantic = semantic;
            filter.IsDomain = isDomain;
            filter.Flag1 = flag1;
            filter.Flag2 = flag2;
            filter.Flag3 = flag3;
            filter.Flag4 = flag4;
            filter.Synchronizes = synchronizes;
            filter.FrequenciesGreatherThan0 = frequenciesGreatherThan0;
            filter.UnclassifiedTerms = unclassifiedTerms;
            bool result = termsDatagrid.InitForAdvancedSearchTerms(dataStore, searchInANewFormVisible);
            Refresh();
            return result;
        }

        /// <summary>
        /// Opens the view on the stopwords (the terms of the engine's stopword tag).
        /// </summary>
        public bool InitStopWordTerms(DataStore dataStore, EnumThesaurusSelector enumTs)
        {
            this.dataStore = dataStore;
            ElementHostFilterControl.SelectedTermTag = dataStore.Engine.StopWordType;
            bool result = termsDatagrid.InitForStopWordTerms(dataStore);
            Refresh();
            return result;
        }

        /// <summary>
        /// Reads the terms again into the grid.
        /// </summary>
        public void Refresh()
        {
            if (dataStore != null && dataStore.Engine != null)
            {
                termsDatagrid.TermsWPFDataGridProperty.ItemsSource = ElementHostFilterControl.Apply(dataStore.Engine.Terms.Values);
            }
        }

        public HashSet<Term> GetSelectedTerms()
        {
            return termsDatagrid.GetSelectedTerms();
        }

        public HashSet<Term> GetSelectedTermsFromCheckbox()
        {
            return termsDatagrid.GetSelectedTerms();
        }

        public HashSet<Term> GetSelectedTermsWithModels()
        {
            return termsDatagrid.GetSelectedTermsWithModels();
        }

        public HashSet<Term> GetSelectedTermsWithMetas()
        {
            return termsDatagrid.GetSelectedTermsWithMetas();
        }

        public void ClearPropertiesCheckbox()
        {
            termsDatagrid.ClearPropertiesCheckbox();
        }

        private void TermsChanged(object sender, EventArgs e)
        {
            Refresh();
            selectTermsInMainForm?.Refresh();
            RefreshOtherTerminologyForms?.Invoke(this, EventArgs.Empty);
            RefreshIntegrity?.Invoke(this, EventArgs.Empty);
        }
    }
}
