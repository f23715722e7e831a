/*
 * Shows the terms that have similarity conflicts and, for the term selected on the left, lists the
 * terms it conflicts with on the right. The left grid shows the engine's observable term
 * collection through an ICollectionView. ApplyFiltersInView rebuilds the conflict dictionary and
 * installs a predicate on that view. The predicate keeps only dictionary keys that also pass the
 * name, term-tag, thesaurus and synonym filters. The left grid's TermChanged event runs
 * OnTermChanged, which looks the selected term up in the same dictionary and fills the right grid.
 * Init must run after construction, because it caches the designer caption formats and binds both
 * grids to the data store.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL;
using Cake.Engine;
using Cake.DomainReuser.Properties;
using System.Collections.Generic;
using Cake.Utilities;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL.Terminology;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;

#endregion Using Directives

namespace Cake.DomainReuser.Domain.Terminology.NormalizationConflictiveTerms
{
    public class NormalizationConflictiveTermsUserControl : KnowledgeManagerBaseUserControl
    {
        #region Constants

        private const string TrueValue = "1";
        private const string FalseValue = "0";

        #endregion Constants
        #region "Attributes"
        /// <summary>
        /// Maps each term found by FindVocabularySimilarities to its list of similar terms. It is
        /// rebuilt on every ApplyFiltersInView, and OnTermChanged reads it, so the right grid
        /// reflects the last filtering pass.
        /// </summary>
        Dictionary<Term, List<Term>> conflictingTermsAsDictionary;
        /// <summary>
        /// Composite format taken from the designer caption of conflictsGroupBox during Init. Its
        /// placeholder receives either the selected term's formatted name or the NONE resource.
        /// </summary>
        private string conflictingGroupBoxCaptionFormat;
        private string mergeOptionCaptionFormat;
        private string mergeInverseOptionCaptionFormat;
        private string mergeNoDeleteOptionCaptionFormat;
        private string mergeNoDeleteInverseOptionCaptionFormat;
        private FluentRibbonKnowledgeMANAGERMenu mainFormWfp;
        /// <summary>
        /// Sorted view returned by LoadDatasInDatagrid. It stays null until the first successful
        /// load, and ApplyFiltersInView does nothing while it is null.
        /// </summary>
        private ICollectionView myView;
        private Term_Tag myTermTag;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox conflictsGroupBox;
        private System.Windows.Forms.GroupBox termsGroupBox;
        private System.Windows.Forms.SplitContainer termConflictsSplitContainer;
        private System.Windows.Forms.GroupBox searchFieldGroupBox;
        protected System.Windows.Forms.Button selectTermTagButton;
        protected System.Windows.Forms.Button cancelTermTagButton;
        protected System.Windows.Forms.TextBox termTagTextBox;
        protected System.Windows.Forms.Label termTagLabel;
        private System.Windows.Forms.Button searchInANewFormButton;
        private System.Windows.Forms.Button lookUpButton;
        private System.Windows.Forms.ContextMenuStrip conflictsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem conflictsDeleteTermsFromTerminologyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem conflictsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip termsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem termsDeleteTermsFromTerminologyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem termsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripThesaurusOptionsSeparator;
        private System.Windows.Forms.CheckBox belongsToDomainCheckBox;
        private System.Windows.Forms.Label thesaurusLabel;
        private System.Windows.Forms.ToolStripMenuItem conflictsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem termsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unselectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem copyRowDataToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem selectAllConflictsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unselectAllConflictsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem copySelectedRowsConflictstoolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem refreshConflictsToolStripMenuItem;
        private System.Windows.Forms.ImageList termAndThesaurusImages;
        private System.Windows.Forms.CheckBox synonymCheckBox;
        private System.Windows.Forms.Label synonymLabel;
        private System.Windows.Forms.TextBox termTextBox;
        private System.Windows.Forms.Label termLabel;
        private System.Windows.Forms.Integration.ElementHost LeftElementHost;
        private TermsDatagrid TermsDataGrid;
        private System.Windows.Forms.Integration.ElementHost RightElementHost;
        private TermsDatagrid ConflictsDataGrid;
        #endregion

        /// <summary>
        /// Raised with this control as sender whenever the left grid signals that integrity needs
        /// refreshing, so owners can subscribe here instead of to the grid.
        /// </summary>
        public EventHandler needRefreshIntegrity;

        /// <summary>
        /// Select element type in a selector window or set a null value
        /// </summary>
        private void SelectTermTag(bool select)
        {
            // With select true, opens the modal tag selector and adopts its tag only when
            // ShowDialog returns true; a false or null result leaves the current tag as it was.
            // With select false, the tag filter is cleared. Failures are logged and reported in a
            // warning box, and the cursor is reset either way.
            try
            {
                if (select)
                {
                    KnowledgeManager.PL.TermTags.TermTagSelection.TermTagSelectionWindow form = new KnowledgeManager.PL.TermTags.TermTagSelection.TermTagSelectionWindow();
                    form.Init(this.dataStore, false, false, false, false, false, false, true, false);
                    if (form.ShowDialog() == true)
                    {
                        this.TermTag = form.Term_Tag;
                    }
                    form = null;
                }
                else
                {
                    this.TermTag = null;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                Cursor = Cursors.Default;
                MessageBox.Show(this,
                    Cake.DomainReuser.Properties.Resources.CANNOT_SELECT_TERM_TAG,
                    Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Setting the tag also rewrites the read-only text box: a non-null tag shows its formatted
        /// description, and null empties the box. Filtering reads the tag from here, not from the
        /// text.
        /// </summary>
        public Term_Tag TermTag
        {
            get { return this.myTermTag; }
            protected set
            {
                this.myTermTag = value;
                if ((myTermTag != null))
                {
                    this.termTagTextBox.Text = this.myTermTag.Description.GetFormattedTermTag();
                }
                else
                {
                    this.termTagTextBox.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Maps the three-state check box to a nullable filter: Indeterminate gives null (no
        /// filter), Checked gives true and Unchecked gives false. The setter applies the reverse
        /// mapping, so a null from Init shows as Indeterminate.
        /// </summary>
        private System.Nullable<bool> BelongsToDomain
        {
            get
            {
                System.Nullable<bool> result = null;
                if (this.belongsToDomainCheckBox.CheckState != CheckState.Indeterminate)
                {
                    result = this.belongsToDomainCheckBox.CheckState == CheckState.Checked;
                }
                return result;
            }
            set
            {
                if (!value.HasValue)
                {
                    this.belongsToDomainCheckBox.CheckState = CheckState.Indeterminate;
                }
                else
                {
                    if (value.Value == true)
                    {
                        this.belongsToDomainCheckBox.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        this.belongsToDomainCheckBox.CheckState = CheckState.Unchecked;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same three-state mapping as BelongsToDomain, but for the synonym check box;
        /// null means synonym status is not filtered.
        /// </summary>
        private System.Nullable<bool> IsSynonym
        {
            get
            {
                System.Nullable<bool> result = null;
                if (this.synonymCheckBox.CheckState != CheckState.Indeterminate)
                {
                    result = this.synonymCheckBox.CheckState == CheckState.Checked;
                }
                return result;
            }
            set
            {
                if (!value.HasValue)
                {
                    this.synonymCheckBox.CheckState = CheckState.Indeterminate;
                }
                else
                {
                    if (value.Value == true)
                    {
                        this.synonymCheckBox.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        this.synonymCheckBox.CheckState = CheckState.Unchecked;
                    }
                }
            }
        }

        private string TermFilter
        {
            get { return this.termTextBox.Text; }
            set { this.termTextBox.Text = value; }
        }

        /// <summary>
        /// Current row of the left grid as a Term, as returned by the grid helper. OnTermChanged
        /// copes with null here by clearing the conflicts caption name.
        /// </summary>
        public Term SelectedTerm
        {
            get
            {
                return TermsDataGrid.TermsWPFDataGridProperty.GetSelectedCakeElementFromDataGrid<Term>();
            }
        }

        
        /// <summary>
        /// Registers the search group box as the filter area the base class may hide, and the split
        /// container as the main area. Each pane gets a 250-pixel minimum width. Both left-grid
        /// events are wired here, before Init has loaded any data.
        /// </summary>
        public NormalizationConflictiveTermsUserControl()
        {
            InitializeComponent();
            this.CanHideFilter = true;
            this.FilterControl = searchFieldGroupBox;
            this.MainControl = termConflictsSplitContainer;
            this.termConflictsSplitContainer.Panel1MinSize = 250;
            this.termConflictsSplitContainer.Panel2MinSize = 250;
            TermsDataGrid.needRefreshIntegrity += RefreshIntegrity;
            TermsDataGrid.TermChanged += OnTermChanged;
        }

        /// <summary>
        /// Convenience overload that starts with no term text, no tag, and both three-state boxes
        /// Indeterminate, so only the conflict condition limits the list.
        /// </summary>
        public bool Init(DataStore dataStore, FluentRibbonKnowledgeMANAGERMenu mainFormWfp)
        {
            return this.Init(dataStore, null, null, null, null, mainFormWfp);
        }

        public bool Init(DataStore dataStore, string term, Term_Tag termTag,
            System.Nullable<bool> belongsToDomain, System.Nullable<bool> isSynonym, FluentRibbonKnowledgeMANAGERMenu mainFormWfp)
        {
            // When the base Init fails, nothing else is set and false is returned, leaving the
            // grids unbound.
            bool result = base.Init(dataStore);
            if (result)
            {
                this.mainFormWfp = mainFormWfp;
                this.TermFilter = term;
                this.TermTag = termTag;
                this.BelongsToDomain = belongsToDomain;
                this.IsSynonym = isSynonym;
                // The designer texts are read as format strings before any of them is overwritten.
                // Reading them after the string.Format call below would capture an already
                // formatted caption.
                this.conflictingGroupBoxCaptionFormat = this.conflictsGroupBox.Text;
                this.mergeInverseOptionCaptionFormat = this.termsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem.Text;
                this.mergeOptionCaptionFormat = this.conflictsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem.Text;
                this.mergeNoDeleteOptionCaptionFormat = this.termsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem.Text;
                this.mergeNoDeleteInverseOptionCaptionFormat = this.conflictsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem.Text;
                this.conflictsGroupBox.Text = string.Format(this.conflictingGroupBoxCaptionFormat, Cake.DomainReuser.Properties.Resources.NONE);


                // The grids must be bound to the data store before LoadTermsDataGrid, because
                // loading and filtering go through the left grid's WPF data grid.
                TermsDataGrid.InitForIntegrity(dataStore);
                ConflictsDataGrid.InitForIntegrity2(dataStore);
                LoadTermsDataGrid();
            }
            return result;
        }

        /// <summary>
        /// Reloads only when the global flag is set. The flag is cleared afterwards, so repeated
        /// calls do no work until something sets it again.
        /// </summary>
        internal void CheckIfMustRefreshConflicts()
        {
            if (Program.NeedsRecalculateTermsIntegrity)
            {
                this.LoadTermsDataGrid();
                Program.NeedsRecalculateTermsIntegrity = false;
            }
        }

        private void lookUpButton_Click(object sender, EventArgs e)
        {
            SearchV14(false);
        }

        private void selectTermTagButton_Click(object sender, EventArgs e)
        {
            SelectTermTag(true);    
        }

        private void cancelTermTagButton_Click(object sender, EventArgs e)
        {
            SelectTermTag(false);
        }

        private void termTagTextBox_Enter(object sender, EventArgs e)
        {
            SelectTermTag(true);
        }

        private void termTagTextBox_Click(object sender, EventArgs e)
        {
            SelectTermTag(true);            
        }

        private void searchInANewFormButton_Click(object sender, EventArgs e)
        {
            SearchV14(true);
        }

        private void belongsToDomainCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            RefreshBelongsToDomainCaption();
        }

        private void termTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the carriage return that Enter produces, so pressing Enter in the
            // term box runs the same in-place search as the look-up button.
            if (e.KeyChar == ((char)13)) //CR
            {
                this.SearchV14(false);
            }
        }

        /// <summary>
        /// Refresh de checkBox text
        /// </summary>
        private void RefreshBelongsToDomainCaption()
        {
            // Each check state sets its own help text. The text is cleared first, so the caption
            // stays empty if none of the three branches matches.
            belongsToDomainCheckBox.Text = string.Empty;
            if (belongsToDomainCheckBox.CheckState == CheckState.Indeterminate)
            {
                belongsToDomainCheckBox.Text = Cake.DomainReuser.Properties.Resources.HELP_CHECKBOX_LABEL_INDETERMINATE_TEXT;
            }
            if (belongsToDomainCheckBox.CheckState == CheckState.Checked)
            {
                belongsToDomainCheckBox.Text = Cake.DomainReuser.Properties.Resources.HELP_CHECKBOX_LABEL_CHECKED_TEXT;
            }
            if (belongsToDomainCheckBox.CheckState == CheckState.Unchecked)
            {
                belongsToDomainCheckBox.Text = Cake.DomainReuser.Properties.Resources.HELP_CHECKBOX_LABEL_UNCHECKED_TEXT;
            }
        }

        private void NormalizationConflictiveTermsUserControl_Load(object sender, EventArgs e)
        {
            // Gives the term text box the initial focus so the user can type a filter at once.
            this.ActiveControl = termTextBox;
            termTextBox.Focus();
        }

        #region DataGrid

        /// <summary>
        /// Loads the terms datagrid.
        /// </summary>
        private void LoadTermsDataGrid()
        {
            // Rebinds the left grid to the engine's full term collection, sorted ascending by the
            // term column's sort member path. It then filters the view and selects the first
            // remaining row. A reload also clears the global recalculation flag, and any exception
            // is logged without being rethrown.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                myView = TermsDataGrid.TermsWPFDataGridProperty.LoadDatasInDatagrid(this.dataStore.Engine.Terms.ObservableCollection, this.TermsDataGrid.TermColumnProperty.SortMemberPath, ListSortDirection.Ascending);
                ApplyFiltersInView();
                TermsDataGrid.TermsWPFDataGridProperty.SetFirstRowAsSelected();
                if (Program.NeedsRecalculateTermsIntegrity)
                {
                    Program.NeedsRecalculateTermsIntegrity = false;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads the conflicts data grid.
        /// </summary>
        private void LoadConflictsDataGrid(Term conflictingTerm, List<Term> conflicts)
        {
            // Hands the selected term and its conflict list to the right grid. SearchV14 passes
            // null for both before it filters. Errors are logged, and the wait cursor is always
            // removed.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                ConflictsDataGrid.SetConflictsForDataGrid(conflictingTerm, conflicts);
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion DataGrid

        /// <summary>
        /// Applies the filters in.
        /// </summary>
        private int ApplyFiltersInView()
        {
            // Returns the number of items the predicate has accepted by the time the method
            // returns. The counter is a local captured by the predicate, so it only grows when the
            // view actually evaluates items.
            int count = 0;
            if (myView != null)
            {
                bool success = false;
                // The conflict dictionary is recomputed here, so every refilter also picks up
                // similarities introduced by edits since the last pass.
                conflictingTermsAsDictionary = dataStore.Indexer.FindVocabularySimilarities(this.engine);
                // The filter values are copied into locals now, so the predicate keeps using this
                // search's values even if the controls change before the view evaluates items
                // again.
                string termNameFilter = this.TermFilter;
                Term_Tag termTagFilter = this.TermTag;
                System.Nullable<bool> isInThesaurusFilter = this.BelongsToDomain;
                System.Nullable<bool> isSynonym = this.IsSynonym;
                // Passed by ref to Matches, so one variable is shared across all items the
                // predicate checks.
                System.Text.RegularExpressions.Regex termRegExp = null;

                // The predicate is installed on the WPF grid's dispatcher at Background priority,
                // because the view belongs to the WPF element hosted in the left panel.
                TermsDataGrid.TermsWPFDataGridProperty.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                new Action(
                delegate ()
                {
                    myView.Filter = delegate (object obj)
                {
                    Term term = obj as Term;
                    // A term passes only if all of these hold: it is a key in the conflict
                    // dictionary, and its normalized name matches the text filter. The Japanese
                    // flag is true only when an engine and working language exist and the language
                    // is ja. When a tag is set, the term's Kind must have the same InternalCode or
                    // have the tag among its ancestors; a term with no Kind is rejected. Each
                    // thesaurus and synonym filter that has a value must equal whether the term's
                    // InternalCode is a key in the matching repository collection. For example,
                    // BelongsToDomain false keeps only conflicting terms absent from AllTerms().
                    if (term != null && conflictingTermsAsDictionary != null && conflictingTermsAsDictionary.ContainsKey(term) &&
                            termNameFilter.Matches(term.NormalizedName, ref termRegExp, true, this.engine != null && this.engine.WorkingLanguage != null && this.engine.WorkingLanguage.JC == Cake.Utilities.LanguageEnum.ja, true) &&
                            ((termTagFilter == null)
                                ||
                            ((termTagFilter != null) && term.Kind != null && (term.Kind.InternalCode == termTagFilter.InternalCode || term.Kind.IsTerm_TagWithinMyAncestors(termTagFilter))
                            )) &&
                        (
                                !isInThesaurusFilter.HasValue
                            ||
                                (isInThesaurusFilter.HasValue
                                    &&
                                (isInThesaurusFilter.Value == this.dataStore.Vocabulary.ThesaurusRepository.AllTerms().ContainsKey(term.InternalCode))
                                )
                        ) &&
                        (
                                !isSynonym.HasValue
                            ||
                                (isSynonym.HasValue
                                    &&
                                (isSynonym.Value == this.dataStore.Vocabulary.ThesaurusRepository.SynonymsTerms.ContainsKey(term.InternalCode))
                                )
                        ))
                    {
                        success = true;
                        ++count;
                        return true;
                    }
                    return false;
                };

                }));
            }
            return count;
        }

        private void SearchV14(bool searchInNewForm)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Conflicts are fed null before any filtering, so a term from the previous search
                // is not shown in the right grid.
                LoadConflictsDataGrid(null, null);
                if (!searchInNewForm)
                {
                    // In-place search: refilter the existing view, then rebuild the conflicts pane
                    // for whatever row is now selected.
                    ApplyFiltersInView();
                    OnTermChanged(null, EventArgs.Empty);
                }
                else if (this.mainFormWfp != null)
                {
                    this.Cursor = Cursors.WaitCursor;
                    // New-window search copies the current filter values into a new form and
                    // registers it with the main menu window before showing it. Nothing opens when
                    // no main window was given to Init.
                    NormalizationConflictiveTermsForm newForm = new NormalizationConflictiveTermsForm();
                    newForm.Init(this.dataStore, TermFilter, myTermTag, BelongsToDomain, IsSynonym, this.mainFormWfp);
                    this.mainFormWfp.AddNewOtherKnowledgeManagerOwnedForm(newForm);
                    newForm.Show();
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Only reapplies the filters to the current view; use RefreshContent when the underlying
        /// term collection must be reloaded.
        /// </summary>
        public override void Refresh()
        {
            ApplyFiltersInView();
        }

        /// <summary>
        /// Rebinds the left grid and then rebuilds the conflicts pane, because a reload can change
        /// the selected row.
        /// </summary>
        public void RefreshContent()
        {
            LoadTermsDataGrid();
            OnTermChanged(null, EventArgs.Empty);
        }

        private void OnTermChanged(object sender, EventArgs e)
        {
            // Conflicts stay null when no term is selected or the dictionary is missing or empty.
            // TryGetValue also leaves them null for a selected term that is not a key. For
            // example, a selected term whose dictionary entry holds two terms gets those two in
            // the right grid, with its formatted name in the caption.
            Term term = this.SelectedTerm;
            List<Term> conflicts = null;
            if (term != null && conflictingTermsAsDictionary != null && conflictingTermsAsDictionary.Count > 0)
            {
                conflictingTermsAsDictionary.TryGetValue(term, out conflicts);
            }
            string term_name = string.Empty;
            if (term != null)
            {
                term_name = term.NormalizedNameFormat;
            }
            this.conflictsGroupBox.Text = string.Format(this.conflictingGroupBoxCaptionFormat, term_name);
            LoadConflictsDataGrid(term, conflicts);

        }

        private void RefreshIntegrity(object sender, EventArgs e)
        {
            // The null check keeps a raise with no subscribers from throwing.
            if( needRefreshIntegrity != null)
            {
                needRefreshIntegrity(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The components container owns the context menus and image list created with it, so
        /// disposing it releases them along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout: a split container with the terms grid hosted on the left and the
        /// conflicts grid on the right, plus a search group box. Both three-state check boxes start
        /// Indeterminate, so thesaurus and synonym filtering is off until the user changes them.
        /// The tag text box is read-only; clicking it or entering it opens the tag selector.
        /// Pressing Enter in the term box and both search buttons lead to SearchV14.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NormalizationConflictiveTermsUserControl));
            this.termConflictsSplitContainer = new System.Windows.Forms.SplitContainer();
            this.termsGroupBox = new System.Windows.Forms.GroupBox();
            this.LeftElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.TermsDataGrid = new KnowledgeManager.PL.Terminology.TermsDatagrid();
            this.conflictsGroupBox = new System.Windows.Forms.GroupBox();
            this.RightElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.ConflictsDataGrid = new KnowledgeManager.PL.Terminology.TermsDatagrid();
            this.conflictsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.conflictsDeleteTermsFromTerminologyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripThesaurusOptionsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.conflictsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conflictsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.termsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.termsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllConflictsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllConflictsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.copySelectedRowsConflictstoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshConflictsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.termsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.termsDeleteTermsFromTerminologyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.copyRowDataToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchFieldGroupBox = new System.Windows.Forms.GroupBox();
            this.synonymCheckBox = new System.Windows.Forms.CheckBox();
            this.synonymLabel = new System.Windows.Forms.Label();
            this.belongsToDomainCheckBox = new System.Windows.Forms.CheckBox();
            this.thesaurusLabel = new System.Windows.Forms.Label();
            this.searchInANewFormButton = new System.Windows.Forms.Button();
            this.lookUpButton = new System.Windows.Forms.Button();
            this.selectTermTagButton = new System.Windows.Forms.Button();
            this.cancelTermTagButton = new System.Windows.Forms.Button();
            this.termTagTextBox = new System.Windows.Forms.TextBox();
            this.termTagLabel = new System.Windows.Forms.Label();
            this.termTextBox = new System.Windows.Forms.TextBox();
            this.termLabel = new System.Windows.Forms.Label();
            this.termAndThesaurusImages = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.termConflictsSplitContainer)).BeginInit();
            this.termConflictsSplitContainer.Panel1.SuspendLayout();
            this.termConflictsSplitContainer.Panel2.SuspendLayout();
            this.termConflictsSplitContainer.SuspendLayout();
            this.termsGroupBox.SuspendLayout();
            this.conflictsGroupBox.SuspendLayout();
            this.conflictsContextMenuStrip.SuspendLayout();
            this.termsContextMenuStrip.SuspendLayout();
            this.searchFieldGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // termConflictsSplitContainer
            // 
            resources.ApplyResources(this.termConflictsSplitContainer, "termConflictsSplitContainer");
            this.termConflictsSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider1.SetError(this.termConflictsSplitContainer, resources.GetString("termConflictsSplitContainer.Error"));
            this.errorProvider1.SetIconAlignment(this.termConflictsSplitContainer, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termConflictsSplitContainer.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termConflictsSplitContainer, ((int)(resources.GetObject("termConflictsSplitContainer.IconPadding"))));
            this.termConflictsSplitContainer.Name = "termConflictsSplitContainer";
            // 
            // termConflictsSplitContainer.Panel1
            // 
            resources.ApplyResources(this.termConflictsSplitContainer.Panel1, "termConflictsSplitContainer.Panel1");
            this.termConflictsSplitContainer.Panel1.Controls.Add(this.termsGroupBox);
            this.errorProvider1.SetError(this.termConflictsSplitContainer.Panel1, resources.GetString("termConflictsSplitContainer.Panel1.Error"));
            this.errorProvider1.SetIconAlignment(this.termConflictsSplitContainer.Panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termConflictsSplitContainer.Panel1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termConflictsSplitContainer.Panel1, ((int)(resources.GetObject("termConflictsSplitContainer.Panel1.IconPadding"))));
            this.toolTip1.SetToolTip(this.termConflictsSplitContainer.Panel1, resources.GetString("termConflictsSplitContainer.Panel1.ToolTip"));
            // 
            // termConflictsSplitContainer.Panel2
            // 
            resources.ApplyResources(this.termConflictsSplitContainer.Panel2, "termConflictsSplitContainer.Panel2");
            this.termConflictsSplitContainer.Panel2.Controls.Add(this.conflictsGroupBox);
            this.errorProvider1.SetError(this.termConflictsSplitContainer.Panel2, resources.GetString("termConflictsSplitContainer.Panel2.Error"));
            this.errorProvider1.SetIconAlignment(this.termConflictsSplitContainer.Panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termConflictsSplitContainer.Panel2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termConflictsSplitContainer.Panel2, ((int)(resources.GetObject("termConflictsSplitContainer.Panel2.IconPadding"))));
            this.toolTip1.SetToolTip(this.termConflictsSplitContainer.Panel2, resources.GetString("termConflictsSplitContainer.Panel2.ToolTip"));
            this.toolTip1.SetToolTip(this.termConflictsSplitContainer, resources.GetString("termConflictsSplitContainer.ToolTip"));
            // 
            // termsGroupBox
            // 
            resources.ApplyResources(this.termsGroupBox, "termsGroupBox");
            this.termsGroupBox.Controls.Add(this.LeftElementHost);
            this.errorProvider1.SetError(this.termsGroupBox, resources.GetString("termsGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.termsGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termsGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termsGroupBox, ((int)(resources.GetObject("termsGroupBox.IconPadding"))));
            this.termsGroupBox.Name = "termsGroupBox";
            this.termsGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.termsGroupBox, resources.GetString("termsGroupBox.ToolTip"));
            // 
            // LeftElementHost
            // 
            resources.ApplyResources(this.LeftElementHost, "LeftElementHost");
            this.errorProvider1.SetError(this.LeftElementHost, resources.GetString("LeftElementHost.Error"));
            this.errorProvider1.SetIconAlignment(this.LeftElementHost, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("LeftElementHost.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.LeftElementHost, ((int)(resources.GetObject("LeftElementHost.IconPadding"))));
            this.LeftElementHost.Name = "LeftElementHost";
            this.toolTip1.SetToolTip(this.LeftElementHost, resources.GetString("LeftElementHost.ToolTip"));
            this.LeftElementHost.Child = this.TermsDataGrid;
            // 
            // conflictsGroupBox
            // 
            resources.ApplyResources(this.conflictsGroupBox, "conflictsGroupBox");
            this.conflictsGroupBox.Controls.Add(this.RightElementHost);
            this.errorProvider1.SetError(this.conflictsGroupBox, resources.GetString("conflictsGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.conflictsGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("conflictsGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.conflictsGroupBox, ((int)(resources.GetObject("conflictsGroupBox.IconPadding"))));
            this.conflictsGroupBox.Name = "conflictsGroupBox";
            this.conflictsGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.conflictsGroupBox, resources.GetString("conflictsGroupBox.ToolTip"));
            // 
            // RightElementHost
            // 
            resources.ApplyResources(this.RightElementHost, "RightElementHost");
            this.errorProvider1.SetError(this.RightElementHost, resources.GetString("RightElementHost.Error"));
            this.errorProvider1.SetIconAlignment(this.RightElementHost, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("RightElementHost.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.RightElementHost, ((int)(resources.GetObject("RightElementHost.IconPadding"))));
            this.RightElementHost.Name = "RightElementHost";
            this.toolTip1.SetToolTip(this.RightElementHost, resources.GetString("RightElementHost.ToolTip"));
            this.RightElementHost.Child = this.ConflictsDataGrid;
            // 
            // conflictsContextMenuStrip
            // 
            resources.ApplyResources(this.conflictsContextMenuStrip, "conflictsContextMenuStrip");
            this.errorProvider1.SetError(this.conflictsContextMenuStrip, resources.GetString("conflictsContextMenuStrip.Error"));
            this.errorProvider1.SetIconAlignment(this.conflictsContextMenuStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("conflictsContextMenuStrip.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.conflictsContextMenuStrip, ((int)(resources.GetObject("conflictsContextMenuStrip.IconPadding"))));
            this.conflictsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conflictsDeleteTermsFromTerminologyToolStripMenuItem,
            this.toolStripThesaurusOptionsSeparator,
            this.conflictsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem,
            this.conflictsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem,
            this.termsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem,
            this.termsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem,
            this.toolStripSeparator1,
            this.selectAllConflictsToolStripMenuItem,
            this.unselectAllConflictsToolStripMenuItem,
            this.toolStripSeparator2,
            this.copySelectedRowsConflictstoolStripMenuItem,
            this.toolStripSeparator3,
            this.refreshConflictsToolStripMenuItem});
            this.conflictsContextMenuStrip.Name = "termsContextMenuStrip";
            this.toolTip1.SetToolTip(this.conflictsContextMenuStrip, resources.GetString("conflictsContextMenuStrip.ToolTip"));
            // 
            // conflictsDeleteTermsFromTerminologyToolStripMenuItem
            // 
            resources.ApplyResources(this.conflictsDeleteTermsFromTerminologyToolStripMenuItem, "conflictsDeleteTermsFromTerminologyToolStripMenuItem");
            this.conflictsDeleteTermsFromTerminologyToolStripMenuItem.Image = Cake.DomainReuser.Properties.Resources.Delete;
            this.conflictsDeleteTermsFromTerminologyToolStripMenuItem.Name = "conflictsDeleteTermsFromTerminologyToolStripMenuItem";
            // 
            // toolStripThesaurusOptionsSeparator
            // 
            resources.ApplyResources(this.toolStripThesaurusOptionsSeparator, "toolStripThesaurusOptionsSeparator");
            this.toolStripThesaurusOptionsSeparator.Name = "toolStripThesaurusOptionsSeparator";
            // 
            // conflictsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem
            // 
            resources.ApplyResources(this.conflictsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem, "conflictsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem");
            this.conflictsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem.Name = "conflictsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem";
            // 
            // conflictsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem
            // 
            resources.ApplyResources(this.conflictsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem, "conflictsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem");
            this.conflictsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem.Name = "conflictsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem";
            // 
            // termsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem
            // 
            resources.ApplyResources(this.termsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem, "termsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem");
            this.termsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem.Name = "termsMergeTermWithTheOtherTermInTheTesaurusAndDeleteThisTermFromTerminologyToolStripMenuItem";
            // 
            // termsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem
            // 
            resources.ApplyResources(this.termsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem, "termsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem");
            this.termsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem.Name = "termsMergeTermWithTheOtherTermInTheTesaurusWithoutDeletingThisTermFromTerminologyToolStripMenuItem";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // selectAllConflictsToolStripMenuItem
            // 
            resources.ApplyResources(this.selectAllConflictsToolStripMenuItem, "selectAllConflictsToolStripMenuItem");
            this.selectAllConflictsToolStripMenuItem.Name = "selectAllConflictsToolStripMenuItem";
            // 
            // unselectAllConflictsToolStripMenuItem
            // 
            resources.ApplyResources(this.unselectAllConflictsToolStripMenuItem, "unselectAllConflictsToolStripMenuItem");
            this.unselectAllConflictsToolStripMenuItem.Name = "unselectAllConflictsToolStripMenuItem";
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // copySelectedRowsConflictstoolStripMenuItem
            // 
            resources.ApplyResources(this.copySelectedRowsConflictstoolStripMenuItem, "copySelectedRowsConflictstoolStripMenuItem");
            this.copySelectedRowsConflictstoolStripMenuItem.Image = Cake.DomainReuser.Properties.Resources.CopyImage;
            this.copySelectedRowsConflictstoolStripMenuItem.Name = "copySelectedRowsConflictstoolStripMenuItem";
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // refreshConflictsToolStripMenuItem
            // 
            resources.ApplyResources(this.refreshConflictsToolStripMenuItem, "refreshConflictsToolStripMenuItem");
            this.refreshConflictsToolStripMenuItem.Name = "refreshConflictsToolStripMenuItem";
            // 
            // termsContextMenuStrip
            // 
            resources.ApplyResources(this.termsContextMenuStrip, "termsContextMenuStrip");
            this.errorProvider1.SetError(this.termsContextMenuStrip, resources.GetString("termsContextMenuStrip.Error"));
            this.errorProvider1.SetIconAlignment(this.termsContextMenuStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termsContextMenuStrip.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termsContextMenuStrip, ((int)(resources.GetObject("termsContextMenuStrip.IconPadding"))));
            this.termsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.termsDeleteTermsFromTerminologyToolStripMenuItem,
            this.toolStripMenuItem6,
            this.selectAllToolStripMenuItem,
            this.unselectAllToolStripMenuItem,
            this.toolStripMenuItem7,
            this.copyRowDataToClipboardToolStripMenuItem,
            this.toolStripMenuItem2,
            this.refreshToolStripMenuItem});
            this.termsContextMenuStrip.Name = "termsContextMenuStrip";
            this.toolTip1.SetToolTip(this.termsContextMenuStrip, resources.GetString("termsContextMenuStrip.ToolTip"));
            // 
            // termsDeleteTermsFromTerminologyToolStripMenuItem
            // 
            resources.ApplyResources(this.termsDeleteTermsFromTerminologyToolStripMenuItem, "termsDeleteTermsFromTerminologyToolStripMenuItem");
            this.termsDeleteTermsFromTerminologyToolStripMenuItem.Image = Cake.DomainReuser.Properties.Resources.Delete;
            this.termsDeleteTermsFromTerminologyToolStripMenuItem.Name = "termsDeleteTermsFromTerminologyToolStripMenuItem";
            // 
            // toolStripMenuItem6
            // 
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            // 
            // selectAllToolStripMenuItem
            // 
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            // 
            // unselectAllToolStripMenuItem
            // 
            resources.ApplyResources(this.unselectAllToolStripMenuItem, "unselectAllToolStripMenuItem");
            this.unselectAllToolStripMenuItem.Name = "unselectAllToolStripMenuItem";
            // 
            // toolStripMenuItem7
            // 
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            // 
            // copyRowDataToClipboardToolStripMenuItem
            // 
            resources.ApplyResources(this.copyRowDataToClipboardToolStripMenuItem, "copyRowDataToClipboardToolStripMenuItem");
            this.copyRowDataToClipboardToolStripMenuItem.Image = Cake.DomainReuser.Properties.Resources.CopyImage;
            this.copyRowDataToClipboardToolStripMenuItem.Name = "copyRowDataToClipboardToolStripMenuItem";
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // refreshToolStripMenuItem
            // 
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            // 
            // searchFieldGroupBox
            // 
            resources.ApplyResources(this.searchFieldGroupBox, "searchFieldGroupBox");
            this.searchFieldGroupBox.Controls.Add(this.synonymCheckBox);
            this.searchFieldGroupBox.Controls.Add(this.synonymLabel);
            this.searchFieldGroupBox.Controls.Add(this.belongsToDomainCheckBox);
            this.searchFieldGroupBox.Controls.Add(this.thesaurusLabel);
            this.searchFieldGroupBox.Controls.Add(this.searchInANewFormButton);
            this.searchFieldGroupBox.Controls.Add(this.lookUpButton);
            this.searchFieldGroupBox.Controls.Add(this.selectTermTagButton);
            this.searchFieldGroupBox.Controls.Add(this.cancelTermTagButton);
            this.searchFieldGroupBox.Controls.Add(this.termTagTextBox);
            this.searchFieldGroupBox.Controls.Add(this.termTagLabel);
            this.searchFieldGroupBox.Controls.Add(this.termTextBox);
            this.searchFieldGroupBox.Controls.Add(this.termLabel);
            this.errorProvider1.SetError(this.searchFieldGroupBox, resources.GetString("searchFieldGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.searchFieldGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("searchFieldGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.searchFieldGroupBox, ((int)(resources.GetObject("searchFieldGroupBox.IconPadding"))));
            this.searchFieldGroupBox.Name = "searchFieldGroupBox";
            this.searchFieldGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.searchFieldGroupBox, resources.GetString("searchFieldGroupBox.ToolTip"));
            // 
            // synonymCheckBox
            // 
            resources.ApplyResources(this.synonymCheckBox, "synonymCheckBox");
            this.synonymCheckBox.Checked = true;
            this.synonymCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.errorProvider1.SetError(this.synonymCheckBox, resources.GetString("synonymCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.synonymCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("synonymCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.synonymCheckBox, ((int)(resources.GetObject("synonymCheckBox.IconPadding"))));
            this.synonymCheckBox.Name = "synonymCheckBox";
            this.synonymCheckBox.ThreeState = true;
            this.toolTip1.SetToolTip(this.synonymCheckBox, resources.GetString("synonymCheckBox.ToolTip"));
            this.synonymCheckBox.UseVisualStyleBackColor = true;
            // 
            // synonymLabel
            // 
            resources.ApplyResources(this.synonymLabel, "synonymLabel");
            this.errorProvider1.SetError(this.synonymLabel, resources.GetString("synonymLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.synonymLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("synonymLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.synonymLabel, ((int)(resources.GetObject("synonymLabel.IconPadding"))));
            this.synonymLabel.Name = "synonymLabel";
            this.toolTip1.SetToolTip(this.synonymLabel, resources.GetString("synonymLabel.ToolTip"));
            // 
            // belongsToDomainCheckBox
            // 
            resources.ApplyResources(this.belongsToDomainCheckBox, "belongsToDomainCheckBox");
            this.belongsToDomainCheckBox.Checked = true;
            this.belongsToDomainCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.errorProvider1.SetError(this.belongsToDomainCheckBox, resources.GetString("belongsToDomainCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.belongsToDomainCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("belongsToDomainCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.belongsToDomainCheckBox, ((int)(resources.GetObject("belongsToDomainCheckBox.IconPadding"))));
            this.belongsToDomainCheckBox.Name = "belongsToDomainCheckBox";
            this.belongsToDomainCheckBox.ThreeState = true;
            this.toolTip1.SetToolTip(this.belongsToDomainCheckBox, resources.GetString("belongsToDomainCheckBox.ToolTip"));
            this.belongsToDomainCheckBox.UseVisualStyleBackColor = true;
            this.belongsToDomainCheckBox.CheckStateChanged += new System.EventHandler(this.belongsToDomainCheckBox_CheckStateChanged);
            // 
            // thesaurusLabel
            // 
            resources.ApplyResources(this.thesaurusLabel, "thesaurusLabel");
            this.errorProvider1.SetError(this.thesaurusLabel, resources.GetString("thesaurusLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.thesaurusLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("thesaurusLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.thesaurusLabel, ((int)(resources.GetObject("thesaurusLabel.IconPadding"))));
            this.thesaurusLabel.Name = "thesaurusLabel";
            this.toolTip1.SetToolTip(this.thesaurusLabel, resources.GetString("thesaurusLabel.ToolTip"));
            // 
            // searchInANewFormButton
            // 
            resources.ApplyResources(this.searchInANewFormButton, "searchInANewFormButton");
            this.errorProvider1.SetError(this.searchInANewFormButton, resources.GetString("searchInANewFormButton.Error"));
            this.errorProvider1.SetIconAlignment(this.searchInANewFormButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("searchInANewFormButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.searchInANewFormButton, ((int)(resources.GetObject("searchInANewFormButton.IconPadding"))));
            this.searchInANewFormButton.Image = Cake.DomainReuser.Properties.Resources.search;
            this.searchInANewFormButton.Name = "searchInANewFormButton";
            this.toolTip1.SetToolTip(this.searchInANewFormButton, resources.GetString("searchInANewFormButton.ToolTip"));
            this.searchInANewFormButton.UseVisualStyleBackColor = true;
            this.searchInANewFormButton.Click += new System.EventHandler(this.searchInANewFormButton_Click);
            // 
            // lookUpButton
            // 
            resources.ApplyResources(this.lookUpButton, "lookUpButton");
            this.errorProvider1.SetError(this.lookUpButton, resources.GetString("lookUpButton.Error"));
            this.errorProvider1.SetIconAlignment(this.lookUpButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lookUpButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lookUpButton, ((int)(resources.GetObject("lookUpButton.IconPadding"))));
            this.lookUpButton.Image = Cake.DomainReuser.Properties.Resources.search;
            this.lookUpButton.Name = "lookUpButton";
            this.toolTip1.SetToolTip(this.lookUpButton, resources.GetString("lookUpButton.ToolTip"));
            this.lookUpButton.UseVisualStyleBackColor = true;
            this.lookUpButton.Click += new System.EventHandler(this.lookUpButton_Click);
            // 
            // selectTermTagButton
            // 
            resources.ApplyResources(this.selectTermTagButton, "selectTermTagButton");
            this.errorProvider1.SetError(this.selectTermTagButton, resources.GetString("selectTermTagButton.Error"));
            this.errorProvider1.SetIconAlignment(this.selectTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectTermTagButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.selectTermTagButton, ((int)(resources.GetObject("selectTermTagButton.IconPadding"))));
            this.selectTermTagButton.Image = Cake.DomainReuser.Properties.Resources.search;
            this.selectTermTagButton.Name = "selectTermTagButton";
            this.toolTip1.SetToolTip(this.selectTermTagButton, resources.GetString("selectTermTagButton.ToolTip"));
            this.selectTermTagButton.UseVisualStyleBackColor = true;
            this.selectTermTagButton.Click += new System.EventHandler(this.selectTermTagButton_Click);
            // 
            // cancelTermTagButton
            // 
            resources.ApplyResources(this.cancelTermTagButton, "cancelTermTagButton");
            this.errorProvider1.SetError(this.cancelTermTagButton, resources.GetString("cancelTermTagButton.Error"));
            this.errorProvider1.SetIconAlignment(this.cancelTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelTermTagButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cancelTermTagButton, ((int)(resources.GetObject("cancelTermTagButton.IconPadding"))));
            this.cancelTermTagButton.Image = Cake.DomainReuser.Properties.Resources.delete_16;
            this.cancelTermTagButton.Name = "cancelTermTagButton";
            this.toolTip1.SetToolTip(this.cancelTermTagButton, resources.GetString("cancelTermTagButton.ToolTip"));
            this.cancelTermTagButton.UseVisualStyleBackColor = true;
            this.cancelTermTagButton.Click += new System.EventHandler(this.cancelTermTagButton_Click);
            // 
            // termTagTextBox
            // 
            resources.ApplyResources(this.termTagTextBox, "termTagTextBox");
            this.termTagTextBox.BackColor = Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.termTagTextBox, resources.GetString("termTagTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.termTagTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termTagTextBox, ((int)(resources.GetObject("termTagTextBox.IconPadding"))));
            this.termTagTextBox.Name = "termTagTextBox";
            this.termTagTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.termTagTextBox, resources.GetString("termTagTextBox.ToolTip"));
            this.termTagTextBox.Click += new System.EventHandler(this.termTagTextBox_Click);
            this.termTagTextBox.Enter += new System.EventHandler(this.termTagTextBox_Enter);
            // 
            // termTagLabel
            // 
            resources.ApplyResources(this.termTagLabel, "termTagLabel");
            this.errorProvider1.SetError(this.termTagLabel, resources.GetString("termTagLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.termTagLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termTagLabel, ((int)(resources.GetObject("termTagLabel.IconPadding"))));
            this.termTagLabel.Name = "termTagLabel";
            this.toolTip1.SetToolTip(this.termTagLabel, resources.GetString("termTagLabel.ToolTip"));
            // 
            // termTextBox
            // 
            resources.ApplyResources(this.termTextBox, "termTextBox");
            this.termTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetError(this.termTextBox, resources.GetString("termTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.termTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termTextBox, ((int)(resources.GetObject("termTextBox.IconPadding"))));
            this.termTextBox.Name = "termTextBox";
            this.toolTip1.SetToolTip(this.termTextBox, resources.GetString("termTextBox.ToolTip"));
            this.termTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.termTextBox_KeyPress);
            // 
            // termLabel
            // 
            resources.ApplyResources(this.termLabel, "termLabel");
            this.errorProvider1.SetError(this.termLabel, resources.GetString("termLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.termLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termLabel, ((int)(resources.GetObject("termLabel.IconPadding"))));
            this.termLabel.Name = "termLabel";
            this.toolTip1.SetToolTip(this.termLabel, resources.GetString("termLabel.ToolTip"));
            // 
            // termAndThesaurusImages
            // 
            this.termAndThesaurusImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("termAndThesaurusImages.ImageStream")));
            this.termAndThesaurusImages.TransparentColor = System.Drawing.Color.Transparent;
            this.termAndThesaurusImages.Images.SetKeyName(0, "Concept7.ICO");
            this.termAndThesaurusImages.Images.SetKeyName(1, "SynonymUseFor.ico");
            // 
            // NormalizationConflictiveTermsUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.searchFieldGroupBox);
            this.Controls.Add(this.termConflictsSplitContainer);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "NormalizationConflictiveTermsUserControl";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.NormalizationConflictiveTermsUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.termConflictsSplitContainer.Panel1.ResumeLayout(false);
            this.termConflictsSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.termConflictsSplitContainer)).EndInit();
            this.termConflictsSplitContainer.ResumeLayout(false);
            this.termsGroupBox.ResumeLayout(false);
            this.conflictsGroupBox.ResumeLayout(false);
            this.conflictsContextMenuStrip.ResumeLayout(false);
            this.termsContextMenuStrip.ResumeLayout(false);
            this.searchFieldGroupBox.ResumeLayout(false);
            this.searchFieldGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
