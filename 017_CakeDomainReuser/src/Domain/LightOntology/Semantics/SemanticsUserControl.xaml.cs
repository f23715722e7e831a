/*
 * Hosts a semantics tree (SemanticsHierarchyControl) and a terms grid (TermsDatagridControl) for
 * one kind of semantic item, either semantic clusters or relationship types, and wires their menu
 * commands to create, edit, duplicate, delete, re-root and reassign items. One Init overload must
 * run first: it stores the data store, engine and mode fields, subscribes the handlers, fills
 * resource-based headers and loads a filtered collection view of the engine's semantics into the
 * tree. Tree selection drives the terms grid filter and the relationship statistics. Find and
 * CancelSearch raise internal events that switch the tree between a search-filtered flat view and
 * a root-only view, saving and restoring expanded node state across the switch. Mutating commands
 * finish by reapplying whichever filter is active and recounting the label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.CakeElementsWithSuperType;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.SpecialSentenceManager;
using Cake.Utilities;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Extensions;
using Extensions = KnowledgeManager.PL.Extensions.Extensions;
using KnowledgeManager.PL.Semantics.SemanticSelection;
using KnowledgeManager.PL.Terminology;
using KnowledgeManager.PL.Thesaurus;

namespace Cake.DomainReuser.Domain.LightOntology.Semantics
{
    /// <summary>
    /// Description: This class contains two controls: SemanticHierarchy and TermsDataGrid. This class is used for Semantics Tab.
    /// </summary>
    public partial class SemanticsUserControl : CakeElementWithSuperTypeUserControlBase
    {
        #region Private Constants

        /// <summary>
        /// The sort column of list view.
        /// </summary>
        private const string SortColumn = "NameFormat";

        #endregion

        #region Private fields

        /// <summary>
        /// The data store.
        /// </summary>
        DataStore _dataStore = null;

        /// <summary>
        /// The Semantic type selected.
        /// </summary>
        SemanticType _semanticType;

        /// <summary>
        /// The symmetric relationship type type selected.
        /// </summary>
        SymmetricRelationshipTypeType _symmetricRelationshipTypeType;

        // Fields used to name and know the resources, when it is complex() ot it is simple
        string _numSemanticItemsFormat;

        // Fields used by save tree
        private Dictionary<string, bool> nodeStates;

        /// <summary>
        /// Selects the layout. None is the thesaurus tab with the terms grid and the editing menu.
        /// Cluster and Semantics hide the grid and use checkbox templates. Handlers for edit,
        /// context menu, search template and grid loading all branch on this value.
        /// </summary>
        private EnumThesaurusSelector _enumTS;
        /// <summary>
        /// Passed to ApplyDataTemplateForHierarchy and RecuperateCheckboxStatesTreeView in Init. In
        /// Cluster mode, Search also uses it to choose between the three-state and two-state
        /// filtering templates.
        /// </summary>
        private bool _threeState;

        #endregion

        #region Internal fields

        /// <summary>
        /// When is only showing a view, this variable is true.
        /// </summary>
        bool _isFilteringView = false;

        /// <summary>
        /// The semantics view.
        /// </summary>
        ICollectionView _mySemanticsView = null;

        /// <summary>
        /// The terms view.
        /// </summary>
        ICollectionView _myTermsView = null;

        /// <summary>
        /// The last selected  not filter the semantic view.
        /// </summary>
        SemanticItem _lastSelectedSemanticNotFilterView = null;

        /// <summary>
        /// The selected semantic.
        /// </summary>
        SemanticItem _selectedSemantic = null;

        /// <summary>
        /// The semantics hierarchy control.
        /// </summary>
        private SemanticsHierarchy _semanticsHierarchyControl = null;

        /// <summary>
        /// It is true when the type semantic is Semantic Cluster, if not, is relationship type.
        /// </summary>
        bool _isSemanticCluster = false;

        /// <summary>
        /// The engine
        /// </summary>
        private CAKEEngine _engine;

        /// <summary>
        /// Forwarded into the SelectTerm dialog by AddTermToSemantic_Common, and raised by
        /// needRefreshIntegrityEventHandler with this control as sender. While it is null, neither
        /// path has anything to notify.
        /// </summary>
        public EventHandler needRefreshIntegrity = null;

        #endregion

        #region Private variables for searching

        /// <summary>
        /// Search stores the last search criteria in these fields, and ApplyFiltersInSemanticsView
        /// reads them each time it rebuilds the predicate. Later add, edit or duplicate operations
        /// in search mode therefore reapply the same search.
        /// </summary>
        string internalSearchItem = string.Empty;
        /// <summary>
        /// A value of 0 means no restriction on InternalCode. Any other value must match the item's
        /// InternalCode exactly.
        /// </summary>
        int internalIdentifier = 0;
        /// <summary>
        /// A value of 0 means no restriction on JC. Any other value must match the item's JC
        /// exactly.
        /// </summary>
        int internalKmCode = 0;
        /// <summary>
        /// Null means no restriction on term count. True keeps only items that have terms, and
        /// false keeps only items without terms.
        /// </summary>
        bool? internalHastermsChecked;
        bool internalNounTypeChecked = false;
        bool internalVerbTypeChecked = false;

        // Field used for MVVM
        private string _simpleResource = string.Empty;
        /// <summary>
        /// Init sets this field and _simpleResource from resources: cluster texts when the semantic
        /// type is SemanticCluster, relationship-type texts otherwise. They fill the {0}/{1} slots
        /// of menu headers, labels and message boxes, _simpleResource in singular wording and this
        /// field where a count or plural is shown.
        /// </summary>
        private string _complexResource = string.Empty;

        #endregion

        #region Public event

        /// <summary>
        /// Same parameter list as Find, so Find can forward its arguments unchanged through
        /// SearchEvent to Search.
        /// </summary>
        public delegate void SearchEventHandler(string searchingItem, int identifier, int kmCode, bool? hastermsChecked, bool nounTypeChecked, bool verbTypeCheck);
        /// <summary>
        /// SubscribeEvents attaches Search to this event. Find raises it, so a Find call before
        /// Init has run does nothing.
        /// </summary>
        public event SearchEventHandler SearchEvent = null;

        public delegate void DeleteFilterEventHandler();
        /// <summary>
        /// SubscribeEvents attaches RemoveFilter to this event, and CancelSearch raises it to leave
        /// search mode.
        /// </summary>
        public event DeleteFilterEventHandler DeleteFilterEvent = null;
        /// <summary>
        /// Holds the callback passed to SetClearFilter.
        /// </summary>
        private Action ClearFilter;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SemanticsUserControl"/> class.
        /// </summary>
        public SemanticsUserControl()
        {
            // Builds the XAML-named controls only. No data is bound and no handlers from
            // SubscribeEvents are attached until an Init overload runs.
            InitializeComponent();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the console semantic hierarchy control.
        /// </summary>
        /// <value>
        /// The console semantic hierarchy control.
        /// </value>
        public SemanticsHierarchy semanticsHierarchyControl { get { return _semanticsHierarchyControl; } }

        #endregion

        #region Initialize / Load

        /// <summary>
        /// Initializes the semantic hierarchy and term data grid.
        /// </summary>
        /// <param name="engine">The CAKE Engine.</param>
        /// <param name="semanticType">The Semantic type selected.</param>
        /// <param name="enumTS"></param>
        /// <param name="totalOccurrences"></param>
        /// <param name="termOccurrences"></param>
        /// <param name="childOccurrences"></param>
        /// <param name="semanticItems"></param>
        /// <param name="threeState">A boolean variable that shows if the Tree must be three states (true) or two states (false).</param>
        /// <returns>A boolean value that inform if there are any exception</returns>
        public bool Init(CAKEEngine engine,
            SemanticType semanticType,
            EnumThesaurusSelector enumTS,
            Dictionary<SemanticItem, int> totalOccurrences,
            Dictionary<SemanticItem, int> termOccurrences,
            Dictionary<SemanticItem, int> childOccurrences,
            HashSet<SemanticItem> semanticItems,
            bool threeState)
        {
            // With a null engine, _dataStore keeps whatever it held before. If that is still null,
            // the private Init does nothing and returns false.
            if (engine != null)
            {
                // Builds a DataStore around the engine alone, with the other collaborators null
                // and the current time as its timestamp.
                _dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            }

            // Uses AllTypes, so in relationship-type mode MandatoryFilter accepts both symmetric
            // and asymmetric items.
            return Init(_dataStore, semanticType,
                 SymmetricRelationshipTypeType.AllTypes,
                enumTS,
                totalOccurrences,
                termOccurrences,
                childOccurrences,
                semanticItems,
                threeState);
        }

        /// <summary>
        /// Initializes the semantic hierarchy and term data grid.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <param name="semanticType">The Semantic type selected.</param>
        /// <returns>
        /// A boolean value that inform if there are any exception
        /// </returns>
        internal bool Init(DataStore dataStore, SemanticType semanticType,
            SymmetricRelationshipTypeType symmetricRelationshipTypeType)
        {
            // Thesaurus-tab entry point. EnumThesaurusSelector.None with no occurrence tables, no
            // preselected items and a two-state tree means the terms grid is initialized and
            // loaded, and the editing menu is active.
            return Init(dataStore, semanticType, symmetricRelationshipTypeType, EnumThesaurusSelector.None, null, null, null, null, false);
        }

        /// <summary>
        /// Initializes the semantic hierarchy and term data grid.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <param name="semanticType">The Semantic type selected.</param>
        /// <param name="enumTS"></param>
        /// <param name="totalOccurrences"></param>
        /// <param name="termOccurrences"></param>
        /// <param name="childOccurrences"></param>
        /// <param name="semanticItems"></param>
        /// <param name="threeState">A boolean variable that shows if the Tree must be three states (true) or two states (false).</param>
        /// <returns>
        /// A boolean value that inform if there are any exception
        /// </returns>
        private bool Init(DataStore dataStore, SemanticType semanticType,
            SymmetricRelationshipTypeType symmetricRelationshipTypeType,
            EnumThesaurusSelector enumTS,
            Dictionary<SemanticItem, int> totalOccurrences,
            Dictionary<SemanticItem, int> termOccurrences,
            Dictionary<SemanticItem, int> childOccurrences,
            HashSet<SemanticItem> semanticItems,
            bool threeState)
        {
            bool result = false;

            // A null data store skips everything, including handler subscription, so the control
            // stays empty and inert.
            if (dataStore != null)
            {
                // Sets an application-wide wait cursor. The finally block resets it even when
                // initialization throws.
                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    // The mode fields must be stored before SubscribeEvents and LoadPresentation,
                    // because the filters, counters and handlers read them.
                    _dataStore = dataStore;
                    _engine = _dataStore.Engine;
                    _semanticType = semanticType;
                    _symmetricRelationshipTypeType = symmetricRelationshipTypeType;
                    _enumTS = enumTS;
                    _threeState = threeState;

                    // The occurrence dictionaries go into static StringConstants fields. They are
                    // shared by every instance, so the latest Semantics-mode Init replaces what
                    // any earlier one stored.
                    if (enumTS == EnumThesaurusSelector.Semantics)
                    {
                        StringConstants.TotalOccurrencesCluster = totalOccurrences;
                        StringConstants.TermOccurrencesCluster = termOccurrences;
                        StringConstants.ChildOccurrencesCluster = childOccurrences;
                    }

                    // Each call adds the handlers again. Calling Init twice on the same control
                    // makes every click, search and selection change run its handler twice.
                    SubscribeEvents();

                    // The hierarchy template is applied before the count label text is read, so
                    // the label text taken next comes from the template in use.
                    this.SemanticsHierarchyControl.ApplyDataTemplateForHierarchy(enumTS, threeState);

                    // Captures the label's unformatted text as the composite format for every
                    // later count refresh ({0} count, {1} plural name). LoadPresentation
                    // overwrites the label, so reading it afterwards would lose the placeholders.
                    _numSemanticItemsFormat = SemanticsHierarchyControl.SemanticsNumberLabel.Text;

                    // Any semantic type other than SemanticCluster is handled as a relationship
                    // type, including for term assignment and the grid filter.
                    _isSemanticCluster = (semanticType == SemanticType.SemanticCluster);

                    if (_isSemanticCluster)
                    {
                        _simpleResource = Cake.DomainReuser.Properties.Resources.Cluster;
                        _complexResource = Cake.DomainReuser.Properties.Resources.Clusters;
                        // In cluster mode the first row definition of the layout is hidden.
                        RowDef0.Visible = false;
                    }
                    else
                    {
                        _simpleResource = Cake.DomainReuser.Properties.Resources.RelationshipTypeText;
                        _complexResource = Cake.DomainReuser.Properties.Resources.RelationshipTypesText;

                        // The relationship statistics panel is made visible here. In selector
                        // modes the next block hides it again.
                        this.RelationshipTypeStats.Visibility = Visibility.Visible;

                        // Retitles the grid's terminology column for relationship types. Cluster
                        // mode keeps the header defined in the grid control.
                        this.TermsDatagridControl.TerminologyProperty.Header = Cake.DomainReuser.Properties.DatagridResources.GroupBox_Relationship_type_Term_RSHP;
                    }

                    // Only for Organize Semantic Cluster and Manage Semantics Tab.
                    if (this._enumTS == EnumThesaurusSelector.Cluster || enumTS == EnumThesaurusSelector.Semantics)
                    {
                        // Both selector modes get a selector-specific context menu. The grid, the
                        // selected-semantic box, the statistics panel and the first two layout
                        // columns are hidden, leaving only the tree.
                        SemanticsHierarchyControl.ContextMenuForSemanticSelector(enumTS);
                        TermsDatagridControl.Visibility = Visibility.Hidden;
                        SemanticGroupBox.Visibility = Visibility.Hidden;
                        RelationshipTypeStats.Visibility = Visibility.Hidden;
                    
                        ColumnDef0.Visible = false;
                        ColumnDef1.Visible = false;

                        if (this._enumTS == EnumThesaurusSelector.Semantics || this._enumTS == EnumThesaurusSelector.Cluster)
                        {
                            if (this._engine != null && this._engine.Semantics != null
                                && this._engine.Semantics.Values != null && this._engine.Semantics.Values.Count > 0)
                            {
                                // Clears the selection flag, checkbox tooltip and checkbox
                                // background on every semantic in the engine. These flags live on
                                // shared engine objects, so a previous selector session would
                                // otherwise show through in this tree.
                                foreach (CAKEElement semanticItem in this._engine.Semantics.Values)
                                {
                                    semanticItem.SelectedCakeElement = false;
                                    semanticItem.TooltipCheckBox = null;
                                    semanticItem.BackgroundCheckBox = null;
                                }
                            }

                            // Restores checkbox states for the supplied items after the reset
                            // above. This order matters: resetting afterwards would wipe the
                            // restored checks.
                            semanticItems.RecuperateCheckboxStatesTreeView(threeState);
                        }
                    }
                    else
                    {

                        // Only the thesaurus tab prepares the terms grid. In selector modes
                        // _myTermsView stays null, and FilterDatagrid then has nothing to filter.
                        TermsDatagridControl.InitForSemantics(dataStore);
                    }

                    // Relies on _simpleResource, _complexResource, _numSemanticItemsFormat and the
                    // mode fields set above.
                    this.LoadPresentation();

                    // The public semanticsHierarchyControl property returns null until
                    // initialization reaches this point. If an exception occurs earlier, it stays
                    // null.
                    _semanticsHierarchyControl = SemanticsHierarchyControl;
                }
                catch (Exception exp)
                {
                    // The exception is logged and not rethrown. The control may be left partly
                    // initialized, for example with handlers subscribed but no tree loaded.
                    LogV15.GetInstance().WriteException(exp);
                }
                finally
                {
                    Mouse.OverrideCursor = null; ;
                }
            }

            return result;
        }

        /// <summary>
        /// Initializes the specified resource group box.
        /// </summary>
        /// <param name="resourceGroupBox">The resource group box.</param>
        public void Init(string resourceGroupBox)
        {
            // Uses the current header text as the format string and inserts the resource as {0}.
            // After the first call the placeholder has been replaced, so a second call formats
            // text that no longer contains it.
            semanticsGroupBox.Header = string.Format(StringFormatter.GetInstance(), semanticsGroupBox.Header.ToString(), resourceGroupBox);
        }

        /// <summary>
        /// Subscribes the events.
        /// </summary>
        private void SubscribeEvents()
        {
            // Links the public Find/CancelSearch entry points to the internal Search and
            // RemoveFilter handlers.
            this.SearchEvent += Search;
            this.DeleteFilterEvent += RemoveFilter;

            // Tree context-menu commands. SemanticsHierarchyControl_ContextMenuOpening enables and
            // shows these items according to the mode and the selection each time the menu opens.
            this.SemanticsHierarchyControl.AddSemantic.Click += new RoutedEventHandler(AddSemantic_Click);
            this.SemanticsHierarchyControl.AddSemanticChild.Click += new RoutedEventHandler(AddSemanticChild_Click);
            this.SemanticsHierarchyControl.EdiSemantic.Click += new RoutedEventHandler(EdiSemantic_Click);
            this.SemanticsHierarchyControl.RemoveSelectedSemantic.Click += new RoutedEventHandler(RemoveSelectedSemantic_Click);
            this.SemanticsHierarchyControl.RemoveSemanticsDescendants.Click += new RoutedEventHandler(RemoveSemanticsDescendants_Click);
            this.SemanticsHierarchyControl.DuplicateSemantic.Click += new RoutedEventHandler(DuplicateSemantic_Click);
            this.SemanticsHierarchyControl.ExpandAllTree.Click += new RoutedEventHandler(ExpandAllTree_Click);
            this.SemanticsHierarchyControl.MakeRootSemantic.Click += new RoutedEventHandler(MakeRootSemantic_Click);
            this.SemanticsHierarchyControl.RefreshTree.Click += new RoutedEventHandler(RefreshTree_Click);

            this.SemanticsHierarchyControl.ContextMenuOpening += new ContextMenuEventHandler(SemanticsHierarchyControl_ContextMenuOpening);
            this.SemanticsHierarchyControl.SemanticsHierarchyWPF.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(SemanticsHierarchyWPF_SelectedItemChanged);
            // Double-click goes through the same handler as the Edit menu item, so editing still
            // happens only in thesaurus mode. MouseButtonEventArgs derives from RoutedEventArgs,
            // which lets the handler signature bind.
            this.SemanticsHierarchyControl.SemanticsHierarchyWPF.MouseDoubleClick += new MouseButtonEventHandler(EdiSemantic_Click);
            // Focuses the item under a right-click before the context menu opens, so menu commands
            // act on that item.
            this.SemanticsHierarchyControl.SemanticsHierarchyWPF.PreviewMouseRightButtonDown += new MouseButtonEventHandler(ThesaurusHierarchyWPF_PreviewMouseRightButtonDown);

            // Checkbox commands used by the selector modes. Each command works on
            // _selectedSemantic or on the clicked checkbox.
            this.SemanticsHierarchyControl.ClusterCheckBox += new RoutedEventHandler(SemanticsHierarchy_ClusterCheckBox);
            this.SemanticsHierarchyControl.UncheckedClusterCheckbox.Click += new RoutedEventHandler(UncheckedClusterCheckbox_Click);
            this.SemanticsHierarchyControl.CheckedClusterCheckbox.Click += new RoutedEventHandler(CheckedClusterCheckbox_Click);
            this.SemanticsHierarchyControl.CheckSemanticAndFirstLevelChildren.Click += new RoutedEventHandler(CheckSemanticAndFirstLevelChildren_Click);
            this.SemanticsHierarchyControl.CheckedSemanticAndChildrenCheckbox.Click += new RoutedEventHandler(CheckedSemanticAndChildrenCheckbox_Click);

            // Grid commands for adding, moving and unassigning terms of the selected semantic.
            this.TermsDatagridControl.AddTermToSemantic += new EventHandler(AddTermToSemantic_Click);
            this.TermsDatagridControl.MoveTermInOtherSemantic += new EventHandler(MoveTermInOtherSemantic_Click);
            this.TermsDatagridControl.RemoveSelectedTermsFromSemantic += new EventHandler(RemoveSelectedTermsFromSemantic_Click);
            this.TermsDatagridControl.RemoveAllTermsFromAllSemantic += new EventHandler(RemoveAllTermsFromAllSemantic_Click);

            this.TermsDatagridControl.SelectAllRowsProperty.Click += new RoutedEventHandler(SelectAllRows_Click);
            this.TermsDatagridControl.UnselectRowsProperty.Click += new RoutedEventHandler(UnselectRows_Click);
            this.TermsDatagridControl.CopyToClipboardProperty.Click += new RoutedEventHandler(CopyToClipboard_Click);
            this.TermsDatagridControl.RefreshProperty.Click += new RoutedEventHandler(Refresh_Click);
            this.TermsDatagridControl.TermsContextMenuProperty.ContextMenuOpening += new ContextMenuEventHandler(TermsContextMenu_ContextMenuOpening);

            // Toggling the checkbox refilters the grid so terms of descendant semantics are added
            // or removed.
            this.IncludeTermsOfSemanticChildrenCheckBox.Checked += new RoutedEventHandler(IncludeTermsOfSemanticChildrenCheckBox_Checked);
            this.IncludeTermsOfSemanticChildrenCheckBox.Unchecked += new RoutedEventHandler(IncludeTermsOfSemanticChildrenCheckBox_Unchecked);
        }

        /// <summary>
        /// Loads the tree view control.
        /// </summary>
        private void LoadPresentation()
        {
            // This changes the "native" header title.
            this.TermsDatagridControl.AddTermToSemanticMenuItemProperty.Header = string.Format(StringFormatter.GetInstance(), this.TermsDatagridControl.AddTermToSemanticMenuItemProperty.Header.ToString(), _simpleResource);
            // Each header is formatted once from its XAML text. A second LoadPresentation call
            // would find no placeholder left.
            this.TermsDatagridControl.MoveTermInOtherSemanticMenuItemProperty.Header = string.Format(StringFormatter.GetInstance(), this.TermsDatagridControl.MoveTermInOtherSemanticMenuItemProperty.Header.ToString(), _simpleResource);
            this.TermsDatagridControl.RemoveSelectedTermsFromSemanticMenuItemProperty.Header = string.Format(StringFormatter.GetInstance(), this.TermsDatagridControl.RemoveSelectedTermsFromSemanticMenuItemProperty.Header.ToString(), _simpleResource);
            this.TermsDatagridControl.RemoveAllTermsFromAllSemanticMenuItemProperty.Header = string.Format(StringFormatter.GetInstance(), this.TermsDatagridControl.RemoveAllTermsFromAllSemanticMenuItemProperty.Header.ToString(), _simpleResource);

            SemanticGroupBox.Header = string.Format(StringFormatter.GetInstance(), SemanticGroupBox.Header.ToString(), _simpleResource);

            SemanticLabel.Content = string.Format(StringFormatter.GetInstance(), SemanticLabel.Content.ToString(), _simpleResource);

            // Passes the symmetric filter mode to the hierarchy control before the tree is loaded.
            SemanticsHierarchyControl.SymmetricRelationshipTypeType = _symmetricRelationshipTypeType;
            SemanticsHierarchyControl.AddSemantic.Header = string.Format(StringFormatter.GetInstance(), SemanticsHierarchyControl.AddSemantic.Header.ToString(), _simpleResource);
            SemanticsHierarchyControl.AddSemanticChild.Header = string.Format(StringFormatter.GetInstance(), SemanticsHierarchyControl.AddSemanticChild.Header.ToString(), _simpleResource);
            SemanticsHierarchyControl.EdiSemantic.Header = string.Format(StringFormatter.GetInstance(), SemanticsHierarchyControl.EdiSemantic.Header.ToString(), _simpleResource);
            SemanticsHierarchyControl.RemoveSelectedSemantic.Header = string.Format(StringFormatter.GetInstance(), SemanticsHierarchyControl.RemoveSelectedSemantic.Header.ToString(), _simpleResource);
            SemanticsHierarchyControl.RemoveSemanticsDescendants.Header = string.Format(StringFormatter.GetInstance(), SemanticsHierarchyControl.RemoveSemanticsDescendants.Header.ToString(), _simpleResource);
            SemanticsHierarchyControl.DuplicateSemantic.Header = string.Format(StringFormatter.GetInstance(), SemanticsHierarchyControl.DuplicateSemantic.Header.ToString(), _simpleResource);
            SemanticsHierarchyControl.MakeRootSemantic.Header = string.Format(StringFormatter.GetInstance(), SemanticsHierarchyControl.MakeRootSemantic.Header.ToString(), _simpleResource);
            SemanticsHierarchyControl.ExpandAllTree.Header = string.Format(StringFormatter.GetInstance(), SemanticsHierarchyControl.ExpandAllTree.Header.ToString(), _simpleResource);

            // CheckboxCluster --> Organize Semantic Clusters Tab
            this.SemanticsHierarchyControl.CheckSemanticAndFirstLevelChildren.Header = string.Format(StringFormatter.GetInstance(), this.SemanticsHierarchyControl.CheckSemanticAndFirstLevelChildren.Header.ToString(), _simpleResource);
            this.SemanticsHierarchyControl.CheckedSemanticAndChildrenCheckbox.Header = string.Format(StringFormatter.GetInstance(), this.SemanticsHierarchyControl.CheckedSemanticAndChildrenCheckbox.Header.ToString(), _simpleResource);

            // Shows a zero count until LoadTree recounts the items a few steps later.
            SemanticsHierarchyControl.SemanticsNumberLabel.Text = string.Format(StringFormatter.GetInstance(), _numSemanticItemsFormat, 0, _complexResource);

            // Formats the group box header with the plural resource.
            Init(_complexResource); // Resource group box.

            // Loads the tree without restoring saved node state.
            LoadTree();// Not load state

            // Only for Thesaurus Tab
            if (this._enumTS == EnumThesaurusSelector.None)
            {
                // Only the thesaurus tab binds the terms grid. The grid starts empty because no
                // semantic is selected yet and the grid filter needs one.
                LoadDatagrid(true);
            }
        }

        /// <summary>
        /// Loads the tree.
        /// </summary>
        private void LoadTree()
        {
            LoadTree(false);
        }

        /// <summary>
        /// Loads data into the semantics tree.
        /// </summary>
        /// <param name="loadState">if set to <c>true</c> [load state].</param>
        private void LoadTree(bool loadState)
        {
            // Makes sure the engine's semantics collection exposes an observable collection before
            // binding. This dereferences _dataStore, so it fails if no Init has set it.
            Extensions.CheckCollectionIsObservable<SemanticItem>(_dataStore.Engine.Semantics);
            // Forces a layout pass on the tree before its items source is replaced.
            this.SemanticsHierarchyControl.SemanticsHierarchyWPF.UpdateLayout();

            // Binds the tree to the observable semantics collection, sorted by NameFormat, and
            // keeps the returned view so filters can be set on it later.
            _mySemanticsView = SemanticsHierarchyControl.SemanticsHierarchyWPF.LoadDatasInTree(_dataStore.Engine.Semantics.ObservableCollection, SortColumn);

            // The tree starts in root-only mode, showing top-level items of the current type.
            ApplyFilterRootInSemanticsView();

            RefreshSemanticsNumberLabel();
        }

        #endregion

        #region Refresh

        /// <summary>
        /// Refreshes the semantics number label.
        /// </summary>
        private void RefreshSemanticsNumberLabel()
        {
            // The counting strategy depends on the mode. In search mode the view is flat, so the
            // count is just the number of items it shows. In root mode the view holds roots only,
            // so descendants must be counted separately.
            int numOfSemantics = 0;
            ListCollectionView listCollectionView = _mySemanticsView as ListCollectionView;

            if (listCollectionView != null
                && _isFilteringView)
            {
                numOfSemantics = listCollectionView.Count;
            }
            else
            {
                List<SemanticItem> rootItems = null;

                if (listCollectionView != null)
                {
                    // Collects the root items currently passing the view's filter.
                    rootItems = new List<SemanticItem>();

                    foreach (object obj in listCollectionView)
                    {
                        if (obj != null
                            && obj is SemanticItem)
                        {
                            rootItems.Add(obj as SemanticItem);
                        }
                    }
                }

                // Counts every semantic of the current kind (per MandatoryFilter) that is a shown
                // root or lies under one. Example: roots A and B are visible and A has children C
                // and D; if all four pass MandatoryFilter, the label shows 4.
                if (_dataStore != null
                    && _dataStore.Engine != null
                    && _dataStore.Engine.Semantics != null)
                {
                    foreach (SemanticItem sem in _dataStore.Engine.Semantics.Values)
                    {
                        if (MandatoryFilter(sem))
                        {
                            // A semantic is included when it is a root itself (by reference or
                            // InternalCode) or has a root among its ancestors. If the view is not
                            // a ListCollectionView, rootItems stays null and every matching
                            // semantic is counted.
                            if (rootItems == null || rootItems.Any(root => sem == root || sem.InternalCode == root.InternalCode || sem.IsSemanticItemWithinMyAncestors(root)))
                            {
                                numOfSemantics++;
                            }
                        }
                    }
                }
            }

            // Fills the format captured in Init with the count and the plural resource name.
            SemanticsHierarchyControl.SemanticsNumberLabel.Text = string.Format(StringFormatter.GetInstance(), _numSemanticItemsFormat, numOfSemantics, _complexResource);
        }

        /// <summary>
        /// Multiselections the datagrid_ preview mouse right button down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void ThesaurusHierarchyWPF_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            //Retreive the TreeView item clicked
            TreeViewItem treeViewItem = DatagridWPFExtensions.VisualUpwardSearch(e.OriginalSource as DependencyObject);

            // Focus the clicked tree view item
            if (treeViewItem != null)
            {
                // Focusing the item selects it, so the following context menu and its commands act
                // on it. Marking the event handled stops further handling of the mouse-down.
                // Clicks outside any item fall through untouched.
                treeViewItem.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Semanticses the hierarchy WPF_ selected item changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedPropertyChangedEventArgs<TreeViewItem>"/> instance containing the event data.</param>
        private void SemanticsHierarchyWPF_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // A cleared selection, or a non-SemanticItem value, leaves _selectedSemantic and
                // the grid as they were.
                if (e.NewValue != null
                    && e.NewValue is SemanticItem)
                {
                    TermsDatagridControl.IsEnabled = true;
                    this._selectedSemantic = (SemanticItem)e.NewValue;

                    if (this._selectedSemantic != null)
                    {
                        // Shows the selected item's display name in the read-only box of the
                        // thesaurus layout.
                        SelectedSemanticTextBox.Text = _selectedSemantic.NameFormat;

                        // Runs before the library check, so statistics are refreshed even for
                        // library items, which then show zeros.
                        CalculateRelationshipStats();

                        // Items in LIBRARY state disable the grid and skip refiltering.
                        // Non-library items re-enable it and filter it to their terms.
                        if (this._selectedSemantic.State != CAKEElementState.LIBRARY)
                        {
                            TermsDatagridControl.IsEnabled = true;
                            FilterDatagrid();
                        }
                        else
                        {
                            TermsDatagridControl.IsEnabled = false;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LogV15.GetInstance().WriteException(exp);
            }
        }

        /// <summary>
        /// Fills the three relationship statistics boxes. It only does so when this control shows
        /// relationship types (SemanticType.None). It dereferences _selectedSemantic, so a semantic
        /// must be selected before a call.
        /// </summary>
        public void CalculateRelationshipStats()
        {
            if (_semanticType == SemanticType.None)
            {
                int numberOfInstancesInScm = 0;
                int numberOfTimesUsedAsVerbSideRshp = 0;
                int numberOfTermsUsingTheSelectedRelationshipType = 0;

                // Library items are not counted, and the three boxes show zero.
                if (this._selectedSemantic.State != CAKEElementState.LIBRARY)
                {
                    CalculateNumberOfRelationshipsFromSemantic(_selectedSemantic, out numberOfInstancesInScm, out numberOfTimesUsedAsVerbSideRshp, out numberOfTermsUsingTheSelectedRelationshipType);
                }

                // All three counters are formatted with the shared counter-label extension.
                RelTypeInScmStatsTextBox.Text = numberOfInstancesInScm.ToCounterFormattedLabel();
                RelTypeInRshpVerbSideFormalizationStatsTextBox.Text = numberOfTimesUsedAsVerbSideRshp.ToCounterFormattedLabel();
                RelTypeVsTermStatsTextBox.Text = numberOfTermsUsingTheSelectedRelationshipType.ToCounterFormattedLabel();
            }
        }

        /// <summary>
        /// Calculates the number of relationships from semantic.
        /// </summary>
        /// <param name="selectedSemantic">The selected semantic.</param>
        /// <param name="numberOfInstancesInScm">The number of instances in SCM.</param>
        /// <param name="numberOfTimesUsedAsVerbSideRshp">The number of times used as verb side RSHP.</param>
        /// <param name="numberOfTermsUsingTheSelectedRelationshipType">The number of terms using the selected relationship type.</param>
        private void CalculateNumberOfRelationshipsFromSemantic(
             SemanticItem selectedSemantic,
            out int numberOfInstancesInScm,
            out int numberOfTimesUsedAsVerbSideRshp,
            out int numberOfTermsUsingTheSelectedRelationshipType)
        {
            // Zeroes the outputs first, so a null semantic yields three zeros.
            numberOfInstancesInScm = 0;
            numberOfTimesUsedAsVerbSideRshp = 0;
            numberOfTermsUsingTheSelectedRelationshipType = 0;

            // Wait cursor on this control only, reset at the end of the method.
            this.Cursor = System.Windows.Input.Cursors.Wait;

            if (selectedSemantic != null)
            {
                // First counter: relationships referring to the semantic, as counted by the
                // thesaurus repository.
                numberOfInstancesInScm = _dataStore.Vocabulary.ThesaurusRepository.RelationshipCountFromSemanticInThesaurus(selectedSemantic);

                if (_dataStore.Engine.Formalizations.Values != null && _dataStore.Engine.Formalizations.Values.Count > 0)
                {
                    foreach (Formalization formalization in _dataStore.Engine.Formalizations.Values)
                    {
                        // Only formalizations of type Rshp whose side role is a verb are examined.
                        if (formalization.Type == FormalizationType.Rshp && formalization.RSHP_Side_Role.IsVerb())
                        {
                            // Checks run in priority order and each formalization counts at most
                            // once. A matching semantic kind counts. Otherwise a slot semantic
                            // restriction decides alone. Otherwise a slot term restriction
                            // decides. Example: the kind does not match but the slot restriction
                            // does, so the count rises by 1 and the term restriction is not looked
                            // at.
                            if (formalization.RSHP_Semantic_Kind != null && formalization.RSHP_Semantic_Kind.InternalCode == selectedSemantic.InternalCode)
                            {
                                numberOfTimesUsedAsVerbSideRshp++;
                                continue;
                            }

                            // When a slot semantic restriction exists, it alone settles this
                            // formalization, whether or not it matches.
                            if (formalization.RSHP_SLOT != null && formalization.RSHP_SLOT.SemanticRestriction != null)
                            {
                                if (formalization.RSHP_SLOT.SemanticRestriction.InternalCode == selectedSemantic.InternalCode)
                                {
                                    numberOfTimesUsedAsVerbSideRshp++;
                                }

                                continue;
                            }

                            if (formalization.RSHP_SLOT != null && formalization.RSHP_SLOT.TermRestriction != null)
                            {
                                // A term restriction without its own relationship type is
                                // attributed to the engine's Semantics_LinguisticRSHP item, and
                                // counts only when that item is the one selected.
                                if (formalization.RSHP_SLOT.TermRestriction.RSHP_Type == null)
                                {
                                    if (selectedSemantic.InternalCode == _dataStore.Engine.Semantics_LinguisticRSHP.InternalCode)
                                    {
                                        numberOfTimesUsedAsVerbSideRshp++;
                                    }

                                    continue;
                                }

                                // Otherwise the term restriction's relationship type must match
                                // the selected semantic's InternalCode.
                                if (formalization.RSHP_SLOT.TermRestriction.RSHP_Type.InternalCode == selectedSemantic.InternalCode)
                                {
                                    numberOfTimesUsedAsVerbSideRshp++;
                                }

                                continue;
                            }
                        }
                    }
                }

                // Third counter: engine terms whose relationship type has the selected
                // InternalCode. Comparing codes rather than references also matches a distinct
                // object carrying the same code.
                numberOfTermsUsingTheSelectedRelationshipType =
                     _dataStore.Engine.Terms
                     .Values
                     .Where(t => t.RSHP_Type != null && t.RSHP_Type.InternalCode == selectedSemantic.InternalCode).Count();
            }

            this.Cursor = null;
        }

        #endregion

        #region Semantics Hierarchy Buttons

        /// <summary>
        /// Adds the semantic_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void AddSemantic_Click(object sender, RoutedEventArgs e)
        {
            // Adds a new top-level item. The dialog opens without a parent.
            AddNewSemantic(false);
        }

        /// <summary>
        /// Handles the Click event of the semanticChildToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void AddSemanticChild_Click(object sender, RoutedEventArgs e)
        {
            // Adds a child of _selectedSemantic. The context menu enables this command only when
            // an item is selected.
            AddNewSemantic(true);
        }

        /// <summary>
        /// Opens the semantic dialog in add mode. After OK, the tree is refreshed so the new item
        /// is visible and selected, and listeners of the asymmetric-semantics menu are notified.
        /// Failures are logged and reported with the add-error message.
        /// </summary>
        private void AddNewSemantic(bool isChild)
        {
            try
            {
                KnowledgeManager.PL.Semantics.Semantic semanticWindow = new KnowledgeManager.PL.Semantics.Semantic();
                bool isSemanticCluster = _semanticType == SemanticType.SemanticCluster;

                if (isChild)
                {
                    // The selected semantic is passed as the parent of the new item. The cluster
                    // flag tells the dialog which kind of item to create.
                    semanticWindow.Init_Adding(_dataStore, _selectedSemantic, true, true, isSemanticCluster, false);
                }
                else
                {
                    semanticWindow.Init(_dataStore, null, true, isSemanticCluster, false);
                }

                // The dialog returns a WinForms DialogResult; only OK applies the refresh.
                if (semanticWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // In search mode, the stored search is reapplied so the new item is listed if
                    // it matches.
                    if (_isFilteringView)
                    {
                        ApplyFiltersInSemanticsViewWhenFiltersActive();
                    }
                    else
                    {
                        // A new top-level item changes the set of roots, so the root filter is
                        // reapplied (the third argument). A new child only needs its path expanded
                        // and selected.
                        RefreshTreeAfterOperation(semanticWindow.EditingSemantic.NormalizedSemanticItem_Simple, semanticWindow.EditingSemantic, !isChild);
                    }

                    RecreateMenuAsymetricSemanticsInThesaurus();
                }
            }
            catch (Exception exp)
            {
                LogV15.GetInstance().WriteException(exp);
                MessageBox.Show(string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.CANNOT_INSERT_SEMANTIC, _simpleResource), Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Editing is available only on the thesaurus tab. In selector modes, double-click and the
        /// menu item do nothing.
        /// </summary>
        private void EdiSemantic_Click(object sender, RoutedEventArgs e)
        {
            if (_enumTS == EnumThesaurusSelector.None)
            {
                EditSemantic();
            }
        }

        private bool EditSemantic()
        {
            return EditSemantic(null);
        }

        /// <summary>
        /// Edits the given semantic, or the tree selection when none is given. It returns true only
        /// when the dialog ends with OK. Items that may not be changed because of library rules are
        /// left untouched and false is returned.
        /// </summary>
        private bool EditSemantic(SemanticItem editingSemantic)
        {
            bool result = false;

            try
            {
                if (editingSemantic == null
                    && SemanticsHierarchyControl.SemanticsHierarchyWPF.SelectedItem != null)
                {
                    editingSemantic = (SemanticItem)SemanticsHierarchyControl.SemanticsHierarchyWPF.SelectedItem;
                }

                if (editingSemantic != null && DatagridWPFExtensions.CanChangeElement_TakingIntoAccountLibrary(editingSemantic))
                {
                    KnowledgeManager.PL.Semantics.Semantic semanticWindow = new KnowledgeManager.PL.Semantics.Semantic();
                    // The old root is captured before the dialog can reparent the item. An item is
                    // a root when its normalized item is itself.
                    SemanticItem oldNormalizedSemantic = editingSemantic.NormalizedSemanticItem_Simple;
                    bool wasRootSemantic = editingSemantic == oldNormalizedSemantic;
                    bool isSemanticCluster = _semanticType == SemanticType.SemanticCluster;
                    semanticWindow.Init(_dataStore, editingSemantic, false, isSemanticCluster, false);

                    if (semanticWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (_isFilteringView)
                        {
                            ApplyFiltersInSemanticsViewWhenFiltersActive();
                        }
                        else
                        {
                            // A child item had a root before editing. That old root's collection
                            // is notified so its subtree redraws without the item if it moved.
                            // Whether the root filter must be reapplied then follows from whether
                            // the edited item is now a root.
                            if (!wasRootSemantic)
                            {
                                oldNormalizedSemantic.NotifyObservableCollection();
                                wasRootSemantic = semanticWindow.EditingSemantic.IsRoot;
                            }

                            // Selects the edited item under its current root and reapplies the
                            // root filter when the root set may have changed.
                            RefreshTreeAfterOperation(
                                semanticWindow.EditingSemantic.NormalizedSemanticItem_Simple,
                                semanticWindow.EditingSemantic, wasRootSemantic);
                        }

                        // Runs in both search and normal mode, after the tree refresh.
                        RecreateMenuAsymetricSemanticsInThesaurus();
                        result = true;
                    }
                }
            }
            catch (Exception exp)
            {
                LogV15.GetInstance().WriteException(exp);
                result = false;
                MessageBox.Show(string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.CANNOT_EDIT_SEMANTIC, _simpleResource), Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            return result;
        }

        private void SemanticLabel_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicking the semantic label runs the bulk deletion below.
            HardcodedFunctionToDelete_N_Items();
        }

        /// <summary>
        /// Gathers every root currently in the tree and all their descendants into a set, which
        /// drops duplicates. It deletes them in one call with progress reporting and no
        /// confirmation prompt, then shows the item count and the boolean result. The tree filter
        /// is not reapplied, only the label is recounted.
        /// </summary>
        private void HardcodedFunctionToDelete_N_Items()
        {
            HashSet<SemanticItem> semsList = new HashSet<SemanticItem>();
            List<SemanticItem> childrenList = null;

            foreach (SemanticItem root in SemanticsHierarchyControl.SemanticsHierarchyWPF.Items)
            {
                semsList.Add(root);

                childrenList = GetAllChildrenFromSemantic(root);
                if (childrenList != null && childrenList.Count > 0)
                {
                    foreach (SemanticItem child in childrenList)
                    {
                        semsList.Add(child);
                    }
                }
            }

            bool wasRootSomeTerm = false;
            List<SemanticItem> semanticsWithChildIndexUpdated;
            string errorMessage = null;
            bool result = _dataStore.Semantic.DeleteSemantics(
                semsList.ToList(),
                _simpleResource,
                _complexResource,
                false,
                (maximum) =>
                {
                    // Progress start callback: sizes the progress bar with the maximum reported by
                    // the delete routine and returns true.
                    InitProgressNeeded_Internal(maximum);
                    return true;
                },
                () =>
                {
                    // Advances the progress bar by one step for each item the delete routine
                    // reports.
                    NextProgressBarValueNeeded_Internal();
                },
                () =>
                {
                    FinalizeProgressBarValueNeeded_Internal();
                },
                out errorMessage,
                out wasRootSomeTerm,
                out semanticsWithChildIndexUpdated);

            RefreshSemanticsNumberLabel();

            MessageBox.Show(string.Format("{0} items: {1}", semsList.Count, result.ToString()));
        }

        /// <summary>
        /// Handles the Click event of the removeSemanticsDescendantsToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void RemoveSemanticsDescendants_Click(object sender, RoutedEventArgs e)
        {
            // Deletes the selected semantic together with all its descendants, after confirmation.
            // The outcome is reported through a confirmation box or ShowDeletiongErrorMessages.
            bool result = false;
            bool cancel = false;
            bool wasRootSomeTerm = false;
            List<SemanticItem> selectedSemantics = null;
            List<SemanticItem> semanticsWithChildIndexUpdated = null;
            string semanticDeletedConfirmationMessage = null;
            string errorMessage = null;

            try
            {
                selectedSemantics = new List<SemanticItem>();

                if (_selectedSemantic != null)
                {
                    // The list holds the descendants and the selected item itself, in post-order.
                    // Example: P with children C1 (which has child G) and C2 yields [G, C1, C2,
                    // P], a count of 4, so the plural question and plural confirmation texts are
                    // used.
                    selectedSemantics.AddRange(GetAllChildrenFromSemantic(_selectedSemantic));
                }

                if (selectedSemantics != null && selectedSemantics.Count > 0)
                {
                    string questionMessage;

                    // With exactly one item (a leaf selection), the singular texts are used.
                    // Otherwise the count and the plural resource fill the messages.
                    if (selectedSemantics.Count == 1)
                    {
                        questionMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.DELETE_1_SEMANTIC_QUESTION, _simpleResource);
                        semanticDeletedConfirmationMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.DELETE_1_SEMANTIC_OK, _simpleResource);
                    }
                    else
                    {
                        questionMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.DELETE_N_SEMANTICS_QUESTION_FORMAT, selectedSemantics.Count, _complexResource);
                        semanticDeletedConfirmationMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.DELETE_N_SEMANTICS_OK_FORMAT, selectedSemantics.Count, _complexResource);
                    }

                    // Declining sets cancel, so no error message follows.
                    if (MessageBox.Show(questionMessage, Program.AssemblyTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;

                        result = _dataStore.Semantic.DeleteSemantics(
                            selectedSemantics,
                            _simpleResource,
                            _complexResource,
                            false,
                            (maximum) =>
                            {
                                InitProgressNeeded_Internal(maximum);
                                return true;
                            },
                            () =>
                            {
                                NextProgressBarValueNeeded_Internal();
                            },
                            () =>
                            {
                                FinalizeProgressBarValueNeeded_Internal();
                            },
                            out errorMessage,
                            out wasRootSomeTerm,
                            out semanticsWithChildIndexUpdated);
                    }
                    else
                    {
                        cancel = true;
                    }
                }
                else
                {
                    // No selection also counts as a cancel, so nothing is shown.
                    cancel = true;
                }
            }
            catch (Exception exp)
            {
                // An exception clears cancel, so ShowDeletiongErrorMessages gets the chance to
                // report it.
                LogV15.GetInstance().WriteException(exp);
                result = false;
                cancel = false;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            // The count label is recomputed whether the deletion succeeded, failed or was
            // cancelled.
            RefreshSemanticsNumberLabel();

            if (result)
            {
                MessageBox.Show(
                        semanticDeletedConfirmationMessage,
                        Program.AssemblyTitle,
                        MessageBoxButton.OK,
                        MessageBoxImage.Information);
            }
            else
            {
                // On failure or cancel, the helper decides whether anything is shown.
                ShowDeletiongErrorMessages(cancel, selectedSemantics, errorMessage);
            }
        }

        /// <summary>
        /// Returns every descendant, depth-first, with each item placed after its own descendants
        /// and the input item last. A null input gives an empty list, and a leaf gives a
        /// one-element list with just itself.
        /// </summary>
        private List<SemanticItem> GetAllChildrenFromSemantic(SemanticItem InputSemanticItem)
        {
            List<SemanticItem> finalList = new List<SemanticItem>();

            if (InputSemanticItem != null)
            {
                if (InputSemanticItem.SemanticChildren != null && InputSemanticItem.SemanticChildren.Count > 0)
                {
                    foreach (SemanticItem semChild in InputSemanticItem.SemanticChildren)
                    {
                        finalList.AddRange(GetAllChildrenFromSemantic(semChild));
                    }
                }

                // The item is added after its subtree, so callers see children before their
                // parents.
                finalList.Add(InputSemanticItem);
            }

            return finalList;
        }

        /// <summary>
        /// Handles the Click event of the removeToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void RemoveSelectedSemantic_Click(object sender, RoutedEventArgs e)
        {
            // Deletes only the selected item, not its descendants.
            DeleteSemantics(false);
        }

        /// <summary>
        /// Deletes the semantics.
        /// </summary>
        /// <param name="selectMultiple">if set to <c>true</c> on a data grid with check boxes, delete the selected semantics. Otherwise, the current selected semantic and children.</param>
        private void DeleteSemantics(bool selectMultiple)
        {
            // Deletes the current tree selection after confirmation. On success it disables the
            // grid and refreshes the tree by the strategy the delete routine's outputs call for.
            // On failure it delegates messaging.
            bool result = false;
            bool cancel = false;
            bool wasRootSomeTerm = false;
            string semanticDeletedConfirmationMessage = null;
            List<SemanticItem> selectedSemantics = null;
            List<SemanticItem> semanticsWithChildIndexUpdated = null;
            string errorMessage = null;

            try
            {
                selectedSemantics = new List<SemanticItem>();

                if (_selectedSemantic != null)
                {
                    // At most one item is queued here, so the singular question and confirmation
                    // texts are used.
                    selectedSemantics.Add(_selectedSemantic);
                }

                if (selectedSemantics != null && selectedSemantics.Count > 0)
                {
                    string questionMessage;

                    if (selectedSemantics.Count == 1)
                    {
                        questionMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.DELETE_1_SEMANTIC_QUESTION, _simpleResource);
                        semanticDeletedConfirmationMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.DELETE_1_SEMANTIC_OK, _simpleResource);
                    }
                    else
                    {
                        questionMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.DELETE_N_SEMANTICS_QUESTION_FORMAT, selectedSemantics.Count, _complexResource);
                        semanticDeletedConfirmationMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.DELETE_N_SEMANTICS_OK_FORMAT, selectedSemantics.Count, _complexResource);
                    }

                    if (MessageBox.Show(questionMessage, Program.AssemblyTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;

                        // The delete routine reports, through out parameters, an error text,
                        // whether a root was involved, and which semantics had their child indexes
                        // updated. These drive the refresh below.
                        result = _dataStore.Semantic.DeleteSemantics(
                            selectedSemantics,
                            _simpleResource,
                            _complexResource,
                            false,
                            (maximum) =>
                            {
                                InitProgressNeeded_Internal(maximum);
                                return true;
                            },
                            () =>
                            {
                                NextProgressBarValueNeeded_Internal();
                            },
                            () =>
                            {
                                FinalizeProgressBarValueNeeded_Internal();
                            },
                            out errorMessage,
                            out wasRootSomeTerm,
                            out semanticsWithChildIndexUpdated);
                    }
                    else
                    {
                        cancel = true;
                    }
                }
                else
                {
                    cancel = true;
                }
            }
            catch (Exception exp)
            {
                LogV15.GetInstance().WriteException(exp);
                result = false;
                cancel = false;
            }
            finally
            {
                Mouse.OverrideCursor = null;
                // Recounting happens in finally, so it runs even when the deletion throws.
                RefreshSemanticsNumberLabel();
            }

            if (result
                && !string.IsNullOrEmpty(semanticDeletedConfirmationMessage))
            {
                // Reapplies the grid filter without rebinding, then disables the grid because its
                // semantic is gone.
                LoadDatagrid(false);
                TermsDatagridControl.IsEnabled = false;

                // In search mode the stored search is reapplied. Otherwise a deleted root means
                // the root filter is rebuilt with nothing reselected. In the remaining case only
                // the parents whose child indexes changed are told to refresh their collections.
                if (_isFilteringView)
                {
                    ApplyFiltersInSemanticsViewWhenFiltersActive();
                }
                else
                {
                    if (wasRootSomeTerm)
                    {
                        ApplyFiltersWhenOperationWithRootSemantics(null);
                    }
                    else if (
                        semanticsWithChildIndexUpdated != null
                        && semanticsWithChildIndexUpdated.Count > 0)
                    {
                        foreach (SemanticItem semanticItem in semanticsWithChildIndexUpdated)
                        {
                            semanticItem.NotifyObservableCollection();
                        }
                    }
                }

                // Lets listeners rebuild menus of asymmetric relationship types after the
                // deletion.
                RecreateMenuAsymetricSemanticsInThesaurus();

                MessageBox.Show(
                    semanticDeletedConfirmationMessage,
                    Program.AssemblyTitle,
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            else
            {
                ShowDeletiongErrorMessages(cancel, selectedSemantics, errorMessage);
            }
        }

        /// <summary>
        /// Shows a failure message only when there was something to delete and a non-blank error
        /// text came back. A blank errorMessage, including after a caught exception, shows nothing.
        /// </summary>
        private void ShowDeletiongErrorMessages(bool cancel, List<SemanticItem> selectedSemantics, string errorMessage)
        {
            string semanticCannotDeletedMessage = null;

            if (selectedSemantics != null
                && selectedSemantics.Count > 0
                && !string.IsNullOrWhiteSpace(errorMessage))
            {
                if (selectedSemantics.Count == 1)
                {
                    semanticCannotDeletedMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_1_SEMANTIC, _simpleResource);
                }
                else
                {
                    semanticCannotDeletedMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_N_SEMANTICS_FORMAT, selectedSemantics.Count, _complexResource);
                }
            }
            else
            {
                // Without a selection or an error text, the call is treated as a cancel and
                // nothing is displayed.
                cancel = true;
            }

            if (!cancel
                && !string.IsNullOrEmpty(semanticCannotDeletedMessage))
            {
                string errorMessageToShow = null;

                // The engine's own error text takes precedence over the message returned by the
                // delete routine.
                if (!string.IsNullOrWhiteSpace(_dataStore.Engine._ErrorText))
                {
                    errorMessageToShow = _dataStore.Engine._ErrorText;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(errorMessage))
                    {
                        errorMessageToShow = errorMessage;
                    }
                }

                if (!string.IsNullOrWhiteSpace(errorMessageToShow))
                {
                    // A detailed error list opens in the errors window, owned by this control's
                    // window.
                    KnowledgeManager.PL.DeleteErrorsWPF.DeleteErrors.ShowErrors(
                        errorMessageToShow,
                        Cake.DomainReuser.Properties.Resources.FOUND_ERRORS_TITLE,
                        Window.GetWindow(this), false);
                }
                else
                {
                    MessageBox.Show(Window.GetWindow(this), semanticCannotDeletedMessage, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

        /// <summary>
        /// Starts the progress bar for the list's size and shows the splash screen for 60 items or
        /// more. Example: 59 items give no splash, 60 items show it. The return value is meant for
        /// ShowSplashIfNeededAndFinalizeEvents.
        /// </summary>
        private bool InitializeProgressBarAndShowSplashScreen(List<SemanticItem> selectedSemantics)
        {
            InitProgressNeeded_Internal(selectedSemantics.Count);

            bool showingSplash = false;
            if (selectedSemantics.Count >= 60)
            {
                showingSplash = true;
                SplashNeeded_Internal(true);
            }
            return showingSplash;
        }

        /// <summary>
        /// Hides the splash only if this pair's first call showed it, then finalizes the progress
        /// bar.
        /// </summary>
        private void ShowSplashIfNeededAndFinalizeEvents(bool showingSplash)
        {
            if (showingSplash)
            {
                SplashNeeded_Internal(false);
            }

            FinalizeProgressBarValueNeeded_Internal();
        }

        /// <summary>
        /// Handles the Click event of the duplicateSemanticToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void DuplicateSemantic_Click(object sender, RoutedEventArgs e)
        {
            // Duplicates the selected semantic after a Yes/No prompt. Depending on the outcome, it
            // opens the copy in the editor and refreshes the tree so the copy is selected.
            bool result = false;
            bool cancel = false;
            bool wasRootSomeTerm = false;
            SemanticItem semanticItem = null;
            SemanticItem selectedSemanticItem = null;

            try
            {
                if (SemanticsHierarchyControl.SemanticsHierarchyWPF.SelectedItem != null)
                {
                    // Yes is the default button of this prompt.
                    if (MessageBox.Show(string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.DUPLICATE_SEMANTIC_QUESTION, _simpleResource), Program.AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                    {
                        this.Cursor = Cursors.Wait;

                        selectedSemanticItem = (SemanticItem)SemanticsHierarchyControl.SemanticsHierarchyWPF.SelectedItem;
                        // The delete-style out parameter wasRootSomeTerm decides below whether the
                        // copy is opened for further editing.
                        result = _dataStore.Semantic.DuplicateSemantic(selectedSemanticItem, out semanticItem, out wasRootSomeTerm);
                    }
                    else
                    {
                        cancel = true;
                    }
                }
                else
                {
                    cancel = true;
                }
            }
            catch (Exception exp)
            {
                LogV15.GetInstance().WriteException(exp);
                result = false;
                cancel = false;
            }
            finally
            {
                this.Cursor = null;
            }

            if (result)
            {
                // When wasRootSomeTerm is false, the user is told the copy needs adjustment and
                // the editor opens on it. The result then becomes the editor's outcome, so
                // cancelling the editor skips the tree refresh even though the copy exists.
                if (!wasRootSomeTerm)
                {
                    MessageBox.Show(
                        string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.DUPLICATE_SEMANTIC_OK_NEEDS_MORE_FINE_TUNING, _simpleResource),
                        Program.AssemblyTitle,
                        MessageBoxButton.OK,
                        MessageBoxImage.Information);

                    result = EditSemantic(semanticItem);
                }
                else
                {
                    MessageBox.Show(
                        string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.DUPLICATE_SEMANTIC_OK, _simpleResource),
                        Program.AssemblyTitle,
                        MessageBoxButton.OK,
                        MessageBoxImage.Information);
                }

                if (result)
                {
                    // A copy that is its own normalized item is a root, so the root filter must be
                    // reapplied for it to appear.
                    bool mustUpdateFilters = semanticItem.NormalizedSemanticItem_Simple == semanticItem;

                    if (_isFilteringView)
                    {
                        ApplyFiltersInSemanticsViewWhenFiltersActive();
                    }
                    else
                    {
                        RefreshTreeAfterOperation(semanticItem.NormalizedSemanticItem_Simple, semanticItem, mustUpdateFilters);
                    }

                    RecreateMenuAsymetricSemanticsInThesaurus();
                }
            }
            else
            {
                // The failure message is skipped when the user declined or nothing was selected.
                if (!cancel)
                {
                    MessageBox.Show(
                        string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.CANNOT_DUPLICATE_SEMANTIC, _simpleResource),
                        Program.AssemblyTitle,
                        MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the expandAllTreeToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ExpandAllTree_Click(object sender, RoutedEventArgs e)
        {
            // In normal mode this expands the selected node's subtree. In search mode the same
            // menu item reads as a view-in-hierarchy command: it leaves search mode and selects
            // the item at its place in the full tree.
            try
            {
                this.Cursor = Cursors.Wait;

                if (_selectedSemantic != null)
                {
                    if (!_isFilteringView)
                    {
                        SemanticsHierarchyControl.SemanticsHierarchyWPF.ExpandAllSelectedNode(_selectedSemantic);
                    }
                    else
                    {
                        // The item is remembered before RemoveFilter runs, because RemoveFilter
                        // restores the saved tree state around _lastSelectedSemanticNotFilterView.
                        _lastSelectedSemanticNotFilterView = _selectedSemantic;
                        RemoveFilter();

                        // The breadcrumb of the item gives the path of ancestors to expand so the
                        // item can be selected in the root-only tree.
                        List<SemanticItem> pathToConseptTag = GetCorrectPathToSelectItem(_lastSelectedSemanticNotFilterView, _lastSelectedSemanticNotFilterView);
                        DatagridWPFExtensions.SetSelectedTreeViewItem(SemanticsHierarchyControl.SemanticsHierarchyWPF, pathToConseptTag, _lastSelectedSemanticNotFilterView);
                    }
                }
            }
            catch (Exception exp)
            {
                LogV15.GetInstance().WriteException(exp);
            }
            finally
            {
                this.Cursor = null;
            }
        }

        /// <summary>
        /// Handles the Click event of the changeSemanticIsRotateToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ChangeSemanticIsRotate_Click(object sender, RoutedEventArgs e)
        {
            // Each of the four handlers passes its own option number: 0 for rotate, 1 for
            // reflexive, 2 for loop and 3 for transitive.
            ChangeRotateOrReflexiveOrLoopOrTransitiveInSemanticSelected(0);
        }

        /// <summary>
        /// Handles the Click event of the changeSemanticIsReflexiveToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ChangeSemanticIsReflexive_Click(object sender, RoutedEventArgs e)
        {
            ChangeRotateOrReflexiveOrLoopOrTransitiveInSemanticSelected(1);
        }

        /// <summary>
        /// Handles the Click event of the changeSemanticIsLoopToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ChangeSemanticIsLoop_Click(object sender, RoutedEventArgs e)
        {
            ChangeRotateOrReflexiveOrLoopOrTransitiveInSemanticSelected(2);
        }

        /// <summary>
        /// Handles the Click event of the changeSemanticIsTransitiveToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ChangeSemanticIsTransitive_Click(object sender, RoutedEventArgs e)
        {
            ChangeRotateOrReflexiveOrLoopOrTransitiveInSemanticSelected(3);
        }

        /// <summary>
        /// Changes the rotate or reflexive or loop or transitive in semantic selected.
        /// </summary>
        /// <param name="option">The option.</param>
        private void ChangeRotateOrReflexiveOrLoopOrTransitiveInSemanticSelected(int option)
        {
        }

        /// <summary>
        /// Handles the Click event of the makeRootSemanticToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void MakeRootSemantic_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The prompt is formatted with the item's Name and without the shared
                // StringFormatter provider used elsewhere.
                if (_selectedSemantic != null
                    && MessageBox.Show(string.Format(Cake.DomainReuser.Properties.Resources.MAKE_ROOT_ITEM_QUESTION_FORMAT, _selectedSemantic.Name), Program.AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // Setting an item's normalized item to itself is what makes it a root for
                    // ApplyFilterRootInSemanticsView and the counting logic.
                    _selectedSemantic.NormalizedSemanticItem_Simple = _selectedSemantic;

                    if (_isFilteringView)
                    {
                        ApplyFiltersInSemanticsViewWhenFiltersActive();
                    }
                    else
                    {
                        // The root set changed, so the root filter is reapplied and the item is
                        // reselected at its new top-level position.
                        RefreshTreeAfterOperation(_selectedSemantic, _selectedSemantic, true);
                    }
                }
            }
            catch (Exception exp)
            {
                LogV15.GetInstance().WriteException(exp);
                MessageBox.Show(string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.CANNOT_EDIT_SEMANTIC, _simpleResource), Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Handles the ContextMenuOpening event of the semanticsHierarchyControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.ContextMenuEventArgs"/> instance containing the event data.</param>
        private void SemanticsHierarchyControl_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Commands are enabled only if the tree allows changing its selection under the
            // library rules. treeHasSemantics and itemIsSelected are therefore also false for
            // library-protected selections.
            bool mustEnabled = DatagridWPFExtensions.CanChangeSelectedElementsForTreeView_TakingIntoAccountLibrary(SemanticsHierarchyControl.SemanticsHierarchyWPF);
            bool treeHasSemantics = SemanticsHierarchyControl.SemanticsHierarchyWPF.Items != null && SemanticsHierarchyControl.SemanticsHierarchyWPF.Items.Count > 0 && mustEnabled;
            bool itemIsSelected = treeHasSemantics && SemanticsHierarchyControl.SemanticsHierarchyWPF.SelectedItem != null;
            bool selectedChildItemSelected = false;
            if (itemIsSelected)
            {
                SemanticItem treeViewItem = (SemanticItem)SemanticsHierarchyControl.SemanticsHierarchyWPF.SelectedItem;
                // Null children make the comparison false, so Remove descendants stays disabled
                // for leaves and for items without a child collection.
                selectedChildItemSelected = treeViewItem.SemanticChildren?.Count > 0;
            }

            // Thesaurus mode enables the editing commands only with a selection. Make root
            // additionally requires the selected item not to be a root already.
            if (this._enumTS == EnumThesaurusSelector.None)
            {
                SemanticsHierarchyControl.AddSemanticChild.IsEnabled = itemIsSelected;
                SemanticsHierarchyControl.EdiSemantic.IsEnabled = itemIsSelected;
                SemanticsHierarchyControl.RemoveSelectedSemantic.IsEnabled = itemIsSelected;
                SemanticsHierarchyControl.DuplicateSemantic.IsEnabled = itemIsSelected;
                SemanticsHierarchyControl.MakeRootSemantic.IsEnabled = itemIsSelected && SemanticsHierarchyControl.SemanticsHierarchyWPF.SelectedItem != ((SemanticItem)SemanticsHierarchyControl.SemanticsHierarchyWPF.SelectedItem).NormalizedSemanticItem_Simple;
                SemanticsHierarchyControl.RemoveSemanticsDescendants.IsEnabled = selectedChildItemSelected;
            }
            else if (this._enumTS == EnumThesaurusSelector.Cluster)
            {
                // In cluster mode the check and uncheck items are visible only outside search
                // mode.
                if (!this._isFilteringView)
                {
                    this.SemanticsHierarchyControl.CheckedClusterCheckbox.Visibility = Visibility.Visible;
                    this.SemanticsHierarchyControl.UncheckedClusterCheckbox.Visibility = Visibility.Visible;
                    this.SemanticsHierarchyControl.BasicOptionsSeparator.Visibility = Visibility.Visible;
                }
                else
                {
                    this.SemanticsHierarchyControl.CheckedClusterCheckbox.Visibility = Visibility.Hidden;
                    this.SemanticsHierarchyControl.UncheckedClusterCheckbox.Visibility = Visibility.Hidden;
                    this.SemanticsHierarchyControl.BasicOptionsSeparator.Visibility = Visibility.Hidden;  
                }
            }

            // The expand item is visible only in search mode, where it is relabelled as the
            // view-in-hierarchy command. Once a search has run, its header keeps that text.
            SemanticsHierarchyControl.ExpandAllTree.IsEnabled = itemIsSelected;

            if (_isFilteringView)
            {
                SemanticsHierarchyControl.ExpandAllTree.Header = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.DatagridResources.ViewSemanticInHierarchy, _simpleResource);
                SemanticsHierarchyControl.ExpandAllTree.Visibility = Visibility.Visible;
            }
            else
            {
                SemanticsHierarchyControl.ExpandAllTree.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Remove the filter of the semantic tree view.
        /// </summary>
        private void RemoveFilter()
        {
            // Leaves search mode. It restores the normal template, reapplies the root-only filter,
            // recounts, and then reopens the nodes saved when the search started and reselects the
            // remembered item. The restore comes last so the nodes exist again.
            this.SemanticsHierarchyControl.ApplyDataTemplateForHierarchy(_enumTS, _threeState);

            ApplyFilterRootInSemanticsView();

            RefreshSemanticsNumberLabel();

            this.SemanticsHierarchyControl.SemanticsHierarchyWPF.RestoreTreeState(_lastSelectedSemanticNotFilterView, nodeStates);
        }

        /// <summary>
        /// Searches the specified searching item.
        /// </summary>
        /// <param name="searchingItem">The searching item.</param>
        /// <param name="identifier">The identifier.</param>
        /// <param name="kmCode">The km code.</param>
        /// <param name="hastermsChecked">The hasterms checked.</param>
        /// <param name="nounTypeChecked">if set to <c>true</c> [noun type checked].</param>
        /// <param name="verbTypeChecked">if set to <c>true</c> [verb type checked].</param>
        private void Search(string searchingItem, int identifier, int kmCode, bool? hastermsChecked, bool nounTypeChecked, bool verbTypeChecked)
        {
            // Enters search mode. It stores the criteria and remembers the selection, saves the
            // tree's expanded state for RemoveFilter, switches to the flat filtering template for
            // the current mode, then applies the filter.
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                internalSearchItem = searchingItem;
                internalIdentifier = identifier;
                internalKmCode = kmCode;
                internalHastermsChecked = hastermsChecked;
                internalNounTypeChecked = nounTypeChecked;
                internalVerbTypeChecked = verbTypeChecked;

                // Set before the template switch so handlers triggered meanwhile already see
                // search mode.
                _isFilteringView = true;
                _lastSelectedSemanticNotFilterView = _selectedSemantic;

                // The state must be saved before the template and filter change, or there would be
                // nothing to restore when the search is cancelled.
                DatagridWPFExtensions.CreateSaveStructureForTree(ref nodeStates);
                this.SemanticsHierarchyControl.SemanticsHierarchyWPF.SaveTreeState(ref nodeStates);

                // Each mode has its own filtering template. Cluster mode also picks between
                // three-state and two-state checkboxes.
                if (_enumTS == EnumThesaurusSelector.None)
                {
                    this.SemanticsHierarchyControl.SemanticsHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)this.SemanticsHierarchyControl.SemanticsHierarchyWPF.FindResource("FilteringDataTemplateTreeView");
                }
                else if (_enumTS == EnumThesaurusSelector.Cluster)
                {
                    if (_threeState)
                    {
                        this.SemanticsHierarchyControl.SemanticsHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)this.SemanticsHierarchyControl.SemanticsHierarchyWPF.FindResource("FilteringDataTemplateTreeView_ThreeState");
                    }
                    else
                    {
                        this.SemanticsHierarchyControl.SemanticsHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)this.SemanticsHierarchyControl.SemanticsHierarchyWPF.FindResource("FilteringDataTemplateTreeView_TwoState");
                    }
                }
                else if (_enumTS == EnumThesaurusSelector.Semantics)
                {
                    this.SemanticsHierarchyControl.SemanticsHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)this.SemanticsHierarchyControl.SemanticsHierarchyWPF.FindResource("FilteringDataTemplateTreeView_ReportResults");
                }

                ApplyFiltersInSemanticsViewWhenFiltersActive();
            }
            catch (Exception exp)
            {
                LogV15.GetInstance().WriteException(exp);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Applies the filters in semantics view when filters active.
        /// </summary>
        private void ApplyFiltersInSemanticsViewWhenFiltersActive()
        {
            int numOfSemantics = 0;

            // The label is recomputed from the filtered view by RefreshSemanticsNumberLabel rather
            // than from the returned count.
            numOfSemantics = ApplyFiltersInSemanticsView();

            RefreshSemanticsNumberLabel();
        }

        /// <summary>
        /// Applies the filters in semantics view.
        /// </summary>
        private int ApplyFiltersInSemanticsView()
        {
            // Replaces the view's filter with the search predicate built from the stored criteria.
            // An item passes MandatoryFilter, the name match, the identifier and JC tests, and,
            // when set, the has-terms test. Nothing happens before the tree view exists.
            int count = 0;
            if (_mySemanticsView != null)
            {
                _isFilteringView = true;

                // Shared across predicate calls through the ref argument, so the regex built for
                // the search text can be reused for every item.
                Regex myTextRegExp = null;
                bool? clusterWithoutTerms = null;

                if (internalHastermsChecked != null)
                {
                    clusterWithoutTerms = internalHastermsChecked;
                }

                System.Collections.Generic.List<Term> terms = null;

                // Dispatcher.Invoke at Background priority runs the assignment synchronously but
                // only after pending higher-priority dispatcher work, such as layout and
                // rendering.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                new Action(delegate()
                {
                    _mySemanticsView.Filter = new Predicate<object>(currentObject =>
                    {
                        bool result = false;

                        SemanticItem semanticItem = currentObject as SemanticItem;

                        result = MandatoryFilter(semanticItem);

                        if (result)
                        {
                            // The name test is delegated to StringExtensions.Matches, with an
                            // extra flag derived from the working language's JC value.
                            result = StringExtensions.Matches(internalSearchItem, semanticItem.Name, ref myTextRegExp, true, _dataStore!=null && _dataStore.Engine!=null && _dataStore.Engine.WorkingLanguage!=null && (_dataStore.Engine.WorkingLanguage.JC==33), true) &&
                                       (internalIdentifier == 0 || (internalIdentifier != 0 && internalIdentifier == semanticItem.InternalCode)) &&
                                       ((internalKmCode != 0)? (internalKmCode != 0 && internalKmCode == semanticItem.JC) : true);

                            if (result
                                && clusterWithoutTerms != null)
                            {
                                terms = semanticItem.Terms();

                                // With the has-terms flag true, an item passes only if Terms()
                                // returns at least one term. With false, it passes only if Terms()
                                // is null or empty.
                                result = (((bool)clusterWithoutTerms && (terms != null && terms.Count > 0)) ||
                                          ((!(bool)clusterWithoutTerms) && (terms == null || (terms != null && (terms.Count <= 0)))));
                            }

                            if (result)
                            {
                                count++;
                            }
                        }

                        return result;
                    });
                }));
            }

            return count;
        }

        /// <summary>
        /// Applies the filter root in semantics view.
        /// </summary>
        private void ApplyFilterRootInSemanticsView()
        {
            // Switches the view to root-only mode and clears the search flag. An item passes when
            // it passes MandatoryFilter and is its own normalized item. Children are reached
            // through the hierarchical template, not through this view.
            if (_mySemanticsView != null)
            {
                _isFilteringView = false;
                _mySemanticsView.Filter = new Predicate<object>((currentObject) =>
                                {
                                    bool result = false;

                                    SemanticItem semanticItem = currentObject as SemanticItem;

                                    result = MandatoryFilter(semanticItem);

                                    if (result)
                                    {
                                        result = semanticItem.NormalizedSemanticItem_Simple == semanticItem;
                                    }

                                    return result;
                                });
            }
        }

        /// <summary>
        /// It is the filter that everyone must accomplish.
        /// </summary>
        /// <param name="currentSemanticItem">The current SemanticItem.</param>
        /// <returns>If the param is null return true, if not, follow the next algorithm:</returns>
        /// <remarks>
        /// It is the filter that everyone must accomplish.<br />
        /// # If the current Semantic type is semantic cluster, true should be a generic semantic item.<br />
        /// # If the current Semantic type is relationship type, true if current semantic item is a type.<br />
        /// # If the current Semantic type is relationship type and is symmetric, follow the same rule than before and tell if this is symmetric.<br />
        /// # If the current Semantic type is relationship type and is asymmetric, follow the same rule than #3 and tell if this is asymmetric and only return the final result when is false to filter asymmetrical items.
        /// </remarks>
        private bool MandatoryFilter(SemanticItem currentSemanticItem)
        {
            // Null or a different SemanticType yields false. Non-None types pass once the type
            // matches. For relationship types (None), the symmetric mode decides. Example: in
            // Asymmetric mode, a symmetrical relationship type is rejected, while in AllTypes mode
            // it passes.
            bool result = false;

            if (currentSemanticItem != null
                && currentSemanticItem.Type == _semanticType)
            {
                if (currentSemanticItem.Type != SemanticType.None)
                {
                    result = true;
                }
                else if (currentSemanticItem.Type == SemanticType.None)
                {
                    if (_symmetricRelationshipTypeType == SymmetricRelationshipTypeType.AllTypes)
                    {
                        result = true;
                    }
                    else if (_symmetricRelationshipTypeType == SymmetricRelationshipTypeType.Symmetric
                        && currentSemanticItem.IsSymmetrical)
                    {
                        result = true;
                    }
                    else if (_symmetricRelationshipTypeType == SymmetricRelationshipTypeType.Asymmetric
                        && !currentSemanticItem.IsSymmetrical)
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Rebuilds the root-only view without losing the user's expanded nodes. It saves the
        /// state, reapplies the root filter, then restores the state and selects the given item.
        /// Saving must come first because changing the filter regenerates the tree.
        /// </summary>
        private void ApplyFiltersWhenOperationWithRootSemantics(SemanticItem selectTermTagWhenRestoreTree)
        {
            DatagridWPFExtensions.CreateSaveStructureForTree(ref nodeStates);
            this.SemanticsHierarchyControl.SemanticsHierarchyWPF.SaveTreeState(ref nodeStates);

            ApplyFilterRootInSemanticsView();

            this.SemanticsHierarchyControl.SemanticsHierarchyWPF.RestoreTreeState(selectTermTagWhenRestoreTree, nodeStates);

            this.SemanticsHierarchyControl.SemanticsHierarchyWPF.SetSelectedTreeViewItemWhenKnowTheSelectedTreeViewItemIsGenerate(selectTermTagWhenRestoreTree);
        }

        private void RefreshTree_Click(object sender, RoutedEventArgs e)
        {
            RefreshTree();
        }

        private void RefreshTree()
        {
            // Clears both remembered selections and the saved node states, so the following
            // RemoveFilter reopens nothing and selects nothing.
            this._selectedSemantic = null;
            this._lastSelectedSemanticNotFilterView = null;

            if (nodeStates != null)
            {
                nodeStates.Clear();
            }

            RemoveFilter();
            ApplyFilterRootInSemanticsView();

            RefreshSemanticsNumberLabel();
        }

        /// <summary>
        /// Selects childSemantic by expanding the breadcrumb path. When wasRootSomeTerm is true,
        /// the root filter is first rebuilt around parentSemantic so a new or moved root appears.
        /// </summary>
        private void RefreshTreeAfterOperation(SemanticItem parentSemantic, SemanticItem childSemantic, bool wasRootSomeTerm)
        {
            // Returns null when either semantic is null. Otherwise it returns the child's
            // breadcrumb.
            List<SemanticItem> pathToConseptTag = GetCorrectPathToSelectItem(parentSemantic, childSemantic);

            if (wasRootSomeTerm)
            {
                ApplyFiltersWhenOperationWithRootSemantics(parentSemantic);
            }

            this.SemanticsHierarchyControl.SemanticsHierarchyWPF.SetSelectedTreeViewItem(pathToConseptTag, childSemantic);
            RefreshSemanticsNumberLabel();
        }

        /// <summary>
        /// Loads the Terms into me.
        /// </summary>
        /// <param name="reloadView">if set to <c>true</c> [reload view].</param>
        public void LoadDatagrid(bool reloadView)
        {
            // True rebinds the grid to the engine's observable term collection, sorted by the term
            // column's sort path. False only reapplies the filter to the existing view.
            if (reloadView)
            {
                Extensions.CheckCollectionIsObservable<Term>(_dataStore.Engine.Terms);

                _myTermsView = TermsDatagridControl.TermsWPFDataGridProperty.LoadDatasInDatagrid(_dataStore.Engine.Terms.ObservableCollection,
                                                            TermsDatagridControl.TermColumnProperty.SortMemberPath);
            }

            FilterDatagrid();
        }

        #endregion

        #region Term Datagrid Buttons

        /// <summary>
        /// Handles the Click event of the addTermToSemanticToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void AddTermToSemantic_Click(object sender, EventArgs e)
        {
            try
            {
                bool result = false;
                Term lastSelectedTerm = null;
                // Shared with other controls through the static helper below. On success, the grid
                // is refiltered and the last added term is selected and focused.
                result = AddTermToSemantic_Common(_dataStore, _selectedSemantic, _isSemanticCluster, needRefreshIntegrity, out lastSelectedTerm);

                if (result)
                {
                    FilterDatagrid();

                    if (lastSelectedTerm != null)
                    {
                        this.TermsDatagridControl.TermsWPFDataGridProperty.SetSelectedRow(lastSelectedTerm);
                        this.TermsDatagridControl.TermsWPFDataGridProperty.Focus();
                    }
                }
            }
            catch (Exception exp)
            {
                LogV15.GetInstance().WriteException(exp);
                MessageBox.Show(Cake.DomainReuser.Properties.Resources.CANNOT_ADD_TERM, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Opens SelectTerm and attaches each chosen term to the semantic. In cluster mode the
        /// cluster is added to the term's list. Otherwise the term's relationship type is
        /// overwritten. It returns true only after OK with at least one term. lastSelectedTerm is
        /// the last term in the dialog's order.
        /// </summary>
        internal static bool AddTermToSemantic_Common(DataStore theDataStore, SemanticItem theSelectedSemantic, bool theIsSemanticCluster, System.EventHandler theNeedRefreshIntegrityEventHandler, out Term lastSelectedTerm)
        {
            bool result = false;
            lastSelectedTerm = null;

            try
            {
                if (theSelectedSemantic != null)
                {
                    SelectTerm selectDialog = new SelectTerm();

                    if (theNeedRefreshIntegrityEventHandler != null)
                    {
                        // Lets the dialog notify the host that integrity data needs refreshing.
                        selectDialog.needRefreshIntegrity += theNeedRefreshIntegrityEventHandler;
                    }

                    selectDialog.Init(theDataStore, null, null, true, false, false, false, false, null, false, false, null, false);

                    if (selectDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (selectDialog.Terms != null && selectDialog.Terms.Count > 0)
                        {
                            foreach (Term selectedTerm in selectDialog.Terms)
                            {
                                if (theIsSemanticCluster)
                                {
                                    selectedTerm.Add_Cluster_To_List(theSelectedSemantic);
                                }
                                else
                                {
                                    selectedTerm.RSHP_Type = theSelectedSemantic;
                                }

                                lastSelectedTerm = selectedTerm;
                            }

                            result = true;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                result = false;
                LogV15.GetInstance().WriteException(exp);
            }

            return result;
        }

        /// <summary>
        /// Handles the Click event of the toolStripMenuItemMovedSemanticAssignment control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void MoveTermInOtherSemantic_Click(object sender, EventArgs e)
        {
            try
            {
                // Requires at least one selected grid row. The chosen target comes from a semantic
                // selection window whose options differ between cluster and relationship modes.
                if (TermsDatagridControl.TermsWPFDataGridProperty.SelectedItems != null && TermsDatagridControl.TermsWPFDataGridProperty.SelectedItems.Count > 0)
                {
                    SelectSemanticWindow semanticSelectionOnly = new SelectSemanticWindow();

                    if (_isSemanticCluster)
                    {
                        semanticSelectionOnly.Init(_dataStore, false,
                            false, false, true, true, false, false, true, false, null, false, false, false, null, null, false);
                    }
                    else
                    {
                        semanticSelectionOnly.Init(_dataStore, true,
                            false, false, true, true, false, false, true, false, null, true, false, false, null, null, false);
                    }

                    // This window returns a WPF nullable bool, unlike the WinForms dialogs used
                    // elsewhere here. Only true with a chosen semantic applies the move.
                    if (semanticSelectionOnly.ShowDialog() == true && semanticSelectionOnly.Semantic != null)
                    {
                        foreach (Term selectedNode in TermsDatagridControl.TermsWPFDataGridProperty.SelectedItems)
                        {
                            if (_isSemanticCluster)
                            {
                                // In cluster mode, removing the current cluster before adding the
                                // target keeps the term's other clusters intact.
                                selectedNode.Delete_Cluster_From_List(_selectedSemantic);
                                selectedNode.Add_Cluster_To_List(semanticSelectionOnly.Semantic);
                            }
                            else
                            {
                                // In relationship mode, the term's single relationship type is
                                // replaced.
                                selectedNode.RSHP_Type = semanticSelectionOnly.Semantic;
                            }

                        }

                        if (_isFilteringView)
                        {
                            FilterDatagrid();
                        }
                        else
                        {
                            // Outside search mode, the target semantic is selected in the tree.
                            // That selection change refilters the grid through
                            // SemanticsHierarchyWPF_SelectedItemChanged.
                            RefreshTreeAfterOperation(semanticSelectionOnly.Semantic.NormalizedSemanticItem_Simple, semanticSelectionOnly.Semantic, false);
                        }

                        this.TermsDatagridControl.TermsWPFDataGridProperty.Focus();
                    }
                }
            }
            catch (Exception exp)
            {
                LogV15.GetInstance().WriteException(exp);
                string message = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.CANNOT_UPDATE_TERM_SEMANTICS, _simpleResource);
                MessageBox.Show(message, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Handles the Click event of the removeSelectedTermsFromSemanticToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void RemoveSelectedTermsFromSemantic_Click(object sender, EventArgs e)
        {
            RemoveSelectedTermsFromSemantic();
        }

        /// <summary>
        /// Handles the Click event of the removeAllTermsFromAllSemanticToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void RemoveAllTermsFromAllSemantic_Click(object sender, EventArgs e)
        {
            RemoveAllTermsFromAllSemantic();
        }

        /// <summary>
        /// Removes all terms from selected semantic and it descendants.
        /// </summary>
        private void RemoveAllTermsFromAllSemantic()
        {
            // Unassigns every term currently listed in the grid from the selected semantic, and in
            // cluster mode also from its descendants. Success is judged by comparing how many were
            // unassigned with the grid's term count.
            bool result = false;
            bool cancel = false;
            string termsDeletedConfirmationMessage = null;

            try
            {
                if (_selectedSemantic != null)
                {
                    // Counts what the grid shows, which includes descendants' terms when the
                    // include-children checkbox is checked.
                    if (TermsDatagridControl?.TermsWPFDataGridProperty?.Items?.Count > 0)
                    {
                        string questionMessage;

                        if (TermsDatagridControl.TermsWPFDataGridProperty.Items.Count == 1)
                        {
                            questionMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.UNASSIGN_1_TERM_FROM_SEMANTIC_AND_ALL_DESCENDANTS_FORMAT, _selectedSemantic.NameFormat, _simpleResource);
                            termsDeletedConfirmationMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.UNASSIGN_1_TERM_FROM_SEMANTIC_AND_ALL_DESCENDANTS_OK, _selectedSemantic.NameFormat, _simpleResource);
                        }
                        else
                        {
                            questionMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.UNASSIGN_N_TERMS_FROM_SEMANTIC_AND_ALL_DESCENDANS_FORMAT, TermsDatagridControl.TermsWPFDataGridProperty.Items.Count, _selectedSemantic.NameFormat, _simpleResource);
                            termsDeletedConfirmationMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.UNASSIGN_N_TERMS_FROM_SEMANTIC_AND_ALL_DESCENDANS_OK, TermsDatagridControl.TermsWPFDataGridProperty.Items.Count, _selectedSemantic.NameFormat, _simpleResource);
                        }

                        if (MessageBox.Show(questionMessage, Program.AssemblyTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                        {
                            this.Cursor = Cursors.Wait;

                            int numberOfUnassignedTerms = 0;
                            // Reads the terms from the grid before any change, so the list does
                            // not shrink while being processed.
                            List<Term> allTerms = TermsDatagridControl.TermsWPFDataGridProperty.GeAllCakeElementsFromDataGrid<Term>();

                            // Relationship mode: each listed term has its relationship type
                            // cleared, and is counted if the type reads back as null.
                            if (_selectedSemantic.Type == SemanticType.None)
                            {
                                if (allTerms != null && allTerms.Count > 0)
                                {
                                    foreach (Term term in allTerms)
                                    {
                                        term.RSHP_Type = null;

                                        if (term.RSHP_Type == null)
                                        {
                                            numberOfUnassignedTerms++;
                                        }
                                    }
                                }
                            }
                            else if (_selectedSemantic.Type == SemanticType.SemanticCluster)
                            {
                                // Cluster mode: every semantic in the subtree, the selected one
                                // last, has its own terms removed. Each child's term count is
                                // added when removal succeeds.
                                numberOfUnassignedTerms = 0;

                                List<SemanticItem> allChildrenSemantics = GetAllChildrenFromSemantic(_selectedSemantic);

                                if (allChildrenSemantics != null && allChildrenSemantics.Count > 0)
                                {
                                    foreach (SemanticItem semChild in allChildrenSemantics)
                                    {
                                        int numOfTermsInThisChildSem = semChild.Terms().Count;
                                        result = RemoveSelectedTermsFromSemantic(semChild.Terms(), semChild);

                                        if (result)
                                        {
                                            numberOfUnassignedTerms += numOfTermsInThisChildSem;
                                        }
                                    }
                                }
                            }

                            // Success requires the unassigned total to equal the grid's term
                            // count. Example: the grid shows 3 terms but the subtree held 5, so 5
                            // ≠ 3 and the cannot-unassign message appears even though terms were
                            // removed.
                            result = (numberOfUnassignedTerms == allTerms?.Count);
                        }
                        else
                        {
                            cancel = true;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LogV15.GetInstance().WriteException(exp);
                result = false;
                cancel = false;
            }
            finally
            {
                this.Cursor = null;
            }

            if (result
                && !string.IsNullOrEmpty(termsDeletedConfirmationMessage))
            {
                // Refilters the grid so the unassigned terms disappear from it.
                LoadDatagrid(false);

                MessageBox.Show(
                    termsDeletedConfirmationMessage,
                    Program.AssemblyTitle,
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            else
            {
                string termCannotUnassignedMessage = null;

                // Failure messages use the grid's item count. An empty grid is treated as a cancel
                // and shows nothing.
                if (TermsDatagridControl.TermsWPFDataGridProperty.Items != null && TermsDatagridControl.TermsWPFDataGridProperty.Items.Count > 0)
                {
                    if (TermsDatagridControl.TermsWPFDataGridProperty.Items.Count == 1)
                    {
                        termCannotUnassignedMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.CANNOT_UNASSIGN_1_TERM, _simpleResource);
                    }
                    else
                    {
                        termCannotUnassignedMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.CANNOT_UNASSIGN_N_TERMS_FORMAT, TermsDatagridControl.TermsWPFDataGridProperty.Items.Count, _simpleResource);
                    }
                }
                else
                {
                    cancel = true;
                }

                if (!cancel
                    && !string.IsNullOrEmpty(termCannotUnassignedMessage))
                {
                    MessageBox.Show(termCannotUnassignedMessage, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

        /// <summary>
        /// Removes the selected terms from semantic.
        /// </summary>
        private void RemoveSelectedTermsFromSemantic()
        {
            // Unassigns the rows selected in the grid from the selected semantic after
            // confirmation. It reports success or failure with singular or plural texts depending
            // on the selection size.
            bool result = false;
            bool cancel = false;
            string termsDeletedConfirmationMessage = null;

            try
            {
                if (_selectedSemantic != null)
                {
                    if (TermsDatagridControl.TermsWPFDataGridProperty.SelectedItems != null && TermsDatagridControl.TermsWPFDataGridProperty.SelectedItems.Count > 0)
                    {
                        string questionMessage;

                        if (TermsDatagridControl.TermsWPFDataGridProperty.SelectedItems.Count == 1)
                        {
                            questionMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.UNASSIGN_1_TERM_FROM_SEMANTIC_FORMAT, _selectedSemantic.NameFormat, _simpleResource);
                            termsDeletedConfirmationMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.UNASSIGN_1_TERM_FROM_SEMANTIC_OK, _selectedSemantic.NameFormat, _simpleResource);
                        }
                        else
                        {
                            questionMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.UNASSIGN_N_TERMS_FROM_SEMANTIC_FORMAT, TermsDatagridControl.TermsWPFDataGridProperty.SelectedItems.Count, _selectedSemantic.NameFormat, _simpleResource);
                            termsDeletedConfirmationMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.UNASSIGN_N_TERMS_FROM_SEMANTIC_OK, TermsDatagridControl.TermsWPFDataGridProperty.SelectedItems.Count, _selectedSemantic.NameFormat, _simpleResource);
                        }

                        if (MessageBox.Show(questionMessage, Program.AssemblyTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                        {
                            this.Cursor = Cursors.Wait;

                            // The selected grid rows are copied as terms before any change, so the
                            // selection cannot change during removal.
                            List<Term> selectedTerms = TermsDatagridControl.TermsWPFDataGridProperty.GetSelectedCakeElementsFromDataGrid<Term>();

                            result = RemoveSelectedTermsFromSemantic(selectedTerms, _selectedSemantic);
                        }
                        else
                        {
                            cancel = true;
                        }
                    }
                    else
                    {
                        cancel = true;
                    }
                }
                else
                {
                    cancel = true;
                }
            }
            catch (Exception exp)
            {
                LogV15.GetInstance().WriteException(exp);
                result = false;
                cancel = false;
            }
            finally
            {
                this.Cursor = null;
            }

            if (result
                && !string.IsNullOrEmpty(termsDeletedConfirmationMessage))
            {
                LoadDatagrid(false);

                MessageBox.Show(
                    termsDeletedConfirmationMessage,
                    Program.AssemblyTitle,
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            else
            {
                string termCannotUnassignedMessage = null;

                if (TermsDatagridControl.TermsWPFDataGridProperty.SelectedItems != null && TermsDatagridControl.TermsWPFDataGridProperty.SelectedItems.Count > 0)
                {
                    if (TermsDatagridControl.TermsWPFDataGridProperty.SelectedItems.Count == 1)
                    {
                        termCannotUnassignedMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.CANNOT_UNASSIGN_1_TERM, _simpleResource);
                    }
                    else
                    {
                        termCannotUnassignedMessage = string.Format(StringFormatter.GetInstance(), Cake.DomainReuser.Properties.Resources.CANNOT_UNASSIGN_N_TERMS_FORMAT, TermsDatagridControl.TermsWPFDataGridProperty.SelectedItems.Count, _simpleResource);
                    }
                }
                else
                {
                    cancel = true;
                }

                if (!cancel
                    && !string.IsNullOrEmpty(termCannotUnassignedMessage))
                {
                    MessageBox.Show(termCannotUnassignedMessage, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

        /// <summary>
        /// Removes the selected terms from semantic.
        /// </summary>
        private bool RemoveSelectedTermsFromSemantic(
            List<Term> selectedTerms,
            SemanticItem cluster)
        {
            // Removes each term from the given cluster (cluster mode) or clears its relationship
            // type (relationship mode, where the cluster argument goes unused), advancing the
            // progress bar per term. A null or empty list returns false.
            bool result = false;

            try
            {
                if (selectedTerms != null && selectedTerms.Count > 0)
                {
                    result = true;
                    int i = 0;
                    // The progress bar is sized to the number of terms, one step per term.
                    InitProgressNeeded_Internal(selectedTerms.Count);

                    while (result
                        && i < selectedTerms.Count)
                    {
                        Term selectedTerm = selectedTerms[i];

                        if (_isSemanticCluster)
                        {
                            selectedTerm.Delete_Cluster_From_List(cluster);
                        }
                        else
                        {
                            selectedTerm.RSHP_Type = null;
                        }

                        result = true;

                        if (result)
                        {
                            i++;
                            NextProgressBarValueNeeded_Internal();
                        }
                    }

                    // Finalizing runs only when the loop completes. An exception goes straight to
                    // the catch block.
                    FinalizeProgressBarValueNeeded_Internal();
                }
            }
            catch (Exception exp)
            {
                LogV15.GetInstance().WriteException(exp);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Handles the Click event of the selectAllRowsToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void SelectAllRows_Click(object sender, RoutedEventArgs e)
        {
            TermsDatagridControl.TermsWPFDataGridProperty.SelectedAllRows();
        }

        /// <summary>
        /// Handles the Click event of the unselectRowsToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void UnselectRows_Click(object sender, RoutedEventArgs e)
        {
            TermsDatagridControl.TermsWPFDataGridProperty.UnSelectedRows();
        }

        /// <summary>
        /// Handles the Click event of the copyToClipboardToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void CopyToClipboard_Click(object sender, RoutedEventArgs e)
        {
            TermsDatagridControl.TermsWPFDataGridProperty.CopyContentToClipboard();
        }

        /// <summary>
        /// Handles the ContextMenuOpening event of the termsContextMenu control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.ContextMenuEventArgs"/> instance containing the event data.</param>
        private void TermsContextMenu_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Select-all, unselect and copy are enabled only when the grid has rows.
            bool mustEnabled = TermsDatagridControl.TermsWPFDataGridProperty.Items != null && TermsDatagridControl.TermsWPFDataGridProperty.Items.Count > 0;
            TermsDatagridControl.SelectAllRowsProperty.IsEnabled = mustEnabled;
            TermsDatagridControl.UnselectRowsProperty.IsEnabled = mustEnabled;
            TermsDatagridControl.CopyToClipboardProperty.IsEnabled = mustEnabled;

            bool selectedItemsAndMustEnabledClipboardBased = mustEnabled && TermsDatagridControl.TermsWPFDataGridProperty.SelectedItems != null && TermsDatagridControl.TermsWPFDataGridProperty.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Refreshes the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Re-raises needRefreshIntegrity with this control as sender, so it can be passed as a
        /// handler to dialogs.
        /// </summary>
        public void needRefreshIntegrityEventHandler(object sender, EventArgs e)
        {
            if (needRefreshIntegrity != null)
            {
                needRefreshIntegrity(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Public methods / Interface

        /// <summary>
        /// Filters the datagrid.
        /// </summary>
        void FilterDatagrid()
        {
            // Reapplies the grid predicate, which reads _selectedSemantic and the checkbox live
            // when the view evaluates it.
            int numOfTermFilteredIn = 0;
            numOfTermFilteredIn = ApplyFiltersInTermsView();
        }

        /// <summary>
        /// Applies the filters in terms view.
        /// </summary>
        /// <returns>Number of terms.</returns>
        private int ApplyFiltersInTermsView()
        {
            // Sets the grid filter. A term shows only when it is not a variability term and a
            // semantic of this control's type is selected. It must then be linked to that semantic
            // directly, or, with include-children checked, through a descendant of it.
            int count = 0;

            if (_myTermsView != null)
            {
                _myTermsView.Filter = new Predicate<object>((obj) =>
                {
                    Term term = obj as Term;

                    if (term != null
                        && !term.IsVariabilityTerm
                        && _selectedSemantic != null
                        && _selectedSemantic.Type == _semanticType)
                    {
                        bool success;

                        if (_isSemanticCluster)
                        {
                            // Cluster mode: direct membership of the selected cluster in the
                            // term's cluster list.
                            if (term != null
                                   && term.Clusters != null
                                   && term.Clusters.Contains(_selectedSemantic))
                            {
                                success = true;
                            }
                            else if ((IncludeTermsOfSemanticChildrenCheckBox.IsChecked).HasValue
                                && (IncludeTermsOfSemanticChildrenCheckBox.IsChecked).Value
                                && term.Clusters != null)
                            {
                                // With include-children checked, a term also passes if any of its
                                // clusters has the selected cluster among its ancestors.
                                success = term.Clusters.Any(c => c.IsSemanticItemWithinMyAncestors(_selectedSemantic));
                            }
                            else
                            {
                                success = false;
                            }
                        }
                        else
                        {
                            // Relationship mode: the term's relationship type must have the
                            // selected semantic's InternalCode.
                            if (term != null
                            && term.RSHP_Type != null
                            && term.RSHP_Type.InternalCode == _selectedSemantic.InternalCode)
                            {
                                success = true;
                            }
                            else if ((IncludeTermsOfSemanticChildrenCheckBox.IsChecked).HasValue
                                && (IncludeTermsOfSemanticChildrenCheckBox.IsChecked).Value
                                && term.RSHP_Type != null)
                            {
                                // With include-children checked, a relationship type that descends
                                // from the selected semantic also passes.
                                success = term.RSHP_Type.IsSemanticItemWithinMyAncestors(_selectedSemantic);
                            }
                            else
                            {
                                success = false;
                            }
                        }

                        if (success)
                        {
                            // Raises a change notification for the cluster text of each term that
                            // passes, so its cluster column redraws with current values.
                            term.NotifyPropertyChanged("All_Clusters_As_String");
                            count++;
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    }

                    return false;
                });
            }

            return count;
        }

        /// <summary>
        /// Handles the Unchecked event of the includeTermsOfSemanticChildrenCheckBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void IncludeTermsOfSemanticChildrenCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Mirrors the checkbox state into the grid control before refiltering.
            if (IncludeTermsOfSemanticChildrenCheckBox.IsChecked == false)
            {
                TermsDatagridControl.IncludeTermsOfSemanticChildrenCheckBox = false;
            }

            FilterDatagrid();
        }

        /// <summary>
        /// Handles the Checked event of the includeTermsOfSemanticChildrenCheckBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void IncludeTermsOfSemanticChildrenCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (IncludeTermsOfSemanticChildrenCheckBox.IsChecked == true)
            {
                TermsDatagridControl.IncludeTermsOfSemanticChildrenCheckBox = true;
            }

            FilterDatagrid();
        }

        /// <summary>
        /// Gets the correct path to select item.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="child">The child.</param>
        /// <returns>A path list.</returns>
        List<SemanticItem> GetCorrectPathToSelectItem(SemanticItem parent, SemanticItem child)
        {
            // Returns the ancestor path of the child for tree selection. parent is only checked
            // for null.
            List<SemanticItem> result = null;

            if (parent != null && child != null)
            {
                result = child.GetBreadCrumb();
            }

            return result;
        }

        /// <summary>
        /// Recreates the menu asymetric semantics in thesaurus.
        /// </summary>
        private void RecreateMenuAsymetricSemanticsInThesaurus()
        {
            // In relationship mode, asks listeners to rebuild menus that list asymmetric
            // relationship types. Cluster mode raises nothing.
            if (_semanticType == SemanticType.None)
            {
                RefreshContextMenuWithSemanticsNotsymetrics?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Recreates the menu asymetric semantics in thesaurus.
        /// </summary>
        /// <param name="semanticItem">The semantic item.</param>
        private void RecreateMenuAsymetricSemanticsInThesaurusOLD(SemanticItem semanticItem)
        {
            // Wraps a single item in a list for the list-based overload below. A null item raises
            // nothing.
            List<SemanticItem> semanticItems = null;

            if (semanticItem != null)
            {
                semanticItems = new List<SemanticItem>();
                semanticItems.Add(semanticItem);

                RecreateMenuAsymetricSemanticsInThesaurusOLD(semanticItems);
            }
        }

        /// <summary>
        /// Recreates the menu asymetric semantics in thesaurus.
        /// </summary>
        /// <param name="semanticItems">The semantic items.</param>
        private void RecreateMenuAsymetricSemanticsInThesaurusOLD(List<SemanticItem> semanticItems)
        {
            // Raises the refresh event only in relationship mode and only when at least one given
            // item is not symmetrical.
            if (_semanticType == SemanticType.None)
            {
                bool mustRecreateMenus = false;

                if (semanticItems != null && semanticItems.Count > 0)
                {
                    mustRecreateMenus = semanticItems.Any(s => s.IsSymmetrical == false);
                }

                if (mustRecreateMenus)
                {
                    RefreshContextMenuWithSemanticsNotsymetrics?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Raised after add, edit, delete and duplicate so hosts can rebuild context menus of
        /// asymmetric relationship types.
        /// </summary>
        public event EventHandler RefreshContextMenuWithSemanticsNotsymetrics;

        /// <summary>
        /// Refresh the data from the engine to check if there are changes with the data.
        /// </summary>
        public override void RefreshAfterSave()
        {
            // Refreshes the tree after data has been saved.
            Refresh();
        }

        /// <summary>
        /// Rebuilds the root-only view around the current selection. It saves the expanded nodes,
        /// reapplies the root filter (which leaves search mode), recounts, and then restores the
        /// nodes and reselects the item.
        /// </summary>
        public void Refresh()
        {
            this._lastSelectedSemanticNotFilterView = _selectedSemantic;

            DatagridWPFExtensions.CreateSaveStructureForTree(ref nodeStates);
            SemanticsHierarchyControl.SemanticsHierarchyWPF.SaveTreeState(ref nodeStates);

            SemanticsHierarchyControl.SemanticsHierarchyWPF.UpdateLayout();

            ApplyFilterRootInSemanticsView();

            RefreshSemanticsNumberLabel();

            this.SemanticsHierarchyControl.SemanticsHierarchyWPF.RestoreTreeState(this._lastSelectedSemanticNotFilterView, nodeStates);
        }

        private void SemanticsHierarchy_ClusterCheckBox(object sender, RoutedEventArgs e)
        {
            // Forwards a tree checkbox click to the shared extension, which updates check states
            // for the clicked item.
            Extensions.ClickInTree_CheckBox<SemanticItem>(sender);
        }

        private void CheckedClusterCheckbox_Click(object sender, RoutedEventArgs e)
        {
            // Checks the selected semantic's checkbox through the shared extension.
            Extensions.CheckedClick_CheckBox<SemanticItem>(_selectedSemantic);
        }

        private void UncheckedClusterCheckbox_Click(object sender, RoutedEventArgs e)
        {
            // Unchecks the selected semantic's checkbox through the shared extension.
            Extensions.UncheckedClick_CheckBox<SemanticItem>(_selectedSemantic);
        }

        private void CheckedSemanticAndChildrenCheckbox_Click(object sender, RoutedEventArgs e)
        {
            // Checks the selected semantic together with its children through the shared
            // extension.
            Extensions.CheckedTermAndChildrenCheckbox_Click<SemanticItem>(_selectedSemantic);
        }

        private void CheckSemanticAndFirstLevelChildren_Click(object sender, RoutedEventArgs e)
        {
            // Checks the selected semantic and its direct children through the shared extension.
            Extensions.CheckTermAndFirstLevelChildren_Click<SemanticItem>(_selectedSemantic);
        }

        #endregion

        public HashSet<SemanticItem> getSelectedClusters()
        {
            // Returns the engine semantics currently checked in the checkbox tree. This requires a
            // prior Init, because it reads _dataStore.
            return Extensions.GetSelectedCakeElementsForCheckBox<SemanticItem>(_dataStore.Engine.Semantics);
        }

        public void ClearPropertiesCheckboxAllSemantics()
        {
            // Clears checkbox-related properties on every engine semantic.
            Extensions.ClearPropertiesCheckboxInDataGrid<SemanticItem>(_dataStore.Engine.Semantics);
        }

        public override void Find(string searchingItem, int identifier, int kmCode, bool? hastermsChecked, bool nounTypeChecked, bool verbTypeCheck)
        {
            // Until SubscribeEvents has attached Search, a Find call does nothing.
            if (this.SearchEvent != null)
            {
                this.SearchEvent(searchingItem, identifier, kmCode, hastermsChecked, nounTypeChecked, verbTypeCheck);
            }
        }

        public override void SetClearFilter(Action clearFilterFunction)
        {
            // Stores the host's clear-filter callback in ClearFilter.
            this.ClearFilter = clearFilterFunction;
        }

        public override void CancelSearch()
        {
            // Raises DeleteFilterEvent, which RemoveFilter handles to restore the root-only tree.
            if (this.DeleteFilterEvent != null)
            {
                this.DeleteFilterEvent();
            }
        }
    }
}
