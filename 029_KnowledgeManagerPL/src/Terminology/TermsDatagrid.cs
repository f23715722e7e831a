using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using Cake.Utilities.CM;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.CM;
using KnowledgeManager.PL.DeleteErrorsWPF;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL.Properties;
using KnowledgeManager.PL.Terminology.TermEdition;
using KnowledgeManager.PL.Terminology.TranslationColumnsManagement;
using KnowledgeManager.PL.Thesaurus.RelationshipEdition;
using KnowledgeManager.PL.Thesaurus.Terms;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Cursors = System.Windows.Input.Cursors;
using Mouse = System.Windows.Input.Mouse;
using UserControl = System.Windows.Controls.UserControl;
using DataGrid = System.Windows.Controls.DataGrid;
using MenuItem = System.Windows.Controls.MenuItem;
using Cursor = System.Windows.Input.Cursor;
using MouseButtonEventArgs = System.Windows.Input.MouseButtonEventArgs;
using DevExpress.Xpf.Grid;
using Enums = Cake.Engine.Enums;
using BaseUserControl = KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControlWPF;

namespace KnowledgeManager.PL.Terminology
{
    /// <summary>
    /// Lógica de interacción para TermsDatagrid.xaml
    /// </summary>
    public partial class TermsDatagrid : UserControl, CM_ICakeElementUserControl
    {
        #region Events

        /// <summary>
        /// Event handler for setting in status
        /// </summary>
        /// <param name="message"></param>
        public delegate void SetStatusEventHandler(string message);


        public event SetStatusEventHandler SetStatus;

        /// <summary>
        /// Occurs when [on double click when authoring].
        /// </summary>
        public event EventHandler OnDoubleClickWhenAuthoring;

        /// <summary>
        /// Occurs when [on double click when selecting one term].
        /// </summary>
        public event EventHandler OnDoubleClickWhenSelectingOneTerm;

        /// <summary>
        /// Delegate for ViewInTree event
        /// </summary>
        /// <param name="term"></param>
        public delegate void ViewInTreeEventHandler(Term term);

        /// <summary>
        /// Occurs when [view in tree].
        /// </summary>
        public event ViewInTreeEventHandler ViewInTree;

        /// <summary>
        /// Event for selecting term in form
        /// </summary>
        public EventHandler SelectedTermInForm;

        /// <summary>
        /// Event that signaliza that you want to add a new term
        /// </summary>
        public EventHandler AddNewTerm;

        /// <summary>
        /// Event that signalizes that you want to refresh the filters view
        /// </summary>
        public EventHandler RefreshFiltersView;

        /// <summary>
        /// Event that signalizes we need to refresh the filter status
        /// </summary>
        public EventHandler RefreshMenuItemClicked;

        /// <summary>
        /// Event for finishing actual multithreading process
        /// </summary>
        public event EventHandler ProcessFinished;

        /// <summary>
        /// Event to move to next value for progress bar
        /// </summary>
        public event EventHandler ProcessNextItem;

        /// <summary>
        /// Event for changing the selected term
        /// </summary>
        public EventHandler TermChanged;

        /// <summary>
        /// Event for starting actual multithreading process
        /// </summary>
        public event CAKEEngine.ProcessStartedEventHandler ProcessStarted;

        /// <summary>
        /// Event for showing KM splashscreen
        /// </summary>
        public event BaseUserControl.SplashNeededEventHandler MustShowSplashScreen;

        public EventHandler AddTermToTermTag;

        public EventHandler MoveTermInOtherTermTag;

        public EventHandler AddTermToSemantic;

        public EventHandler MoveTermInOtherSemantic;

        public EventHandler RemoveSelectedTermsFromSemantic;

        public EventHandler RemoveAllTermsFromAllSemantic;

        public EventHandler RemoveThesaurusTerm;
        public EventHandler needRefreshIntegrity;

        /// <summary>
        /// Delegate for ViewTermInArtifacts event
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="selectedTerm"></param>
        public delegate void ViewTermInArtifactsEventHandler(DataStore ds, Term selectedTerm);

        /// <summary>
        /// Event to select a artifact and show a term occurrence
        /// </summary>
        public event ViewTermInArtifactsEventHandler ViewTermInArtifacts;
        #endregion

        #region Fields

        private DataStore MyDataStore;
        private Term conflictingTerm;
        private bool notEditWithMouseDoubleClickInRow;
        private bool isAuthoring;
        private bool canCheckOnlyOne;
        internal Window OwnerWindow;
        internal Language SpecificLanguage;

        private const string idiom1 = "idiom1";
        private const string idiom2 = "idiom2";
        private const string idiom3 = "idiom3";
        private const string idiom4 = "idiom4";
        #endregion

        #region Properties

        #region WPF DataGrid

        public System.Windows.Controls.GroupBox TerminologyProperty
        {
            get { return Terminology; }
        }

        /// <summary>
        /// TermsWPFDataGridProperty
        /// </summary>
        public System.Windows.Controls.DataGrid TermsWPFDataGridProperty
        {
            get { return TermsWPFDataGrid; }
        }
        #endregion

        /// <summary>
        /// TFColumnProperty
        /// </summary>
        public DataGridTextColumn TFColumnProperty
        {
            get { return TFColumn; }
        }

        /// <summary>
        /// TermColumnProperty
        /// </summary>
        public DataGridTextColumn TermColumnProperty
        {
            get { return TermColumn; }
        }

        /// <summary>
        /// NegativeTerms_AddTermToSemanticMenuItemProperty
        /// </summary>
        public MenuItem NegativeTerms_AddTermToSemanticMenuItemProperty
        {
            get { return NegativeTerms_AddTermToSemanticMenuItem; }
        }

        /// <summary>
        /// NegativeTerms_RemoveSelectedTermsFromSemanticMenuItemProperty
        /// </summary>
        public MenuItem NegativeTerms_RemoveSelectedTermsFromSemanticMenuItemProperty
        {
            get { return NegativeTerms_RemoveSelectedTermsFromSemanticMenuItem; }
        }

        /// <summary>
        /// AddTermToSemanticMenuItemProperty
        /// </summary>
        public MenuItem AddTermToSemanticMenuItemProperty
        {
            get { return AddTermToSemanticMenuItem; }
        }

        /// <summary>
        /// RemoveSelectedTermsFromSemanticMenuItemProperty
        /// </summary>
        public MenuItem RemoveSelectedTermsFromSemanticMenuItemProperty
        {
            get { return RemoveSelectedTermsFromSemanticMenuItem; }
        }

        /// <summary>
        /// SelectAllRowsProperty
        /// </summary>
        public MenuItem SelectAllRowsProperty
        {
            get { return SelectAllRows; }
        }

        /// <summary>
        /// UnselectRowsProperty
        /// </summary>
        public MenuItem UnselectRowsProperty
        {
            get { return UnselectRows; }
        }

        /// <summary>
        /// CopyToClipboardProperty
        /// </summary>
        public MenuItem CopyToClipboardProperty
        {
            get { return CopyToClipboard; }
        }

        /// <summary>
        /// RefreshProperty
        /// </summary>
        public MenuItem RefreshProperty
        {
            get { return Refresh; }
        }

        /// <summary>
        /// TermsContextMenuProperty
        /// </summary>
        public System.Windows.Controls.ContextMenu TermsContextMenuProperty
        {
            get { return TermsContextMenu; }
        }

        /// <summary>
        /// MoveTermInOtherSemanticMenuItemProperty
        /// </summary>
        public MenuItem MoveTermInOtherSemanticMenuItemProperty
        {
            get { return MoveTermInOtherSemanticMenuItem; }
        }

        /// <summary>
        /// RemoveAllTermsFromAllSemanticMenuItemProperty
        /// </summary>
        public MenuItem RemoveAllTermsFromAllSemanticMenuItemProperty
        {
            get { return RemoveAllTermsFromAllSemanticMenuItem; }
        }

        /// <summary>
        /// MoveTermInOtherTermTagMenuItemProperty
        /// </summary>
        public MenuItem MoveTermInOtherTermTagMenuItemProperty
        {
            get { return MoveTermInOtherTermTagMenuItem; }
        }

        /// <summary>
        /// Include temrs of semantic children property
        /// </summary>
        public bool IncludeTermsOfSemanticChildrenCheckBox
        {
            // Setting this shows or hides "Remove all terms from all semantic clusters"
            // immediately, so the property and the menu item stay in step.
            get { return _IncludeTermsOfSemanticChildrenCheckBox; }
            set
            {
                _IncludeTermsOfSemanticChildrenCheckBox = value;
                if (_IncludeTermsOfSemanticChildrenCheckBox)
                {
                    RemoveAllTermsFromAllSemanticMenuItem.Visibility = Visibility.Visible;
                }
                else
                {
                    RemoveAllTermsFromAllSemanticMenuItem.Visibility = Visibility.Collapsed;
                }
            }
        }
        bool _IncludeTermsOfSemanticChildrenCheckBox = false;
        /// <summary>
        /// Implementation of the TermSET. For this, we need to check the IsSelected property in the DataStore data
        /// </summary>
        ObservableCollection<Term> terms = new ObservableCollection<Term>();

        /// <summary>
        /// Define if we are running in ZALDATIX
        /// </summary>
        public bool IsZaldatix
        {
            get { return CAKEEngine.IsZaldatix; }
        }

        /// <summary>
        /// Gets the name of the conflicting term.
        /// </summary>
        /// <value>
        /// The name of the conflicting term.
        /// </value>
        public string ConflictingTermName
        {
            get
            {
                // Builds "name (tag)", for example "house (Noun)". It is empty when no conflicting
                // term has been set.
                string name = string.Empty;
                if (conflictingTerm != null)
                {
                    name = string.Format("{0} ({1})", conflictingTerm.NormalizedNameFormat, conflictingTerm.Kind.DescriptionFormat);
                }
                return name;
            }
        }

        /// <summary>
        /// Gets the name of the selected term.
        /// </summary>
        /// <value>
        /// The name of the selected term.
        /// </value>
        public string SelectedTermName
        {
            get
            {
                // Same "name (tag)" format as ConflictingTermName, taken from the grid's current
                // selection.
                string name = string.Empty;
                Term selectedTerm = TermsWPFDataGrid.GetSelectedCakeElementFromDataGrid<Term>();
                if (selectedTerm != null)
                {
                    name = string.Format("{0} ({1})", selectedTerm.NormalizedNameFormat, selectedTerm.Kind.DescriptionFormat);
                }
                return name;
            }
        }

        /// <summary>
        /// Returns current selected term in datagrid
        /// </summary>
        public Term TheSelectedTerm
        {
            get { return TermsWPFDataGrid.GetSelectedCakeElementFromDataGrid<Term>(); }
        }

        /// <summary>
        /// Returns the selected terms from the datagrid
        /// </summary>
        public ObservableCollection<Term> TheSelectedTerms
        {
            // This adds the current grid selection to the shared collection if it is not already
            // there, and returns that same collection instance. Terms read earlier are not
            // removed.
            get
            {
                Term selectedTerm = TermsWPFDataGrid.GetSelectedCakeElementFromDataGrid<Term>();
                if (!terms.Contains(selectedTerm))
                    terms.Add(selectedTerm);
                return terms;
            }
        }
        #endregion

        #region Construction
        /// <summary>
        /// Constructor for the 
        /// </summary>
        public TermsDatagrid()
        {
            // The XAML must be loaded first, because every column and menu item touched below is
            // created by InitializeComponent.
            InitializeComponent();

            // The classification code column exists only for the Torvario engine mode. Later
            // HideColumnsFor* calls collapse it again regardless.
            if (CAKEEngine.IsTorvario)
                ClassificationCodeColumn.Visibility = Visibility.Visible;
            else
                ClassificationCodeColumn.Visibility = Visibility.Collapsed;

            // Translation-header menu visibility depends only on the engine mode, so it is fixed
            // once here rather than in each Init method.
            ShowZaldatixColumns();
        }

        /// <summary>
        /// Inits the terms datagrid (for terminology use)
        /// </summary>
        /// <param name="dataStore">The datastore</param>
        /// <param name="isAuthoring">if set to <c>true</c> if the use is authoring.</param>
        /// <returns>
        /// True/False
        /// </returns>
        public bool InitForTerminology(DataStore dataStore, bool isAuthoring = false)
        {
            // Stored before the menu setup, because ContextMenuOpening and the double-click
            // handler read isAuthoring.
            this.isAuthoring = isAuthoring;
            MyDataStore = dataStore;
            HideIncludesContentColumn();
            ContextMenuForTerminology();
            bool result = (MyDataStore != null);
            // Runs last so the privilege check overrides any enabling done by the menu setup.
            CheckZaldatixPrivileges();
            return result;
        }

        /// <summary>
        /// Inits the terms datagrid (for Negative Terms use)
        /// </summary>
        /// <param name="dataStore">The datastore</param>
        /// <param name="isAuthoring">if set to <c>true</c> if the use is authoring.</param>
        /// <returns>
        /// True/False
        /// </returns>
        public bool InitForNegativeTerms(DataStore dataStore, bool isAuthoring = false)
        {
            this.isAuthoring = isAuthoring;
            MyDataStore = dataStore;
            HideIncludesContentColumn();
            ContextMenuForTerminology();
            // Applied after the general terminology menu. It swaps the normal add, edit, delete
            // and duplicate items for the negative-terms variants; it does not start from an empty
            // menu.
            EnableContextMenuForNegativeTerms();
            CheckZaldatixPrivileges();
            return (MyDataStore != null);
        }

        /// <summary>
        /// Inits the terms datagrid (for stopword terms use)
        /// </summary>
        /// <param name="dataStore">The datastore</param>
        /// <param name="isAuthoring">if set to <c>true</c> if the use is authoring.</param>
        /// <returns>
        /// True/False
        /// </returns>
        public bool InitForStopWordTerms(DataStore dataStore, bool isAuthoring = false)
        {
            this.isAuthoring = isAuthoring;
            MyDataStore = dataStore;
            HideIncludesContentColumn();
            ContextMenuForTerminology();
            // Currently adds nothing beyond the general terminology menu.
            EnableContextMenuForStopWordTerms();
            CheckZaldatixPrivileges();
            return (MyDataStore != null);
        }

        /// <summary>
        /// Inits the terms datagrid (for terminology integrity use)
        /// </summary>
        /// <param name="dataStore">The datastore.</param>
        /// <returns>True/False</returns>
        public bool InitForIntegrity(DataStore dataStore)
        {
            this.MyDataStore = dataStore;
            // On integrity screens a double-click never opens the editor. It is forwarded to
            // SelectedTermInForm or ViewInTree instead.
            this.notEditWithMouseDoubleClickInRow = true;
            HideIncludesContentColumn();
            HideColumnsForIntegrity();
            // Integrity keeps only Delete plus the common items. Merge items are shown later by
            // ContextMenuOpening when a conflict applies.
            ContextMenuForIntegrity();
            CheckZaldatixPrivileges();
            return (MyDataStore != null);
        }

        /// <summary>
        /// Inits for integrity2.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <returns>True / False</returns>
        public bool InitForIntegrity2(DataStore dataStore)
        {
            this.MyDataStore = dataStore;
            this.notEditWithMouseDoubleClickInRow = true;
            HideIncludesContentColumn();
            HideColumnsForIntegrity();
            // This variant also makes the four merge items visible. ContextMenuOpening still
            // collapses them when the SCM conditions fail.
            ContextMenuForIntegrity2();
            CheckZaldatixPrivileges();
            return (MyDataStore != null);
        }

        /// <summary>
        /// Inits for term tags.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <returns>True / False</returns>
        public bool InitForTermTags(DataStore dataStore)
        {
            this.MyDataStore = dataStore;
            HideIncludesContentColumn();
            HideColumnsForTermTags();
            ContextMenuForTermTags();
            CheckZaldatixPrivileges();
            return (MyDataStore != null);
        }

        /// <summary>
        /// Inits for semantics.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <returns>True / False</returns>
        public bool InitForSemantics(DataStore dataStore)
        {
            this.MyDataStore = dataStore;
            HideIncludesContentColumn();
            HideColumnsForSemantics();
            ContextMenuForSemantics();
            CheckZaldatixPrivileges();
            return (MyDataStore != null);
        }

        /// <summary>
        /// Inits for select term.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <returns>True / False</returns>
        public bool InitForSelectTerm(DataStore dataStore)
        {
            this.MyDataStore = dataStore;
            HideIncludesContentColumn();
            HideColumnsForSelectTerm();
            ContextMenuForSelectTerm();
            // Selecting a term must not open the editor on double-click, because the double-click
            // is how the caller picks the term.
            this.notEditWithMouseDoubleClickInRow = true;
            CheckZaldatixPrivileges();
            return (MyDataStore != null);
        }

        /// <summary>
        /// Inits for advanced search terms.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <param name="searchInANewForm">if set to <c>true</c> [search in A new form].</param>
        /// <returns>True / False</returns>
        public bool InitForAdvancedSearchTerms(DataStore dataStore, bool searchInANewForm)
        {
            this.MyDataStore = dataStore;
            HideIncludesContentColumn();
            // Double-click editing is switched off only when results appear in a separate form.
            // Inline search results stay editable by double-click.
            if (searchInANewForm)
            {
                this.notEditWithMouseDoubleClickInRow = true;
            }
            if (CAKEEngine.IsRalsaren)
            {
                // The first call already collapsed this column, so this second call changes
                // nothing.
                HideIncludesContentColumn();
            }
            ContextMenuForAdvancedSearch();
            CheckZaldatixPrivileges();
            return (MyDataStore != null);
        }

        /// <summary>
        /// Inits for terminology selector.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <param name="selectedTerms">The selected terms.</param>
        /// <param name="isAuthoring">if set to <c>true</c> [is authoring].</param>
        /// <param name="canCheckOnlyOne">if set to <c>true</c> [can check only one].</param>
        /// <returns></returns>
        public bool InitForTerminologySelector(DataStore dataStore, HashSet<Term> selectedTerms, bool isAuthoring = false, bool canCheckOnlyOne = false)
        {
            this.isAuthoring = isAuthoring;
            this.canCheckOnlyOne = canCheckOnlyOne;
            this.MyDataStore = dataStore;
            HideIncludesContentColumn();
            ContextMenuForTerminologySelector(withCheckboxContextualOptions: false);
            // The checkbox column and the restoring of earlier checks apply only in multi-check,
            // non-authoring mode. In single-check mode the double-click event is the selection.
            if (!isAuthoring && !canCheckOnlyOne)
            {
                CheckBox.Visibility = System.Windows.Visibility.Visible;
                // Restores check states from the caller's set, so terms chosen earlier appear
                // ticked when the selector reopens.
                DatagridWPFExtensions.RecuperateCheckboxStatesDatagrid<Term>(selectedTerms);
            }
            CheckZaldatixPrivileges();
            this.notEditWithMouseDoubleClickInRow = true;
            return (MyDataStore != null);
        }

        /// <summary>
        /// Change datagrid's selection mode.
        /// </summary>
        internal void SetSelectionMode(DataGridSelectionMode selectionMode)
        {
            TermsWPFDataGrid.SelectionMode = selectionMode;
        }

        /// <summary>
        /// Inits for terminology with 'Results Report' columns.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <returns>True / False</returns>
        public bool InitForTerminology_WithResultsReportColumns(DataStore dataStore)
        {
            this.MyDataStore = dataStore;
            HideIncludesContentColumn();

            // Each occurrence column is shown only when its static thesaurus data has at least one
            // entry. Null and empty both leave the column collapsed.
            if (StringConstants.TotalOccurrencesThesaurus != null
                && StringConstants.TotalOccurrencesThesaurus.Count > 0)
            {
                TotalOccurrencesColumn.Visibility = System.Windows.Visibility.Visible;
            }
            if (StringConstants.TermOccurrencesThesaurus != null
                && StringConstants.TermOccurrencesThesaurus.Count > 0)
            {
                TermOccurrencesColumn.Visibility = System.Windows.Visibility.Visible;
            }
            if (StringConstants.ChildOccurrencesThesaurus != null
                && StringConstants.ChildOccurrencesThesaurus.Count > 0)
            {
                ChildOccurrencesColumn.Visibility = System.Windows.Visibility.Visible;
            }

            // true means no Check and Uncheck menu items. The report grid uses the checkbox column
            // without those options.
            ContextMenuForTerminologySelector(withCheckboxContextualOptions: true);
            this.notEditWithMouseDoubleClickInRow = true;
            CheckZaldatixPrivileges();
            return (MyDataStore != null);
        }

        /// <summary>
        /// Inits the frequencies frecuencies and unclassified terms.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <returns>True / False</returns>
        public bool InitForFrequenciesAndUnclassifiedTerms(DataStore dataStore)
        {
            MyDataStore = dataStore;
            HideIncludesContentColumn();

            // Counted in XAML column order (image 0, checkbox 1, id 2, term 3, three occurrence
            // columns 4–6, library 7), so TF, DF and TFxDF move to just after the library column.
            // The columns that were there shift right. Hidden columns still hold their index.
            TFColumn.DisplayIndex = 8;
            DFColumn.DisplayIndex = 9;
            TFxDFColumn.DisplayIndex = 10;

            ContextMenuForTerminology();
            CheckZaldatixPrivileges();
            return (MyDataStore != null);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Handles the ContextMenuOpening event of the ElementHostDataGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ElementHostDataGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // In authoring mode the whole context menu is suppressed by e.Handled at the end, so
            // nothing below applies there.
            if (!isAuthoring)
            {
                //enable all
                bool enable = (this.TermsWPFDataGrid.Items != null && this.TermsWPFDataGrid.Items.Count > 0);
                SelectAllRows.IsEnabled = enable;
                UnselectRows.IsEnabled = enable;
                CopyToClipboard.IsEnabled = enable;

                //Can Edit depends on the user privileges
                bool canEdit = this.TermsWPFDataGrid.CanOpenSelectedElements_TakingIntoAccountLibrary();
                bool canChange = this.TermsWPFDataGrid.CanChangeSelectedElements_TakingIntoAccountLibrary();

                // From here on, enable means "rows exist and the selection may be opened". Each
                // later item narrows it further.
                enable = enable && canEdit;
                // With more than one row selected, Edit needs change rights rather than open
                // rights, because editing becomes a batch edit. For example, with 5 selected rows,
                // open rights and no change rights, Edit ends up disabled.
                if (this.TermsWPFDataGrid.SelectedItems != null && this.TermsWPFDataGrid.SelectedItems.Count > 1)
                    canEdit = canChange;

                EditTermMenuItem.IsEnabled = enable && canEdit;
                DeleteTermMenuItem.IsEnabled = enable && canChange;
                // Duplicate works on exactly one term, so it is only enabled for a single selected
                // row.
                DuplicateTermMenuItem.IsEnabled = enable && canChange && (TermsWPFDataGrid.SelectedItems != null && TermsWPFDataGrid.SelectedItems.Count == 1);
                // Every item below this point modifies terms, so it also requires change rights.
                enable = enable && canChange;
                OccurrencesMenuItem.IsEnabled = enable;

                SynchronizeMenuItem.IsEnabled = enable;
                // All() returns true on an empty selection. An empty selection therefore counts as
                // "all unclassified" here, and only the enable flag keeps the domain item off.
                bool allUnclassified = this.TermsWPFDataGrid.SelectedItems.Cast<Term>().All(t => (t.Kind.HasAnUnclassifiedTermTag || t.Kind.HasAVerbTermTagAsARoot) && !t.BelongsToSCM);
                // Belongs to domain is offered only when every selected term has an unclassified
                // tag, or a verb tag as root, and none of them belongs to the SCM.
                BelongsToDomainMenuItem.IsEnabled = enable && allUnclassified;
                ChangeTermTagAgilMode.IsEnabled = enable;
                Flag1MenuItem.IsEnabled = enable;
                Flag2MenuItem.IsEnabled = enable;
                Flag3MenuItem.IsEnabled = enable;
                RevisedMenuItem.IsEnabled = enable;

                // The check marks reflect the whole selection. An item shows checked only if every
                // selected term has that value. With 3 terms where 2 have Flag1, Flag1 shows
                // unchecked, and clicking it sets Flag1 on all 3.
                if (enable && (this.TermsWPFDataGrid.SelectedItems != null ? this.TermsWPFDataGrid.SelectedItems.Count > 0 : false))
                {
                    bool flag1Value = this.TermsWPFDataGrid.SelectedItems.Cast<Term>().All(t => t.Flag1);
                    bool flag2Value = this.TermsWPFDataGrid.SelectedItems.Cast<Term>().All(t => t.Flag2);
                    bool flag3Value = this.TermsWPFDataGrid.SelectedItems.Cast<Term>().All(t => t.Flag3);
                    bool revisedValue = this.TermsWPFDataGrid.SelectedItems.Cast<Term>().All(t => t.Revised);
                    bool synchronizeValue = this.TermsWPFDataGrid.SelectedItems.Cast<Term>().All(t => t.Synchronize);
                    bool values = this.TermsWPFDataGrid.SelectedItems.Cast<Term>().All(t => t.BelongsToDomain);
                    Flag1MenuItem.IsChecked = flag1Value;
                    Flag2MenuItem.IsChecked = flag2Value;
                    Flag3MenuItem.IsChecked = flag3Value;
                    RevisedMenuItem.IsChecked = revisedValue;
                    SynchronizeMenuItem.IsChecked = synchronizeValue;
                    BelongsToDomainMenuItem.IsChecked = values;
                }

                // The four merge items appear only when a conflicting term has been set through
                // SetConflictsForDataGrid and both it and the selected row belong to the SCM.
                // Otherwise they are collapsed, even on screens that made them visible at init.
                if (conflictingTerm != null
                    && conflictingTerm.BelongsToSCM
                    && this.TheSelectedTerm != null
                    && this.TheSelectedTerm.BelongsToSCM)
                {
                    Merge1.Visibility = System.Windows.Visibility.Visible;
                    // In the resource formats, {0} is the conflicting term and {1} is the selected
                    // row. Each handler's invert flag must match its header: "Merge 0 with 1"
                    // makes the conflicting term the source.
                    Merge1.Header = string.Format(Properties.DatagridResources.Integrity_Merge0With1AndDelete0_Format, this.ConflictingTermName, this.SelectedTermName);

                    Merge2.Visibility = System.Windows.Visibility.Visible;
                    Merge2.Header = string.Format(Properties.DatagridResources.Integrity_Merge0With1WithoutDeleting0_Format, this.ConflictingTermName, this.SelectedTermName);

                    Merge3.Visibility = System.Windows.Visibility.Visible;
                    Merge3.Header = string.Format(Properties.DatagridResources.Integrity_Merge1With0AndDelete1_Format, this.ConflictingTermName, this.SelectedTermName);

                    Merge4.Visibility = System.Windows.Visibility.Visible;
                    Merge4.Header = string.Format(Properties.DatagridResources.Integrity_Merge1With0WithoutDeleting1_Format, this.ConflictingTermName, this.SelectedTermName);
                }
                else
                {
                    Merge1.Visibility = System.Windows.Visibility.Collapsed;
                    Merge2.Visibility = System.Windows.Visibility.Collapsed;
                    Merge3.Visibility = System.Windows.Visibility.Collapsed;
                    Merge4.Visibility = System.Windows.Visibility.Collapsed;
                }
                // Moving to another term tag also requires the item to have been made visible by
                // the term-tag screen. Elsewhere it stays disabled even though it is collapsed.
                MoveTermInOtherTermTagMenuItem.IsEnabled = enable && (MoveTermInOtherTermTagMenuItem.Visibility == System.Windows.Visibility.Visible);

                if (MyDataStore != null)
                {
                    // The sub-item captions embed the engine's own tag descriptions, so they are
                    // rebuilt on every opening rather than set once in XAML.
                    ChangeTermTagOfTermToNoun.Header = string.Format(DatagridResources.ContextMenuChangeTermTagOfTermToNoun, MyDataStore.Engine.NounType.DescriptionFormat);
                    ChangeTermTagOfTermToVerb.Header = string.Format(DatagridResources.ContextMenuChangeTermTagOfTermToVerb, MyDataStore.Engine.VerbType.DescriptionFormat);
                    ChangeTermTagOfTermToAdjective.Header = string.Format(DatagridResources.ContextMenuChangeTermTagOfTermToAdjective, MyDataStore.Engine.AdjectiveType.DescriptionFormat);
                    ChangeTermTagOfTermToAdverb.Header = string.Format(DatagridResources.ContextMenuChangeTermTagOfTermToAdverb, MyDataStore.Engine.AdverbType.DescriptionFormat);
                }

                // This must run after the enable logic above, because on Zaldatix it overrides
                // Edit and Add with the user's term-management privilege.
                CheckZaldatixPrivileges();

                // ViewInTreeMenuItem is made visible only by the advanced-search menu setup, and
                // only when SemanticRootsTerms existed at that time.
                if (ViewInTreeMenuItem.Visibility == Visibility.Visible && MyDataStore.Vocabulary.ThesaurusRepository.SemanticRootsTerms != null)
                {
                    ViewInTreeMenuItem.Header = string.Format(Properties.Resources.VIEW_RELATIONSHIP_IN_CURRENT_VIEW_FORMAT, MyDataStore.Vocabulary.ThesaurusRepository.SemanticRootsTerms.NameFormat);
                }
            }
            else {
                CheckZaldatixPrivileges();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Prefix for each line in the "already exists with this tag" error list. A term named
        /// house is listed as "-house".
        /// </summary>
        private const string Separator = "-{0}";

        /// <summary>
        /// ContextMenu for terminology.
        /// </summary>
        private void ContextMenuForTerminology()
        {
            RemoveStopwordsFromTerminologySeparator.Visibility = System.Windows.Visibility.Visible;
            RemoveStopwordsFromTerminologyMenuItem.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Enable context menu for negative terms.
        /// </summary>
        private void EnableContextMenuForNegativeTerms()
        {
            AddTermToSemanticMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            NegativeTerms_AddTermToSemanticMenuItem.Visibility = System.Windows.Visibility.Visible;
            EditTermMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            DeleteTermMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            DuplicateTermMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            NegativeTerms_RemoveSelectedTermsFromSemanticMenuItem.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Enable context menu for stopword terms.
        /// </summary>
        private void EnableContextMenuForStopWordTerms()
        {
            //Lo que pongas aqui se tendria que añadir en el XAML origen
        }

        /// <summary>
        /// Handles the Click event of the AddSynonym control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void AddSynonym_Click(object sender, RoutedEventArgs e)
        {
            // Only the first selected term gets a synonym, even when several rows are selected.
            CreateSynonymForCurrentTerm();
        }

        /// <summary>
        /// Opens the relationship window to create a synonym for the selected term.
        /// </summary>
        private void CreateSynonymForCurrentTerm()
        {
            var selectedTerms = TermsWPFDataGrid.GetSelectedCakeElementsFromDataGrid<Term>();
            if (selectedTerms != null && selectedTerms.Count > 0)
            {
                RelationshipWindow relwnd = new RelationshipWindow
                {
                    AllowMerge = false //We don't could allow merge because synonyms only are POSSIBLE SEARCH TERMS        
                };
                // Handles merge requests raised from inside the relationship window, using the
                // preview dialog below.
                relwnd.MergeTerm_WithPreview += MergeTerm_WithPreview;
                relwnd.Init(MyDataStore, MyDataStore.Engine.Semantics_EquivalenceType, selectedTerms.FirstOrDefault());
                relwnd.ShowDialog();
            }
        }

        /// <summary>
        /// Merges the term with preview.v2
        /// </summary>
        /// <param name="sourceKE">The source KE.</param>
        /// <param name="destinationKE">The destination KE.</param>
        /// <param name="cancel">if set to <c>true</c> [cancel].</param>
        /// <returns></returns>
        private bool MergeTerm_WithPreview(KE sourceKE, KE destinationKE, out bool cancel)
        {
            // Returns true only if the merge dialog closed with OK. Any other result sets cancel.
            bool result = false;
            cancel = false;
            MergeTerms m = new MergeTerms();

            // Which Init overload is used depends on how much the caller already knows. With both
            // elements given, the source is merged into the destination and removed. With only a
            // source, the user picks the destination. With neither, the user picks both.
            if (sourceKE != null)
            {
                if (destinationKE != null)
                {
                    //We need to merge the two terms. The sourceTerm will be erased
                    m.Init(MyDataStore, sourceKE, destinationKE);
                }
                else
                {
                    //User want to choose the valid term to merge the new term fixed for the synonym relationship
                    m.Init(MyDataStore, sourceKE);
                }
            }
            else
            {
                //User want to choose the source term and the destination (valid) term                
                m.Init(MyDataStore);
            }
            if (m.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                result = true;
            }
            else
            {
                cancel = true;
            }

            return result;
        }

        /// <summary>
        /// Handles the Click event of the AddTerm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void AddTerm_Click(object sender, RoutedEventArgs e)
        {
            // A hosting screen that subscribes to AddNewTerm takes over adding completely. The
            // built-in dialog runs only when nobody is subscribed.
            if (AddNewTerm != null)
            {
                AddNewTerm(this, EventArgs.Empty);
            }
            else
            {
                AddTerm();
            }
        }

        /// <summary>
        /// Opens an windows for adding a new term.
        /// </summary>
        private void AddTerm()
        {
            try
            {
                Terminology.TermEdition.GenericTermWindow gtwnd = new Terminology.TermEdition.GenericTermWindow();

                // An explicit OwnerWindow takes precedence, for hosts where the control's own
                // window is not the right dialog parent.
                if (OwnerWindow != null)
                {
                    gtwnd.Owner = OwnerWindow;
                }
                else
                {
                    gtwnd.Owner = Window.GetWindow(this);
                }
                // The preferred language comes from SpecificLanguage and may be null.
                gtwnd.Init(MyDataStore, null, true, false, preferedLanguage: SpecificLanguage);
                bool? r = gtwnd.ShowDialog();
                if (r == true)
                {
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                    // When the indexer strips accents, the normalizer is rebuilt from the saved
                    // term so later lookups match it.
                    if (MyDataStore.Indexer.IndexerConfiguration != null && MyDataStore.Indexer.IndexerConfiguration.RemoveAccents)
                    {
                        MyDataStore.RecreateNormalizer(gtwnd.EditingTerm);
                    }

                    // The grid is reloaded before selecting the new term, so the row exists when
                    // SetSelectedRow looks for it.
                    Refresh_Click(this, null);
                    if (RefreshFiltersView != null)
                    {
                        //We need to refresh the status of the filters
                        RefreshFiltersView(this, null);
                    }
                    TermsWPFDataGrid.SetSelectedRow(gtwnd.EditingTerm);

                    // Any term change marks term integrity as needing recalculation for the rest
                    // of the session. The guard only skips rewriting a flag that is already set.
                    if (!StaticKMSessionProperties.NeedsRecalculateTermsIntegrity)
                    {
                        StaticKMSessionProperties.NeedsRecalculateTermsIntegrity = true;
                    }
                    System.Windows.Input.Mouse.OverrideCursor = null;
                }
            }
            catch (Exception sapi)
            {
                LogV15.GetInstance().WriteException(sapi);
                Mouse.OverrideCursor = null;
                System.Windows.Forms.MessageBox.Show(Properties.Resources.CANNOT_INSERT_TERM, WindowExtension.GetCurrentExeTitle(),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            finally
            {
                // The cursor is cleared in every path, including a cancelled dialog and an
                // exception.
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
        }

        internal void AddNewTermNoGUI(DataStore workingDataStore, string text, Language languageforTranslation)
        {
            // Null store or blank text does nothing, and shows no message either.
            if ((workingDataStore != null) && !string.IsNullOrWhiteSpace(text))
            {
                Term_Tag termTag;
                List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> models;
                Term termParent;
                string errorFormat;

                // Terms added this way are always created as nouns.
                termTag = workingDataStore.Engine.NounType;
                // When validation fails, the user is told the term already exists, whatever the
                // validation's actual error text was.
                if (workingDataStore.Vocabulary.ValidateTerm(null, text, termTag, null, true, out models, null, null, null, out termParent, out errorFormat, languageforTranslation))
                {
                    Term newTerm = new Term(workingDataStore.Engine, text, termTag, languageforTranslation);
                    Refresh_Click(this, null);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.TERM_ALREADY_EXISTS, WindowExtension.GetCurrentExeTitle(),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

            }
        }

        /// <summary>
        /// Handles the Click event of the EdiTerm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void EdiTerm_Click(object sender, RoutedEventArgs e)
        {
            this.EditTerm(isDuplicate: false, originalTerm: null);
        }

        /// <summary>
        /// Edit selected term
        /// </summary>
        public void EditTerm(bool isDuplicate, Term originalTerm)
        {
            try
            {
                var selectedTerms = TermsWPFDataGrid.GetSelectedCakeElementsFromDataGrid<Term>();

                if (selectedTerms != null && selectedTerms.Count > 0)
                {
                    // One term opens the full editor, which checks open rights. Several terms open
                    // the batch editor, which requires change rights on all of them.
                    if (selectedTerms.Count == 1)
                    {
                        //Edit a single term
                        if (DatagridWPFExtensions.CanOpenElement_TakingIntoAccountLibrary(selectedTerms[0]))
                        {
                            this.EditSingleTerm(isDuplicate, originalTerm, selectedTerms);
                        }
                    }
                    else
                    {
                        //Edit multiple terms with similar properties
                        if (DatagridWPFExtensions.CanChangeElementsInBatch_TakingIntoAccountLibrary<Term>(selectedTerms))
                        {
                            this.EditMultipleTerms(selectedTerms);
                        }
                    }

                    // Integrity is flagged whenever something was selected, even if the dialog was
                    // then cancelled.
                    if (!StaticKMSessionProperties.NeedsRecalculateTermsIntegrity)
                    {
                        StaticKMSessionProperties.NeedsRecalculateTermsIntegrity = true;
                    }
                }
            }
            catch (Exception sapi)
            {
                LogV15.GetInstance().WriteException(sapi);
                Mouse.OverrideCursor = null;
                System.Windows.Forms.MessageBox.Show(Properties.Resources.CANNOT_EDIT_TERM,
                    WindowExtension.GetCurrentExeTitle(),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Edits the single term.
        /// </summary>
        /// <param name="isDuplicate">if set to <c>true</c> [is duplicate].</param>
        /// <param name="selectedTerms">The selected terms.</param>
        private void EditSingleTerm(bool isDuplicate, Term originalTerm, List<Term> selectedTerms)
        {
            // For a duplicate, the list is read again from the grid rather than taken from the
            // argument.
            if (isDuplicate)
            {
                selectedTerms = TermsWPFDataGrid.GetSelectedCakeElementsFromDataGrid<Term>();
            }

            Term theTerm = selectedTerms.First();

            Terminology.TermEdition.GenericTermWindow gtwnd = new Terminology.TermEdition.GenericTermWindow();
            gtwnd.Owner = Window.GetWindow(this);
            // isDuplicate is passed through, so the dialog edits a copy of theTerm rather than the
            // term itself.
            gtwnd.Init(MyDataStore, theTerm, isDuplicate, false);
            bool? r = gtwnd.ShowDialog();
            if (r == true)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                if (MyDataStore.Indexer.IndexerConfiguration != null && MyDataStore.Indexer.IndexerConfiguration.RemoveAccents)
                {
                    // It's necessary to recreate the normalizer when the indexer strips accents
                    MyDataStore.RecreateNormalizer(gtwnd.EditingTerm);
                }

                Refresh_Click(this, null);
                if (RefreshFiltersView != null)
                {
                    //We need to refresh the status of the filters
                    RefreshFiltersView(this, null);
                }
                if (!StaticKMSessionProperties.NeedsRecalculateTermsIntegrity)
                {
                    StaticKMSessionProperties.NeedsRecalculateTermsIntegrity = true;
                }
                // Keeps the selected row visible after the reload triggered above.
                this.TermsWPFDataGrid.ScrollIntoView();
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Edits the multiple terms.
        /// </summary>
        /// <param name="selectedTerms">The selected terms.</param>
        private void EditMultipleTerms(List<Term> selectedTerms)
        {
            // A single term is not handled here. EditTerm sends it to EditSingleTerm.
            if (selectedTerms != null && selectedTerms.Count > 1)
            {
                GenericMultiTermWindow gmtwnd = new GenericMultiTermWindow();
                gmtwnd.Owner = Window.GetWindow(this);
                gmtwnd.Init(MyDataStore, selectedTerms, false, true);

                bool? r = gmtwnd.ShowDialog();

                // A cancelled dialog, or one that returns no field setup, changes nothing.
                if (r == true && gmtwnd.MultiTermEditionFields != null)
                {
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                    MultiTermEditionFields fieldSetup = gmtwnd.MultiTermEditionFields;


                    int counter = 0;
                    bool result = true;
                    bool cancel = false;

                    int countWithErrors = 0;
                    StringBuilder messageTermWithError = new StringBuilder();

                    // Processes terms in selection order. counter advances only when result is
                    // true, so a term whose original values cannot be read stops the loop and the
                    // remaining terms are left unchanged.
                    while (result && !cancel && counter < selectedTerms.Count)
                    {
                        result = false;
                        Term theTerm = selectedTerms[counter];
                        Term_Tag newTermTag = null;
                        Language newLanguage = null;
                        HashSet<SemanticItem> newClusters = null;
                        SemanticItem newRelationshipType = null;
                        Enums.GenderKind newGender = Enums.GenderKind.Masculine;
                        bool newAllowChangeGender = false;
                        Enums.NumberKind newNumber = Enums.NumberKind.Singular;
                        bool newAllowChangeNumber = false;
                        bool newSynchronize = false;
                        long new_App_BaseCorpus = 0;
                        double newDF = 0d;
                        double newTFxDF = 0d;
                        double newTF = 0d;
                        string newHistoryNote = null;
                        string newSources = null;
                        string newClassificationCode = null;
                        string newScopeNote = null;
                        string newScopeNoteB = null;
                        bool newBelongsToDomain = false;
                        bool newFlag1 = false;
                        bool newFlag2 = false;
                        bool newFlag3 = false;
                        bool newFlag4 = false;
                        bool newAccentsException = false;
                        bool newCustomCapitalize = false;

                        result = MyDataStore.Vocabulary.GetOriginalFieldValuesFromTerm(theTerm, out newTermTag, out newLanguage, out newClusters, out newRelationshipType, out newGender, out newAllowChangeGender, out newNumber, out newAllowChangeNumber, out newSynchronize, out new_App_BaseCorpus, out newDF, out newTFxDF, out newTF, out newHistoryNote, out newSources, out newClassificationCode, out newScopeNote, out newScopeNoteB, out newBelongsToDomain, out newFlag1, out newFlag2, out newFlag3, out newFlag4, out newAccentsException, out newCustomCapitalize);
                        if (result)
                        {
                            // Default domain membership comes from the term's tag suggestion. The
                            // batch dialog's IsDomain overrides it only when that value is set.
                            if (newTermTag != null)
                                newBelongsToDomain = newTermTag.BelongsToDomain_Suggested;
                            // Fields left unset in the dialog keep each term's own value, so a
                            // batch edit only changes what the user actually filled in.
                            SetNewValuesForFields(fieldSetup, ref newTermTag, ref newLanguage, ref newClusters, ref newRelationshipType, ref newGender, ref newAllowChangeGender, ref newNumber, ref newAllowChangeNumber, ref newSynchronize, ref new_App_BaseCorpus, ref newDF, ref newTFxDF, ref newTF, ref newHistoryNote, ref newSources, ref newClassificationCode, ref newScopeNote, ref newScopeNoteB, ref newBelongsToDomain, ref newFlag1, ref newFlag2, ref newFlag3, ref newFlag4, ref newAccentsException, ref newCustomCapitalize);

                            List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> models = null;
                            Term newTheTerm = null;
                            string messageError = string.Empty;
                            bool isReallyNew = false;
                            string theSeparatorFormat = null;
                            string theCustomCapitalize_Words = null, theCustomCapitalize_Acronyms = null, theCustomCapitalize_Abbreviations = null, theCustomCapitalize_Initials = null;

                            // ignoreIfExists is passed as true. A CreateOrUpdateTerm failure here
                            // does not stop the batch.
                            result = MyDataStore.Vocabulary.CreateOrUpdateTerm(ref theTerm, theTerm.NormalizedName, newTermTag, newClusters, newLanguage, fieldSetup.AllowChangeClusters, newRelationshipType, newGender, newAllowChangeGender, newNumber, newAllowChangeNumber, newSynchronize, new_App_BaseCorpus, (long)newDF, newTFxDF, newTF, newHistoryNote, newSources, newClassificationCode, newScopeNote, newScopeNoteB, newBelongsToDomain, newFlag1, newFlag2, newFlag3, newFlag4, newAccentsException, newCustomCapitalize,
                                                    out models, null, null, null, null, out messageError, out newTheTerm, out isReallyNew,
                                                    theTerm.Acc_Key, theTerm.Acc_Alias, theTerm.Acc_ShpCode, theTerm.Idiom1, theTerm.Idiom2, theTerm.Idiom3, theTerm.Idiom4, false);
                            // A failed update is counted and its message collected, and result is
                            // reset to true so the loop moves on. For example, 10 selected terms
                            // with 2 failing gives "2 of 10" plus both messages in one report.
                            if (!result)
                            {
                                countWithErrors++;
                                messageTermWithError.Append(messageError);
                                messageTermWithError.AppendLine();
                                result = true;
                            }
                        }
                        if (result)
                        {
                            counter++;
                        }
                    }

                    // Filters and integrity are refreshed even when some terms failed, because
                    // others may have changed.
                    if (RefreshFiltersView != null)
                    {
                        //We need to refresh the status of the filters
                        RefreshFiltersView(this, null);
                    }
                    if (!StaticKMSessionProperties.NeedsRecalculateTermsIntegrity)
                    {
                        StaticKMSessionProperties.NeedsRecalculateTermsIntegrity = true;
                    }
                    this.TermsWPFDataGrid.ScrollIntoView();

                    if (countWithErrors > 0)
                    {
                        DeleteErrors.ShowErrors(string.Format(Properties.Resources.CANNOT_EDIT_SOME_TERMS_FORMAT, countWithErrors, selectedTerms.Count) + messageTermWithError.ToString(), Properties.Resources.FOUND_ERRORS_TITLE, Window.GetWindow(this));
                    }

                }
            }
        }

        /// <summary>
        /// Sets the new values for fields.
        /// </summary>
        /// <param name="fieldSetup"></param>
        /// <param name="newTermTag"></param>
        /// <param name="newLanguage"></param>
        /// <param name="newSemantics"></param>
        /// <param name="newRelationshipType"></param>
        /// <param name="newGender"></param>
        /// <param name="newAllowChangeGender"></param>
        /// <param name="newNumber"></param>
        /// <param name="newAllowChangeNumber"></param>
        /// <param name="newSynchronize"></param>
        /// <param name="newAppBaseCorpus"></param>
        /// <param name="newDF"></param>
        /// <param name="newTFxDF"></param>
        /// <param name="newTF"></param>
        /// <param name="newHistoryNote"></param>
        /// <param name="newSources"></param>
        /// <param name="newClassificationCode"></param>
        /// <param name="newScopeNote"></param>
        /// <param name="newScopeNoteB"></param>
        /// <param name="newBelongsToDomain"></param>
        /// <param name="newFlag1"></param>
        /// <param name="newFlag2"></param>
        /// <param name="newFlag3"></param>
        public static void SetNewValuesForFields(MultiTermEditionFields fieldSetup, ref Term_Tag newTermTag, ref Language newLanguage, ref HashSet<SemanticItem> newSemantics, ref SemanticItem newRelationshipType, ref Enums.GenderKind newGender, ref bool newAllowChangeGender, ref Enums.NumberKind newNumber, ref bool newAllowChangeNumber, ref bool newSynchronize, ref long newAppBaseCorpus, ref double newDF, ref double newTFxDF, ref double newTF, ref string newHistoryNote, ref string newSources, ref string newClassificationCode, ref string newScopeNote, ref string newScopeNoteB, ref bool newBelongsToDomain, ref bool newFlag1, ref bool newFlag2, ref bool newFlag3, ref bool newFlag4, ref bool newAccentsException, ref bool newCustomCapitalize)
        {
            // A null fieldSetup leaves every value as passed in.
            if (fieldSetup != null)
            {
                //Term Tag
                if (fieldSetup.TermTag != null)
                {
                    // Reference and nullable fields are copied only when set, so null means "keep
                    // the current value".
                    newTermTag = fieldSetup.TermTag;
                }
                //Language
                if (fieldSetup.Language != null)
                {
                    newLanguage = fieldSetup.Language;
                }
                //Clusters
                if (fieldSetup.Clusters != null)
                {
                    newSemantics = fieldSetup.Clusters;
                }
                //Relationship type
                if (fieldSetup.RelationshipType != null)
                {
                    newRelationshipType = fieldSetup.RelationshipType;
                }
                //Gender
                if (fieldSetup.Gender.HasValue)
                {
                    newGender = fieldSetup.Gender.Value;
                }
                //Allow changing gender
                if (fieldSetup.AllowChangeGender.HasValue)
                {
                    newAllowChangeGender = fieldSetup.AllowChangeGender.Value;
                }
                //Number
                if (fieldSetup.Number.HasValue)
                {
                    newNumber = fieldSetup.Number.Value;
                }
                //Allow changing number
                if (fieldSetup.AllowChangeNumber.HasValue)
                {
                    newAllowChangeNumber = fieldSetup.AllowChangeNumber.Value;
                }
                //Synchronize
                if (fieldSetup.Synchronize.HasValue)
                {
                    newSynchronize = fieldSetup.Synchronize.Value;
                }
                //App_BaseCorpus
                if (fieldSetup.App_BaseCorpus.HasValue)
                {
                    newAppBaseCorpus = fieldSetup.App_BaseCorpus.Value;
                }
                //DF
                if (fieldSetup.DF.HasValue)
                {
                    newDF = fieldSetup.DF.Value;
                }
                //TFxDF
                if (fieldSetup.TFxDF.HasValue)
                {
                    newTFxDF = fieldSetup.TFxDF.Value;
                }
                //TF
                if (fieldSetup.TF.HasValue)
                {
                    newTF = fieldSetup.TF.Value;
                }
                //HistoryNote
                if (fieldSetup.HistoryNote != null)
                {
                    newHistoryNote = fieldSetup.HistoryNote;
                }
                //Sources
                if (fieldSetup.Sources != null)
                {
                    newSources = fieldSetup.Sources;
                }
                //Classification Code
                if (fieldSetup.ClassificationCode != null)
                {
                    newClassificationCode = fieldSetup.ClassificationCode;
                }
                //Scope Note
                if (fieldSetup.ScopeNote != null)
                {
                    newScopeNote = fieldSetup.ScopeNote;
                }
                //Scope Note B
                if (fieldSetup.ScopeNoteB != null)
                {
                    newScopeNoteB = fieldSetup.ScopeNoteB;
                }
                //BelongsToDomain
                if (fieldSetup.IsDomain.HasValue)
                {
                    newBelongsToDomain = fieldSetup.IsDomain.Value;
                }
                //Flag1
                if (fieldSetup.Flag1.HasValue)
                {
                    newFlag1 = fieldSetup.Flag1.Value;
                }
                //Flag2
                if (fieldSetup.Flag2.HasValue)
                {
                    newFlag2 = fieldSetup.Flag2.Value;
                }
                //Flag3
                if (fieldSetup.Flag3.HasValue)
                {
                    newFlag3 = fieldSetup.Flag3.Value;
                }
                //Flag4
                if (fieldSetup.Flag4.HasValue)
                {
                    newFlag4 = fieldSetup.Flag4.Value;
                }
                //AccentsException
                if (fieldSetup.AccentsException.HasValue)
                {
                    newAccentsException = fieldSetup.AccentsException.Value;
                }
                //AccentsException
                if (fieldSetup.AccentsException.HasValue)
                {
                    newAccentsException = fieldSetup.AccentsException.Value;
                }
                //CustomCapitalize
                if (fieldSetup.CustomCapitalize.HasValue)
                {
                    newCustomCapitalize = fieldSetup.CustomCapitalize.Value;
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the RemoveTerm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void RemoveTerm_Click(object sender, RoutedEventArgs e)
        {
            DeleteTerms();
        }

        private void InitProgressNeeded_Internal(int max)
        {
            if (this.ProcessStarted != null)
            {
                this.ProcessStarted(this, string.Empty, max);
            }
        }

        private void OnMustShowSplashScreen(bool show)
        {
            if (this.MustShowSplashScreen != null)
            {
                this.MustShowSplashScreen(show);
            }
        }

        private void OnSetStatus(string msg)
        {
            if (SetStatus != null)
            {
                SetStatus(msg);
            }            
        }

        private void OnNextProgressBarValue()
        {
            if (ProcessNextItem != null)
                ProcessNextItem(this, null);
        }

        private void OnFinalizeProgressBar()
        {
            if (ProcessFinished != null)
                ProcessFinished(this, null);
        }

        private bool AskForSCMConfirmation(string msg)
        {
            return System.Windows.Forms.MessageBox.Show(msg, WindowExtension.GetCurrentExeTitle(), System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK;
        }

        private void DeleteTerms()
        {
            // The outcome flags drive the reporting after the try block. cancel suppresses all
            // messages; a success with a title shows a confirmation; otherwise the internal
            // message is shown as errors.
            bool successfulOperation = false;
            bool cancel = false;
            bool removedFromThesaurus = false;
            string messageTitle = null;
            string internalMessage = null;
            List<Term> selectedTerms = null;

            try
            {
                selectedTerms = TermsWPFDataGrid.GetSelectedCakeElementsFromDataGrid<Term>();
                if (selectedTerms != null && selectedTerms.Count > 0)
                {
                    string msgQuestion;
                    if (selectedTerms.Count == 1)
                    {
                        msgQuestion = Properties.Resources.DELETE_1_TERM_QUESTION;
                        messageTitle = Properties.Resources.DELETE_1_TERM_OK;
                    }
                    else
                    {
                        msgQuestion = string.Format(Properties.Resources.DELETE_N_TERMS_QUESTION_FORMAT, selectedTerms.Count);
                        messageTitle = string.Format(Properties.Resources.DELETE_N_TERMS_OK_FORMAT, selectedTerms.Count);
                    }
                    // The default button is OK, and anything else counts as a user cancel.
                    if (System.Windows.Forms.MessageBox.Show(msgQuestion, WindowExtension.GetCurrentExeTitle(), System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        // The vocabulary drives progress, the splash screen, status and SCM
                        // confirmations through these callbacks. Each of them is a no-op when the
                        // host has not subscribed to the matching event.
                        successfulOperation = MyDataStore.Vocabulary.DeleteTerms(selectedTerms, out cancel, out removedFromThesaurus, this.InitProgressNeeded_Internal, this.OnMustShowSplashScreen, this.OnSetStatus, this.OnNextProgressBarValue, this.OnFinalizeProgressBar, this.AskForSCMConfirmation, out internalMessage);

                    }
                    else
                    {
                        cancel = true;
                    }
                }
                else
                {
                    //Not term selected
                    cancel = true;
                }
            }
            catch (Exception sapi)
            {
                internalMessage = sapi.Message;
                LogV15.GetInstance().WriteException(sapi);
                successfulOperation = false;
                // An exception is reported, not treated as a cancel. The exception text is shown
                // unless the engine has its own error text.
                cancel = false;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            if (!cancel)
            {
                // messageTitle is set whenever terms were selected, so success always shows the
                // confirmation.
                if (successfulOperation && !String.IsNullOrEmpty(messageTitle))
                {
                    // Hosts showing a thesaurus are told only when the deletion also removed
                    // thesaurus entries.
                    if (removedFromThesaurus && RemoveThesaurusTerm != null)
                    {
                        RemoveThesaurusTerm(this, EventArgs.Empty);
                    }
                    if (!StaticKMSessionProperties.NeedsRecalculateTermsIntegrity)
                    {
                        StaticKMSessionProperties.NeedsRecalculateTermsIntegrity = true;
                    }

                    System.Windows.Forms.MessageBox.Show(messageTitle, Cake.Utilities.WindowExtension.GetCurrentExeTitle(),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);
                }
                else if (!cancel && !String.IsNullOrEmpty(internalMessage))
                {
                    // The engine's error text, when present, replaces the returned message because
                    // it is more specific.
                    if (!string.IsNullOrWhiteSpace(MyDataStore.Engine._ErrorText))
                    {
                        internalMessage = MyDataStore.Engine._ErrorText;
                    }
                    DeleteErrors.ShowErrors(internalMessage, Properties.Resources.FOUND_ERRORS_TITLE, Window.GetWindow(this));
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the DuplicateTerm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void DuplicateTerm_Click(object sender, RoutedEventArgs e)
        {
            DuplicateTerm();
        }

        /// <summary>
        /// Duplicates the term.
        /// </summary>
        private void DuplicateTerm()
        {
            bool successfulOperation = false;
            bool cancel = false;
            Term newTerm = null;
            Term selectedTerm = null;

            try
            {
                selectedTerm = TermsWPFDataGrid.GetSelectedCakeElementFromDataGrid<Term>();
                if (selectedTerm != null)
                {
                    // The default button is Yes.
                    if (System.Windows.Forms.MessageBox.Show(Properties.Resources.DUPLICATE_TERM_QUESTION, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;

                        successfulOperation = MyDataStore.Vocabulary.DuplicateTerm(selectedTerm, out newTerm);
                    }
                    else
                    {
                        cancel = true;
                    }

                    // Filters and integrity are refreshed even if the user answered No.
                    if (RefreshFiltersView != null)
                    {
                        //We need to refresh the status of the filters
                        RefreshFiltersView(this, null);
                    }
                    if (!StaticKMSessionProperties.NeedsRecalculateTermsIntegrity)
                    {
                        StaticKMSessionProperties.NeedsRecalculateTermsIntegrity = true;
                    }
                }
                else
                {
                    //Not term selected
                    cancel = true;
                }
            }
            catch (Exception sapi)
            {
                LogV15.GetInstance().WriteException(sapi);
                successfulOperation = false;
                cancel = false;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
            if (successfulOperation && newTerm != null)
            {
                // Inserts the new term into the shown collection and updates the count label,
                // instead of reloading the whole grid.
                TermsWPFDataGrid.RefreshCollectionAfterAddElement(MyDataStore, MyDataStore.Engine.Terms.ObservableCollection, newTerm, DatagridResources.TermsNumberLabel);

            }
            else if (!cancel)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.CANNOT_DUPLICATE_TERM, WindowExtension.GetCurrentExeTitle(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Handles the Click event of the OccurrencesMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OccurrencesMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ArtifactOccuringTheTerm();
        }

        /// <summary>
        /// Occurrences the of the term artifacts.
        /// </summary>
        private void ArtifactOccuringTheTerm()
        {
            Term selectedTerm = null;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                selectedTerm = TermsWPFDataGrid.GetSelectedCakeElementFromDataGrid<Term>();
                if (selectedTerm != null)
                {
                    // Showing occurrences depends entirely on the host. With no subscriber, the
                    // user gets a message instead.
                    if (ViewTermInArtifacts != null)
                    {
                        ViewTermInArtifacts(MyDataStore, selectedTerm);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Properties.Resources.NO_HANDLER_LINKED_TO_THIS_EVENT, WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch (Exception sapi)
            {
                LogV15.GetInstance().WriteException(sapi);
                string msg = string.Empty;
                if (selectedTerm != null)
                {
                    // The term name is added to the error message only when the failure happened
                    // after a term was read.
                    msg = selectedTerm.NormalizedName.GetFormattedTerm();
                }
                Mouse.OverrideCursor = null;
                System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.CANNOT_SHOW_ARTIFACTS_OCCURING_A_TERM_FORMAT, msg), WindowExtension.GetCurrentExeTitle(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Handles the Click event of the BelongsToDomainMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void BelongsToDomainMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // This item is not checkable, so clicking does not toggle IsChecked. The new value is
            // the opposite of the state computed when the menu opened: if all selected terms are
            // in the domain, the click removes them.
            this.SetBelongsToDomainForSelectedTerms(!BelongsToDomainMenuItem.IsChecked);
        }

        /// <summary>
        /// Handles the Click event of the SynchronizeMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void SynchronizeMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The item is checkable, so WPF has already toggled IsChecked before Click is raised.
            // The value passed is therefore the new state.
            this.SetFlagsForSelectedTerms(setSynchronize: true, synchronizeValue: SynchronizeMenuItem.IsChecked,
                                          setFlag1: false, flag1Value: false,
                                          setFlag2: false, flag2Value: false,
                                          setFlag3: false, flag3Value: false,
                                          setRevised: false, revisedValue: false);
        }

        /// <summary>
        /// Handles the Click event of the Flag1MenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Flag1MenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.SetFlagsForSelectedTerms(setSynchronize: false, synchronizeValue: false,
                                          setFlag1: true, flag1Value: Flag1MenuItem.IsChecked,
                                          setFlag2: false, flag2Value: false,
                                          setFlag3: false, flag3Value: false,
                                          setRevised: false, revisedValue: false);
        }

        /// <summary>
        /// Handles the Click event of the Flag2MenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Flag2MenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.SetFlagsForSelectedTerms(setSynchronize: false, synchronizeValue: false,
                                          setFlag1: false, flag1Value: false,
                                          setFlag2: true, flag2Value: Flag2MenuItem.IsChecked,
                                          setFlag3: false, flag3Value: false,
                                          setRevised: false, revisedValue: false);
        }

        /// <summary>
        /// Handles the Click event of the Flag3MenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Flag3MenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.SetFlagsForSelectedTerms(setSynchronize: false, synchronizeValue: false,
                                          setFlag1: false, flag1Value: false,
                                          setFlag2: false, flag2Value: false,
                                          setFlag3: true, flag3Value: Flag3MenuItem.IsChecked,
                                          setRevised: false, revisedValue: false);
        }

        /// <summary>
        /// Handles the Click event of the RevisedMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void RevisedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.SetFlagsForSelectedTerms(setSynchronize: false, synchronizeValue: false,
                                          setFlag1: false, flag1Value: false,
                                          setFlag2: false, flag2Value: false,
                                          setFlag3: false, flag3Value: false,
                                          setRevised: true, revisedValue: RevisedMenuItem.IsChecked);
        }

        /// <summary>
        /// Sets the flags for the selected terms.
        /// </summary>
        /// <param name="setSynchronize"></param>
        /// <param name="synchronizeValue"></param>
        /// <param name="setFlag1"></param>
        /// <param name="flag1Value"></param>
        /// <param name="setFlag2"></param>
        /// <param name="flag2Value"></param>
        /// <param name="setFlag3"></param>
        /// <param name="flag3Value"></param>
        private void SetFlagsForSelectedTerms(bool setSynchronize, bool synchronizeValue,
                                              bool setFlag1, bool flag1Value,
                                              bool setFlag2, bool flag2Value,
                                              bool setFlag3, bool flag3Value, bool setRevised, bool revisedValue)
        {
            // Applies only the flags whose set* argument is true. The others are left as they are
            // on every term.
            try
            {
                var selectedTerms = TermsWPFDataGrid.GetSelectedCakeElementsFromDataGrid<Term>();
                if (selectedTerms != null && selectedTerms.Count > 0)
                {
                    foreach (Term t in selectedTerms)
                    {
                        //Synchronize
                        if (setSynchronize && t.Synchronize != synchronizeValue)
                        {
                            t.Synchronize = synchronizeValue;
                        }
                        //Flag1
                        if (setFlag1 && t.Flag1 != flag1Value)
                        {
                            t.Flag1 = flag1Value;
                        }
                        //Flag2
                        if (setFlag2 && t.Flag2 != flag2Value)
                        {
                            t.Flag2 = flag2Value;
                        }
                        //Flag3
                        if (setFlag3 && t.Flag3 != flag3Value)
                        {
                            t.Flag3 = flag3Value;
                        }
                        //Revised
                        if (setRevised && t.Revised != revisedValue)
                        {
                            t.Revised = revisedValue;
                        }
                    }

                    if (RefreshFiltersView != null)
                    {
                        //We need to refresh the status of the filters
                        RefreshFiltersView(this, null);
                    }
                }
            }
            catch (Exception sapi)
            {
                LogV15.GetInstance().WriteException(sapi);
            }
        }

        /// <summary>
        /// Sets the belongs to domain for selected terms.
        /// </summary>
        /// <param name="belongsToDomain">if set to <c>true</c> [belongs to domain].</param>
        private void SetBelongsToDomainForSelectedTerms(bool belongsToDomain)
        {
            try
            {
                var selectedTerms = TermsWPFDataGrid.GetSelectedCakeElementsFromDataGrid<Term>();
                if (selectedTerms != null && selectedTerms.Count > 0)
                {
                    // If any selected term is unclassified, the change needs confirmation. The
                    // default button is No.
                    bool existsUnclassifiedTerm = selectedTerms.Any(t => t.IsUnclassifiedTerm());
                    bool allowed = false;
                    if (existsUnclassifiedTerm)
                    {
                        if (System.Windows.Forms.MessageBox.Show(Properties.Resources.UNCLASSIFIED_TERMS_IN_VOCABULARY_QUESTION, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                        {
                            allowed = true;
                        }
                    }
                    else
                    {
                        allowed = true;
                    }
                    if (allowed)
                    {
                        foreach (Term t in selectedTerms)
                        {
                            // Each term is classified before its domain flag is set, whether or
                            // not the flag then changes.
                            t.ClassifyTerm();
                            if (t.BelongsToDomain != belongsToDomain)
                            {
                                t.BelongsToDomain = belongsToDomain;
                            }
                        }

                        if (RefreshFiltersView != null)
                        {
                            //We need to refresh the status of the filters
                            RefreshFiltersView(this, null);
                        }
                    }
                }
            }
            catch (Exception sapi)
            {
                LogV15.GetInstance().WriteException(sapi);
            }
        }

        /// <summary>
        /// Handles the Click event of the SelectAllRows control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void SelectAllRows_Click(object sender, RoutedEventArgs e)
        {
            TermsWPFDataGrid.SelectedAllRows();
        }

        /// <summary>
        /// Handles the Click event of the UnselectRows control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void UnselectRows_Click(object sender, RoutedEventArgs e)
        {
            TermsWPFDataGrid.UnSelectedRows();
        }

        /// <summary>
        /// Handles the Click event of the InvertSelection control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void InvertSelection_Click(object sender, RoutedEventArgs e)
        {
            TermsWPFDataGrid.InvertSelection();
        }

        /// <summary>
        /// Handles the Click event of the CopyToClipboard control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void CopyToClipboard_Click(object sender, RoutedEventArgs e)
        {
            TermsWPFDataGrid.CopyContentToClipboard();
        }

        /// <summary>
        /// Handles the Click event of the Refresh control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            // Reloading is owned by the host. With no subscriber, Refresh does nothing, and that
            // includes the internal calls after add and edit.
            if (this.RefreshMenuItemClicked != null)
            {
                this.RefreshMenuItemClicked(this, null);
            }
        }

        #region previous code to select terms per click to the row

        /// <summary>
        /// Handles the SelectionChanged event of the TermsWPFDataGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void TermsWPFDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // TermChanged serves ordinary hosts and CM_CakeElementChanged serves
            // configuration-management hosts. Both fire on every selection change.
            if (TermChanged != null)
            {
                TermChanged(this, null);
            }

            if (CM_CakeElementChanged != null)
            {
                CM_CakeElementChanged(this, null);
            }
        }
        #endregion

        /// <summary>
        /// Sets the conflicts for datagrid.
        /// </summary>
        /// <param name="term">The term.</param>
        /// <param name="conflicts">The conflicts.</param>
        public void SetConflictsForDataGrid(Term term, List<Term> conflicts)
        {
            // The conflicting term is kept apart from the rows. It is the fixed side of every
            // merge, and the grid shows only the terms it conflicts with.
            conflictingTerm = term;
            TermsWPFDataGrid.ItemsSource = conflicts;
        }

        /// <summary>
        /// Hides the columns for integrity.
        /// </summary>
        private void HideColumnsForIntegrity()
        {
            // No frozen columns here, so the wide star-sized Term column can scroll with the rest.
            this.TermsWPFDataGrid.FrozenColumnCount = 0;
            IdentifierColumn.Visibility = System.Windows.Visibility.Collapsed;
            BelongsToDomainColumn.Visibility = System.Windows.Visibility.Collapsed;
            ScopeNoteColumn.Visibility = System.Windows.Visibility.Collapsed;
            HistoryNoteColumn.Visibility = System.Windows.Visibility.Collapsed;
            SourcesColumn.Visibility = System.Windows.Visibility.Collapsed;
            ClassificationCodeColumn.Visibility = System.Windows.Visibility.Collapsed;
            GenderColumn.Visibility = System.Windows.Visibility.Collapsed;
            NumberColumn.Visibility = System.Windows.Visibility.Collapsed;
            ChangesGenderColumn.Visibility = System.Windows.Visibility.Collapsed;
            ChangesNumberColumn.Visibility = System.Windows.Visibility.Collapsed;
            TFColumn.Visibility = System.Windows.Visibility.Collapsed;
            DFColumn.Visibility = System.Windows.Visibility.Collapsed;
            TFxDFColumn.Visibility = System.Windows.Visibility.Collapsed;
            AppCorpusColumn.Visibility = System.Windows.Visibility.Collapsed;
            SynchronizesColumn.Visibility = System.Windows.Visibility.Collapsed;
            Flag1Column.Visibility = System.Windows.Visibility.Collapsed;
            Flag2Column.Visibility = System.Windows.Visibility.Collapsed;
            Flag3Column.Visibility = System.Windows.Visibility.Collapsed;
            RevisedColumn.Visibility = System.Windows.Visibility.Collapsed;
            BelongsToSCMColumn.Visibility = System.Windows.Visibility.Visible;
            // The Term column takes all remaining width.
            TermColumn.Width = new System.Windows.Controls.DataGridLength(1.0, System.Windows.Controls.DataGridLengthUnitType.Star);
        }

        /// <summary>
        /// ContextMenu for integrity.
        /// </summary>
        private void ContextMenuForIntegrity()
        {
            // Starts from an empty menu and turns items back on one by one, so items made visible
            // earlier do not leak into this screen.
            SetVisibilityAsCollapsedForEveryItem();

            DeleteTermMenuItem.Visibility = System.Windows.Visibility.Visible;

            SetCommonMenuItemsToVisible();
        }

        /// <summary>
        /// Context menu for conciliation management.
        /// </summary>
        private void ContextMenuForCM()
        {
            SetVisibilityAsCollapsedForEveryItem();

            SetCommonMenuItemsToVisible();

            // The separator is set again explicitly after the common items so that it sits above
            // View differences.
            CM_ViewDifferencesMenuItem.Visibility = System.Windows.Visibility.Visible;
            CommonOptionsSeparator1.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// ContextMenu for integrity 2.
        /// </summary>
        private void ContextMenuForIntegrity2()
        {
            SetVisibilityAsCollapsedForEveryItem();

            DeleteTermMenuItem.Visibility = System.Windows.Visibility.Visible;

            Merge1.Visibility = System.Windows.Visibility.Visible;
            Merge2.Visibility = System.Windows.Visibility.Visible;
            Merge3.Visibility = System.Windows.Visibility.Visible;
            Merge4.Visibility = System.Windows.Visibility.Visible;

            SetCommonMenuItemsToVisible();
        }

        /// <summary>
        /// Context menu for terminology selector.
        /// </summary>
        private void ContextMenuForTerminologySelector(bool withCheckboxContextualOptions)
        {
            // Unlike the other menu builders, this one only collapses a fixed list. Items not
            // listed keep whatever visibility they had before.
            AddNewTermMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            AddSynonymItem.Visibility = System.Windows.Visibility.Collapsed;
            EditTermMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            Separator1.Visibility = System.Windows.Visibility.Collapsed;
            DeleteTermMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            DuplicateTermMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            Separator2.Visibility = System.Windows.Visibility.Collapsed;
            OccurrencesMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            Separator3.Visibility = System.Windows.Visibility.Collapsed;
            ChangeTermTagAgilMode.Visibility = System.Windows.Visibility.Collapsed;
            Separator4.Visibility = System.Windows.Visibility.Collapsed;
            SynchronizeMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            BelongsToDomainMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            CopyToClipboard.Visibility = System.Windows.Visibility.Collapsed;
            Separator5.Visibility = System.Windows.Visibility.Collapsed;
            Flag1MenuItem.Visibility = System.Windows.Visibility.Collapsed;
            Flag2MenuItem.Visibility = System.Windows.Visibility.Collapsed;
            Flag3MenuItem.Visibility = System.Windows.Visibility.Collapsed;
            RevisedMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            CommonOptionsSeparator1.Visibility = System.Windows.Visibility.Collapsed;
            CommonOptionsSeparator2.Visibility = System.Windows.Visibility.Collapsed;

            // The Check and Uncheck items come with their own separator, and only when the caller
            // does not want checkbox options suppressed.
            if (!withCheckboxContextualOptions)
            {
                CheckedMenuItem.Visibility = System.Windows.Visibility.Visible;
                UncheckedMenuItem.Visibility = System.Windows.Visibility.Visible;
                CommonOptionsSeparator1.Visibility = System.Windows.Visibility.Visible;
            }
        }

        #region Merge Actions
        /// <summary>
        /// Integrities the merge and delete0.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Integrity_MergeAndDelete0(object sender, RoutedEventArgs e)
        {
            // invert true makes the conflicting term the source ({0} in the header) and the
            // selected row the destination.
            this.Integrity_MergeTerms(invert: true, createSynonym: false, deleteSourceTerm: true);
        }

        /// <summary>
        /// Integrities the merge without deleting0.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Integrity_MergeWithoutDeleting0(object sender, RoutedEventArgs e)
        {
            // Without deleting, the source is kept and a synonym is created instead.
            this.Integrity_MergeTerms(invert: true, createSynonym: true, deleteSourceTerm: false);
        }

        /// <summary>
        /// Integrities the merge and delete1.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Integrity_MergeAndDelete1(object sender, RoutedEventArgs e)
        {
            this.Integrity_MergeTerms(invert: false, createSynonym: false, deleteSourceTerm: true);
        }

        /// <summary>
        /// Integrities the merge without deleting1.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Integrity_MergeWithoutDeleting1(object sender, RoutedEventArgs e)
        {
            this.Integrity_MergeTerms(invert: false, createSynonym: true, deleteSourceTerm: false);
        }

        /// <summary>
        /// Integrities the merge terms.
        /// </summary>
        /// <param name="invert">if set to <c>true</c> [invert].</param>
        private void Integrity_MergeTerms(bool invert, bool createSynonym, bool deleteSourceTerm)
        {
            Term theConflictingTerm = this.conflictingTerm;
            Term theSelectedTerm = TermsWPFDataGrid.GetSelectedCakeElementFromDataGrid<Term>();

            if (theConflictingTerm != null && theSelectedTerm != null)
            {
                try
                {
                    // Both terms must belong to the SCM, because the merge works on their SCM
                    // knowledge elements. Otherwise nothing happens.
                    if (theConflictingTerm.BelongsToSCM && theSelectedTerm.BelongsToSCM)
                    {
                        List<KE> kesInSCM = null;

                        KE kE1 = null;
                        kesInSCM = theConflictingTerm.MyKEsInSCM();
                        if (kesInSCM != null)
                        {
                            // Only the first SCM knowledge element of each term takes part in the
                            // merge.
                            kE1 = kesInSCM.First();
                        }

                        KE kE2 = null;
                        kesInSCM = theSelectedTerm.MyKEsInSCM();
                        if (kesInSCM != null)
                        {
                            kE2 = kesInSCM.First();
                        }

                        if (invert)
                        {
                            this.Integrity_MergeTerms(sourceKE: kE1, destinationKE: kE2, createSynonym: createSynonym, deleteSourceTerm: deleteSourceTerm);
                        }
                        else
                        {
                            this.Integrity_MergeTerms(sourceKE: kE2, destinationKE: kE1, createSynonym: createSynonym, deleteSourceTerm: deleteSourceTerm);
                        }
                    }
                }
                finally
                {
                    // The cursor is reset here, because the inner merge may set it to Wait before
                    // an exception.
                    Mouse.OverrideCursor = null;
                }
            }
        }

        /// <summary>
        /// Integrities the merge terms.
        /// </summary>
        /// <param name="sourceKE">The source KE.</param>
        /// <param name="destinationKE">The destination KE.</param>
        private void Integrity_MergeTerms(KE sourceKE, KE destinationKE, bool createSynonym, bool deleteSourceTerm)
        {
            if (sourceKE != null && destinationKE != null)
            {
                MergeTerms m = new MergeTerms();
                // The dialog performs the merge. Only the deletion of the source is done here
                // afterwards.
                m.Init(MyDataStore, sourceKE, destinationKE, createSynonym, deleteSourceTerm);
                if (m.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    if (deleteSourceTerm)
                    {
                        bool cancel = false;
                        bool removedFromThesaurus = false;
                        string intermessage = null;
                        // The term deleted is the dialog's SynonymKE term. Null callbacks mean no
                        // progress bar, no splash screen and no SCM confirmation for this
                        // deletion.
                        if (!MyDataStore.Vocabulary.DeleteTerms(new List<Term>() { m.SynonymKE.Term }, out cancel, out removedFromThesaurus, null, null, null, null, null, null, out intermessage))
                        {
                            if (!string.IsNullOrWhiteSpace(intermessage))
                            {
                                DeleteErrors.ShowErrors(intermessage, Properties.Resources.FOUND_ERRORS_TITLE, Window.GetWindow(this));
                            }
                        }
                    }

                    Mouse.OverrideCursor = null;
                }
            }
        }
        #endregion
        #region Change Term Tag
        /// <summary>
        /// Handles the Click event of the ChangeTermTagOfTermToNoun control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ChangeTermTagOfTermToNoun_Click(object sender, RoutedEventArgs e)
        {
            this.ChangeTermTagOfSelectedTerm(MyDataStore.Engine.NounType);
        }

        /// <summary>
        /// Handles the Click event of the ChangeTermTagOfTermToVerb control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ChangeTermTagOfTermToVerb_Click(object sender, RoutedEventArgs e)
        {
            this.ChangeTermTagOfSelectedTerm(MyDataStore.Engine.VerbType);
        }

        /// <summary>
        /// Handles the Click event of the ChangeTermTagOfTermToAdjective control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ChangeTermTagOfTermToAdjective_Click(object sender, RoutedEventArgs e)
        {
            this.ChangeTermTagOfSelectedTerm(MyDataStore.Engine.AdjectiveType);
        }

        /// <summary>
        /// Handles the Click event of the ChangeTermTagOfTermToAdverb control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ChangeTermTagOfTermToAdverb_Click(object sender, RoutedEventArgs e)
        {
            this.ChangeTermTagOfSelectedTerm(MyDataStore.Engine.AdverbType);
        }

        /// <summary>
        /// Changes the type of the term tag of selected term.
        /// </summary>
        /// <param name="changeSelectedTermTag">The change selected term tag.</param>
        private void ChangeTermTagOfSelectedTerm(Term_Tag changeSelectedTermTag)
        {
            var selectedTerms = TermsWPFDataGrid.GetSelectedCakeElementsFromDataGrid<Term>();
            HashSet<Term> existingTerm = new HashSet<Term>();
            if (selectedTerms != null && selectedTerms.Count > 0 && changeSelectedTermTag != null)
            {
                Term t = null;
                foreach (Term theTerm in selectedTerms)
                {
                    // Terms that already have the target tag are skipped silently.
                    if (theTerm.Kind != changeSelectedTermTag)
                    {
                        //Otherwise, there's nothing to do. No need at all to do anything with that term
                        t = MyDataStore.Engine.Term(theTerm.NormalizedName, changeSelectedTermTag, false, theTerm.Language);
                        if (t == null)
                        {
                            theTerm.Kind = changeSelectedTermTag;
                            if (!theTerm.BelongsToDomain)
                            {
                                // Moving to noun, adjective or adverb also puts a term into the
                                // domain. Moving to verb never does, and an existing true value is
                                // never cleared.
                                if (changeSelectedTermTag == MyDataStore.Engine.NounType
                                    || changeSelectedTermTag == MyDataStore.Engine.AdjectiveType
                                    || changeSelectedTermTag == MyDataStore.Engine.AdverbType)
                                {
                                    theTerm.BelongsToDomain = true;
                                }
                            }
                        }
                        else
                        {
                            //Existing a term for this narmalized name and changed term tag, skip, revert.
                            existingTerm.Add(t);
                        }
                    }
                }

                if (RefreshFiltersView != null)
                {
                    //We need to refresh the status of the filters
                    RefreshFiltersView(this, null);
                }

                if (!StaticKMSessionProperties.NeedsRecalculateTermsIntegrity)
                {
                    StaticKMSessionProperties.NeedsRecalculateTermsIntegrity = true;
                }
                this.TermsWPFDataGrid.ScrollIntoView();

                StringBuilder formattedTerms = null;
                // The error report lists one "-name" line per conflicting term, after all the
                // other terms have already been changed.
                if (existingTerm != null && existingTerm.Count > 0)
                {
                    formattedTerms = new StringBuilder();
                    foreach (Term tTmp in existingTerm)
                    {
                        formattedTerms.AppendLine(string.Format(Separator, tTmp.NormalizedNameFormat));
                    }

                    DeleteErrors.ShowErrors(string.Format(Properties.Resources.TERMS_ALREADY_EXIST_WITH_THIS_TERM_TAG, changeSelectedTermTag, formattedTerms.ToString()), Properties.Resources.FOUND_ERRORS_TITLE, Window.GetWindow(this));
                }


            }
        }

        /// <summary>
        /// Is the main handler to the click event associated tot he 'Term tag' tab control buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddTermToTermTag_Click(object sender, RoutedEventArgs e)
        {
            // Term-tag actions are carried out by the hosting screen. Without a subscriber, the
            // click does nothing.
            if (this.AddTermToTermTag != null)
            {
                this.AddTermToTermTag(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Is the main handler to the click event associated tot he 'Term tag' tab control buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveTermInOtherTermTag_Click(object sender, RoutedEventArgs e)
        {
            if (this.MoveTermInOtherTermTag != null)
            {
                this.MoveTermInOtherTermTag(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Hides the columns for terms tag.
        /// </summary>
        private void HideColumnsForTermTags()
        {
            this.TermsWPFDataGrid.FrozenColumnCount = 0;
            IdentifierColumn.Visibility = System.Windows.Visibility.Collapsed;
            BelongsToDomainColumn.Visibility = System.Windows.Visibility.Collapsed;
            BelongsToSCMColumn.Visibility = System.Windows.Visibility.Collapsed;
            IncludesContentColumn.Visibility = System.Windows.Visibility.Collapsed;
            ScopeNoteColumn.Visibility = System.Windows.Visibility.Collapsed;
            HistoryNoteColumn.Visibility = System.Windows.Visibility.Collapsed;
            SourcesColumn.Visibility = System.Windows.Visibility.Collapsed;
            ClassificationCodeColumn.Visibility = System.Windows.Visibility.Collapsed;
            GenderColumn.Visibility = System.Windows.Visibility.Collapsed;
            NumberColumn.Visibility = System.Windows.Visibility.Collapsed;
            ChangesGenderColumn.Visibility = System.Windows.Visibility.Collapsed;
            ChangesNumberColumn.Visibility = System.Windows.Visibility.Collapsed;
            TFColumn.Visibility = System.Windows.Visibility.Collapsed;
            DFColumn.Visibility = System.Windows.Visibility.Collapsed;
            TFxDFColumn.Visibility = System.Windows.Visibility.Collapsed;
            AppCorpusColumn.Visibility = System.Windows.Visibility.Collapsed;
            SynchronizesColumn.Visibility = System.Windows.Visibility.Collapsed;
            Flag1Column.Visibility = System.Windows.Visibility.Collapsed;
            Flag2Column.Visibility = System.Windows.Visibility.Collapsed;
            Flag3Column.Visibility = System.Windows.Visibility.Collapsed;
            RevisedColumn.Visibility = System.Windows.Visibility.Collapsed;
            TermColumn.Width = new System.Windows.Controls.DataGridLength(1.0, System.Windows.Controls.DataGridLengthUnitType.Star);
            TermTagColumn.Width = new System.Windows.Controls.DataGridLength(1.0, System.Windows.Controls.DataGridLengthUnitType.Star);
            ClusterColumn.Width = new System.Windows.Controls.DataGridLength(1.0, System.Windows.Controls.DataGridLengthUnitType.Star);
            RelationshipTypeColumn.Width = new System.Windows.Controls.DataGridLength(1.0, System.Windows.Controls.DataGridLengthUnitType.Star);
        }

        /// <summary>
        /// ContextMenu for advanced search.
        /// </summary>
        private void ContextMenuForAdvancedSearch()
        {
            SetVisibilityAsCollapsedForEveryItem();

            EditTermMenuItem.Visibility = System.Windows.Visibility.Visible;

            SetCommonMenuItemsToVisible();

            // View in tree is offered only when a semantic roots tree exists at init time. Every
            // link in the chain may be null.
            if (MyDataStore != null && MyDataStore.Vocabulary != null && MyDataStore.Vocabulary.ThesaurusRepository != null && MyDataStore.Vocabulary.ThesaurusRepository.SemanticRootsTerms != null)
            {
                ViewInTreeMenuItem.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// ContextMenu for term tags.
        /// </summary>
        private void ContextMenuForTermTags()
        {
            SetVisibilityAsCollapsedForEveryItem();

            AddTermToTermTagMenuItem.Visibility = System.Windows.Visibility.Visible;
            MoveTermInOtherTermTagMenuItem.Visibility = System.Windows.Visibility.Visible;

            SetCommonMenuItemsToVisible();
        }


        #endregion
        #region "Semantics"
        /// <summary>
        /// Handles the Click event of the AddTermToSemanticMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void AddTermToSemanticMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (this.AddTermToSemantic != null)
            {
                this.AddTermToSemantic(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles the Click event of the MoveTermInOtherSemanticMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void MoveTermInOtherSemanticMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (this.MoveTermInOtherSemantic != null)
            {
                this.MoveTermInOtherSemantic(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles the Click event of the RemoveSelectedTermsFromSemanticMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void RemoveSelectedTermsFromSemanticMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (this.RemoveSelectedTermsFromSemantic != null)
            {
                this.RemoveSelectedTermsFromSemantic(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles the Click event of the RemoveAllTermsFromAllSemanticMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void RemoveAllTermsFromAllSemanticMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (this.RemoveAllTermsFromAllSemantic != null)
            {
                this.RemoveAllTermsFromAllSemantic(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Hides the columns for semantics.
        /// </summary>
        private void HideColumnsForSemantics()
        {
            this.TermsWPFDataGrid.FrozenColumnCount = 0;
            IdentifierColumn.Visibility = System.Windows.Visibility.Collapsed;
            BelongsToDomainColumn.Visibility = System.Windows.Visibility.Collapsed;
            BelongsToSCMColumn.Visibility = System.Windows.Visibility.Collapsed;
            IncludesContentColumn.Visibility = System.Windows.Visibility.Collapsed;
            ScopeNoteColumn.Visibility = System.Windows.Visibility.Collapsed;
            HistoryNoteColumn.Visibility = System.Windows.Visibility.Collapsed;
            SourcesColumn.Visibility = System.Windows.Visibility.Collapsed;
            ClassificationCodeColumn.Visibility = System.Windows.Visibility.Collapsed;
            GenderColumn.Visibility = System.Windows.Visibility.Collapsed;
            NumberColumn.Visibility = System.Windows.Visibility.Collapsed;
            ChangesGenderColumn.Visibility = System.Windows.Visibility.Collapsed;
            ChangesNumberColumn.Visibility = System.Windows.Visibility.Collapsed;
            TFColumn.Visibility = System.Windows.Visibility.Collapsed;
            DFColumn.Visibility = System.Windows.Visibility.Collapsed;
            TFxDFColumn.Visibility = System.Windows.Visibility.Collapsed;
            AppCorpusColumn.Visibility = System.Windows.Visibility.Collapsed;
            SynchronizesColumn.Visibility = System.Windows.Visibility.Collapsed;
            Flag1Column.Visibility = System.Windows.Visibility.Collapsed;
            Flag2Column.Visibility = System.Windows.Visibility.Collapsed;
            Flag3Column.Visibility = System.Windows.Visibility.Collapsed;
            RevisedColumn.Visibility = System.Windows.Visibility.Collapsed;
            TermColumn.Width = new System.Windows.Controls.DataGridLength(1.0, System.Windows.Controls.DataGridLengthUnitType.Star);
            TermTagColumn.Width = new System.Windows.Controls.DataGridLength(1.0, System.Windows.Controls.DataGridLengthUnitType.Star);
            ClusterColumn.Width = new System.Windows.Controls.DataGridLength(1.0, System.Windows.Controls.DataGridLengthUnitType.Star);
            RelationshipTypeColumn.Width = new System.Windows.Controls.DataGridLength(1.0, System.Windows.Controls.DataGridLengthUnitType.Star);
        }

        /// <summary>
        /// ContextMenu for semantics.
        /// </summary>
        private void ContextMenuForSemantics()
        {
            SetVisibilityAsCollapsedForEveryItem();

            RemoveSelectedTermsFromSemanticMenuItem.Visibility = System.Windows.Visibility.Visible;
            AddTermToSemanticMenuItem.Visibility = System.Windows.Visibility.Visible;
            MoveTermInOtherSemanticMenuItem.Visibility = System.Windows.Visibility.Visible;

            SetCommonMenuItemsToVisible();
        }
        #endregion

        #region "Select term"
        /// <summary>
        /// Hides the columns for selecting a term.
        /// </summary>
        private void HideColumnsForSelectTerm()
        {
            // Freezes the first four columns in XAML order: image, checkbox, id and term. The
            // freeze counts collapsed columns too.
            this.TermsWPFDataGrid.FrozenColumnCount = 4; //Ponerle vallas a partir de la 5a columna, por el nombre de término.
            IdentifierColumn.Visibility = System.Windows.Visibility.Collapsed;
            BelongsToDomainColumn.Visibility = System.Windows.Visibility.Collapsed;
            BelongsToSCMColumn.Visibility = System.Windows.Visibility.Collapsed;
            IncludesContentColumn.Visibility = System.Windows.Visibility.Collapsed;
            ScopeNoteColumn.Visibility = System.Windows.Visibility.Collapsed;
            HistoryNoteColumn.Visibility = System.Windows.Visibility.Collapsed;
            SourcesColumn.Visibility = System.Windows.Visibility.Collapsed;
            ClassificationCodeColumn.Visibility = System.Windows.Visibility.Collapsed;
            GenderColumn.Visibility = System.Windows.Visibility.Collapsed;
            NumberColumn.Visibility = System.Windows.Visibility.Collapsed;
            ChangesGenderColumn.Visibility = System.Windows.Visibility.Collapsed;
            ChangesNumberColumn.Visibility = System.Windows.Visibility.Collapsed;
            TFColumn.Visibility = System.Windows.Visibility.Collapsed;
            DFColumn.Visibility = System.Windows.Visibility.Collapsed;
            TFxDFColumn.Visibility = System.Windows.Visibility.Collapsed;
            AppCorpusColumn.Visibility = System.Windows.Visibility.Collapsed;
            SynchronizesColumn.Visibility = System.Windows.Visibility.Collapsed;
            Flag1Column.Visibility = System.Windows.Visibility.Collapsed;
            Flag2Column.Visibility = System.Windows.Visibility.Collapsed;
            Flag3Column.Visibility = System.Windows.Visibility.Collapsed;
            RevisedColumn.Visibility = System.Windows.Visibility.Collapsed;

            TermColumn.Width = new System.Windows.Controls.DataGridLength(1.0, System.Windows.Controls.DataGridLengthUnitType.Star);
            TermTagColumn.Width = new System.Windows.Controls.DataGridLength(1.0, System.Windows.Controls.DataGridLengthUnitType.Star);
            ClusterColumn.Width = new System.Windows.Controls.DataGridLength(1.0, System.Windows.Controls.DataGridLengthUnitType.Star);
            RelationshipTypeColumn.Width = new System.Windows.Controls.DataGridLength(1.0, System.Windows.Controls.DataGridLengthUnitType.Star);
        }

        /// <summary>
        /// ContextMenu for selecting a term.
        /// </summary>
        private void ContextMenuForSelectTerm()
        {
            SetVisibilityAsCollapsedForEveryItem();
            AddNewTermMenuItem.Visibility = System.Windows.Visibility.Visible;
            EditTermMenuItem.Visibility = System.Windows.Visibility.Visible;

            SetCommonMenuItemsToVisible();
        }
        #endregion

        /// <summary>
        /// Sets the visibility as collapsed for every item.
        /// </summary>
        private void SetVisibilityAsCollapsedForEveryItem()
        {
            // Shared helper that collapses every entry of the menu. It does nothing if the grid
            // has no context menu.
            if (TermsWPFDataGrid.ContextMenu != null)
            {
                TermsWPFDataGrid.ContextMenu.SetVisibilityAsCollapsedForEveryItem();
            }
        }

        /// <summary>
        /// Sets the common menu items to visible.
        /// </summary>
        private void SetCommonMenuItemsToVisible()
        {
            // The common block: select and unselect, copy and refresh, each with its separator.
            // Invert selection is not included, so it stays collapsed on screens built from an
            // empty menu.
            CommonOptionsSeparator1.Visibility = System.Windows.Visibility.Visible;
            SelectAllRows.Visibility = System.Windows.Visibility.Visible;
            UnselectRows.Visibility = System.Windows.Visibility.Visible;
            CommonOptionsSeparator2.Visibility = System.Windows.Visibility.Visible;
            CopyToClipboard.Visibility = System.Windows.Visibility.Visible;
            CommonOptionsSeparator3.Visibility = System.Windows.Visibility.Visible;
            Refresh.Visibility = System.Windows.Visibility.Visible;
        }

        #region DoubleClick handler

        /// <summary>
        /// Handles the MouseDoubleClick event of the Term control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void TermsDataGrid_DoubleClick(object sender, RoutedEventArgs e)
        {
            // Double-click routing. In single-check mode the click is always handed to
            // OnDoubleClickWhenSelectingOneTerm. In authoring mode it goes to
            // OnDoubleClickWhenAuthoring. Otherwise it opens the editor, unless the hosting screen
            // turned editing off, in which case it is forwarded to SelectedTermInForm and
            // ViewInTree. Setting e.Handled in the first two branches stops the row's double-click
            // from bubbling further.
            if (!canCheckOnlyOne)
            {
                if (!isAuthoring)
                {
                    Term selectedTerm = TermsWPFDataGrid.GetSelectedCakeElementFromDataGrid<Term>();
                    // The early return means that when editing is allowed, SelectedTermInForm and
                    // ViewInTree are never raised for the same double-click. Both listeners only
                    // fire on screens where notEditWithMouseDoubleClickInRow is true.
                    if (selectedTerm != null && notEditWithMouseDoubleClickInRow == false)
                    {
                        // The selected term is passed as originalTerm, but with isDuplicate false
                        // EditSingleTerm works from the grid selection, not from this argument.
                        EditTerm(false, selectedTerm);
                        return;
                    }
                    if (SelectedTermInForm != null)
                    {
                        SelectedTermInForm(sender, e);
                    }
                    // This can be raised with a null term when no row is selected, because only
                    // the edit branch checks selectedTerm for null.
                    if (ViewInTree != null)
                    {
                        this.ViewInTree(selectedTerm);
                    }
                }
                else
                {
                    e.Handled = true;
                    if (OnDoubleClickWhenAuthoring != null)
                    {
                        OnDoubleClickWhenAuthoring(this, EventArgs.Empty);
                    }
                }
            }
            else
            {
                e.Handled = true;
                if (OnDoubleClickWhenSelectingOneTerm != null)
                {
                    OnDoubleClickWhenSelectingOneTerm(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        /// <summary>
        /// Hides the includes content column.
        /// </summary>
        public void HideIncludesContentColumn()
        {
            IncludesContentColumn.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Handles the checkbox value truth with select.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnChecked(object sender, RoutedEventArgs e)
        {
            // Keeps the clicked row's checkbox state in step with its term.
            DatagridWPFExtensions.GetCheckboxValue<Term>(sender, TermsWPFDataGrid);
        }

        private void CheckedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            DatagridWPFExtensions.CheckedMenuItem_Click<Term>(true, TermsWPFDataGrid);
        }

        private void UncheckedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            DatagridWPFExtensions.CheckedMenuItem_Click<Term>(false, TermsWPFDataGrid);
        }

        /// <summary>
        /// Clears the properties checkbox.
        /// </summary>
        public void ClearPropertiesCheckbox()
        {
            // Clears the checkbox state on every term in the engine, not only the terms shown in
            // this grid.
            DatagridWPFExtensions.ClearPropertiesCheckboxInDataGrid<Term>(MyDataStore.Engine.Terms);
        }

        /// <summary>
        /// Gets the selected terms with models.
        /// </summary>
        /// <returns></returns>
        public HashSet<Term> GetSelectedTermsWithModels()
        {
            // Reads the checkbox state (SelectedCakeElement) on all engine terms, not the grid row
            // selection. Synonyms, and terms whose SCM type is not a knowledge element, are left
            // out.
            HashSet<Term> theResult = new HashSet<Term>();
            if (MyDataStore.Engine.Terms.Values.Count > 0)
            {
                foreach (Term theTerm in MyDataStore.Engine.Terms.Values)
                {
                    if (theTerm.IsSynonym == false && theTerm.TermTypeInSCM == Enums.TermType.KNOWLEDGE_ELEMENT)
                    {
                        if (theTerm.SelectedCakeElement == true)
                        {
                            theResult.Add(theTerm);
                        }
                    }
                }
            }
            return theResult;
        }

        /// <summary>
        /// Gets the selected terms.
        /// </summary>
        /// <returns></returns>
        public HashSet<Term> GetSelectedTerms()
        {
            // Checkbox-based, like GetSelectedTermsWithModels.
            return DatagridWPFExtensions.GetSelectedCakeElementsForCheckBox<Term>(MyDataStore.Engine.Terms);
        }

        /// <summary>
        /// Gets the selected or focused terms.
        /// </summary>
        /// <returns></returns>
        public HashSet<Term> GetSelectedOrFocusedTerms()
        {
            // Row-selection based, in contrast to the checkbox-based getters around it.
            return TermsWPFDataGrid.GetSelectedCakeElementsFromDataGrid_AsHashSet<Term>();
        }

        /// <summary>
        /// Gets the selected terms with meta informations.
        /// </summary>
        /// <returns></returns>
        public HashSet<Term> GetSelectedTermsWithMetas()
        {
            // Same rule as GetSelectedTermsWithModels, but keeps terms that have metas instead.
            HashSet<Term> theResult = new HashSet<Term>();
            if (MyDataStore.Engine.Terms.Values.Count > 0)
            {
                foreach (Term theTerm in MyDataStore.Engine.Terms.Values)
                {
                    if (theTerm.IsSynonym == false && theTerm.TermHasMetas == true)
                    {
                        if (theTerm.SelectedCakeElement == true)
                        {
                            theResult.Add(theTerm);
                        }
                    }
                }
            }
            return theResult;
        }

        /// <summary>
        /// Hide columns fo configuration management.
        /// </summary>
        private void HideColumnsForConfigurationManagement()
        {
            this.TermsWPFDataGrid.FrozenColumnCount = 0;
            BelongsToDomainColumn.Visibility = System.Windows.Visibility.Collapsed;
            HistoryNoteColumn.Visibility = System.Windows.Visibility.Collapsed;
            SourcesColumn.Visibility = System.Windows.Visibility.Collapsed;
            ClassificationCodeColumn.Visibility = System.Windows.Visibility.Collapsed;
            GenderColumn.Visibility = System.Windows.Visibility.Collapsed;
            NumberColumn.Visibility = System.Windows.Visibility.Collapsed;
            ChangesGenderColumn.Visibility = System.Windows.Visibility.Collapsed;
            ChangesNumberColumn.Visibility = System.Windows.Visibility.Collapsed;
            TFColumn.Visibility = System.Windows.Visibility.Collapsed;
            DFColumn.Visibility = System.Windows.Visibility.Collapsed;
            TFxDFColumn.Visibility = System.Windows.Visibility.Collapsed;
            AppCorpusColumn.Visibility = System.Windows.Visibility.Collapsed;
            SynchronizesColumn.Visibility = System.Windows.Visibility.Collapsed;
            Flag1Column.Visibility = System.Windows.Visibility.Collapsed;
            Flag2Column.Visibility = System.Windows.Visibility.Collapsed;
            Flag3Column.Visibility = System.Windows.Visibility.Collapsed;
            RevisedColumn.Visibility = System.Windows.Visibility.Collapsed;
            IncludesContentColumn.Visibility = System.Windows.Visibility.Collapsed;
            BelongsToSCMColumn.Visibility = System.Windows.Visibility.Visible;
            TermColumn.Width = new System.Windows.Controls.DataGridLength(1.0, System.Windows.Controls.DataGridLengthUnitType.Star);
        }

        /// <summary>
        /// Handles the Click event of the RemoveStopwordsFromTerminologyMenuItem control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveStopwordsFromTerminologyMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.RemoveStopwordsFromTerminology();
        }

        /// <summary>
        /// Removes the stopwords from the terms, saving the report to a CSV file.
        /// </summary>
        private void RemoveStopwordsFromTerminology()
        {
            if (System.Windows.Forms.MessageBox.Show(Properties.Resources.CLEAN_STOPWORDS_FROM_TERMS_QUESTION,
                WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                // The report file must be chosen before anything is removed. Cancelling the save
                // dialog leaves all terms untouched.
                System.Windows.Forms.SaveFileDialog theSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
                theSaveFileDialog.DefaultExt = ".csv";
                theSaveFileDialog.Filter = "CSV(*.csv)|*.csv";
                if (theSaveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    // true also writes the report to the chosen CSV path.
                    MyDataStore.Vocabulary.RemoveStopwordsFromTerms(true, theSaveFileDialog.FileName);

                    #region Communication form
                    Mouse.OverrideCursor = null;
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.PROCESS_FINISHED_SUCCESSFULLY,
                        WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    #endregion
                }

            }
        }
        #endregion

        #region CM_ICakeElementUserControl Members

        /// <summary>
        /// Event that catches changes in selected element
        /// </summary>
        public event EventHandler CM_CakeElementChanged;

        public event CM_ICakeElementUserControl.DiffEventHandler CM_ViewDiffDetails;

        /// <summary>
        /// Gets the DevExpress grid control.
        /// </summary>
        /// <value>
        /// The DevExpress grid control.
        /// </value>
        public DevExpress.Xpf.Grid.GridControl DevExpressGridControl
        {
            // This control has no DevExpress grids or tree. The interface members return null and
            // callers use WPFDataGrid.
            get { return null; }
        }

        /// <summary>
        /// Gets the additional grids.
        /// </summary>
        /// <value>
        /// The additional grids.
        /// </value>
        public DevExpress.Xpf.Grid.GridControl[] AdditionalDevExpressGridControls
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the WPF data grid.
        /// </summary>
        /// <value>
        /// The WPF data grid.
        /// </value>
        public DataGrid WPFDataGrid
        {
            get { return TermsWPFDataGrid; }
        }
        /// <summary>
        /// Gets the WPF tree view.
        /// </summary>
        /// <value>
        /// The WPF tree view.
        /// </value>
        public System.Windows.Controls.TreeView WPFTreeView
        {
            get { return null; }
        }

        /// <summary>
        /// Inits for configuration management.
        /// </summary>
        /// <param name="groupboxHeader">The groupbox header.</param>
        /// <returns></returns>
        public bool CM_InitForCM(string groupboxHeader)
        {
            // CM screens only compare elements, so double-click editing is turned off and rows are
            // styled by the diff window.
            this.notEditWithMouseDoubleClickInRow = true;
            HideColumnsForConfigurationManagement();
            ContextMenuForCM();
            CM_ChangeGroupboxHeader(groupboxHeader);
            // Rows get diff styling as they load. The handler is added on every call, so calling
            // init twice attaches it twice.
            TermsWPFDataGrid.LoadingRow += new EventHandler<DataGridRowEventArgs>(CM_Diff_BaseWindow.WPFDataGrid_LoadingRow);
            return true;
        }

        /// <summary>
        /// Cms the load data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public System.ComponentModel.ICollectionView CM_LoadData(ObservableCollection<CMElement> data)
        {
            // Loads the data sorted ascending by the Term column's sort path (NormalizedName).
            return TermsWPFDataGrid.LoadDatasInDatagrid(data, TermColumn.SortMemberPath, System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>
        /// Cms the set first row as selected.
        /// </summary>
        public void CM_SetFirstRowAsSelected()
        {
            TermsWPFDataGrid.SetFirstRowAsSelected();
        }

        /// <summary>
        /// Cms the change groupbox header.
        /// </summary>
        /// <param name="newGroupboxHeader">The new groupbox header.</param>
        public void CM_ChangeGroupboxHeader(string newGroupboxHeader)
        {
            // A blank header keeps the current "Terms" caption.
            if (!string.IsNullOrWhiteSpace(newGroupboxHeader))
            {
                this.Terminology.Header = newGroupboxHeader;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance needs additional filtering.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance needs additional filtering; otherwise, <c>false</c>.
        /// </value>
        public bool NeedsAdditionalFiltering
        {
            get { return false; }
        }

        /// <summary>
        /// Elements the is valid.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public bool ElementIsValid(CAKEElement element)
        {
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether [needs changing template for filtering].
        /// </summary>
        /// <value>
        /// <c>true</c> if [needs changing template for filtering]; otherwise, <c>false</c>.
        /// </value>
        public bool NeedsChangingTemplateForFiltering
        {
            get { return false; }
        }

        /// <summary>
        /// Changes the template for filtering.
        /// </summary>
        /// <param name="filterEnabled">if set to <c>true</c> [filter enabled].</param>
        public void ChangeTemplateForFiltering(bool filterEnabled)
        {
            //no nothing
        }

        /// <summary>
        /// Sets the count.
        /// </summary>
        /// <param name="count">The count.</param>
        public void SetCount(int count)
        {
            //do nothing, TermsDatagrid doesn't have a count label
        }
        #endregion

        #region CM Menu Actions

        /// <summary>
        /// Compares the click event of the CM
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CM_ViewDifferencesMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The comparison itself is done by the host. The control only raises the request.
            if (CM_ViewDiffDetails != null)
            {
                CM_ViewDiffDetails(this, null);
            }
        }
        #endregion
        /// <summary>
        /// Shows the zaldatix columns.
        /// </summary>
        private void ShowZaldatixColumns()
        {
            if (CAKEEngine.IsZaldatix)
            {
                ManageTranslationHeadersMenuItem.Visibility = System.Windows.Visibility.Visible;
                ManageTranslationSeparator.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                ManageTranslationHeadersMenuItem.Visibility = System.Windows.Visibility.Collapsed;
                ManageTranslationSeparator.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void CheckZaldatixPrivileges()
        {
            // Outside Zaldatix, or without an engine, edit and add rights are left as the menu
            // logic set them.
            if (CAKEEngine.IsZaldatix)
            {
                if (MyDataStore?.Engine != null)
                {
                    bool enabled = MyDataStore.Engine.ActiveUser.Privileges.CanManageTerms;
                    EditTermMenuItem.IsEnabled = enabled;
                    AddNewTermMenuItem.IsEnabled = enabled;
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the ManageTranslationHeaders control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ManageTranslationHeaders(object sender, RoutedEventArgs e)
        {
            ColumnsTranslationManagement theForm = new ColumnsTranslationManagement();
            theForm.Owner = Window.GetWindow(this);
            // The Owner must be assigned first, because the icon is copied from it.
            theForm.Icon = theForm.Owner.Icon;

            // Loads the header-translation artifacts before searching, so the lookup below can
            // find one. If there is none, selectedArtifact is null.
            this.MyDataStore.Engine.LoadArtifacts(this.MyDataStore.Engine.HeadersTranslationArtifactType, false, false);
            Artifact selectedArtifact = MyDataStore.Engine.Artifacts.Values.Cast<Artifact>().Where(internalArtifact => internalArtifact.ArtifactType == MyDataStore.Engine.HeadersTranslationArtifactType).FirstOrDefault();

            theForm.Init(MyDataStore.Engine, selectedArtifact);
            theForm.ShowDialog();
        }

        /// <summary>
        /// Handles the Loaded event of the UserControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Handles the Click event of the ViewInTreeMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ViewInTreeMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (this.ViewInTree != null)
            {
                // Raised from the menu with the current selection, which may be null.
                this.ViewInTree(TermsWPFDataGrid.GetSelectedCakeElementFromDataGrid<Term>());
            }
        }
    }
}
