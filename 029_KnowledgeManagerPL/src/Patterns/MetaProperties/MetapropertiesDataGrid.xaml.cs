namespace KnowledgeManager.PL.Patterns.MetaProperties
{
    #region Imports and global statements
    using Cake.DomainReuser.BLL;
    using Cake.Engine;
    using Cake.Engine.Enums;
    using Cake.Indexer;
    using Cake.Utilities;
    using KnowledgeManager.PL.Patterns.MetaProperties.MetaPropertiesAttrValue;
    using KnowledgeManager.PL.Properties;
    using KnowledgeManager.PL.Thesaurus;
    using KnowledgeManager.PL.WPFGridExtensions;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using TokenEditorComboBox = KnowledgeManager.PL.TokenEditorComboBox;

    #endregion

    /// <summary>
    /// Interaction logic for MetapropertiesDataGrid.xaml
    /// </summary>
    public partial class MetapropertiesDataGrid : UserControl, IThesaurusTermControl
    {
        #region Global objects and variables
        #region Patterns and Artifacts

        private Artifact ArtifactToDraw
        {
            get
            {
                return this._artifactToDraw;
            }
        }

        private Artifact ArtifactWithProperty
        {
            get
            {
                return this._artifactWithProperty;
            }
        }

        #endregion
        #region Collections
        private List<SlotRestrictionSetup_MetapropertyInfo> SelectedRow
        {
            get
            {
                // This gives the current item only. It is null when nothing is selected.
                List<SlotRestrictionSetup_MetapropertyInfo> selectedProperty = null;
                if (this.propertiesDataGrid.SelectedItem != null)
                {
                    selectedProperty = (List<SlotRestrictionSetup_MetapropertyInfo>)this.propertiesDataGrid.SelectedItem;
                }

                return selectedProperty;
            }
        }

        private List<List<SlotRestrictionSetup_MetapropertyInfo>> SelectedRows
        {
            get
            {
                List<List<SlotRestrictionSetup_MetapropertyInfo>> selectedProperties = new List<List<SlotRestrictionSetup_MetapropertyInfo>>();

                // Null items are skipped, and the result is never null.
                if (this.propertiesDataGrid.SelectedItems != null && this.propertiesDataGrid.SelectedItems.Count > 0)
                {
                    foreach (List<SlotRestrictionSetup_MetapropertyInfo> selectedProperty in this.propertiesDataGrid.SelectedItems)
                    {
                        if (selectedProperty != null)
                        {
                            selectedProperties.Add(selectedProperty);
                        }
                    }
                }
                return selectedProperties;
            }
        }

        public List<List<SlotRestrictionSetup_MetapropertyInfo>> Metaproperties { get { return this.metaproperties; } }

        public List<SlotRestrictionSetup_MetapropertyInfo> MetaPropertiesCollection
        {
            get
            {
                // The rows are flattened into one list in display order, so every value of a
                // complex group appears in sequence.
                var dataSource = this.propertiesDataGrid.Items.OfType<List<SlotRestrictionSetup_MetapropertyInfo>>().ToList();
                var result = new List<SlotRestrictionSetup_MetapropertyInfo>();

                foreach (var meta in dataSource)
                {
                    result.AddRange(meta);
                }

                return result;
            }
        }

        /// <summary>
        /// Gets or sets the complex meta identifier.
        /// </summary>
        public int ComplexMetaID
        {
            get
            {
                return this.complexMetaID;
            }
            set
            {
                this.complexMetaID = value;
            }
        }

        #endregion
        #region Global variables

        /// <summary>
        /// Handler for adding or deleting the sub artifact of a term.
        /// </summary>
        /// <param name="originalKEToDrawArtifactContent">The KE holding the artifact content.</param>
        /// <param name="delete">if set to <c>true</c> the sub artifact is deleted.</param>
        public delegate void AddOrDeleteSubArtifactInTermEventHandler(KE originalKEToDrawArtifactContent, bool delete);

        public event AddOrDeleteSubArtifactInTermEventHandler AddOrDeleteSubArtifactInTerm;

        /// <summary>
        /// The data store
        /// </summary>
        private DataStore _dataStore;

        /// <summary>
        /// The metaproperties
        /// </summary>
        private List<List<SlotRestrictionSetup_MetapropertyInfo>> metaproperties;

        /// <summary>
        /// The pattern slots
        /// </summary>
        private List<SlotRestrictionSetup> patternSlots;

        /// <summary>
        /// My pattern
        /// </summary>
        private Pattern myPattern;

        /// <summary>
        /// The can add slot metaproperties
        /// </summary>
        private bool canAddSlotMetaproperties;

        /// <summary>
        /// The pattern name
        /// </summary>
        private string patternName;

        /// <summary>
        /// The metaproperties data table
        /// </summary>
        private ObservableCollection<MetaList<SlotRestrictionSetup_MetapropertyInfo>> metapropertiesDataTable;

        /// <summary>
        /// My selected ke
        /// </summary>
        private KE MyselectedKE;

        /// <summary>
        /// The original ke to draw artifact content
        /// </summary>
        private KE originalKEToDrawArtifactContent;

        /// <summary>
        /// My selected term
        /// </summary>
        private Term MyselectedTerm;

        /// <summary>
        /// The MetaPropertyOwner.
        /// </summary>
        private Artifact _artifactWithProperty;

        /// <summary>
        /// The name artifact
        /// </summary>
        private string _nameArtifact;

        /// <summary>
        /// The description artifact
        /// </summary>
        private string _descriptionArtifact;

        /// <summary>
        /// The artifact to draw
        /// </summary>
        public Artifact _artifactToDraw;

        /// <summary>
        /// From thesaurus
        /// </summary>
        private bool fromThesaurus;

        /// <summary>
        /// From term edition
        /// </summary>
        private bool fromTermEdition;

        /// <summary>
        /// From new meta
        /// </summary>
        private bool fromNewMeta;

        /// <summary>
        /// The multi metas gui
        /// </summary>
        private bool multiMetasGUI;

        /// <summary>
        /// The complex meta id
        /// </summary>
        private int complexMetaID;

        /// <summary>
        /// The add multi metas
        /// </summary>
        private bool addMultiMetas;

        /// <summary>
        /// The show context menu
        /// </summary>
        private bool showContextMenu;

        /// <summary>
        /// From textual generation
        /// </summary>
        private bool fromTextualGeneration;

        /// <summary>
        /// The had an error
        /// </summary>
        private bool hadAnerror = false;

        /// <summary>
        /// from indexing
        /// </summary>
        private bool fromIndexing = false;

        /// <summary>
        /// a protected indexing identifier
        /// </summary>
        private ICollection<Meta> indexingMetaproperties;
        /// <summary>
        /// The tokens
        /// </summary>
        private List<List<SyntaxInputInfo>> _tokens = null;
        /// <summary>
        /// The slot setups
        /// </summary>
        private List<SlotSetup> _slotSetups = null;

        /// <summary>
        /// A flag indicating if the window is read only.
        /// </summary>
        private bool _isReadOnly = false;

        /// <summary>
        /// A list of OperatorAndType for the collectionTypes.
        /// </summary>
        private List<IGenericContainer> _listOfOperations = null;

        /// <summary>
        /// A dictionary where we have a string for the attributeName and the valueType.
        /// </summary>
        private Dictionary<string, List<METAPROPERTIESIndexValueType>> _typesOfValues = null;

        /// <summary>
        /// The maximum number of properties.
        /// </summary>
        private int maxNumberOfProperties;

        /// <summary>
        /// The pattern slot object referenced creating a specific meta from or not.
        /// </summary>
        private Pattern_SLOT _slot;

        /// <summary>
        /// A flag indicating if we are working from the translation management.
        /// </summary>
        private bool isFromTranslationManagement;

        /// <summary>
        /// A flag indicating if the grid is a pivot one.
        /// </summary>
        public bool IsPivot;
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="MetapropertiesDataGrid"/> class.
        /// </summary>
        public MetapropertiesDataGrid()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Inits the specified data store.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <param name="selectedKE">The selected ke.</param>
        /// <param name="showContextMenu">if set to <c>true</c> [show context menu].</param>
        /// <param name="showTotalRow">if set to <c>true</c> [show total row].</param>
        /// <param name="fromTextualGeneration">if set to <c>true</c> [from textual generation].</param>
        /// <param name="operations">The operations can be *, = for values.</param>
        /// <param name="types">The types.</param>
        /// <param name="headerColumn">The header column.</param>
        /// <param name="maxProperties">The MAX properties.</param>
        /// <param name="slot">The slot.</param>
        /// <returns>
        /// true in case of success, false otherwise.
        /// </returns>
        public bool Init(DataStore dataStore, KE selectedKE, bool showContextMenu, bool showTotalRow, bool fromTextualGeneration = false,
            List<TokenEditorComboBox.GenericContainer> operations = null, List<METAPROPERTIESIndexValueType> types = null, string headerColumn = null, 
            int maxProperties = -1, Pattern_SLOT slot = null)
        {
            // This overload binds a thesaurus grid for the given KE, so the rows come from
            // ChangeTerm. The slot is forwarded.
            return this.Init(dataStore, null, false, true, selectedKE, null, null, String.Empty, false, false, 0, 
                showContextMenu, false, null, showTotalRow, false, fromTextualGeneration, false, 
                null, null, null, -1, slot);
        }

        /// <summary>
        /// Inits the specified data store.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <param name="indexingMetaproperties">The indexing metaproperties.</param>
        /// <param name="showTotalRow">if set to <c>true</c> [show total row].</param>
        /// <param name="fromTextualGeneration">if set to <c>true</c> [from textual generation].</param>
        /// <returns>
        /// true in case of success, false otherwise.
        /// </returns>
        public bool Init(DataStore dataStore, ICollection<Meta> indexingMetaproperties, bool showTotalRow, bool fromTextualGeneration = false)
        {
            // This overload is for indexing: the rows come from the given metas, and the context
            // menu is off.
            return this.Init(dataStore, null, false, false, null, null, null, String.Empty, false, false, 0, 
                false, true, indexingMetaproperties, showTotalRow, false, fromTextualGeneration, 
                false, null, null, null, -1);
        }

        /// <summary>
        /// Inits the specified data store.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <param name="selectedKE">The selected ke.</param>
        /// <param name="multiMetasGUI">if set to <c>true</c> [multi metas GUI].</param>
        /// <param name="addMultiMetas">if set to <c>true</c> [add multi metas].</param>
        /// <param name="complexMetaID">The complex meta unique idenentifier.</param>
        /// <param name="showTotalRow">if set to <c>true</c> [show total row].</param>
        /// <param name="fromTextualGeneration">if set to <c>true</c> we are working from 'Create metas from Text' dialogue.</param>
        /// <returns>
        /// true in case of success, false otherwise.
        /// </returns>
        public bool Init(DataStore dataStore, KE selectedKE, bool multiMetasGUI, bool addMultiMetas, int complexMetaID, bool showTotalRow,
            bool fromTextualGeneration = false)
        {
            // This is a thesaurus grid with the context menu on. complexMetaID picks the group to
            // edit, and 0 means a new group.
            return this.Init(dataStore, null, false, true, selectedKE, null, null, string.Empty, multiMetasGUI, addMultiMetas, 
                complexMetaID, true, false, null, showTotalRow, false, fromTextualGeneration, false, null, null, null, -1);
        }

        /// <summary>
        /// Overload constructor
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <param name="metaproperties">The metaproperties.</param>
        /// <param name="canAddSlotMetaproperties">if set to <c>true</c> [can add slot metaproperties].</param>
        /// <param name="tokens">Info tokens</param>
        /// <param name="slotSetups">Info tokens</param>
        /// <param name="patternSlots">The pattern slots.</param>
        /// <param name="pattern">The pattern.</param>
        /// <param name="patternName">Name of the pattern.</param>
        /// <param name="showTotalRow">if set to <c>true</c> [show total row].</param>
        /// <param name="fromTextualGeneration">if set to <c>true</c> we are working from 'Create textual meta for slot' dialogue.</param>
        /// <returns>
        /// true in case of success, false otherwise.
        /// </returns>
        public bool Init(DataStore dataStore, List<SlotRestrictionSetup_MetapropertyInfo> metaproperties, bool canAddSlotMetaproperties,
            List<List<SyntaxInputInfo>> tokens, List<SlotSetup> slotSetups, List<SlotRestrictionSetup> patternSlots, Pattern pattern, string patternName,
            bool showTotalRow, bool fromTextualGeneration = false)
        {
            // The tokens and slot setups are stored before Init. AddNewProperty and
            // EditMetaproperty use them to choose the token-aware dialog.
            _tokens = tokens;
            _slotSetups = slotSetups;

            // Parse
            var metapropertiesToUse = SimpleSRSMIListToCompoundList(metaproperties);

            // This overload runs in new meta mode with no artifact, so the first save builds one
            // only if a name was set.
            return Init(dataStore, metapropertiesToUse, canAddSlotMetaproperties, false, null, patternSlots, pattern, patternName, 
                false, false, 0, true, false, null, showTotalRow, true, fromTextualGeneration, 
                false, null, null, null, -1, null);
        }

        /// <summary>
        /// Simples the SRSMI list to compound list.
        /// </summary>
        /// <param name="metaproperties">The metaproperties.</param>
        /// <returns>An initialized List by SlotRestrictionSetup_MetapropertyInfo</returns>
        private static List<List<SlotRestrictionSetup_MetapropertyInfo>> SimpleSRSMIListToCompoundList(List<SlotRestrictionSetup_MetapropertyInfo> metaproperties)
        {
            List<List<SlotRestrictionSetup_MetapropertyInfo>> metapropertiesToUse = null;
            // A null or empty input returns null rather than an empty list. Init later replaces
            // null with an empty list.
            if ((metaproperties?.Count ?? 0) > 0)
            {
                metapropertiesToUse = new List<List<SlotRestrictionSetup_MetapropertyInfo>>();
                // Parse
                List<SlotRestrictionSetup_MetapropertyInfo> metasList;
                var usedComplexIDs = new List<int>();
                // Each simple value, or a value without a group id, gets its own row. A complex
                // group becomes one row, placed where its first member appears and ordered by
                // Position. For example, a simple A, group 5 values B (pos 2) and C (pos 1), then
                // a simple D give [[A],[C,B],[D]].
                foreach (var srs_MetaInfo in metaproperties)
                {
                    metasList = new List<SlotRestrictionSetup_MetapropertyInfo>();
                    // Add simple attributes (new list for each one) and first one from Compound attributes (remember to add all other values from this attribute in to this list!)
                    if ((srs_MetaInfo.ComplexType == MetadataType.Simple) || !srs_MetaInfo.ComplexMetaId.HasValue)
                    {
                        metasList.Add(srs_MetaInfo);
                        metapropertiesToUse.Add(metasList);
                    }
                    else
                    {
                        // Add all other values from this attribute into a same list
                        if (usedComplexIDs.Contains(srs_MetaInfo.ComplexMetaId.GetValueOrDefault()))
                        {
                            continue;
                        }

                        // The group row holds every value in the input with the same
                        // ComplexMetaId, including values further down the list.
                        metapropertiesToUse.Add(
                            metaproperties.Cast<SlotRestrictionSetup_MetapropertyInfo>().
                            Where(srsMI => srsMI.ComplexMetaId == srs_MetaInfo.ComplexMetaId).
                            OrderBy(srsMI => srsMI.Position).
                            ToList());

                        usedComplexIDs.Add(srs_MetaInfo.ComplexMetaId.GetValueOrDefault());
                    }
                }
            }
            return metapropertiesToUse;
        }

        /// <summary>
        /// Clears the grid.
        /// </summary>
        public void ClearGrid()
        {
            this.propertiesDataGrid.ItemsSource = null;
        }

        /// <summary>
        /// Inits the specified data store.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <param name="metaproperties">The metaproperties.</param>
        /// <param name="canAddSlotMetaproperties">if set to <c>true</c> [can add slot metaproperties].</param>
        /// <param name="fromThesaurus">if set to <c>true</c> [from thesaurus].</param>
        /// <param name="selectedKE">The selected ke.</param>
        /// <param name="patternSlots">The pattern slots.</param>
        /// <param name="pattern">The pattern.</param>
        /// <param name="patternName">Name of the pattern.</param>
        /// <param name="multiMetasGUI">if set to <c>true</c> [multi metas GUI].</param>
        /// <param name="addMultiMetas">if set to <c>true</c> [add multi metas].</param>
        /// <param name="complexMetaID">The complex meta unique idenentifier.</param>
        /// <param name="showContextMenu">if set to <c>true</c> [show context menu].</param>
        /// <param name="fromIndexing">if set to <c>true</c> [from indexing].</param>
        /// <param name="indexingMetaproperties">The indexing metaproperties.</param>
        /// <param name="showTotalRow">if set to <c>true</c> [show total row].</param>
        /// <param name="fromNewMeta"> form new meta </param>
        /// <param name="fromTextualGeneration">if set to <c>true</c> [from textual generation].</param>
        /// <param name="fromTermEdition">if set to <c>true</c> [from indexing].</param>
        /// <param name="operations">The operations can be *, = for values.</param>
        /// <param name="types">The types.</param>
        /// <param name="headerColumn">The header column.</param>
        /// <param name="maxProperties">The MAX properties.</param>
        /// <param name="slot">The slot.</param>
        /// <param name="artifact">The artifact.</param>
        /// <param name="nameArtifact">Name of the artifact.</param>
        /// <param name="descriptionArtifact">The description artifact.</param>
        /// <param name="isReadOnly">The is read only.</param>
        /// <param name="isFromTranslationManagement">if set to <c>true</c> [from translation management].</param>
        /// <returns>
        /// true in case of success, false otherwise.
        /// </returns>
        public bool Init(DataStore dataStore, List<List<SlotRestrictionSetup_MetapropertyInfo>> metaproperties, 
            bool canAddSlotMetaproperties, bool fromThesaurus, KE selectedKE, List<SlotRestrictionSetup> patternSlots, 
            Pattern pattern, string patternName, bool multiMetasGUI, bool addMultiMetas, int complexMetaID, 
            bool showContextMenu, bool fromIndexing, ICollection<Meta> indexingMetaproperties, bool showTotalRow, 
            bool fromNewMeta, bool fromTextualGeneration, bool fromTermEdition, List<IGenericContainer> operations, 
            Dictionary<string, List<METAPROPERTIESIndexValueType>> types, string headerColumn = null, int maxProperties = -1, 
            Pattern_SLOT slot = null, Artifact artifact = null, string nameArtifact = "", string descriptionArtifact = "", bool isReadOnly = false,
            bool isFromTranslationManagement = false)
        {
            // initOk is never set to false, so every overload reports success.
            bool initOk = true;

            this._dataStore = dataStore;

            this._isReadOnly = isReadOnly;

            this._listOfOperations = operations;
            this._typesOfValues = types;
            this._slot = slot;

            if (initOk)
            {
                // A null list is replaced with an empty one, so the grid can always bind to it and
                // ChangeTerm can clear it.
                if(metaproperties == null)
                    metaproperties = new List<List<SlotRestrictionSetup_MetapropertyInfo>>();

                this.fromNewMeta = fromNewMeta;
                // The caller's list is stored by reference, not copied. ChangeTerm clears it in
                // place, so the caller's list is emptied as well.
                this.metaproperties = metaproperties;
                this.canAddSlotMetaproperties = canAddSlotMetaproperties;
                this.fromThesaurus = fromThesaurus;
                this.fromTermEdition = fromTermEdition;
                this.multiMetasGUI = multiMetasGUI;
                this.addMultiMetas = addMultiMetas;
                this.showContextMenu = showContextMenu;

                this.fromTextualGeneration = fromTextualGeneration;

                if(!String.IsNullOrWhiteSpace(headerColumn))
                    this.Property.Header = headerColumn;

                // Under IsZaldatix every grid behaves as in translation management, whatever the
                // caller passed.
                this.isFromTranslationManagement = isFromTranslationManagement || CAKEEngine.IsZaldatix;

                if (CAKEEngine.IsZaldatix)
                {
                    this.MainPropertiesGroupBox.Header = KnowledgeManager.PL.Properties.Resources.GroupBox_Attributes;
                    this.SummaryText.Text = KnowledgeManager.PL.Properties.Resources.Attributes_Summary;

                    // Pivot grids act only as drag sources and the other grids only as drop
                    // targets, so a pivot grid never accepts drops.
                    if (this.IsPivot)
                    {
                        // The handler is removed before it is added, so repeated Init calls on the
                        // same control do not subscribe it twice.
                        this.propertiesDataGrid.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(this.PropertiesDataGrid_PreviewMouseLeftButtonDown);
                        this.propertiesDataGrid.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(this.PropertiesDataGrid_PreviewMouseLeftButtonDown);
                    }
                    else
                    {
                        this.propertiesDataGrid.AllowDrop = true;

                        this.propertiesDataGrid.Drop -= new DragEventHandler(this.PropertiesDataGrid_Drop);
                        this.propertiesDataGrid.Drop += new DragEventHandler(this.PropertiesDataGrid_Drop);

                        this.propertiesDataGrid.DragEnter -= new DragEventHandler(this.PropertiesDataGrid_DragEnter);
                        this.propertiesDataGrid.DragEnter += new DragEventHandler(this.PropertiesDataGrid_DragEnter);
                    }
                }

                if (CAKEEngine.IsZaldatix)
                {
                    this.AddNewPropertyMenuItem.Header = KnowledgeManager.PL.Properties.Resources.ContextMenuAddNewAttribute;
                    this.EditPropertyMenuItem.Header = KnowledgeManager.PL.Properties.Resources.ContextMenuEditAttribute;
                    this.DeletePropertyMenuItem.Header = KnowledgeManager.PL.Properties.Resources.ContextMenuDeleteAttribute;
                    this.DuplicatePropertyMenuItem.Header = KnowledgeManager.PL.Properties.Resources.ContextMenuDuplicateAttribute;
                }

                this.maxNumberOfProperties = maxProperties;

                this.Row2.Visible = showTotalRow;

                // The modes are checked in this order. New meta or translation management wins
                // over thesaurus, and indexing is used only when fromThesaurus is false.
                if (fromNewMeta || isFromTranslationManagement)
                {
                    this.DuplicatePropertyMenuItem.Visibility = Visibility.Hidden;

                    if (artifact != null)
                    {
                        this._artifactWithProperty = artifact;
                        this._artifactToDraw = artifact;
                        // LoadUIFromArtifact fills metapropertiesDataTable. The fallback below
                        // then keeps that table instead of rebuilding it from metaproperties.
                        this.LoadUIFromArtifact(artifact);
                    }
                    else
                    {
                        // Without an artifact, the name and description are kept so that
                        // CreateArtifactToDraw can build one on the first save.
                        this._nameArtifact = nameArtifact;
                        this._descriptionArtifact = descriptionArtifact;
                    }
                }
                else if (fromThesaurus && !fromIndexing)
                {
                    this.DuplicatePropertyMenuItem.Visibility = Visibility.Hidden;

                    this.ChangeTerm(selectedKE, complexMetaID);
                }
                else if (!fromThesaurus && !fromIndexing)
                {
                    this.patternName = patternName;
                    this.patternSlots = patternSlots;
                    this.myPattern = pattern;
                }
                else if (!fromThesaurus && fromIndexing)
                {
                    // The table is reset first, so an indexing Init never reuses rows from an
                    // earlier call.
                    this.metapropertiesDataTable = null;

                    this.fromIndexing = fromIndexing;
                    this.indexingMetaproperties = indexingMetaproperties;

                    List<List<SlotRestrictionSetup_MetapropertyInfo>> indexingMetaInfo = new List<List<SlotRestrictionSetup_MetapropertyInfo>>();

                    // Complex values come first, one row per group id. Simple values follow, one
                    // row each. Null entries are filtered out before the grouping.
                    foreach (var sameGroupMetapropertyInfoList in SlotRestrictionSetup_MetapropertyInfo.GetSlotRestrictionSetups_MetapropertyInfo_From_MetasV17(indexingMetaproperties).Where(x => x != null && x.ComplexMetaId.HasValue).
                        GroupBy(x => x.ComplexMetaId).ToList())
                    {
                        indexingMetaInfo.Add(sameGroupMetapropertyInfoList.ToList());
                    }

                    foreach (var differentMetapropertyInfo in SlotRestrictionSetup_MetapropertyInfo.GetSlotRestrictionSetups_MetapropertyInfo_From_MetasV17(indexingMetaproperties).Where(Slot => !Slot.ComplexMetaId.HasValue).ToList())
                    {
                        List<SlotRestrictionSetup_MetapropertyInfo> metapropertyInfo = new List<SlotRestrictionSetup_MetapropertyInfo>();
                        metapropertyInfo.Add(differentMetapropertyInfo);
                        indexingMetaInfo.Add(metapropertyInfo);
                    }

                    this.metapropertiesDataTable = new ObservableCollection<MetaList<SlotRestrictionSetup_MetapropertyInfo>>(indexingMetaInfo.ToMetaList());
                }

                // The table is built from metaproperties only when no branch above has already
                // filled it.
                if (this.metapropertiesDataTable == null)
                    this.metapropertiesDataTable = new ObservableCollection<MetaList<SlotRestrictionSetup_MetapropertyInfo>>(this.metaproperties.ToMetaList());

                // Rows are always sorted by their first value's PatternInstanceStartIndex before
                // binding.
                this.metapropertiesDataTable = this.ReorderObservable(this.metapropertiesDataTable);

                this.propertiesDataGrid.ItemsSource = this.metapropertiesDataTable;
            }

            return initOk;
        }

        /// <summary>
        /// Loads the UI from artifact.
        /// </summary>
        /// <param name="artifact">The artifact.</param>
        private void LoadUIFromArtifact(Artifact artifact)
        {
            if (artifact != null)
            {
                // The term is taken from the artifact's first referencing KE only when no term is
                // known yet. A term that is already set is kept.
                if (this.MyselectedTerm == null)
                {
                    if (artifact?.KEsAsReferenceFirstItem?.MySelf?.Term != null)
                    {
                        this.MyselectedTerm = artifact.KEsAsReferenceFirstItem.MySelf.Term;
                    }
                }

                if (artifact.MetaProperties != null && artifact.MetaProperties.Count > 0)
                {
                    this.indexingMetaproperties = artifact.MetaProperties;

                    List<List<SlotRestrictionSetup_MetapropertyInfo>> indexingMetaInfo = new List<List<SlotRestrictionSetup_MetapropertyInfo>>();

                    foreach (var sameGroupMetapropertyInfoList in SlotRestrictionSetup_MetapropertyInfo.GetSlotRestrictionSetups_MetapropertyInfo_From_MetasV17(indexingMetaproperties).Where(x => x != null && x.ComplexMetaId.HasValue).
                        GroupBy(x => x.ComplexMetaId).ToList())
                    {
                        indexingMetaInfo.Add(sameGroupMetapropertyInfoList.ToList());
                    }

                    // metaproperties is seeded with the complex groups only while it is empty.
                    // Simple rows are added to the table afterwards but not to metaproperties.
                    if (this.metaproperties == null || this.metaproperties.Count == 0)
                    {
                        if (indexingMetaInfo != null && indexingMetaInfo.Count > 0)
                        {
                            this.metaproperties = indexingMetaInfo;
                        }
                    }

                    foreach (var differentMetapropertyInfo in SlotRestrictionSetup_MetapropertyInfo.GetSlotRestrictionSetups_MetapropertyInfo_From_MetasV17(indexingMetaproperties).Where(Slot => Slot != null && !Slot.ComplexMetaId.HasValue).ToList())
                    {
                        List<SlotRestrictionSetup_MetapropertyInfo> metapropertyInfo = new List<SlotRestrictionSetup_MetapropertyInfo>();
                        metapropertyInfo.Add(differentMetapropertyInfo);
                        indexingMetaInfo.Add(metapropertyInfo);
                    }

                    this.metapropertiesDataTable = new ObservableCollection<MetaList<SlotRestrictionSetup_MetapropertyInfo>>(indexingMetaInfo.ToMetaList());
                }
                else
                {
                    // With no metas, MetaProperties may be null or empty, and the table then ends
                    // up empty.
                    this.indexingMetaproperties = artifact.MetaProperties;

                    List<List<SlotRestrictionSetup_MetapropertyInfo>> indexingMetaInfo = new List<List<SlotRestrictionSetup_MetapropertyInfo>>();

                    foreach (var sameGroupMetapropertyInfoList in SlotRestrictionSetup_MetapropertyInfo.GetSlotRestrictionSetups_MetapropertyInfo_From_MetasV17(indexingMetaproperties).Where(x => x != null && x.ComplexMetaId.HasValue).
                        GroupBy(x => x.ComplexMetaId).ToList())
                    {
                        indexingMetaInfo.Add(sameGroupMetapropertyInfoList.ToList());
                    }

                    this.metapropertiesDataTable = new ObservableCollection<MetaList<SlotRestrictionSetup_MetapropertyInfo>>(indexingMetaInfo.ToMetaList());
                }
            }
        }


        /// <summary>
        /// PropertiesDataGrid_s the drag enter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void PropertiesDataGrid_DragEnter(object sender, DragEventArgs e)
        {
            // A copy is offered only for data carrying a MetaList. Anything else is refused, and
            // so is a drag with no data.
            if (e != null && e.Data != null && e.Data.GetDataPresent(typeof(MetaList<SlotRestrictionSetup_MetapropertyInfo>)))
            {
                e.Effects = DragDropEffects.Copy;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }

        }

        /// <summary>
        /// PropertiesDataGrid_s the preview mouse left button down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void PropertiesDataGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // SelectedRows never returns null, so every left press on a pivot grid starts a drag,
            // even with nothing selected. DoDragDrop blocks until the drag ends.
            if (this.SelectedRows != null)
            {
                DragDrop.DoDragDrop(this.propertiesDataGrid, this.SelectedRows, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// PropertiesDataGrid_s the drop.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void PropertiesDataGrid_Drop(object sender, DragEventArgs e)
        {
            // Filter the dragging objects
            var dataObj = e.Data.GetData(typeof(List<List<SlotRestrictionSetup_MetapropertyInfo>>));
            if (dataObj != null && dataObj is List<List<SlotRestrictionSetup_MetapropertyInfo>>)
            {
                List<List<SlotRestrictionSetup_MetapropertyInfo>> propertiesList = (List<List<SlotRestrictionSetup_MetapropertyInfo>>)dataObj;
                if (propertiesList != null && propertiesList.Count > 0)
                {
                    foreach (var property in propertiesList)
                    {
                        // Only simple meta
                        if (property != null && property.Count == 1 && this._artifactToDraw != null)
                        {
                            // An attribute that already exists on the target is not added again,
                            // so dropping a value twice does not create a duplicate.
                            if (!String.IsNullOrWhiteSpace(property[0].ATTRIBUTE_As_String) &&
                                       this._artifactToDraw.get_MetaPropertiesByTagFirstMeta(property[0].ATTRIBUTE_As_String, false) == null)
                            {
                                new Meta(this._artifactToDraw, true, property[0].ATTRIBUTE_As_String, property[0].VALUE_As_String, property[0].OperationType);
                                // The UI is reloaded after each added meta, so later items in the
                                // same drop see the new state.
                                this.LoadUIFromArtifact(_artifactToDraw);
                                this.LoadMetaproperties();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the metaproperties.
        /// </summary>
        private void LoadMetaproperties()
        {
            this.LoadMetaproperties(null);
        }

        /// <summary>
        /// Loads the metaproperties.
        /// </summary>
        /// <param name="selectedMetaproperty">The selected metaproperty.</param>
        private void LoadMetaproperties(SlotRestrictionSetup_MetapropertyInfo selectedMetaproperty)
        {
            int propertiesCount = 0;
            // The rows are rebuilt from the artifact only in thesaurus mode. Other modes simply
            // rebind the existing table.
            if (this.fromThesaurus)
            {
                this.metapropertiesDataTable = this.GetSRSCollectionFromListsOfMetasList();
            }
     
            this.propertiesDataGrid.ItemsSource = this.metapropertiesDataTable;

            KnowledgeManager.PL.Extensions.DatagridWPFExtensions.SetFirstRowAsSelected(this.propertiesDataGrid);

            // propertiesCount is never changed in this method, so Row0 ends up hidden.
            if (propertiesCount != 0)
            {
                this.Row0.Visible = true;
            }
            else
            {
                this.Row0.Visible = false;
            }          
        }

        /// <summary>
        /// Gets the slot restriction set up collecion from lists of metas list.
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<MetaList<SlotRestrictionSetup_MetapropertyInfo>> GetSRSCollectionFromListsOfMetasList()
        {
            ObservableCollection<MetaList<SlotRestrictionSetup_MetapropertyInfo>> SRSMetaInfo;
            ObservableCollection<List<SlotRestrictionSetup_MetapropertyInfo>> listOfListOfSRSMetas = null;

            // Without an artifact the result is an empty collection, never null. Callers can
            // therefore use ToList on it directly.
            if (this._artifactToDraw != null)
            {
                listOfListOfSRSMetas = SlotRestrictionSetup_MetapropertyInfo.GetSlotRestrictionSetups_MetapropertyInfo_From_MetasV17(this._artifactToDraw);
            }
            SRSMetaInfo = new ObservableCollection<MetaList<SlotRestrictionSetup_MetapropertyInfo>>();
            if (listOfListOfSRSMetas != null && listOfListOfSRSMetas.Count > 0)
            {
                foreach (var sRSMetas in listOfListOfSRSMetas)
                {
                    SRSMetaInfo.Add(sRSMetas.ToMetaList());
                }
            }
            return SRSMetaInfo;
        }

        /// <summary>
        /// Propertieses the data grid_ context menu opening.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ContextMenuEventArgs" /> instance containing the event data.</param>
        private void propertiesDataGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (this.showContextMenu)
            {
                // Read-only grids hide the editing items and the separators. Select, copy and
                // refresh stay available.
                if (this._isReadOnly)
                {
                    this.AddNewPropertyMenuItem.Visibility = Visibility.Hidden;
                    this.EditPropertyMenuItem.Visibility = Visibility.Hidden;
                    this.DeletePropertyMenuItem.Visibility = Visibility.Hidden;
                    this.DuplicatePropertyMenuItem.Visibility = Visibility.Hidden;

                    this.EditOptionsSeparator.Visibility = Visibility.Hidden;
                    this.EditOptionsSeparator2.Visibility = Visibility.Hidden;
                }

                // This counts rows, not the selection, so the edit, delete and duplicate items are
                // enabled whenever the grid has any rows.
                bool weHaveRowsSelected = this.propertiesDataGrid != null && this.propertiesDataGrid.Items.Count > 0;

                // A maximum of -1 means no limit. For example, with a maximum of 3, the third row
                // disables Add and the header gets the limit text added.
                if (this.maxNumberOfProperties != -1)
                {
                    this.AddNewPropertyMenuItem.IsEnabled = this.propertiesDataGrid.Items.Count < this.maxNumberOfProperties;

                    if (!this.AddNewPropertyMenuItem.IsEnabled)
                        this.AddNewPropertyMenuItem.Header = KnowledgeManager.PL.Properties.DatagridResources.ContextMenuAddNewProperty17 + " " + KnowledgeManager.PL.Properties.Resources.MaxPropertiesReached;
                    else
                        this.AddNewPropertyMenuItem.Header = KnowledgeManager.PL.Properties.DatagridResources.ContextMenuAddNewProperty17;
                }

                this.EditPropertyMenuItem.IsEnabled = weHaveRowsSelected;
                this.DeletePropertyMenuItem.IsEnabled = weHaveRowsSelected;
                this.DuplicatePropertyMenuItem.IsEnabled = weHaveRowsSelected;
            }
            else
            {
                // Marking the event handled stops the menu from opening at all.
                e.Handled = true;
            }

            // The IsZaldatix headers are set again on every opening, because the limit branch
            // above may have overwritten the Add header.
            if (CAKEEngine.IsZaldatix)
            {
                this.AddNewPropertyMenuItem.Header = KnowledgeManager.PL.Properties.Resources.ContextMenuAddNewAttribute;
                this.EditPropertyMenuItem.Header = KnowledgeManager.PL.Properties.Resources.ContextMenuEditAttribute;
                this.DeletePropertyMenuItem.Header = KnowledgeManager.PL.Properties.Resources.ContextMenuDeleteAttribute;
                this.DuplicatePropertyMenuItem.Header = KnowledgeManager.PL.Properties.Resources.ContextMenuDuplicateAttribute;

                if (this.IsPivot && this._dataStore != null)
                {
                    // For pivot grids the user's CanManagePivot privilege overrides every enabled
                    // state set above.
                    this.AddNewPropertyMenuItem.IsEnabled = this.EditPropertyMenuItem.IsEnabled = this.DeletePropertyMenuItem.IsEnabled = this.DuplicatePropertyMenuItem.IsEnabled = this._dataStore.Engine.ActiveUser.Privileges.CanManagePivot;
                }
            }
        }

        /// <summary>
        /// Adds the new simple property menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void AddNewSimplePropertyMenuItem_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Edits the property menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void EditPropertyMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.EditMetaproperty();
            this.metapropertiesDataTable = this.ReorderObservable(this.metapropertiesDataTable);
            this.propertiesDataGrid.ItemsSource = this.metapropertiesDataTable;
            KnowledgeManager.PL.Extensions.DatagridWPFExtensions.SetFirstRowAsSelected(this.propertiesDataGrid);
        }

        /// <summary>
        /// Deletes the property menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void DeletePropertyMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.DeleteMetaproperties(this.GetSelectedMetaproperties(), false);
            KnowledgeManager.PL.Extensions.DatagridWPFExtensions.SetFirstRowAsSelected(this.propertiesDataGrid);
        }

        /// <summary>
        /// Duplicates the property menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void DuplicatePropertyMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.DuplicateMetaproperty();
        }

        /// <summary>
        /// Selectes all menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void SelectAllMenuItem_Click(object sender, RoutedEventArgs e)
        {
            KnowledgeManager.PL.Extensions.DatagridWPFExtensions.SelectedAllRows(this.propertiesDataGrid);
        }

        /// <summary>
        /// Selects the none menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void SelectNoneMenuItem_Click(object sender, RoutedEventArgs e)
        {
            KnowledgeManager.PL.Extensions.DatagridWPFExtensions.UnSelectedRows(this.propertiesDataGrid);
        }

        /// <summary>
        /// Copies the selected row menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void CopySelectedRowMenuItem_Click(object sender, RoutedEventArgs e)
        {
            KnowledgeManager.PL.Extensions.DatagridWPFExtensions.CopyContentToClipboard(this.propertiesDataGrid);
        }

        /// <summary>
        /// Refreshes the menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void RefreshMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.LoadMetaproperties();
        }

        #region "Edit and Delete Methods"
        /// <summary>
        /// Handles the MouseDoubleClick event of the propertiesDataGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void propertiesDataGrid_DoubleClick(object sender, RoutedEventArgs e)
        {
            // A double click edits only when the context menu is enabled, so read-only callers
            // that turned the menu off also lose edit by double click.
            if (this.showContextMenu)
            {
                this.EditMetaproperty();
                this.metapropertiesDataTable = this.ReorderObservable(this.metapropertiesDataTable);
                this.propertiesDataGrid.ItemsSource = this.metapropertiesDataTable;
                KnowledgeManager.PL.Extensions.DatagridWPFExtensions.SetFirstRowAsSelected(this.propertiesDataGrid);
            }
        }

        /// <summary>
        /// Get the selected SRMI's lists
        /// </summary>
        /// <returns>List of selected SRMI's lists</returns>
        private List<List<SlotRestrictionSetup_MetapropertyInfo>> GetSelectedMetaproperties()
        {
            // This returns null, not an empty list, when nothing is selected. AddArtifactToDraw
            // relies on that null check.
            List<List<SlotRestrictionSetup_MetapropertyInfo>> selectedMetaproperties = null;

            List<List<SlotRestrictionSetup_MetapropertyInfo>> srmiLists = this.SelectedRows;
            if (srmiLists != null && srmiLists.Count > 0)
            {
                selectedMetaproperties = new List<List<SlotRestrictionSetup_MetapropertyInfo>>();
                foreach (List<SlotRestrictionSetup_MetapropertyInfo> srmiList in srmiLists)
                {
                    selectedMetaproperties.Add(srmiList);
                }
            }
            return selectedMetaproperties;
        }

        /// <summary>
        /// Adds the new property.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void AddNewPropertyMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (!this.AddNewProperty())
            {
                if (this.hadAnerror)
                {
                    System.Windows.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.PROPERTYCREATIONERROR, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }

            this.metapropertiesDataTable = this.ReorderObservable(this.metapropertiesDataTable);
            this.propertiesDataGrid.ItemsSource = this.metapropertiesDataTable;
            KnowledgeManager.PL.Extensions.DatagridWPFExtensions.SetFirstRowAsSelected(this.propertiesDataGrid);
        }

        /// <summary>
        /// Adds the new property.
        /// </summary>
        private bool AddNewProperty()
        {
            bool ok = false;
            Random rnd = new Random();
            List<SlotRestrictionSetup_MetapropertyInfo> metasCollection = new List<SlotRestrictionSetup_MetapropertyInfo>();

            MetapropertiesAttributeValueWindow MetapropertiesWindow = new MetapropertiesAttributeValueWindow();
            if (this.fromTextualGeneration)
            {
                MetapropertiesWindow.Init(this._dataStore, this._slot, metasCollection, this._listOfOperations, this._typesOfValues, false);
            }
            else
            {
                if (this._tokens != null && this._tokens.Count > 0 && this._slotSetups != null && this._slotSetups.Count > 0)
                {
                    MetapropertiesWindow.Init(this._dataStore, metasCollection, this._tokens, this._slotSetups, !this.fromThesaurus, false);
                }
                else if (this.fromNewMeta)
                {
                    MetapropertiesWindow.Init(this._dataStore, metasCollection, !this.fromNewMeta, this.MyselectedTerm, false);
                }
                else if (this.isFromTranslationManagement)
                {
                    MetapropertiesWindow.Init(this._dataStore, metasCollection, !this.fromThesaurus, this.MyselectedTerm, this.isFromTranslationManagement);
                }
                else
                {
                    MetapropertiesWindow.Init(this._dataStore, metasCollection, !this.fromThesaurus, this.MyselectedTerm, false);
                }
            }

            bool? dialogResult = MetapropertiesWindow.ShowDialog();

            // A cancelled dialog leaves the table unchanged. The caller still re-sorts the table
            // and rebinds the grid.
            if (dialogResult == true)
            {
                // Create the metaproperty.
                this.hadAnerror = this.AddSRSMetaInfo(rnd, MetapropertiesWindow) == MetadataType.None;

                ok = true;
            }
            else
            {
                ok = true;
            }
            return ok;
        }


        /// <summary>
        /// Adds the metapropiertes info.
        /// </summary>
        /// <param name="rnd">Random number</param>
        /// <param name="metasWindow">Metapropierties window</param>
        /// <returns>The metadata type of the attributes added</returns>
        private MetadataType AddSRSMetaInfo(Random rnd, MetapropertiesAttributeValueWindow metasWindow)
        {
            // The complex id is assigned once for the whole dialog result, so all values entered
            // together share one ComplexMetaID. A Simple value in the same batch does not get one.
            bool complexTypeNotAssigned = false;
            MetadataType complexType = MetadataType.None;
            foreach (var slotRestrictionSetupMetapropertyInfo in metasWindow.ListOfSLotRestrictionSetupMetaPropertyInfo)
            {
                // Under IsZaldatix, bool1 values are normalized. A case-insensitive "yes" becomes
                // "true", and anything else, including null or "no", becomes "false".
                if (CAKEEngine.IsZaldatix && slotRestrictionSetupMetapropertyInfo.ValueType == METAPROPERTIESIndexValueType.bool1)
                {
                    if (string.Compare(slotRestrictionSetupMetapropertyInfo.VALUE_As_String, "yes", true) == 0)
                    {
                        slotRestrictionSetupMetapropertyInfo.VALUE_As_String = "true";
                    }
                    else
                    {
                        slotRestrictionSetupMetapropertyInfo.VALUE_As_String = "false";
                    }
                }

                #region "Get the complex type."
                if (slotRestrictionSetupMetapropertyInfo.ComplexType == MetadataType.Simple)
                {
                    complexType = slotRestrictionSetupMetapropertyInfo.ComplexType;
                }
                else
                {
                    complexType = slotRestrictionSetupMetapropertyInfo.ComplexType;
                    if (!complexTypeNotAssigned)
                    {
                        // A complex value needs an artifact so it can get a fresh group id. The
                        // artifact is created on demand, and if it is created, _artifactToDraw
                        // keeps it for later saves.
                        if (this._artifactToDraw == null)
                            this._artifactToDraw = this.CreateArtifactToDraw();

                        if (this._artifactToDraw != null)
                        {
                            this.ComplexMetaID = Artifact.GetNewComplexMetaID(this._artifactToDraw);
                        }
                        else
                        {
                            // When no artifact can be created, the group id is taken at random
                            // from 1 to 1999. It then has no guarantee of being unique among
                            // existing groups.
                            this.ComplexMetaID = new Random().Next(1, 2000);
                        }

                        complexTypeNotAssigned = true;
                    }
                    slotRestrictionSetupMetapropertyInfo.ComplexMetaId = this.ComplexMetaID;
                }
                #endregion
                // End of loop
            }
            // The new row is appended and then the table is re-sorted. ReorderObservable returns a
            // new collection, so ItemsSource has to be rebound to it.
            this.metapropertiesDataTable.Add(metasWindow.ListOfSLotRestrictionSetupMetaPropertyInfo.ToMetaList());
            this.metapropertiesDataTable = this.ReorderObservable(this.metapropertiesDataTable);
            // Now we refresh the grid
            this.propertiesDataGrid.ItemsSource = this.metapropertiesDataTable;
            // Only thesaurus and translation modes write to the artifact at once. Other modes keep
            // the change in the table until the caller saves it.
            if (this.fromThesaurus || this.isFromTranslationManagement)
            {
                if (complexType == MetadataType.Simple)
                {
                    this.Save(true, false);
                }

                if (complexType == MetadataType.ComplexSingle || complexType == MetadataType.ComplexMulti)
                {
                    this.multiMetasGUI = true;

                    this.Save(true, false);
                }
            }

            // The returned value is the type of the last value handled. An empty dialog list
            // returns None, which the caller records as an error.
            return complexType;
        }

        /// <summary>
        /// Saves the metas.
        /// </summary>
        public void SaveMetas()
        {
            this.Save(true, false);
        }
        /// <summary>
        /// Edits the metaproperty.
        /// </summary>
        private void EditMetaproperty()
        {
            this.EditMetaproperty(null);
        }

        /// <summary>
        /// Edits the selected metaproperty.
        /// </summary>
        /// <param name="editMetaproperty">The edit metaproperty.</param>
        private void EditMetaproperty(Pattern_METAPROPERTY_Info editMetaproperty)
        {
            try
            {
                // Only the current item is edited, even when several rows are selected. Nothing
                // happens when no row is selected.
                List<SlotRestrictionSetup_MetapropertyInfo> currentMetaproperties = this.SelectedRow;
                if (currentMetaproperties != null)
                {
                    MetapropertiesAttributeValueWindow MetapropertiesWindow = new MetapropertiesAttributeValueWindow();
                    if (this.fromTextualGeneration)
                    {
                        MetapropertiesWindow.Init(this._dataStore, this._slot, currentMetaproperties, this._listOfOperations, this._typesOfValues, false);
                    }
                    else
                    {
                        if (this._tokens != null && this._tokens.Count > 0 && this._slotSetups != null && this._slotSetups.Count > 0)
                        {
                            MetapropertiesWindow.Init(this._dataStore, currentMetaproperties, this._tokens, this._slotSetups, !this.fromThesaurus, false);
                        }
                        else if (this.isFromTranslationManagement)
                        {
                            MetapropertiesWindow.Init(this._dataStore, currentMetaproperties, !this.fromThesaurus, this.MyselectedTerm, this.isFromTranslationManagement);
                        }
                        else
                        {
                            MetapropertiesWindow.Init(this._dataStore, currentMetaproperties, !this.fromThesaurus, this.MyselectedTerm, false);
                        }
                    }
                    Random rnd = new Random();

                    // Displays a window where we could choose the data.
                    bool? dialogResult = MetapropertiesWindow.ShowDialog();

                    // An edit is done as delete plus add. The old row leaves the table, its metas
                    // are removed from the target, and the edited values are added as a new row. A
                    // complex row therefore gets a new group id.
                    if (dialogResult == true)
                    {
                        // Delete the metaproperty.
                        // First, Update the records in the dataTable.
                        this.metapropertiesDataTable.Remove((MetaList<SlotRestrictionSetup_MetapropertyInfo>)currentMetaproperties);

                        // Second, Delete from the SCM.
                        List<List<SlotRestrictionSetup_MetapropertyInfo>> currentMetaInfoList = new List<List<SlotRestrictionSetup_MetapropertyInfo>>();
                        currentMetaInfoList.Add(currentMetaproperties);

                        // The original KE takes precedence over the owning artifact. With neither
                        // set, the old metas stay in the engine while the row is re-added.
                        if (this.originalKEToDrawArtifactContent != null)
                            this.DeleteAndSave(currentMetaInfoList, this.originalKEToDrawArtifactContent);
                        else if (this.ArtifactWithProperty != null)
                            this.DeleteAndSave(currentMetaInfoList, this.ArtifactWithProperty);

                        // Finally, Add again to create and store the new values.
                        this.AddSRSMetaInfo(rnd, MetapropertiesWindow);
                    }
                    KnowledgeManager.PL.Extensions.DatagridWPFExtensions.SetFirstRowAsSelected(this.propertiesDataGrid);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);

                System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.CANNOT_EDIT_METAPROPERTY, WindowExtension.GetCurrentExeTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Deletes the metaproperties.
        /// </summary>
        /// <param name="selectedMetaproperties">The selected metaproperties.</param>
        /// <param name="isEditting">if set to <c>true</c> [is editting].</param>
        private void DeleteMetaproperties(List<List<SlotRestrictionSetup_MetapropertyInfo>> selectedMetaproperties, bool isEditting)
        {
            bool ok = false;
            bool noSelectedMetaproperties = false;
            string msg = null;

            try
            {
                #region Delete all metaproperties that we have selected. Not necessarily all of them, some of them may not may be deleted.
                if (selectedMetaproperties != null && selectedMetaproperties.Count > 0)
                {
                    #region Confirmation message and data initialization.
                    string question;
                    if (selectedMetaproperties.Count == 1)
                    {
                        question = KnowledgeManager.PL.Properties.Resources.DELETE_1_METAPROPERTY_QUESTION;
                        msg = KnowledgeManager.PL.Properties.Resources.DELETE_1_METAPROPERTY_OK;
                    }
                    else
                    {
                        question = String.Format(KnowledgeManager.PL.Properties.Resources.DELETE_N_METAPROPERTIES_QUESTION_FORMAT, selectedMetaproperties.Count);
                        msg = String.Format(KnowledgeManager.PL.Properties.Resources.DELETE_N_METAPROPERTIES_OK_FORMAT, selectedMetaproperties.Count);
                    }
                    #endregion

                    // When editing, the confirmation is skipped. Cancel marks the outcome as
                    // having no selection, so no failure message is shown.
                    if (isEditting || System.Windows.Forms.MessageBox.Show(question, WindowExtension.GetCurrentExeTitle(), System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;

                        // ok is overwritten on each row, so the outcome shown below depends on the
                        // last row processed.
                        foreach (var selectedMetaproperty in selectedMetaproperties)
                        {
                            // Values tied to an indexer post-process configuration get extra
                            // checks. Every other row is deleted directly.
                            var metaListWithIndexer = selectedMetaproperty.Cast<SlotRestrictionSetup_MetapropertyInfo>().Where(mi => mi.BelongsToAnIndexerConfigurationPostProcessProperty).ToList();
                            if(metaListWithIndexer == null || metaListWithIndexer.Count <= 0)
                            {
                                ok = this.DeleteMetaproperties(selectedMetaproperty);
                            }
                            else
                            {
                                // Check if it's used in another managed pattern or not
                                var metaListNotUsedInAnotherPattern = metaListWithIndexer.Where(mi => !mi.UsedInAnotherPattern).ToList();

                                if (metaListNotUsedInAnotherPattern != null && metaListNotUsedInAnotherPattern.Count > 0)
                                {
                                    // Take last metaproperties
                                    var removeList = this._dataStore.IndexationConfigurator.GetLastSimilarMetaProperty(metaListNotUsedInAnotherPattern);
                                    if (removeList != null && removeList.Count > 0)
                                    {
                                        //Show error message
                                        foreach (var item in removeList)
                                        {
                                            // This mutates the selected row itself. The later Save
                                            // call then receives the reduced rows.
                                            selectedMetaproperty.Remove(item);
                                        }
                                        var stringAttributesConcatenated = String.Join("\r\n    · ", removeList.Select(mi => String.Format("'{0}'", mi.ATTRIBUTE_As_String)).ToArray());

                                        string showMessage;
                                        if (removeList.Count == 1)
                                        {
                                            showMessage = String.Format(KnowledgeManager.PL.Properties.Resources.CANNOT_DELETE_A_METAPROPERTY_USED_IN_THE_INDEXER_CONFIGURATION_BECAUSE_IT_IS_THE_LAST_OF_THIS_TYPE_FORMAT, stringAttributesConcatenated);
                                        }
                                        else
                                        {
                                            showMessage = String.Format(KnowledgeManager.PL.Properties.Resources.CANNOT_DELETE_SOME_METAPROPERTIES_USED_IN_THE_INDEXER_CONFIGURATION_BECAUSE_THEY_ARE_THE_LAST_OF_THIS_TYPE_FORMAT, removeList.Count, "\r\n    · " + stringAttributesConcatenated);
                                        }

                                        System.Windows.Forms.MessageBox.Show(showMessage, WindowExtension.GetCurrentExeTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                                        // The success text is recounted from what is left in this
                                        // row. The values left are then deleted, and if none are
                                        // left, ok keeps its value from an earlier row.
                                        if (selectedMetaproperty.Count == 1)
                                        {
                                            msg = KnowledgeManager.PL.Properties.Resources.DELETE_1_METAPROPERTY_OK;
                                        }
                                        else
                                        {
                                            msg = String.Format(KnowledgeManager.PL.Properties.Resources.DELETE_N_METAPROPERTIES_OK_FORMAT, selectedMetaproperty.Count);
                                        }

                                        if (selectedMetaproperty.Count > 0)
                                        {
                                            ok = this.DeleteMetaproperties(selectedMetaproperty);
                                        }
                                    }
                                    else
                                    {
                                        ok = this.DeleteMetaproperties(selectedMetaproperty);
                                    }
                                }
                                else
                                {
                                    // Delete
                                    ok = this.DeleteMetaproperties(selectedMetaproperty);
                                }
                            }
                        }
                    } 
                    else
                    {
                        noSelectedMetaproperties = true;
                    }
                }
                else
                {
                    noSelectedMetaproperties = true;
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);

                ok = false;
                noSelectedMetaproperties = false;
            }
            finally
            {
                // The wait cursor is reset in finally, so an exception cannot leave it stuck.
                Mouse.OverrideCursor = null;
            }

            #region If we have deleted the data, then we refresh the GUI. Else, If there was an error we display a message.

            // On success, only thesaurus, textual generation and translation modes persist the
            // deletion. After that, the grid is reloaded in every mode.
            if (ok && !String.IsNullOrEmpty(msg))
            {
                if (this.fromThesaurus || this.fromTextualGeneration || this.isFromTranslationManagement)
                {
                    this.Save(false, false, selectedMetaproperties);
                }

                this.LoadMetaproperties(null);

                if (!isEditting)
                    System.Windows.Forms.MessageBox.Show(msg, WindowExtension.GetCurrentExeTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                string cannotDeleteMsg = null;

                // A failure with a selection shows a single or plural message. With no selection,
                // or after Cancel, no message is shown.
                if (selectedMetaproperties != null && selectedMetaproperties.Count > 0)
                {
                    if (selectedMetaproperties.Count == 1)
                        cannotDeleteMsg = KnowledgeManager.PL.Properties.Resources.CANNOT_DELETE_1_METAPROPERTY;
                    else
                        cannotDeleteMsg = String.Format(KnowledgeManager.PL.Properties.Resources.CANNOT_DELETE_N_METAPROPERTIES_FORMAT, selectedMetaproperties.Count);
                }
                else
                {
                    noSelectedMetaproperties = true;
                }

                if (!noSelectedMetaproperties && !String.IsNullOrEmpty(cannotDeleteMsg))
                    System.Windows.Forms.MessageBox.Show(cannotDeleteMsg, WindowExtension.GetCurrentExeTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            #endregion
        }

        /// <summary>
        /// Deletes the metaproperties.
        /// </summary>
        /// <param name="selectedMetaproperties">The selected metaproperties.</param>
        /// <returns>
        /// true if succeeded, false otherwise.
        /// </returns>
        private bool DeleteMetaproperties(List<SlotRestrictionSetup_MetapropertyInfo> selectedMetaproperties)
        {
            bool ok = false;

            if (selectedMetaproperties != null && selectedMetaproperties.Count > 0)
            {
                ok = true;

                // n is fixed from the starting count, so the loop makes that many passes even
                // while DeleteMetaproperty shrinks the list through its ref parameter. For
                // example, 3 values give passes i = 0, 1 and 2.
                int i = 0, n = selectedMetaproperties.Count - 1;
                while (ok && i <= n)
                {
                    SlotRestrictionSetup_MetapropertyInfo metapropertyToDelete = selectedMetaproperties[0]; // 'selectedMetaproperties[0]' because selectedMetaproperties is dynamic.

                    ok = true;
                    // In thesaurus mode nothing is removed here. The actual deletion happens
                    // later, through Save and DeleteAndSave, using each value's OriginalMeta.
                    if (!this.fromThesaurus)
                    {
                        // The cast only succeeds because every row in the grid comes from
                        // metapropertiesDataTable, which holds MetaList instances. Removing the
                        // row first keeps the grid and the store in step while the values are
                        // deleted one by one.
                        this.metapropertiesDataTable.Remove((MetaList<SlotRestrictionSetup_MetapropertyInfo>)selectedMetaproperties);
                        // The list is passed by ref, so the store may shrink it or replace it. The
                        // next pass then reads the new first element.
                        this._dataStore.Metaproperties.DeleteMetaproperty(metapropertyToDelete, ref selectedMetaproperties);

                        // In these modes the engine Meta behind the value is deleted as well,
                        // unless it is already marked Deleted. This keeps a second Delete call
                        // from hitting the same element.
                        if (this.fromTextualGeneration || this.fromNewMeta || this.isFromTranslationManagement)
                        {
                            if (metapropertyToDelete != null && metapropertyToDelete.OriginalMeta != null && metapropertyToDelete.OriginalMeta.State != CAKEElementState.Deleted)
                            {
                                metapropertyToDelete.OriginalMeta.Delete();
                            }
                        }
                    }

                    if (ok)
                        i++;
                }
            }
            return ok;
        }

        /// <summary>
        /// Duplicates the selected metaproperties.
        /// </summary>
        private void DuplicateMetaproperty()
        {
            bool ok = false;
            bool noSelectedMetaproperties = false;
            SlotRestrictionSetup_MetapropertyInfo newMetaproperty = null;

            try
            {
                // The whole selection is checked here, but the confirmation and the copy do not
                // depend on which rows are selected.
                if (this.propertiesDataGrid.SelectedItems != null && this.propertiesDataGrid.SelectedItems.Count > 0)
                {
                    #region Confirmation message
                    string question = KnowledgeManager.PL.Properties.Resources.DUPLICATE_METAPROPERTY_QUESTION;
                    #endregion

                    SlotRestrictionSetup_MetapropertyInfo metaproperty = null;

                    #region Confirm again if duplicate the metaproperties
                    if (System.Windows.Forms.MessageBox.Show(question, WindowExtension.GetCurrentExeTitle(), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;

                        ok = DuplicateMetaproperty(ref metaproperty, ref newMetaproperty);
                    }
                    else
                    {
                        noSelectedMetaproperties = true;
                    }
                      #endregion
                }
                else
                {
                    noSelectedMetaproperties = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);

                ok = false;
                noSelectedMetaproperties = false;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            #region If we have duplicated the data, then we refresh the grid. Else, If there was an error we display a message.
            if (ok) // if everything worked correctly and the duplication has been performed.
            {
                LoadMetaproperties(newMetaproperty);
            }
            else
            {
                // When the user answered No, or nothing was selected, noSelectedMetaproperties
                // suppresses the failure message.
                if (!noSelectedMetaproperties)
                {
                    System.Windows.Forms.MessageBox.Show(KnowledgeManager.PL.Properties.Resources.CANNOT_DUPLICATE_METAPROPERTY, WindowExtension.GetCurrentExeTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
            #endregion
        }

        /// <summary>
        /// Duplicates a metaproprety.
        /// </summary>
        /// <param name="metaproperty">The metaproperty.</param>
        /// <param name="newMetaproperty">The new metaproperty.</param>
        /// <returns>
        /// true if succeeded, false otherwise.
        /// </returns>
        private bool DuplicateMetaproperty(ref SlotRestrictionSetup_MetapropertyInfo metaproperty, ref SlotRestrictionSetup_MetapropertyInfo newMetaproperty)
        {
            return false;
        }
        #endregion

        /// <summary>
        /// The original KE is preferred over the owning artifact. If neither is set, nothing is
        /// saved.
        /// </summary>
        internal void SaveV15(bool addMetaproperties)
        {
            if (this.originalKEToDrawArtifactContent != null)
            {
                this.SaveV15(addMetaproperties, null, this.originalKEToDrawArtifactContent);
            }
            else if (this.ArtifactWithProperty != null)
            {
                this.SaveV15(addMetaproperties, null, this.ArtifactWithProperty);
            }
        }

        /// <summary>
        /// If the KE has no artifact reference, a new artifact named after the term's normalized
        /// name is created and linked to it. Otherwise the existing reference becomes the drawing
        /// target.
        /// </summary>
        internal void SaveV15(bool addMetaproperties, List<SlotRestrictionSetup_MetapropertyInfo> metapropertiesFromMultiMeta, KE artifact)
        {
            if (artifact != null)
            {
                if (artifact.ArtifactAsReference == null)
                {
                    this._artifactToDraw = new Artifact(this._dataStore.Engine, artifact.Term.NormalizedNameFormat, this._dataStore.Engine.SCMArtifactType,
                        artifact.Term.NormalizedNameFormat, null, this._dataStore.Engine.WorkingLanguage, false, null, false, null, null, null, null, null, 0);

                    artifact.ArtifactAsReference = this._artifactToDraw;
                }
                else
                {
                    this._artifactToDraw = artifact.ArtifactAsReference;
                }

                if (this._artifactToDraw != null)
                {
                    if (!this.multiMetasGUI)
                    {
                        // Always multiMetasGUI == false

                        if (addMetaproperties && metapropertiesFromMultiMeta != null)
                        {
                            // Mixed Single Complex Meta inherites the complexMetaID                           
                            this.multiMetasGUI = true;
                        }

                        List<Meta> metapropertiesToDelete = null;

                        // If we're adding new metaproperties and we had old metaproperties, we first delete the old ones
                        if (this._artifactToDraw.MetaProperties != null && this._artifactToDraw.MetaProperties.Count > 0)
                        {
                            metapropertiesToDelete = new List<Meta>();
                            // When removing, all simple metas are deleted, plus the complex metas
                            // whose group id appears in the given rows. Other complex groups are
                            // kept. Nothing is deleted when no rows are given.
                            if (!addMetaproperties)
                            {
                                if (metapropertiesFromMultiMeta != null && metapropertiesFromMultiMeta.Count > 0)
                                {
                                    var complexMetasIDFromMetaPropertiesFromOntology = new HashSet<int>();
                                    foreach (var metaInfo in metapropertiesFromMultiMeta)
                                    {
                                        if(metaInfo.ComplexMetaId.HasValue)
                                            complexMetasIDFromMetaPropertiesFromOntology.Add(metaInfo.ComplexMetaId.Value);
                                    }

                                    foreach (Meta metaInArtifact in this._artifactToDraw.MetaProperties)
                                    {
                                        // Check if! 'artifact.MetaProperty' is a 'Simple' or 'Complex' value in the Engine...
                                        if (IsSimpleMetaInEngine(metaInArtifact))
                                        {
                                            // If Simple...
                                            metapropertiesToDelete.Add(metaInArtifact);
                                        }
                                        else
                                        {
                                            // If complex...
                                            if (complexMetasIDFromMetaPropertiesFromOntology.Contains(metaInArtifact.ComplexMetaID.Value))
                                            {
                                                metapropertiesToDelete.Add(metaInArtifact);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // When adding, the old entries of the current complex group are
                                // cleared in multi mode, or all simple metas in single mode,
                                // before new values are written.
                                foreach (Meta metaInArtifact in this._artifactToDraw.MetaProperties)
                                {
                                    if ((metaInArtifact.State != CAKEElementState.Deleted && this.multiMetasGUI &&
                                        metaInArtifact.ComplexMetaID.HasValue && metaInArtifact.ComplexMetaID.Value == this.complexMetaID)
                                        || (!this.multiMetasGUI && IsSimpleMetaInEngine(metaInArtifact)))
                                        metapropertiesToDelete.Add(metaInArtifact);
                                }
                            }

                            if (metapropertiesToDelete != null && metapropertiesToDelete.Count > 0)
                            {
                                foreach (var metaPropertyToDelete in metapropertiesToDelete)
                                {
                                    metaPropertyToDelete.Delete();
                                }
                            }
                        }
                    }
                    // The multi flag is switched back off after a multi-meta save, so the next
                    // single save starts in simple mode.
                    if (metapropertiesFromMultiMeta != null)
                        this.multiMetasGUI = false;
                }

                if (metaproperties != null)
                {
                    // An empty metaproperties list means the last attribute is gone. Without a
                    // visual representation the sub artifact is removed and the method returns
                    // before the term is notified.
                    if (metaproperties.Count == 0)
                    {
                        // This means that we have deleted the last remaining metaproperty. So...
                        if (this._artifactToDraw.VisualRepresentation == null)
                        {
                            this.AddOrDeleteSubArtifactInTerm?.Invoke(artifact, true);
                            return;
                        }

                        if (artifact.Term != null)
                        {
                            artifact.Term.NotifyPropertyChanged("HasSubArtifactsInSCM");
                            artifact.Term.NotifyPropertyChanged("TermTypeInSCM");
                        }
                    }
                    else
                    {
                        // A non-empty list after an add raises the event with delete set to false.
                        if (addMetaproperties)
                        {
                            // Delete the sub artifact in the Term tree.
                            if (this.AddOrDeleteSubArtifactInTerm != null)
                            {
                                this.AddOrDeleteSubArtifactInTerm(artifact, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves the metaproperties of the specified KnowledgeUnit in the SCM.
        /// </summary>
        /// <param name="addMetaproperties">if set to <c>true</c> [add metaproperties].</param>
        /// <param name="modifyMetaproperties">if set to <c>true</c> [modify metaproperties].</param>
        /// <param name="metapropertiesFromMultiMeta">The metaproperties from multi meta.</param>
        internal void Save(bool addMetaproperties, bool modifyMetaproperties, List<List<SlotRestrictionSetup_MetapropertyInfo>> metapropertiesFromMultiMeta = null)
        {
            // Add and modify may both run. Deletion runs only when both flags are false, and it
            // uses the rows passed in metapropertiesFromMultiMeta.
            if (addMetaproperties)
            {
                // Create SRSMetaInfo, plus set other internal variables
                this.AddAndSave(addMetaproperties);
            }
            if (modifyMetaproperties)
            {
                this.ModifyAndSave();
            }

            // Delete #Artifact_To_Draw, if ketree == null
            if (!addMetaproperties && !modifyMetaproperties)
            {
                // The original KE takes precedence over the owning artifact as the deletion
                // target. If neither is set, nothing is deleted.
                if (this.originalKEToDrawArtifactContent != null)
                {
                    this.DeleteAndSave(metapropertiesFromMultiMeta, this.originalKEToDrawArtifactContent);
                }
                else if (this.ArtifactWithProperty != null)
                {
                    this.DeleteAndSave(metapropertiesFromMultiMeta, this.ArtifactWithProperty);
                }
            }
        }

        /// <summary>
        /// Creates the artifact to draw.
        /// </summary>
        private Artifact CreateArtifactToDraw()
        {
            // This returns null when there is neither an original KE nor a non-empty artifact
            // name. The name is used both as the artifact name and as its second text argument,
            // and only the name path passes a description.
            Artifact artifactToDraw = null;
            if (this.originalKEToDrawArtifactContent != null)
            {
                artifactToDraw = new Artifact(this._dataStore.Engine, this.originalKEToDrawArtifactContent.Term.NormalizedNameFormat, this._dataStore.Engine.SCMArtifactType, this.originalKEToDrawArtifactContent.Term.NormalizedNameFormat,
                    null, this._dataStore.Engine.WorkingLanguage, false, null, false, null, null, null, null, null, 0);
            }
            else if (!String.IsNullOrEmpty(this._nameArtifact))
            {
                artifactToDraw = new Artifact(this._dataStore.Engine, this._nameArtifact, this._dataStore.Engine.SCMArtifactType, this._nameArtifact,
                    null, this._dataStore.Engine.WorkingLanguage, false, this._descriptionArtifact, false, null, null, null, null, null, 0);
            }
            return artifactToDraw;
        }

        /// <summary>
        /// Adds new metapropperty from artifact.
        /// </summary>
        /// <param name="addMetaproperties">if true, we are adding new metaproperties to a KA.</param>
        private void AddAndSave(bool addMetaproperties)
        {
            // When there is an original KE without an artifact reference, an artifact is created
            // (or reused while it still has an Engine) and linked to the KE before any meta is
            // written. ToMeta needs that target artifact.
            if (this.originalKEToDrawArtifactContent != null)
            {
                if (this.originalKEToDrawArtifactContent.ArtifactAsReference == null)
                {
                    if (this._artifactToDraw == null || this._artifactToDraw.Engine == null)
                        this._artifactToDraw = this.CreateArtifactToDraw();

                    this.originalKEToDrawArtifactContent.ArtifactAsReference = this._artifactToDraw;
                }
                else
                {
                    if (this._artifactToDraw == null)
                        this._artifactToDraw = this.originalKEToDrawArtifactContent.ArtifactAsReference;
                }

                // In the KE path AddArtifactToDraw runs here and again at the end of the method.
                // Rows that now exist in metaproperties, or that already have an OriginalMeta, are
                // skipped by its filter.
                this.AddArtifactToDraw();

                if (this.metaproperties != null)
                {
                    if (addMetaproperties)
                    {
                        // Delete the sub artifact in the Term tree.
                        if (this.AddOrDeleteSubArtifactInTerm != null)
                        {
                            this.AddOrDeleteSubArtifactInTerm(this.originalKEToDrawArtifactContent, false);
                        }
                    }
                }
            }
            else
            {
                // Without a KE and without an owning artifact, the target comes from
                // CreateArtifactToDraw. That returns null when _nameArtifact is empty, and in that
                // case AddArtifactToDraw does nothing.
                if (this.ArtifactWithProperty == null)
                    this._artifactToDraw = this.CreateArtifactToDraw();
            }
            this.AddArtifactToDraw();
        }

        /// <summary>
        /// Adds the artifact to draw.
        /// </summary>
        private void AddArtifactToDraw()
        {
            if (this._artifactToDraw != null)
            {
                List<List<SlotRestrictionSetup_MetapropertyInfo>> listOfListOfMetaInfo = new List<List<SlotRestrictionSetup_MetapropertyInfo>>();

                foreach (var metaInfoList in this.metapropertiesDataTable)
                {
                    // Only rows that are new to this.metaproperties and have no engine Meta yet
                    // are turned into metas. This keeps rows loaded from the artifact from being
                    // written a second time.
                    if (this.NotExistWorkingMetaInMetas(this.metaproperties, metaInfoList) && metaInfoList[0].OriginalMeta == null)
                    {
                        listOfListOfMetaInfo.Add(metaInfoList);
                    }
                }

                //Create all SRSMetaInfo from SRSMetaInfo
                if (listOfListOfMetaInfo != null && listOfListOfMetaInfo.Count > 0)
                {
                    foreach (var metaInfoList in listOfListOfMetaInfo)
                    {
                        foreach (var metaInfo in metaInfoList)
                        {
                            // A simple value is written with complexMetaID -1. A complex value
                            // switches on multiMetasGUI and reuses its own ComplexMetaId, so all
                            // values of one row land in the same group.
                            if (metaInfo.ComplexMetaId == null)
                            {
                                // if comlexTypeNotAssigned is false, a simple one will be created.
                                this.complexMetaID = -1;
                            }
                            else
                            {
                                // Clicking on -New Complex Meta- OR
                                // Save Actual Mata
                                this.multiMetasGUI = true;
                                this.complexMetaID = metaInfo.ComplexMetaId.GetValueOrDefault();
                            }

                            metaInfo.ToMeta(this._artifactToDraw, this.multiMetasGUI, this.complexMetaID);
                            // multiMetasGUI is reset after every value, so each value chooses
                            // simple or complex on its own. After the loop the flag is false,
                            // which means the cleanup below only matches simple metas with a null
                            // Value.
                            this.multiMetasGUI = false;
                        }
                    }
                }
                List<Meta> metapropertiesToDelete = new List<Meta>();
                // Delete unused Metas
                foreach (Meta metaInArtifact in this._artifactToDraw.MetaProperties)
                {
                    if (metaInArtifact.State != CAKEElementState.Deleted && this.multiMetasGUI &&
                        metaInArtifact.ComplexMetaID.HasValue && metaInArtifact.ComplexMetaID.Value == this.complexMetaID
                        || (!this.multiMetasGUI && IsSimpleMetaInEngine(metaInArtifact) && metaInArtifact.Value == null))
                            metapropertiesToDelete.Add(metaInArtifact);
                }
                // The unused metas are deleted only while the grid has a selection, because
                // GetSelectedMetaproperties returns null when nothing is selected.
                if (this.GetSelectedMetaproperties() != null && metapropertiesToDelete.Count > 0)
                {
                    foreach (var metaPropertyToDelete in metapropertiesToDelete)
                    {
                        metaPropertyToDelete.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Modifies the and save.
        /// </summary>
        private void ModifyAndSave()
        {

        }

        /// <summary>
        /// Deletes and save.
        /// </summary>
        /// <param name="metapropertiesFromMultiMeta">The metaproperties from multi meta.</param>
        /// <param name="artifact">The artifact.</param>
        private void DeleteAndSave(List<List<SlotRestrictionSetup_MetapropertyInfo>> metapropertiesFromMultiMeta, KE artifact)
        {
            if (this.metaproperties != null)
            {
                List<Meta> metaToDelete = new List<Meta>();

                if (metapropertiesFromMultiMeta != null && metapropertiesFromMultiMeta.Count > 0)
                {
                    foreach (var metalist in metapropertiesFromMultiMeta)
                    {
                        foreach (var meta in metalist)
                        {
                            // Rows are only deleted from the engine in thesaurus, textual
                            // generation, new meta or term edition mode. In any other mode
                            // metaToDelete stays empty and this method changes nothing.
                            if (this.fromThesaurus || this.fromTextualGeneration || this.fromNewMeta || this.fromTermEdition)
                            {
                                // Re-create artifact from (Artifact,Complex|Meta)+
                                metaToDelete.Add(meta.OriginalMeta);
                            }
                        }
                    }
                }

                if (metaToDelete != null && metaToDelete.Count > 0)
                {
                    foreach (var metaitem in metaToDelete)
                    {
                        if (metaitem != null)
                            metaitem.Delete();

                        // metaproperties still has its old count here, because it is refreshed
                        // only a few lines below. A count of 1 therefore means the last remaining
                        // attribute has just been removed.
                        if (this.metaproperties.Count == 1)
                        {
                            // This means that we have deleted the last remaining metaproperty. So...
                            if (this._artifactToDraw.VisualRepresentation == null)
                            {
                                this.AddOrDeleteSubArtifactInTerm?.Invoke(artifact, true);
                            }
                            else
                            {
                                if (artifact.Term != null)
                                {
                                    artifact.Term.NotifyPropertyChanged("HasSubArtifactsInSCM");
                                    artifact.Term.NotifyPropertyChanged("TermTypeInSCM");
                                }
                            }
                        }

                        // metaproperties is rebuilt from the artifact after each deletion, so the
                        // next Count check sees the reduced set.
                        var metaPropertiesSRSMI = this.GetSRSCollectionFromListsOfMetasList();
                        if (metaPropertiesSRSMI != null)
                        {
                            this.metaproperties = metaPropertiesSRSMI.ToList<List<SlotRestrictionSetup_MetapropertyInfo>>();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether not [exist working meta in metas] the specified metas.
        /// </summary>
        /// <param name="Metas">The metas.</param>
        /// <param name="meta">The meta.</param>
        /// <returns>
        ///   <c>true</c> if [exist working meta in metas] the specified metas; otherwise, <c>false</c>.
        /// </returns>
        private bool NotExistWorkingMetaInMetas(List<List<SlotRestrictionSetup_MetapropertyInfo>> Metas, List<SlotRestrictionSetup_MetapropertyInfo> meta)
        {
            // This returns true when no value in meta matches, through CompareWith, any value in
            // any list of Metas. An empty meta or an empty Metas also gives true. The first match
            // ends all three loops.
            bool ok = true;
            foreach (SlotRestrictionSetup_MetapropertyInfo m1 in meta)
            {
                foreach (List<SlotRestrictionSetup_MetapropertyInfo> metas in Metas)
                {
                    foreach (SlotRestrictionSetup_MetapropertyInfo m2 in metas)
                    {
                        ok = !m1.CompareWith(m2);

                        if (!ok) break;
                    }
                    if (!ok) break;
                }
                if (!ok) break;
            }
            return ok;
        }

        /// <summary>
        /// Determines whether the specified meta in artifact is simple meta in engine.
        /// </summary>
        /// <param name="metaInArtifact">The meta in artifact.</param>
        /// <returns>
        ///   <c>true</c> if the specified meta in artifact is simple meta in engine; otherwise, <c>false</c>.
        /// </returns>
        private bool IsSimpleMetaInEngine(Meta metaInArtifact)
        {
            // A meta counts as simple when it has no ComplexMetaID. It also counts as simple when
            // no other meta on the artifact, with a different InternalCode, shares its
            // ComplexMetaID. For example, two metas with id 7 are complex, while a lone meta with
            // id 7 is treated as simple. Comparing InternalCode keeps a meta from matching itself.
            return metaInArtifact.ComplexMetaID == null || this._artifactToDraw.MetaProperties.Cast<Meta>().Select(otherMetas => new { metaWithComplexMetaId = otherMetas, metaInArtifactWithComplexMetaId = metaInArtifact, otherInternalCode = otherMetas.InternalCode, metaInArtifactInternalCode = metaInArtifact.InternalCode }).Count(v => v.metaWithComplexMetaId.ComplexMetaID != null && v.metaInArtifactWithComplexMetaId.ComplexMetaID != null && v.metaWithComplexMetaId.ComplexMetaID.Value == v.metaInArtifactWithComplexMetaId.ComplexMetaID.Value && v.otherInternalCode != v.metaInArtifactInternalCode) == 0;
        }


        /// <summary>
        /// Deletes the artifact.
        /// </summary>
        /// <param name="artifact">The artifact.</param>
        /// <returns>true in case of success, false otherwise.</returns>
        public bool DeleteArtifact(Artifact artifact)
        {
            // The data store does the deletion, and its result is passed through unchanged.
            return this._dataStore.Artifact.DeleteArtifact(artifact);
        }

        /// <summary>
        /// Changes the term.
        /// </summary>
        /// <param name="selectedKE">The selected ke.</param>
        public void ChangeTerm(KE selectedKE)
        {
            this.ChangeTerm(selectedKE, 0);
        }

        /// <summary>
        /// Changes the term.
        /// </summary>
        /// <param name="selectedKE">The selected ke.</param>
        /// <param name="complexMetaID">The complex meta unique idenentifier.</param>
        private void ChangeTerm(KE selectedKE, int complexMetaID)
        {
            // The list is cleared in place, which also empties any list the caller passed to Init.
            if (this.metaproperties?.Count > 0)
            {
                this.metaproperties.Clear();
            }
            if (selectedKE != null)
            {
                this.MyselectedKE = selectedKE;
                bool hasArtifactReference = false;
                if (this.MyselectedKE.Term != null)
                {
                    hasArtifactReference = this.MyselectedKE.Term.HasSubArtifactsInSCM;
                    this.MyselectedTerm = this.MyselectedKE.Term;
                }
                else
                {
                    // A KE without a term counts as having an artifact only if it is itself
                    // exactly an Artifact. Subclasses do not count.
                    hasArtifactReference = (this.MyselectedKE.GetType() == typeof(Artifact));
                }

                if (hasArtifactReference)
                {
                    Artifact artifactRef = this.GetArtifactByRefFromSelectedKE();
                    if (artifactRef != null)
                    {
                        this._artifactToDraw = artifactRef;
                        this.originalKEToDrawArtifactContent = this.MyselectedKE;

                        // Only an artifact that is not yet loaded and is in Normal state is loaded
                        // from the engine before its metas are read.
                        if (!this._artifactToDraw.IsLoaded && this._artifactToDraw.State == CAKEElementState.Normal)
                        {
                            this._dataStore.Engine.LoadArtifacts(this._artifactToDraw.InternalCode, true);
                        }

                        if (this._artifactToDraw != null)
                        {
                            // to Add a new
                            // addMultiMetasMIParameter contains th max complexMetaID
                            if (this.multiMetasGUI)
                            {
                                // A non-zero id selects the group being edited. Zero picks the
                                // largest grouped id on the artifact. If no artifact is set, the
                                // id is left as it was.
                                if (complexMetaID != 0)
                                {                                               // Editing a Complex Meta
                                    this.complexMetaID = complexMetaID;
                                }
                                else if (this._artifactToDraw != null)
                                {                                               // Adding a new meta as new Complex
                                    this.complexMetaID = this._artifactToDraw.GetMaxComplexMetaIDFromGrouped();
                                }
                                //else Adding at the same complex Meta, the GUI is on ComplexMulti
                            }

                            this.metaproperties = SlotRestrictionSetup_MetapropertyInfo.GetSlotRestrictionSetups_MetapropertyInfo_From_MetasV17(this._artifactToDraw).ToList();
                            this.metapropertiesDataTable = new ObservableCollection<MetaList<SlotRestrictionSetup_MetapropertyInfo>>(this.metaproperties.ToMetaList());
                            // The grid gets the sorted copy, but metapropertiesDataTable keeps its
                            // unsorted order until the next reorder.
                            this.propertiesDataGrid.ItemsSource = this.ReorderObservable(this.metapropertiesDataTable);
                        }
                    }
                }
                else
                {
                    this._artifactToDraw = null;

                    // A term without an artifact clears the grid and remembers the first KE in the
                    // SCM for its semantic. The first add then creates the artifact under that KE.
                    this.originalKEToDrawArtifactContent = this._dataStore.Engine.SCM_FirstKEinSCMForASemantic(this.MyselectedKE.Term, this._dataStore.Vocabulary.ThesaurusRepository.SemanticRootsTerms);

                    this.metapropertiesDataTable = new ObservableCollection<MetaList<SlotRestrictionSetup_MetapropertyInfo>>();
                    this.propertiesDataGrid.ItemsSource = null;

                    // In multi mode a term with no artifact starts its first complex group at id
                    // 1.
                    if (multiMetasGUI)
                        this.complexMetaID = 1;
                }
            }
        }

        /// <summary>
        /// Gets the artifact by reference from selected ke.
        /// </summary>
        /// <returns>The artifact by reference of the selected ke, null if it did not have one and the ke was not an artifact.</returns>
        private Artifact GetArtifactByRefFromSelectedKE()
        {
            Artifact artifactRef = null;
            // The KE's own reference is checked first, then the KE itself as an artifact, then the
            // first term sub artifact that has a reference. The result is null if none of them
            // applies.
            if (this.MyselectedKE.ArtifactAsReference != null)
            {
                artifactRef = this.MyselectedKE.ArtifactAsReference;
            }
            else if (this.MyselectedKE.GetType() == typeof(Artifact))
            {
                artifactRef = (Artifact)this.MyselectedKE;
            }
            else
            {
                List<KE> subArtifacts = null;
                if (this.MyselectedKE.Term != null)
                {
                    subArtifacts = this.MyselectedKE.Term.AllSubArtifactsInSCM();
                }
                if (subArtifacts != null && subArtifacts.Count > 0)
                {
                    foreach (KE subArt in subArtifacts)
                    {
                        if (subArt.ArtifactAsReference != null)
                        {
                            artifactRef = subArt.ArtifactAsReference;
                            break;
                        }
                    }
                }
            }

            return artifactRef;
        }

        /// <summary>
        /// Clears the artifact content.
        /// </summary>
        internal void ClearArtifactContent()
        {
            // Only a loaded artifact in Normal state has its contents and visual representation
            // cleared.
            if (this._artifactToDraw != null && this._artifactToDraw.IsLoaded && this._artifactToDraw.State == CAKEElementState.Normal)
            {
                this._artifactToDraw.ClearContentsAndVisualRepresentation(true);
            }
        }

        /// <summary>
        /// Clears the contents.
        /// </summary>
        public void ClearContents()
        {
        }

        /// <summary>
        /// Checks the modifications in selected term.
        /// </summary>
        public void CheckModificationsInSelectedTerm()
        {
        }

        private void propertiesDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            if (this.metapropertiesDataTable != null)
            {
                // Each pass moves the last row to position i, which reverses the table. For
                // example, [A,B,C] becomes [C,A,B] and then [C,B,A]. The event is not marked
                // handled, so the grid's own sort still applies.
                for (int i = 0; i < this.metapropertiesDataTable.Count; i++)
                {
                    this.metapropertiesDataTable.Move(this.metapropertiesDataTable.Count - 1, i);
                }
            }
        }

        private ObservableCollection<MetaList<SlotRestrictionSetup_MetapropertyInfo>> ReorderObservable(ObservableCollection<MetaList<SlotRestrictionSetup_MetapropertyInfo>> SlotsRestrictionMetaInfos)
        {
            // A new collection is returned, ordered by the first value's
            // PatternInstanceStartIndex. OrderBy is stable, so rows with equal indices keep their
            // order. An empty row would fail on m[0].
            return new ObservableCollection<MetaList<SlotRestrictionSetup_MetapropertyInfo>>(SlotsRestrictionMetaInfos.Cast<MetaList<SlotRestrictionSetup_MetapropertyInfo>>().OrderBy(m => m[0].PatternInstanceStartIndex));
        }
        #endregion
    }
}
