/*
 * Runs a WPF dialog where the user picks one or more semantic items (clusters or, in formalization
 * mode, relationship types) from a grid and may browse, add or edit the terms tied to the
 * highlighted one in a second grid. One of the Init overloads must run before the window is shown:
 * it stores the DataStore, builds the view model, sets labels and icons for the chosen mode,
 * creates the commands and loads the first list through UpdateGrammaticals. Moving the current row
 * flows through CalculateSemantic into UpdateTermsForSelectedSemantic and LoadTermsDataGridView.
 * Add and edit actions open child dialogs, then reload the lists and, when a name has or had a
 * space, rebuild the indexer. OnOk stores the choice in fields that callers read through Semantic,
 * Clusters, TermExample and SelectedRole.
 */
using Cake.Engine;
using Cake.DomainReuser.BLL;
using Cake.Indexer;
using Cake.Utilities;
using Cake.Utilities.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using Privara.Windows;
using Privara.Windows.MVVM.Commands;
using KnowledgeManager.PL.Terminology;
using KnowledgeManager.PL.Properties;
using KnowledgeManager.PL.Semantics.SemanticSelection;
using KnowledgeManager.PL.Thesaurus;
using KnowledgeManager.PL.Semantics;
using KnowledgeManager.PL.Terminology.TermEdition;
using VocabularyRow = Cake.DomainReuser.BLL.VocabularyDataSet.VocabularyRow;

namespace KnowledgeManager.PL.Semantics.SemanticSelection
{
    /// <summary>
    /// Selecciona un clúster
    /// </summary>
    public partial class SelectSemanticWindow : Window
    {
        /// <summary>
        /// Set only by an Init overload. It is the source of every semantic and term list, of the
        /// indexer rebuild and of the engine that is saved in traceability mode.
        /// </summary>
        protected DataStore dataStore;
        /// <summary>
        /// Adds a trailing colon to the plural label; for example "Clusters" becomes "Clusters:" in
        /// the group box header.
        /// </summary>
        private const string GroupBoxHeaderFormat = "{0}:";
        /// <summary>
        /// When true, UpdateGrammaticals shows customDataTable instead of querying the DataStore,
        /// and any filter text is ignored. It is assigned only when the custom-table Init overload
        /// receives true.
        /// </summary>
        private bool isCustomDAtaTable;
        /// <summary>
        /// Holds one GrammaticalForThesaurusRow per supplied item. In traceability mode with a root
        /// semantic, it is rebuilt after add or edit from the root's children followed by the root
        /// itself.
        /// </summary>
        private DataTable customDataTable;
        protected bool showDeletions;
        /// <summary>
        /// The chosen semantic, exposed through Semantic. OnOk writes it, and so does
        /// UpdateTermsForSelectedSemantic each time the terms grid is loaded.
        /// </summary>
        private CAKEElement Grammatical;
        /// <summary>
        /// Chooses GetSemanticsForThesaurus over the combo-box query, and makes OnOk fill
        /// selectedRole.
        /// </summary>
        private bool IsFromThesaurus;
        private string selectedRole;
        /// <summary>
        /// Filled only by OnOk when the grid is in row multi-select mode; it stays null otherwise.
        /// </summary>
        private HashSet<SemanticItem> mySemantics;
        private System.Windows.Controls.DataGridColumn currentTermsSortColumn;
        /// <summary>
        /// Passed by reference to WarningForSynonyms, so TermExample returns whatever that call
        /// leaves in it.
        /// </summary>
        private CAKEElement term;
        private bool selectingSynonymsWarning;
        /// <summary>
        /// Switches the whole window between cluster mode and relationship-type mode: labels, icon,
        /// gradient, the term query and how AddTerm links terms.
        /// </summary>
        private bool isFromFormalizations;
        /// <summary>
        /// Singular label (cluster or relationship type) used in titles, headers and messages;
        /// complexResource below holds the plural.
        /// </summary>
        private string simpleResource;
        private string complexResource;
        /// <summary>
        /// Second argument of TermsColumnHeaderFormat until a semantic is selected;
        /// LoadTermsDataGridView then puts the semantic's NameFormat in its place.
        /// </summary>
        private const string ClearSemanticResource = "'";
        /// <summary>
        /// When true, the context menu of the semantics grid is suppressed.
        /// </summary>
        private bool isAuthoring;
        /// <summary>
        /// When set, AddSemantic opens the add dialog through Init_Adding under this item, and the
        /// custom table is rebuilt from its children.
        /// </summary>
        private SemanticItem _rootSemantic;
        /// <summary>
        /// Forwarded to GetSemanticsForThesaurus. The custom-table Init overload always passes
        /// false for it.
        /// </summary>
        private bool asymmetricalRelationshipTypes;
        /// <summary>
        /// Set only by the custom-table Init overload before it delegates, because the main Init
        /// reads it to apply traceability titles.
        /// </summary>
        private bool _usedForTraceability;
        /// <summary>
        /// Passed by reference on every row-filter event, so whatever the filter extension stores
        /// here survives from one row to the next.
        /// </summary>
        private Regex searchRegexCompiled;

        public SelectSemanticWindow()
        {
            this.InitializeComponent();
            // Context menus are not part of the window's visual tree, so they get the window's
            // name scope here; otherwise element-name lookups inside the menus would not resolve.
            NameScope.SetNameScope(this.ClustersContextMenu, NameScope.GetNameScope(this));
            NameScope.SetNameScope(this.TermContextMenu, NameScope.GetNameScope(this));
            // Hooked once here; grid_LayoutUpdated removes itself once the first row has a visual
            // element.
            grammaticalsDataGrid.LayoutUpdated += new EventHandler(this.grid_LayoutUpdated);
            this.SetFocusOnUIElement(() => this.SearchControlFocus(null));
            this.Icon = WindowExtension.GetCurrentExeIconForWPF();
        }

        /// <summary>
        /// Each cast step is null-tolerant, so the result is null when there is no current row or
        /// the row is not a VocabularyRow.
        /// </summary>
        private Term CurrentTerm { get { return ((this.termsDataGrid?.CurrentItem as DataRowView)?.Row as VocabularyRow)?.Terms; } }
        /// <summary>
        /// Builds a set from the selected rows plus the current one, so a term that shows up in
        /// both is counted once.
        /// </summary>
        private HashSet<Term> CurrentTerms { get { return new HashSet<Term>((this.termsDataGrid?.GetSelectedItemsIncludingCurrenItem<DataRowView>())?.Select(r => r?.Row).Cast<VocabularyRow>().Select(r => r?.Terms)); } }
        private SemanticItem CurrentSemantic => this.CalculateSemantic(this.grammaticalsDataGrid?.CurrentItem);
        /// <summary>
        /// Accepts either a DataRowView wrapper or a bare typed row and checks the wrapped forms
        /// first. For example, a DataRowView over a GrammaticalForComboBoxRow yields that row's
        /// Grammatical. Any other object yields null.
        /// </summary>
        private SemanticItem CalculateSemantic(object item)
        {
            return (item as DataRowView)?.Row is GrammaticalDataSet.GrammaticalForThesaurusRow semantico ? semantico.Grammatical :
                        (item as DataRowView)?.Row is GrammaticalDataSet.GrammaticalForComboBoxRow grammatical ? grammatical.Grammatical :
                        (item as GrammaticalDataSet.GrammaticalForThesaurusRow)?.Grammatical ??
                        (item as GrammaticalDataSet.GrammaticalForComboBoxRow)?.Grammatical;

        }
        /// <summary>
        /// Reads the same two row types as CalculateSemantic over the selected items plus the
        /// current one, drops nulls, and returns an empty set when the grid is missing.
        /// </summary>
        private HashSet<SemanticItem> CurrentSemantics
        {
            get
            {
                return new HashSet<SemanticItem>(
                    (this.grammaticalsDataGrid?.GetSelectedItemsIncludingCurrenItem<DataRowView>())?.Select(r =>
                        {
                            return (r?.Row) != null && (r?.Row) is GrammaticalDataSet.GrammaticalForThesaurusRow ? (r?.Row as GrammaticalDataSet.GrammaticalForThesaurusRow).Grammatical :
                           (r?.Row) != null && (r?.Row) is GrammaticalDataSet.GrammaticalForComboBoxRow ? (r?.Row as GrammaticalDataSet.GrammaticalForComboBoxRow).Grammatical : null;
                        })
                    .Where(s => s != null) ?? new List<SemanticItem>());
            }
        }

        /// <summary>
        /// Null until OnOk runs or a semantic's terms have been loaded.
        /// </summary>
        public SemanticItem Semantic
        {
            get { return (SemanticItem)Grammatical; }
        }

        /// <summary>
        /// Non-null only after OnOk in row multi-select mode.
        /// </summary>
        public HashSet<SemanticItem> Clusters
        {
            get { return mySemantics; }
        }

        #region role
        /// <summary>
        /// OnOk sets this only in thesaurus mode, as RoleA, a space and NameFormat. The setter lets
        /// a caller preset it.
        /// </summary>
        public string SelectedRole
        {
            get { return selectedRole; }
            set { selectedRole = value; }
        }
        #endregion

        /// <summary>
        /// Created by the main Init and used as DataContext. Handlers such as
        /// UpdateTermsForSelectedSemantic read it without a null check, so Init has to run first.
        /// </summary>
        public SelectSemanticWindowViewModel ViewModel { get; private set; }

        public Term TermExample => (Term)this.term;


        /// <summary>
        /// Keeps the DataStore only when it is non-null. A false result makes the main Init skip
        /// all setup, but it still assigns DataContext.
        /// </summary>
        protected bool Init(DataStore dataStore)
        {
            bool ret = false;

            if (dataStore != null)
            {
                this.dataStore = dataStore;
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Main setup. It stores the mode flags, picks singular and plural labels and an icon,
        /// fills the view model headers, loads the semantics grid with no filter, and then creates
        /// the commands. Traceability overrides are applied last, so they win over the earlier
        /// titles, including changeTitle.
        /// </summary>
        public bool Init(DataStore dataStore, string foo, bool RQSTool, bool RATTool, bool asymmetricalRelationshipTypes, bool isFromThesaurus = false, bool showDeletions = false,
           bool showTermsBelongingToTheSemantic = false, bool showNewSemanticOption = true, bool withoutEditSemanticButton = false, bool showNewTermOption = true, bool selectingSynonymsWarning = false, bool multiSelect = false, bool loadCakeElements = false, bool changeTitle = false, string newTitle = null, bool isFromFormalizations = false)
        {
            bool ret = this.Init(dataStore);
            if (ret)
            {
                this.ViewModel = new SelectSemanticWindowViewModel();
                this.IsFromThesaurus = isFromThesaurus;
                this.showDeletions = showDeletions;
                this.isFromFormalizations = isFromFormalizations;
                this.asymmetricalRelationshipTypes = asymmetricalRelationshipTypes;
                this.ViewModel.WindowIconSource = WindowExtension.GetCurrentExeIconForWPF();
                this.Icon = this.ViewModel.WindowIconSource;

                #region Label de aviso de elementos borrados
                // Net effect: the deleted-items notice is collapsed when RATTool or showDeletions
                // is set. Otherwise its visibility is left as the markup defines it.
                if (RATTool)
                    this.showingOnlyNonDeletionMessageLabel.Visibility = Visibility.Collapsed;
                else
                {
                    if (showDeletions) this.showingOnlyNonDeletionMessageLabel.Visibility = Visibility.Collapsed;
                }
                #endregion

                #region Definición de roles/relacionestipo
                // Formalization mode uses a white-to-orange diagonal gradient and
                // relationship-type texts and icon; otherwise the cluster texts and icon are used.
                if (isFromFormalizations)
                {

                    var linearGradientsource = new System.Windows.Media.LinearGradientBrush();
                    linearGradientsource.StartPoint = new System.Windows.Point(0.0, 0.0);
                    linearGradientsource.EndPoint = new System.Windows.Point(1.0, 1.0);
                    linearGradientsource.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.White, 0.08));
                    linearGradientsource.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.Orange, 0.74));

                    this.semanticColor.Background = linearGradientsource;
                    this.simpleResource = Properties.Resources.RelationshipTypeText;
                    this.complexResource = Properties.Resources.RelationshipTypesText;

                    var imgsc = new System.Windows.Media.ImageSourceConverter();

                    // Converts the GDI bitmap resource to a WPF BitmapSource through its HBITMAP
                    // handle so the view model can bind it as an image.
                    this.ViewModel.GrammaticalIconSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(Properties.Resources.RelationshipType.GetHbitmap()
                                                    , IntPtr.Zero, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                }
                else
                {
                    this.simpleResource = Properties.Resources.Cluster;
                    this.complexResource = Properties.Resources.Clusters;
                    this.ViewModel.GrammaticalIconSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(Properties.Resources.cluster16x16.GetHbitmap()
                            , IntPtr.Zero, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                }

                #endregion
                this.ViewModel.WindowTitle = this.simpleResource;
                this.ViewModel.FilterGroupBoxHeader = this.simpleResource;
                this.ViewModel.FilterLabelText = this.simpleResource;
                // For example, with complexResource "Clusters" the header becomes "Clusters:".
                this.ViewModel.GrammaticalGroupBoxHeader = String.Format(GroupBoxHeaderFormat, this.complexResource);
                this.grammaticalColumn.Header = this.simpleResource;
                // Before any semantic is chosen, the terms column header is formatted with
                // ClearSemanticResource in the semantic-name slot.
                this.termColumn.Header = String.Format(StringFormatter.GetInstance(), SelectSemanticWindowResources.TermsColumnHeaderFormat, this.simpleResource, ClearSemanticResource);
                this.ViewModel.SemanticColumnHeader = this.simpleResource;
                this.ViewModel.ShowingOnlyNonDeletedText = this.complexResource?.ToLower();
                // Applied after the defaults so the caller's title replaces the singular label; a
                // traceability title set below replaces it again.
                if (changeTitle) this.ViewModel.WindowTitle = newTitle;
                // Row multi-select also changes the OnOk branch and the items shown in the context
                // menu.
                if (multiSelect) this.grammaticalsDataGrid.SelectionMode = DevExpress.Xpf.Grid.MultiSelectMode.Row;
                this.ViewModel.ShowTermsBelongingToTheSemantic = showTermsBelongingToTheSemantic;
                this.ViewModel.CanAddGrammaticals = showNewSemanticOption;

                this.ViewModel.CanEditGrammaticals = !withoutEditSemanticButton;
                this.ViewModel.CanAddTerms = showNewTermOption;
                this.selectingSynonymsWarning = selectingSynonymsWarning;

                // Initial load with no filter text. It runs before the commands exist, so it calls
                // the method directly.
                this.UpdateGrammaticals(null);
                #region Commands
                {
                    // Always reloads with a null filter; narrowing the list is left to the grid's
                    // search panel and CustomRowFilter handler.
                    this.ViewModel.SearchCommand = new DelegateCommand<object>(param =>
                    {
                        this.UpdateGrammaticals(null);
                    });
                    // Can execute only when the terms pane is enabled. It reloads terms for the
                    // current semantic.
                    this.ViewModel.UpdateTermsCommand = new DelegateCommand<object>(param => this.ViewModel.ShowTermsBelongingToTheSemantic, param =>
                    {
                        this.UpdateTermsForSelectedSemantic(CurrentSemantic);
                    });
                    this.ViewModel.AddGrammaticalCommand = new DelegateCommand<object>(param => this.AddSemantic());
                    // Edit is enabled only while a semantic is current. The context-menu handler
                    // raises CanExecuteChanged to refresh this.
                    this.ViewModel.EditGrammaticalCommand = new DelegateCommand<object>(param => this.CurrentSemantic != null, param => this.EditSemantic());
                    this.ViewModel.AddTermCommand = new DelegateCommand<object>(param => this.AddTerm());
                    this.ViewModel.EditTermCommand = new DelegateCommand<object>(param => this.EditTerm());
                    this.ViewModel.RefreshGrammaticalCommand = new DelegateCommand<object>(param => this.RefreshGrammaticals());
                    this.ViewModel.CancelCommand = new WindowCancelCommand(this);
                    this.ViewModel.OkCommand = new DelegateCommand<object>(param => this.OnOk());
                    #endregion
                }
                // The grid fills {0} with the row count, so the text reads as the count label, the
                // plural name in lower case, a colon and the number.
                this.ItemsSummary.DisplayFormat = SelectSemanticWindowResources.CountClusterGrid + this.complexResource?.ToLower() + ": {0}";

                // The search panel stays open with no close button, so the user can always type a
                // filter.
                this.grammaticalsDataGrid.ShowSearchPanel();
                this.grammaticalsTableView.ShowSearchPanelCloseButton = false;
                this.grammaticalsTableView.ShowSearchPanelMode = ShowSearchPanelMode.Always;

                if (ViewModel.ShowTermsBelongingToTheSemantic)
                {
                    this.termsDataGrid.ShowSearchPanel();
                    this.grammaticalsDataGrid.ShowSearchPanel();
                    this.grammaticalsTableView.ShowSearchPanelCloseButton = false;
                    this.grammaticalsTableView.ShowSearchPanelMode = ShowSearchPanelMode.Always;
                }
                // _usedForTraceability comes only from the custom-table overload. This replaces
                // the title, summary, header and column text, and blanks the deleted-items notice.
                if (this._usedForTraceability)
                {
                    this.ViewModel.WindowTitle = SelectSemanticWindowResources.TraceabilityWindowTitle;
                    this.ItemsSummary.DisplayFormat = SelectSemanticWindowResources.TraceabilitySummaryFormat;
                    this.ViewModel.GrammaticalGroupBoxHeader = SelectSemanticWindowResources.TraceabilityGroupBoxSemanticsHeader;
                    this.ViewModel.ShowingOnlyNonDeletedText = String.Empty;
                    this.grammaticalColumn.Header = SelectSemanticWindowResources.TraceabilityColumnHeader;
                }
            }

            // Assigned on both success and failure; on failure the view model may still be null.
            this.DataContext = this.ViewModel;

            return ret;
        }

        /// <summary>
        /// Overload for a fixed item list. It builds customDataTable from customItems, then
        /// delegates with RQSTool, RATTool and asymmetrical types false and the edit button
        /// enabled. Fields are set before delegating because the main Init and UpdateGrammaticals
        /// read them.
        /// </summary>
        public bool Init(DataStore dataStore, bool isFromThesaurus = false, bool showDeletions = false,
            bool showTermsBelongingToTheSemantic = false, bool showNewSemanticOption = true, bool showNewTermOption = true, bool selectingSynonymsWarning = false, bool multiSelect = false, bool loadCakeElements = false
            , bool changeTitle = false, string newTitle = null, bool isFromFormalizations = false, bool isAuthoring = false, bool isCustomDAtaTable = false, IEnumerable<SemanticItem> customItems = null, SemanticItem rootSemantic = null, bool usedForTraceability = false)
        {
            bool withoutEditSemanticButton = false;
            this._usedForTraceability = usedForTraceability;
            this.isAuthoring = isAuthoring;
            this._rootSemantic = rootSemantic;
            if (isCustomDAtaTable)
            {
                this.isCustomDAtaTable = isCustomDAtaTable;
                this.customDataTable = new GrammaticalDataSet.GrammaticalForThesaurusDataTable();
                // With no items, the custom table stays empty and the grid shows no rows.
                if (customItems != null)
                {
                    GrammaticalDataSet.GrammaticalForThesaurusRow newRow;
                    foreach (var item in customItems)
                    {
                        // Each row is created from the table, given its semantic and then added,
                        // so every row in the table carries an item.
                        newRow = (GrammaticalDataSet.GrammaticalForThesaurusRow)this.customDataTable.NewRow();
                        newRow.Grammatical = item;
                        ((GrammaticalDataSet.GrammaticalForThesaurusDataTable)this.customDataTable).AddGrammaticalForThesaurusRow(newRow);
                    }
                }
            }
            return this.Init(dataStore, null, false, false, false, isFromThesaurus, showDeletions, showTermsBelongingToTheSemantic, showNewSemanticOption, withoutEditSemanticButton, showNewTermOption, selectingSynonymsWarning, multiSelect, loadCakeElements, changeTitle, newTitle, isFromFormalizations);
        }

        /// <summary>
        /// Wraps the engine in a new DataStore stamped with the current time and runs the main Init
        /// on it.
        /// </summary>
        public bool Init(CAKEEngine engine, string foo, bool RQSTool, bool RATTool, bool asymmetricalRelationshipTypes, bool isFromThesaurus = false, bool showDeletions = false,
            bool showTermsBelongingToTheSemantic = false, bool showNewSemanticOption = true, bool withoutEditSemanticButton = false, bool showNewTermOption = true, bool selectingSynonymsWarning = false, bool multiSelect = false, bool loadCakeElements = false, bool changeTitle = false, string newTitle = null, bool isFromFormalizations = false)
        {
            this.dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            return this.Init(this.dataStore, foo, RQSTool, RATTool, asymmetricalRelationshipTypes, isFromThesaurus, showDeletions, showTermsBelongingToTheSemantic, showNewSemanticOption
                , withoutEditSemanticButton, showNewTermOption, selectingSynonymsWarning, multiSelect, loadCakeElements, changeTitle, newTitle, isFromFormalizations);
        }

        /// <summary>
        /// Round-trips the image through PNG into a memory stream to get a BitmapImage that the
        /// icon converters accept.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage CreateBitmapImageFromBitmapSource(System.Windows.Media.Imaging.BitmapSource bitmapSource)
        {
            var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
            var memoryStream = new System.IO.MemoryStream();
            var bitmapImage = new System.Windows.Media.Imaging.BitmapImage();

            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bitmapSource));
            encoder.Save(memoryStream);

            // The encoder leaves the stream at its end, so it is rewound before BitmapImage reads
            // it.
            memoryStream.Position = 0;
            bitmapImage.BeginInit();
            bitmapImage.StreamSource = memoryStream;
            bitmapImage.EndInit();
            bitmapImage.DecodePixelHeight = 250;
            return bitmapImage;
        }

        /// <summary>
        /// Opens the add dialog, under _rootSemantic when one is set, and on OK with a name reloads
        /// the grid filtered by that name. On failure it logs the exception and shows a warning. In
        /// traceability mode the finally block saves pending engine changes, rebuilds the custom
        /// table and reloads even after cancel or an exception.
        /// </summary>
        private void AddSemantic()
        {
            Semantic addSemanticWindow = null;
            try
            {
                addSemanticWindow = new Semantic();
                if (this._rootSemantic != null)
                {
                    // The flag before the traceability flag is true when the root's Type is
                    // non-zero.
                    addSemanticWindow.Init_Adding(this.dataStore, this._rootSemantic, true, true, (uint)this._rootSemantic.Type != 0, this._usedForTraceability);
                }
                else
                {
                    addSemanticWindow.Init(dataStore, null, true, !IsFromThesaurus, this._usedForTraceability);
                }

                // The add dialog returns a Windows Forms DialogResult, so the WPF window icon is
                // converted: BitmapSource to PNG BitmapImage, to Bitmap, to Icon.
                addSemanticWindow.Icon = IconConverters.BitMapToIcon(IconConverters.BitmapImageToBitMapPNG(this.CreateBitmapImageFromBitmapSource((System.Windows.Media.Imaging.BitmapSource)this.Icon)));

                if (addSemanticWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK && addSemanticWindow.EditingSemantic.Name != null)
                {
                    this.UpdateGrammaticals(addSemanticWindow.EditingSemantic.Name);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(String.Format(StringFormatter.GetInstance(), Properties.Resources.CANNOT_INSERT_SEMANTIC, this.simpleResource), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            finally
            {
                if (this._usedForTraceability)
                {
                    if (this.dataStore.ChangesInEngine())
                    {
                        this.dataStore.Engine.Save();
                    }
                    // Rebuild order: each child of the root, then the root as the last row. For
                    // example, a root with two children gives three rows with the root at the
                    // bottom.
                    if (this._rootSemantic != null && this.isCustomDAtaTable)
                    {
                        this.customDataTable = new GrammaticalDataSet.GrammaticalForThesaurusDataTable();
                        foreach (var item in this._rootSemantic.SemanticChildren)
                        {
                            GrammaticalDataSet.GrammaticalForThesaurusRow newRow = (GrammaticalDataSet.GrammaticalForThesaurusRow)this.customDataTable.NewRow();
                            ((GrammaticalDataSet.GrammaticalForThesaurusDataTable)this.customDataTable).AddGrammaticalForThesaurusRow(newRow);
                            newRow.Grammatical = item;
                        }
                        GrammaticalDataSet.GrammaticalForThesaurusRow newRow2 = (GrammaticalDataSet.GrammaticalForThesaurusRow)this.customDataTable.NewRow();
                        ((GrammaticalDataSet.GrammaticalForThesaurusDataTable)this.customDataTable).AddGrammaticalForThesaurusRow(newRow2);
                        newRow2.Grammatical = this._rootSemantic;                        
                    }
                    // Null-conditional access because the dialog constructor itself may have been
                    // what threw.
                    this.UpdateGrammaticals(addSemanticWindow?.EditingSemantic?.Name);
                }
            }
        }

        /// <summary>
        /// Formalization mode assigns a relationship type to the picked terms; otherwise it adds
        /// the current cluster to them.
        /// </summary>
        private void AddTerm()
        {
            try
            {
                if (this.isFromFormalizations)
                {
                    this.SelectTermsFromSemanticRSHPType();
                }
                else
                {
                    this.SelectTermsFromSemantic();
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(KnowledgeManager.PL.Properties.Resources.CANNOT_INSERT_TERM, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Edits the current semantic in the same dialog type used for adding. It captures the
        /// semantic before the dialog so the finally block can reload by its old name. Unlike
        /// AddSemantic, the traceability block here runs only when the engine reports changes.
        /// </summary>
        private void EditSemantic()
        {
            SemanticItem currentSemantic = this.CurrentSemantic;
            try
            {
                if (currentSemantic != null)
                {
                    bool hasBlancPrev;

                    Semantic semanticWindow = new Semantic();
                    // Spaces in names affect indexing, so the old name is checked now: if either
                    // the old or the new name has a space, the indexer is rebuilt. For example,
                    // renaming "red wine" to "wine" still triggers a rebuild.
                    hasBlancPrev = currentSemantic.Name.Contains(' ');
                    semanticWindow.Init(dataStore, currentSemantic, false, !IsFromThesaurus, false);

                    semanticWindow.Icon = IconConverters.BitMapToIcon(IconConverters.BitmapImageToBitMapPNG(this.CreateBitmapImageFromBitmapSource((System.Windows.Media.Imaging.BitmapSource)this.Icon)));

                    if (semanticWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK && semanticWindow.EditingSemantic.Name != null)
                    {

                        if (hasBlancPrev || semanticWindow.EditingSemantic.Name.Contains(' '))
                        {
                            this.ReCreateIndexer();
                        }

                        this.UpdateGrammaticals(semanticWindow.EditingSemantic.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(String.Format(StringFormatter.GetInstance(), Properties.Resources.CANNOT_EDIT_SEMANTIC, this.simpleResource), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            finally
            {

                if (this._usedForTraceability && this.dataStore.ChangesInEngine())
                {
                    this.dataStore.Engine.Save();
                    if (this._rootSemantic != null && this.isCustomDAtaTable)
                    {
                        this.customDataTable = new GrammaticalDataSet.GrammaticalForThesaurusDataTable();
                        foreach (var item in this._rootSemantic.SemanticChildren)
                        {
                            GrammaticalDataSet.GrammaticalForThesaurusRow newRow = (GrammaticalDataSet.GrammaticalForThesaurusRow)this.customDataTable.NewRow();
                            ((GrammaticalDataSet.GrammaticalForThesaurusDataTable)this.customDataTable).AddGrammaticalForThesaurusRow(newRow);
                            newRow.Grammatical = item;
                        }
                        GrammaticalDataSet.GrammaticalForThesaurusRow newRow2 = (GrammaticalDataSet.GrammaticalForThesaurusRow)this.customDataTable.NewRow();
                        ((GrammaticalDataSet.GrammaticalForThesaurusDataTable)this.customDataTable).AddGrammaticalForThesaurusRow(newRow2);
                        newRow2.Grammatical = this._rootSemantic;
                    }
                    this.UpdateGrammaticals(currentSemantic?.Name);
                }
            }
        }

        /// <summary>
        /// Edits the current term in a WPF dialog owned by this window. It applies the same rule on
        /// spaces to NormalizedName, then reloads the terms of the current semantic whenever the
        /// dialog returns true.
        /// </summary>
        private void EditTerm()
        {
            try
            {
                bool hasBlancPrev;
                if (CurrentTerm != null)
                {
                    Term currentTerm = CurrentTerm;
                    hasBlancPrev = currentTerm.NormalizedName.Contains(' ');
                    GenericTermWindow newTermWindow = new GenericTermWindow();
                    newTermWindow.Owner = this;
                    newTermWindow.Init(this.dataStore, currentTerm, false, false,null, false, false);

                    if (newTermWindow.ShowDialog() == true)
                    {
                        if (newTermWindow.EditingTerm.NormalizedName != null)
                        {
                            if (hasBlancPrev || newTermWindow.EditingTerm.NormalizedName.Contains(' '))
                            {
                                this.ReCreateIndexer();
                            }
                        }
                        this.UpdateTermsForSelectedSemantic(this.CurrentSemantic);
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(KnowledgeManager.PL.Properties.Resources.CANNOT_EDIT_TERM, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Public accessor for the selected-plus-current semantics, used by OnOk in multi-select
        /// mode.
        /// </summary>
        public HashSet<SemanticItem> GetSelectedSemantics() { return CurrentSemantics; }

        private HashSet<Term> GetSelectedTerms() { return CurrentTerms; }

        /// <summary>
        /// Clears the terms grid first, so a null result leaves it empty. It then queries by
        /// cluster or by relationship type and puts the semantic's NameFormat into the column
        /// header.
        /// </summary>
        private void LoadTermsDataGridView(SemanticItem semanticItem)
        {
            this.ViewModel.Terms = null;
            if (semanticItem != null)
            {
                VocabularyDataSet.VocabularyDataTable terms;
                if (!this.isFromFormalizations)
                {
                    terms = this.dataStore.Vocabulary.GetTermsForDataGridView(semanticItem, true, this.showDeletions);
                }
                else
                {
                    terms = this.dataStore.Vocabulary.GetTermsForDataGridViewByRSHPType(semanticItem, true, this.showDeletions);
                }
                if (terms != null)
                {
                    this.ViewModel.Terms = terms;
                }
                this.termColumn.Header = String.Format(StringFormatter.GetInstance(), SelectSemanticWindowResources.TermsColumnHeaderFormat, this.simpleResource, semanticItem.NameFormat); ;
            }
        }

        /// <summary>
        /// Single-select mode needs at least one semantic and keeps the current one. Multi-select
        /// mode also keeps the whole set in mySemantics. In both modes, if a term is current the
        /// dialog closes only when the synonym warning returns OK; with no current term it closes
        /// at once.
        /// </summary>
        private void OnOk()
        {
            if (this.grammaticalsDataGrid.SelectionMode != MultiSelectMode.Row)
            {
                var semantics = this.CurrentSemantics;
                // An empty selection shows a warning and returns, leaving the dialog open.
                if (semantics == null || (semantics != null && semantics.Count == 0))
                {
                    MessageBox.Show(String.Format(StringFormatter.GetInstance(), Properties.Resources.NO_GRAMMATICAL_SELECTED, this.simpleResource), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                if (CurrentSemantic != null)
                {
                    // Both branches store the semantic; thesaurus mode also composes SelectedRole
                    // from RoleA and NameFormat.
                    if (!IsFromThesaurus)
                    {
                        this.Grammatical = this.CurrentSemantic;
                    }
                    else
                    {
                        this.Grammatical = this.CurrentSemantic;
                        if (this.Grammatical != null)
                            this.selectedRole = String.Format("{0} {1}", ((SemanticItem)this.Grammatical).RoleA, ((SemanticItem)this.Grammatical).NameFormat);

                    }

                }
                var terms = this.CurrentTerms;
                // If the synonym warning returns anything other than OK, DialogResult is not set
                // and the window stays open.
                if (this.CurrentTerm != null)
                {
                    this.term = this.CurrentTerm;
                    if (ThesaurusWarningForSynonyms.WarningForSynonyms(null, this.dataStore, this.selectingSynonymsWarning, this.termsDataGrid.SelectionMode == MultiSelectMode.Row, ref this.term) == System.Windows.Forms.DialogResult.OK)
                    {
                        this.DialogResult = true;
                    }
                }
                else
                {
                    this.DialogResult = true;
                }
            }
            else
            {
                HashSet<SemanticItem> semantics = null;
                semantics = this.GetSelectedSemantics();
                if (semantics == null || (semantics != null && semantics.Count == 0))
                {
                    MessageBox.Show(String.Format(StringFormatter.GetInstance(), Properties.Resources.NO_GRAMMATICAL_SELECTED, this.simpleResource), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                if (this.grammaticalsDataGrid.SelectionMode != MultiSelectMode.Row)
                {
                    this.Grammatical = this.CurrentSemantic;
                }
                else
                {
                    // Stores the full selected set for Clusters, and also the current item for
                    // Semantic.
                    this.mySemantics = semantics;
                    this.Grammatical = this.CurrentSemantic;
                }

                if (this.CurrentTerm != null)
                {
                    this.term = this.CurrentTerm;
                    if (ThesaurusWarningForSynonyms.WarningForSynonyms(null, this.dataStore, this.selectingSynonymsWarning, this.termsDataGrid.SelectionMode == MultiSelectMode.Row, ref this.term) == System.Windows.Forms.DialogResult.OK)
                    {
                        this.DialogResult = true;
                    }
                }
                else
                {
                    this.DialogResult = true;
                }
            }
        }


        /// <summary>
        /// Lets the user pick terms in a SelectTerm dialog and adds the current cluster to each
        /// one, covering both its Terms list and its single Term. After OK it always rebuilds the
        /// indexer and reloads the terms pane. Without a current semantic it only shows a warning.
        /// </summary>
        private void SelectTermsFromSemantic()
        {
            try
            {
                if (this.CurrentSemantic != null)
                {
                    SemanticItem currentSemantic = this.CurrentSemantic;
                    currentSemantic.Name.Contains(' ');
                    SelectTerm newSelectTermWindow = new SelectTerm();
                    newSelectTermWindow.Init(this.dataStore,null,null,true, isFromThesaurus: false, showNewSemanticOption: false, showNewTermOption: false,
                        allowsForTyping: false, justAdded: null, confirmingSelection: false, showTagColumn: false);
                    if (newSelectTermWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (newSelectTermWindow.Terms != null)
                        {
                            foreach (var t in newSelectTermWindow.Terms)
                            {
                                t.Add_Cluster_To_List(currentSemantic);
                            }
                        }
                        if (newSelectTermWindow.Term != null)
                        {
                            newSelectTermWindow.Term.Add_Cluster_To_List(currentSemantic);
                        }
                        this.ReCreateIndexer();
                        this.UpdateTermsForSelectedSemantic(currentSemantic);
                    }
                }
                else
                {
                    MessageBox.Show(String.Format(StringFormatter.GetInstance(), Properties.Resources.NO_SELECTED_SEMANTIC, this.simpleResource), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(KnowledgeManager.PL.Properties.Resources.CANNOT_INSERT_TERM, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Same flow as SelectTermsFromSemantic, but it sets each picked term's RSHP_Type to the
        /// current semantic, replacing any earlier value.
        /// </summary>
        private void SelectTermsFromSemanticRSHPType()
        {
            try
            {
                if (this.CurrentSemantic != null)
                {
                    SemanticItem currentSemantic =  this.CurrentSemantic;
                    currentSemantic.Name.Contains(' ');
                    SelectTerm newSelectTermWindow = new SelectTerm();
                    newSelectTermWindow.Init(this.dataStore,null,null,true, isFromThesaurus: false, showNewSemanticOption: false, showNewTermOption: false,
                        allowsForTyping: false, justAdded: null, confirmingSelection: false, showTagColumn: false);
                    if (newSelectTermWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (newSelectTermWindow.Terms != null)
                        {
                            foreach (var t in newSelectTermWindow.Terms)
                            {
                                t.RSHP_Type = currentSemantic;
                            }
                        }
                        if (newSelectTermWindow.Term != null)
                        {
                            newSelectTermWindow.Term.RSHP_Type = currentSemantic;
                        }
                        this.ReCreateIndexer();
                        this.UpdateTermsForSelectedSemantic(currentSemantic);
                    }
                }
                else
                {
                    MessageBox.Show(String.Format(StringFormatter.GetInstance(), Properties.Resources.NO_SELECTED_SEMANTIC, this.simpleResource), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(KnowledgeManager.PL.Properties.Resources.CANNOT_INSERT_TERM, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Messages appear only when the rebuild fails and reports an exception. A DbException or
        /// any subclass gets the connection-problem text; any other type gets the unknown-problem
        /// text. A failure with no exception stays silent.
        /// </summary>
        protected void ReCreateIndexer()
        {
            if (!this.dataStore.ReCreateIndexer(out Exception ex) && ex != null)
            {
                if (ex.GetType() == typeof(System.Data.Common.DbException) || ex.GetType().IsSubclassOf(typeof(System.Data.Common.DbException)))
                    MessageBox.Show(Properties.Resources.CANNOT_RECREATE_INDEXER_CONNECTION_PROBLEM_TRY_AGAIN, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Stop);
                else
                    MessageBox.Show(Properties.Resources.CANNOT_RECREATE_INDEXER_UNKNOWN_PROBLEM_TRY_AGAIN, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }

        /// <summary>
        /// Reloads the semantics grid. The text is passed to the DataStore queries, for example the
        /// name of a just-added semantic, and is ignored in custom-table mode. The first row is
        /// then selected and made current, or current becomes null when nothing is selected. Errors
        /// are only logged, and the grid stays cleared.
        /// </summary>
        private void UpdateGrammaticals(string fitertext)
        {
            string lastwrittenText = fitertext;
            try
            {
                this.ViewModel.Grammaticals = null;
                DataTable grammaticals = null;

                if (!this.isCustomDAtaTable)
                {
                    if (!this.IsFromThesaurus)
                    {
                        grammaticals = this.dataStore.Semantic.GetSemanticsWithoutFirstRowForComboBox(lastwrittenText, this.showDeletions);
                    }
                    else
                    {
                        grammaticals = this.dataStore.Semantic.GetSemanticsForThesaurus(lastwrittenText, this.isFromFormalizations, this.asymmetricalRelationshipTypes, this.showDeletions);
                    }
                }
                else
                {
                    grammaticals = this.customDataTable;
                }

                if (grammaticals != null)
                {
                    this.ViewModel.Grammaticals = grammaticals;
                    this.grammaticalsDataGrid.SelectItem(0);
                    this.grammaticalsTableView.Focus();
                    this.grammaticalsDataGrid.CurrentItem = this.grammaticalsDataGrid.SelectedItems != null && this.grammaticalsDataGrid.SelectedItems.Count > 0 ? this.grammaticalsDataGrid.SelectedItems[0] : null;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
        }

        #region SearchPanel búsqueda quick aproximada
        /// <summary>
        /// Focuses the search box if it exists; otherwise it opens the search panel.
        /// </summary>
        private void SearchControlFocus(object obj)
        {
            if (this.grammaticalsTableView.SearchControl != null)
                this.grammaticalsTableView.SearchControl.Focus();
            else
                this.grammaticalsTableView.ShowSearchPanel(true);
        }

        #endregion

        #region Update terms
        /// <summary>
        /// Does nothing unless the terms pane is enabled and a semantic is given. It also updates
        /// Grammatical, so Semantic returns the last browsed item even before OK.
        /// </summary>
        private void UpdateTermsForSelectedSemantic(SemanticItem selectedItem)
        {
            if (this.ViewModel.ShowTermsBelongingToTheSemantic && selectedItem != null)
            {
                this.Grammatical = selectedItem;
                this.LoadTermsDataGridView(selectedItem);
            };
        }
        #endregion
        #region Rowfilter for search aproximate
        /// <summary>
        /// Delegates filtering of each row to the extension, which checks grammaticalColumn with
        /// HTML converted to text and the DataStore's Japanese flag.
        /// </summary>
        private void grammaticalsDataGrid_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            if (e != null)
            {
                e.OnCustomRowFilterNeeded(this.grammaticalColumn, applyHmtlToStringTransform: true, isJapanese: this.dataStore.IsJapanese, language: null, searchRegexCompiled: ref this.searchRegexCompiled);
            }
        }

        /// <summary>
        /// Records the column the user last sorted the terms grid by.
        /// </summary>
        private void termsDataGrid_Sorting(object sender, System.Windows.Controls.DataGridSortingEventArgs e)
        {
            this.currentTermsSortColumn = e.Column;
        }

        #endregion
        #region Initializations after constructor
        /// <summary>
        /// In the designer there is no Init call, so sample view model values are supplied. At run
        /// time it selects the first row and makes it current.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                this.ViewModel = new SelectSemanticWindowViewModel
                {
                    CanAddGrammaticals = true,
                    CanEditGrammaticals = true,
                    FilterGroupBoxHeader = "Clusters",
                    FilterLabelText = "Cluster",
                    GrammaticalGroupBoxHeader = "Clusters",
                    ShowingOnlyNonDeletedText = "Showing only non deleted clusters",
                    ShowTermsBelongingToTheSemantic = true,
                    WindowTitle = "Clusters"
                };
            }
            this.grammaticalsTableView.Focus();
            this.grammaticalsDataGrid.SelectItem(0);
            this.grammaticalsDataGrid.CurrentItem = this.grammaticalsDataGrid.SelectedItems != null && this.grammaticalsDataGrid.SelectedItems.Count > 0 ? this.grammaticalsDataGrid.SelectedItems[0] : null;
        }

        /// <summary>
        /// In authoring mode the menu is cancelled by marking the event handled. Otherwise the
        /// bulk-selection items are shown only in row multi-select mode.
        /// </summary>
        private void grammaticalsDataGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (isAuthoring)
            {
                e.Handled = true;
                return;
            }

            this.ViewModel.EditGrammaticalCommand?.RaiseCanExecuteChanged();
            this.CopyToClipboardGrammaticalMenuItem.IsEnabled = true;
            if (this.grammaticalsDataGrid.SelectionMode != MultiSelectMode.Row)
            {
                this.GrammaticalSeparator1.Visibility = Visibility.Collapsed;
                this.SelectAllGrammaticalMenuItem.Visibility = Visibility.Collapsed;
                this.SelectNoneGrammaticalMenuItem.Visibility = Visibility.Collapsed;
                this.InvertSelection.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.GrammaticalSeparator1.Visibility = Visibility.Visible;
                this.SelectAllGrammaticalMenuItem.Visibility = Visibility.Visible;
                this.SelectNoneGrammaticalMenuItem.Visibility = Visibility.Visible;
                this.InvertSelection.Visibility = Visibility.Visible;
            }
        }

        private void RefreshGrammaticals()
        {
            this.ViewModel.SearchCommand.Execute(null);
        }

        private void grammaticalsDataGrid_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            this.UpdateTermsForSelectedSemantic(this.CalculateSemantic(e.NewItem));
        }

        private void termsDataGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Formats the menu header with the singular label in lower case each time the menu
            // opens.
            this.AddTermMenuItem.Header = string.Format(this.AddTermMenuItem.Header?.ToString(), this.simpleResource?.ToLower());
            if (this.termsDataGrid.SelectionMode != MultiSelectMode.Row)
            {
                this.TermSeparator1.Visibility = Visibility.Collapsed;
                this.SelectAllTermMenuItem.Visibility = Visibility.Collapsed;
                this.SelectNoneTermMenuItem.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.TermSeparator1.Visibility = Visibility.Visible;
                this.SelectAllTermMenuItem.Visibility = Visibility.Visible;
                this.SelectNoneTermMenuItem.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Repeats the first-row selection once the grid itself has loaded.
        /// </summary>
        private void grammaticalsDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
           

            this.grammaticalsTableView.Focus();
            this.grammaticalsDataGrid.SelectItem(0);
            this.grammaticalsDataGrid.CurrentItem = this.grammaticalsDataGrid.SelectedItems != null && this.grammaticalsDataGrid.SelectedItems.Count > 0 ? this.grammaticalsDataGrid.SelectedItems[0] : null;
        }

        /// <summary>
        /// Waits across layout passes until the first row has a visual element, then unsubscribes
        /// and focuses that row in the first column. The removal works because delegates with the
        /// same target and method compare equal.
        /// </summary>
        private void grid_LayoutUpdated(object sender, EventArgs e)
        {
            var rowhandle = this.grammaticalsDataGrid.GetRowHandleByListIndex(0);

            if (this.grammaticalsDataGrid.View.GetRowElementByRowHandle(rowhandle) != null)
            {
                this.grammaticalsDataGrid.LayoutUpdated -= new EventHandler(this.grid_LayoutUpdated);
                this.grammaticalsTableView.FocusedRowHandle = rowhandle;
                this.grammaticalsDataGrid.CurrentColumn = this.grammaticalsDataGrid.Columns.First();
                this.grammaticalsDataGrid.Focus();
            }

        }

        /// <summary>
        /// Keeps the selection in step with the current item, so keyboard navigation also changes
        /// SelectedItem and the terms pane.
        /// </summary>
        private void grammaticalsDataGrid_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            if (this.grammaticalsDataGrid.SelectedItem != e.NewItem)
            {
                this.grammaticalsDataGrid.SelectedItem = e.NewItem;
            }
        }
        #endregion

        
    }

}
