/*
 * Edits a slot-by-slot mapping between target-engine patterns and source-engine patterns, stored
 * as groups of complex metadata on a transformation artifact. Init or InitForModelGeneration
 * records the context and calls Load. Load loads the artifact, opens a separate source engine when
 * its Comments hold connection XML, and rebuilds a dictionary keyed by target pattern, then source
 * pattern, holding Link objects. The view model's commands add, edit and remove links; removals
 * only queue metas and pattern pairs. Save applies those queues, rewrites the complex metas, link
 * counters and settings metas, saves the artifact and disposes any source engine other than the
 * target one.
 */
#region Using Directives

using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Cake.Utilities;
using KnowledgeManager.PL.DeleteErrorsWPF;
using KnowledgeManager.PL.Patterns.PatternsSelector;
using KnowledgeManager.PL.WPFGridExtensions.AnimatedSplitter;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Privara.Windows;
using Privara.Windows.MVVM.Commands;

using DevX = KnowledgeManager.PL;
using ResourcesManagmentPatternsLinks = Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation.ManagmentPatternsLinks.Resources.ResourcesManagmentPatternsLinks;

#endregion Using Directives

namespace Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation.ManagmentPatternsLinks
{
    /// <summary>
    /// Interaction logic for ManagmentPatternsLinksUserControl.xaml
    /// </summary>
    public partial class ManagmentPatternsLinksUserControl : System.Windows.Controls.UserControl
    {
        #region Attributes

        /// <summary>
        /// Holds the target engine through its Engine property. Init assigns it only from a
        /// non-null argument, and Load, ReLoad and Save skip most of their work while it is null.
        /// </summary>
        private BLL.DataStore _DataStore = null;

        /// <summary>
        /// Identifier of the indexing configuration used to open the source engine. It stays -1
        /// until Load reads it from the transformation or the user picks one in
        /// SelectSourceOntologyCommandImplementation. Save writes whatever it holds into the
        /// IndexerConfig meta, so a new transformation saved without choosing a source stores "-1".
        /// </summary>
        private int _sourceIndexerConfigurationId = -1;

        /// <summary>
        /// The transformation being edited; null stands for a new one, which Save creates and
        /// assigns here. The static loaders receive it by reference and may rewrite its metas while
        /// resolving stored paths.
        /// </summary>
        internal Engine.Artifact _Transformation = null;

        public bool ExistChanges = false;

        /// <summary>
        /// Parent window for the discard-changes prompt and for the report of unsaved links that
        /// Save shows.
        /// </summary>
        private Window owner;

        /// <summary>
        /// Variable used to log all links for general console log
        /// </summary>
        public Dictionary<string, Tuple<StringBuilder, List<List<Meta>>>> LogForAllLink;

        /// <summary>
        /// Passed to every Dispose call on a source engine, so the choice made at initialisation
        /// applies to each engine this control releases.
        /// </summary>
        private bool _DisposeSourceEngineLicence = false;

        /// <summary>
        /// Dictionary necessary to update metadatas of PatternSlot in complex information of (Metadatas and TranslationLinkedPatterns)
        /// </summary>
        private Dictionary<Engine.Pattern_SLOT, Engine.Artifact> _DictionaryPatternSLOTArtifacts = null;

        /// <summary>
        /// List to delete
        /// </summary>
        private List<Engine.Meta> _MetasToDelete;

        /// <summary>
        /// List to contains the pattern links to be descresed when they are deleted
        /// </summary>
        private List<Tuple<Engine.Pattern, Engine.Pattern>> _LinksToDecrese = new List<Tuple<Engine.Pattern, Engine.Pattern>>();

        /// <summary>
        /// Title passed to the confirmation prompts and to the slot-link dialog.
        /// </summary>
        private string _AssemblyTitle;
        /// <summary>
        /// Application identifier handed to the slot-link dialog, the terms selector, the
        /// indexing-configuration window and the connection form.
        /// </summary>
        private Core.Enums.RQSApp _app;
        /// <summary>
        /// Written as the value of the Author meta on every Save, replacing any earlier author.
        /// </summary>
        private string _activeUser;

        /// <summary>
        /// Receives the exception message when opening a new source engine fails in
        /// SelectSourceOntologyCommandImplementation; Load keeps the failure text of its own
        /// attempt in a local variable instead.
        /// </summary>
        private string CouldNotFoundSourceDataBase = string.Empty;

        #endregion Attributes

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Maps each pattern slot to the copy of its additional-information artifact made by
        /// SaveActualStateOfPatternSLOTs before the slot-link dialog opens, or to null when the
        /// slot had none. Init replaces it with an empty dictionary, and SaveArtifactsInSlot
        /// consumes and clears it, so a value set before Init or read after Save holds nothing from
        /// the session.
        /// </summary>
        public Dictionary<Pattern_SLOT, Artifact> DictionaryPatternSLOTArtifacts
        {
            get
            {
                return _DictionaryPatternSLOTArtifacts;
            }
            set
            {
                _DictionaryPatternSLOTArtifacts = value;
            }
        }

        /// <summary>
        /// Forwards to the view model. After InitForModelGeneration the same collection object also
        /// serves as the source selection, so assigning a new collection here leaves the source
        /// selection on the old object.
        /// </summary>
        public ObservableCollection<Pattern> SelectedTargetPatterns
        {
            get
            {
                return ViewModel.SelectedPatternsTarget;
            }
            set
            {
                ViewModel.SelectedPatternsTarget = value;
            }
        }

        /// <summary>
        /// Forwards to the view model. In normal mode the source selection is a separate
        /// collection, and the edit and remove commands read only its Last() item as the source
        /// pattern being handled.
        /// </summary>
        public ObservableCollection<Pattern> SelectedSourcePatterns
        {
            get
            {
                return ViewModel.SelectedPatternsSource;
            }
            set
            {
                ViewModel.SelectedPatternsSource = value;
            }
        }

        /// <summary>
        /// Forwards to the view model. After Init and ReLoad it holds the keys of the link
        /// dictionary, one entry per target pattern that has an entry.
        /// </summary>
        public ObservableCollection<Pattern> CurrentTargetPatterns
        {
            get
            {
                return ViewModel.CurrentPatternsTarget;
            }
            set
            {
                ViewModel.CurrentPatternsTarget = value;
            }
        }

        /// <summary>
        /// Forwards to the view model. It lists the source patterns linked to the last selected
        /// target and is refilled by TargetPatternSlotGridControl_SelectedItemChanged.
        /// </summary>
        public ObservableCollection<Pattern> CurrentSourcePatterns
        {
            get
            {
                return ViewModel.CurrentPatternsSource;
            }
            set
            {
                ViewModel.CurrentPatternsSource = value;
            }
        }

        #endregion PUBLIC PROPERTIES

        #region CONSTRUCTORS

        /// <summary>
        /// new Default Constructor
        /// </summary>
        public ManagmentPatternsLinksUserControl()
        {
            // Must run first, because the named controls used here and in Init are created by it.
            InitializeComponent();
            // Focus goes to the name box; Init later moves its caret to the end of any loaded
            // name.
            this.SetFocusOnUIElement(NameTextBox);
        }

        #endregion CONSTRUCTORS

        #region PUBLIC METHODS

        /// <summary>
        /// This method is used to initialize this user control with the transformation to edit.
        /// </summary>
        /// <param name="dataStore">Data store holding the target engine.</param>
        /// <param name="Transformation">The transformation to edit, or null for a new one.</param>
        /// <param name="owner">The owner window.</param>
        /// <param name="app">The running application.</param>
        /// <param name="AssemblyTitle">Title used in the messages.</param>
        /// <param name="activeUser">The user saved as author.</param>
        /// <param name="DisposeSourceEngineLicence">If the licence is released when the source engine is disposed.</param>
        /// <returns>True if everything has been done with success, false otherwise.</returns>
        public bool Init(BLL.DataStore dataStore, ref Artifact Transformation, Window owner, Core.Enums.RQSApp app, string AssemblyTitle, string activeUser, bool DisposeSourceEngineLicence = false)
        {
            // Success depends only on receiving a data store; the rest of the setup runs either
            // way.
            bool _result = false;
            this.owner = owner;
            this._AssemblyTitle = AssemblyTitle;
            this._app = app;
            this._activeUser = activeUser;
            // A fresh slot-artifact map for each initialisation, so snapshots left from an earlier
            // session are dropped without being saved or deleted.
            _DictionaryPatternSLOTArtifacts = new Dictionary<Pattern_SLOT, Artifact>();
            _DisposeSourceEngineLicence = DisposeSourceEngineLicence;

            // Only a non-null store sets the target engine on the view model; the source engine
            // defaults to the same engine further down.
            if (dataStore != null)
            {
                this._DataStore = dataStore;
                ViewModel.TargetEngine = _DataStore.Engine;
                _result = true;
            }

            // The parameter is by reference but only read here. A transformation created later by
            // Save is stored in _Transformation, not written back to this parameter.
            this._Transformation = Transformation;
            if (_Transformation != null)
            {
                // Id and name come straight from the artifact, while the description goes through
                // GetDescriptionFromMetadata, which may load the artifact's contents first.
                ViewModel.Id = _Transformation.InternalCode;
                ViewModel.NameTransformation = _Transformation.Name;

                ViewModel.DescriptionTransformation = GetDescriptionFromMetadata();
            }

            // Both link dictionaries are replaced before Load, because LoadStructuresFromMetas
            // fills the view model's dictionary in place and never creates one.
            ViewModel.DictionaryPatternsLinked = new Dictionary<Pattern, Dictionary<Pattern, Link>>();
            ViewModel.DictionaryPatternsLinkedAux = new Dictionary<Pattern, Dictionary<Pattern, Link>>();
            // The removal queues start empty for this session; the remove commands fill them and
            // Save applies them.
            _MetasToDelete = new List<Meta>();
            _LinksToDecrese = new List<Tuple<Pattern, Pattern>>();

            // LogErrors appends to this dictionary during Load, so a new instance keeps messages
            // from a previous initialisation out of this load's log.
            LogForAllLink = new Dictionary<string, Tuple<StringBuilder, List<List<Meta>>>>();

            // Load needs _DataStore, _Transformation and the fresh dictionaries set above, and may
            // itself replace the source engine and UseDiferentSourceOntology.
            Load();

            // Load sets a source engine only for an existing transformation. A new one starts with
            // the target engine on both source properties, which the dispose checks then treat as
            // not separate.
            if (ViewModel.SourceEngine == null)
            {
                ViewModel.SourceEngine = _DataStore.Engine;
                ViewModel.SourceEngineAux = _DataStore.Engine;
            }

            if (ViewModel.DictionaryPatternsLinked == null || ViewModel.DictionaryPatternsLinked.Keys == null)
            {
                ViewModel.CurrentPatternsTarget = new ObservableCollection<Pattern>();
                ViewModel.CurrentPatternsTargetAux = new ObservableCollection<Pattern>();
            }

            // The flag is flipped, an empty target list assigned, the flag restored and the loaded
            // keys assigned. Both flag states thus get an assignment, and the last one, made under
            // the flag Load chose, carries the target patterns. Example: with the flag false, an
            // empty list is set under true and the keys under false.
            if (ViewModel.DictionaryPatternsLinked != null && ViewModel.DictionaryPatternsLinked.Keys != null)
            {
                // the order of these instructions is necessary for this view model
                if (ViewModel.UseDiferentSourceOntology)
                {
                    ViewModel.UseDiferentSourceOntology = false;
                    ViewModel.CurrentPatternsTarget = new ObservableCollection<Pattern>();
                    ViewModel.UseDiferentSourceOntology = true;
                    ViewModel.CurrentPatternsTarget = new ObservableCollection<Pattern>(ViewModel.DictionaryPatternsLinked.Keys);
                }
                else
                {
                    ViewModel.UseDiferentSourceOntology = true;
                    ViewModel.CurrentPatternsTarget = new ObservableCollection<Pattern>();
                    ViewModel.UseDiferentSourceOntology = false;
                    ViewModel.CurrentPatternsTarget = new ObservableCollection<Pattern>(ViewModel.DictionaryPatternsLinked.Keys);
                }
            }

            // the order of these instructions is necessary for this view model
            if (ViewModel.UseDiferentSourceOntology)
            {
                // The same flip pattern for the source list: both flag states receive an empty
                // collection, and the flag ends on the value Load left.
                ViewModel.CurrentPatternsSource = new ObservableCollection<Pattern>();
                ViewModel.UseDiferentSourceOntology = false;
                ViewModel.CurrentPatternsSource = new ObservableCollection<Pattern>();
                ViewModel.UseDiferentSourceOntology = true;
            }
            else
            {
                ViewModel.CurrentPatternsSource = new ObservableCollection<Pattern>();
                ViewModel.UseDiferentSourceOntology = true;
                ViewModel.CurrentPatternsSource = new ObservableCollection<Pattern>();
                ViewModel.UseDiferentSourceOntology = false;
            }

            // Separate selection collections here, unlike InitForModelGeneration, which shares one
            // object between both.
            ViewModel.SelectedPatternsTarget = new ObservableCollection<Pattern>();
            ViewModel.SelectedPatternsSource = new ObservableCollection<Pattern>();

            // Commands are created only after the dictionaries and lists exist. For most boolean
            // commands, true addresses the source grid and false the target grid.
            ViewModel.Search = new DelegateCommand<bool>((param) => SearchImplementation(param));
            ViewModel.AddPattern = new DelegateCommand<bool>((param) => AddPatternImplementation(param));
            ViewModel.EditLinksPatternSlot = new DelegateCommand<bool>((param) => EditLinksPatternSlotImplementation(param));
            ViewModel.RemovePattern = new DelegateCommand<bool>((param) => RemovePatternImplementation(param));
            ViewModel.RemoveAllPatterns = new DelegateCommand<bool>((param) => RemoveAllPatternsImplementation(param));
            ViewModel.SelectAllClickCommand = new DelegateCommand<bool>((param) => SelectAllClickCommandImplementation(param));
            ViewModel.SelectNoneClickCommand = new DelegateCommand<bool>((param) => SelectNoneClickCommandImplementation(param));
            ViewModel.InverseSelectionClickCommand = new DelegateCommand<bool>((param) => InverseSelectionClickCommandImplementation(param));
            ViewModel.SelectTermsTransformationCommand = new DelegateCommand<object>((param) => SelectTermsTransformationCommandImplementation(param));
            ViewModel.DeleteTermsTransformationCommand = new DelegateCommand<object>((param) => DeleteTermsTransformationCommandImplementation(param));
            ViewModel.SelectSourceOntologyCommand = new DelegateCommand<object>((param) => SelectSourceOntologyCommandImplementation(param));
            ViewModel.DeleteSourceOntologyCommand = new DelegateCommand<object>((param) => DeleteSourceOntologyCommandImplementation(param));
            ViewModel.DoubleClickCommand = new DelegateCommand<object>((param) => DoubleClickCommandImplementation(param));
            ViewModel.CopyToClipboardCommand = new DelegateCommand<bool>((param) => CopyToClipboardCommandImplementation(param));
            ViewModel.ExportToExcelCommand = new DelegateCommand<bool>((param) => ExportToExcelCommandImplementation(param));
            ViewModel.Refresh = new DelegateCommand<bool>((param) => RefreshImplementation(param));
            // Places the caret after the loaded name.
            NameTextBox.CaretIndex = NameTextBox.Text.Length;
            // The description box's limit is taken from MaxNameLength, the same value the view
            // model uses for names.
            Description_TextBox.TextBox.MaxLength = ViewModel.MaxNameLength;

            return _result;
        }

        /// <summary>
        /// This method is used to initialize this user control in model generation mode.
        /// </summary>
        /// <param name="dataStore">Data store holding the target engine.</param>
        /// <param name="Transformation">The transformation to edit, or null for a new one.</param>
        /// <param name="owner">The owner window.</param>
        /// <param name="app">The running application.</param>
        /// <param name="AssemblyTitle">Title used in the messages.</param>
        /// <param name="activeUser">The user saved as author.</param>
        /// <param name="DisposeSourceEngineLicence">If the licence is released when the source engine is disposed.</param>
        /// <returns>True if everything has been done with success, false otherwise.</returns>
        public bool InitForModelGeneration(BLL.DataStore dataStore, ref Artifact Transformation, Window owner, Core.Enums.RQSApp app, string AssemblyTitle, string activeUser, bool DisposeSourceEngineLicence = false)
        {
            // Runs the same steps as Init. The differences are the mode flag set before Load, one
            // selection collection shared by target and source, and the hidden source panel.
            bool _result = false;

            this.owner = owner;
            // Set before Load and kept for the session. Save uses it to choose the artifact type,
            // and the add, edit and double-click commands branch on it.
            ViewModel.ModelGenerationMode = true;
            this._AssemblyTitle = AssemblyTitle;
            this._app = app;
            this._activeUser = activeUser;
            _DictionaryPatternSLOTArtifacts = new Dictionary<Pattern_SLOT, Artifact>();
            _DisposeSourceEngineLicence = DisposeSourceEngineLicence;

            if (dataStore != null)
            {
                this._DataStore = dataStore;
                ViewModel.TargetEngine = _DataStore.Engine;
                _result = true;
            }

            this._Transformation = Transformation;
            if (_Transformation != null)
            {
                ViewModel.Id = _Transformation.InternalCode;
                ViewModel.NameTransformation = _Transformation.Name;

                ViewModel.DescriptionTransformation = GetDescriptionFromMetadata();
            }

            ViewModel.DictionaryPatternsLinked = new Dictionary<Pattern, Dictionary<Pattern, Link>>();
            ViewModel.DictionaryPatternsLinkedAux = new Dictionary<Pattern, Dictionary<Pattern, Link>>();
            _MetasToDelete = new List<Meta>();
            _LinksToDecrese = new List<Tuple<Pattern, Pattern>>();

            LogForAllLink = new Dictionary<string, Tuple<StringBuilder, List<List<Meta>>>>();

            // Load does not read the mode flag; whether a stored group is read as model generation
            // depends only on its source path having a single component.
            Load();

            if (ViewModel.SourceEngine == null)
            {
                ViewModel.SourceEngine = _DataStore.Engine;
                ViewModel.SourceEngineAux = _DataStore.Engine;
            }

            if (ViewModel.DictionaryPatternsLinked == null || ViewModel.DictionaryPatternsLinked.Keys == null)
            {
                ViewModel.CurrentPatternsTarget = new ObservableCollection<Pattern>();
                ViewModel.CurrentPatternsTargetAux = new ObservableCollection<Pattern>();
            }

            if (ViewModel.DictionaryPatternsLinked != null && ViewModel.DictionaryPatternsLinked.Keys != null)
            {
                // the order of these instructions is necessary for this view model
                if (ViewModel.UseDiferentSourceOntology)
                {
                    ViewModel.UseDiferentSourceOntology = false;
                    ViewModel.CurrentPatternsTarget = new ObservableCollection<Pattern>();
                    ViewModel.UseDiferentSourceOntology = true;
                    ViewModel.CurrentPatternsTarget = new ObservableCollection<Pattern>(ViewModel.DictionaryPatternsLinked.Keys);
                }
                else
                {
                    ViewModel.UseDiferentSourceOntology = true;
                    ViewModel.CurrentPatternsTarget = new ObservableCollection<Pattern>();
                    ViewModel.UseDiferentSourceOntology = false;
                    ViewModel.CurrentPatternsTarget = new ObservableCollection<Pattern>(ViewModel.DictionaryPatternsLinked.Keys);
                }
            }

            // the order of these instructions is necessary for this view model
            if (ViewModel.UseDiferentSourceOntology)
            {
                ViewModel.CurrentPatternsSource = new ObservableCollection<Pattern>();
                ViewModel.UseDiferentSourceOntology = false;
                ViewModel.CurrentPatternsSource = new ObservableCollection<Pattern>();
                ViewModel.UseDiferentSourceOntology = true;
            }
            else
            {
                ViewModel.CurrentPatternsSource = new ObservableCollection<Pattern>();
                ViewModel.UseDiferentSourceOntology = true;
                ViewModel.CurrentPatternsSource = new ObservableCollection<Pattern>();
                ViewModel.UseDiferentSourceOntology = false;
            }

            ViewModel.SelectedPatternsTarget = new ObservableCollection<Pattern>();
            // The same object becomes both selections, so selecting a target also selects it as
            // the source. EditLinksPatternSlotImplementation then looks up the entry for that
            // pattern under itself, which AddPatternImplementation creates in this mode.
            ViewModel.SelectedPatternsSource = ViewModel.SelectedPatternsTarget;

            ViewModel.Search = new DelegateCommand<bool>((param) => SearchImplementation(param));
            ViewModel.AddPattern = new DelegateCommand<bool>((param) => AddPatternImplementation(param));
            ViewModel.EditLinksPatternSlot = new DelegateCommand<bool>((param) => EditLinksPatternSlotImplementation(param));
            ViewModel.RemovePattern = new DelegateCommand<bool>((param) => RemovePatternImplementation(param));
            ViewModel.RemoveAllPatterns = new DelegateCommand<bool>((param) => RemoveAllPatternsImplementation(param));
            ViewModel.SelectAllClickCommand = new DelegateCommand<bool>((param) => SelectAllClickCommandImplementation(param));
            ViewModel.SelectNoneClickCommand = new DelegateCommand<bool>((param) => SelectNoneClickCommandImplementation(param));
            ViewModel.InverseSelectionClickCommand = new DelegateCommand<bool>((param) => InverseSelectionClickCommandImplementation(param));
            ViewModel.SelectTermsTransformationCommand = new DelegateCommand<object>((param) => SelectTermsTransformationCommandImplementation(param));
            ViewModel.DeleteTermsTransformationCommand = new DelegateCommand<object>((param) => DeleteTermsTransformationCommandImplementation(param));
            ViewModel.SelectSourceOntologyCommand = new DelegateCommand<object>((param) => SelectSourceOntologyCommandImplementation(param));
            ViewModel.DeleteSourceOntologyCommand = new DelegateCommand<object>((param) => DeleteSourceOntologyCommandImplementation(param));
            ViewModel.DoubleClickCommand = new DelegateCommand<object>((param) => DoubleClickCommandImplementation(param));
            ViewModel.CopyToClipboardCommand = new DelegateCommand<bool>((param) => CopyToClipboardCommandImplementation(param));
            ViewModel.ExportToExcelCommand = new DelegateCommand<bool>((param) => ExportToExcelCommandImplementation(param));
            ViewModel.Refresh = new DelegateCommand<bool>((param) => RefreshImplementation(param));
            NameTextBox.CaretIndex = NameTextBox.Text.Length;
            Description_TextBox.TextBox.MaxLength = ViewModel.MaxNameLength;
            // Hides the splitter and the source panel and stretches the target grid over three
            // columns, since no separate source list is shown in this mode.
            GridExpander.Visibility = Visibility.Collapsed;
            SourceOntology_Grid.Visibility = Visibility.Collapsed;
            Grid.SetColumnSpan(TargetPatterns_Grid, 3);
            return _result;
        }

        #endregion PUBLIC METHODS

        #region PRIVATE METHODS

        /// <summary>
        /// This method its responsible for doing the load into the window.
        /// </summary>
        private void Load()
        {
            // Wait cursor for the whole load. It is lifted early before the missing-database
            // prompt, so that dialog shows a normal cursor.
            Mouse.OverrideCursor = Cursors.Wait;
            // Filled by LoadEngineFromString with the failure text when the stored source database
            // cannot be opened.
            string _couldNotFoundSourceDataBase = null;

            if (_DataStore != null)
            {
                // The target engine's additional-information slot artifacts are loaded first; Save
                // later saves the ones of this type whose InternalCode is negative.
                _DataStore.Engine.LoadArtifacts(_DataStore.Engine.AdditionalInformationPatternSLOTArtifactType, true, false);

                if (_Transformation != null)
                {
                    // Contents are loaded once, since the metas and owned elements read below come
                    // from them.
                    if (!_Transformation.IsLoaded)
                    {
                        CakeIntegerDictionary<Artifact> _loadedArtifacts = null;
                        _Transformation.LoadContents(true, false, ref _loadedArtifacts);
                    }

                    // Read before the source engine is opened, because LoadEngineFromString is
                    // given this configuration id.
                    _sourceIndexerConfigurationId = StaticFunctions.InverseIndexerStaticFunctions.GetIndexerConfiguration(_Transformation);
                    // Save writes the source connection XML into Comments only when a different
                    // source ontology is used, so a non-blank value alone turns the flag on.
                    ViewModel.UseDiferentSourceOntology = !string.IsNullOrWhiteSpace(_Transformation.Comments);
                    if (!string.IsNullOrWhiteSpace(_Transformation.Comments))
                    {
                        ViewModel.ConnectionXML = _Transformation.Comments;
                        // Both engines are passed by reference; when opening succeeds, _aux
                        // receives the source engine.
                        Engine.CAKEEngine _aux = ViewModel.SourceEngine;
                        Engine.CAKEEngine _targetEngine = _DataStore.Engine;
                        bool _aux2 = BLL.InverseIndexer.InverseIndexerStaticFunctions.LoadEngineFromString(_Transformation.Comments, ref _targetEngine, ref _aux, _sourceIndexerConfigurationId, Settings.Default.InitialRetrievalConfiguration, ref _couldNotFoundSourceDataBase);
                        if (!_aux2)
                        {
                            // Mostrar mensagem que avisa que a base de dados com o caminho <\?????>\<ficheiro> não foi encontrada/aberta
                            string _path = BLL.InverseIndexer.InverseIndexerStaticFunctions.GetPathOfTheDBFromString(_Transformation.Comments);
                            // The failure text is split on single quotes. Exactly three parts
                            // means one quoted item, and its middle part is taken as the path.
                            // Example: text 'X' text splits into three parts and yields X.
                            string[] _stringFailSplit = _couldNotFoundSourceDataBase.Split('\'');
                            if (_stringFailSplit != null && _stringFailSplit.Count() == 3)
                            {
                                _couldNotFoundSourceDataBase = _stringFailSplit[1];
                            }
                            // The prompt appears only when the failure names the same path that
                            // the stored connection holds. Any other failure falls through to the
                            // fallback below.
                            if (string.Compare(_couldNotFoundSourceDataBase, _path) == 0)
                            {
                                Mouse.OverrideCursor = null;
                                MessageBoxResult _resultMessage =  System.Windows.MessageBox.Show(string.Format(ResourcesManagmentPatternsLinks.SourceDataBaseNotFound, _path), ResourcesManagmentPatternsLinks.ConnectionInfo, MessageBoxButton.YesNo, MessageBoxImage.Asterisk, MessageBoxResult.Yes);
                                if (_resultMessage == MessageBoxResult.Yes)
                                {
                                    // Yes opens the source-ontology selector. The link dictionary
                                    // is still empty at this point, so the selector skips its
                                    // discard prompt. On success it sets the view model's source
                                    // engine and connection XML, which are copied back here.
                                    this.SelectSourceOntologyCommandImplementation(null);
                                    _aux = ViewModel.SourceEngine;
                                    _Transformation.Comments = ViewModel.ConnectionXML;
                                }
                            }
                        }

                        // Derived from ConnectionXML after any reselection, so it names the
                        // connection actually in use.
                        ViewModel.ConnectionDB = BLL.InverseIndexer.InverseIndexerStaticFunctions.GetConnectionName(ViewModel.ConnectionXML);
                        // Both source properties get the same engine. When opening failed and the
                        // user declined, _aux is whatever LoadEngineFromString left in it.
                        ViewModel.SourceEngine = _aux;
                        ViewModel.SourceEngineAux = _aux;
                        // Without a source engine, the target engine stands in and the flag is
                        // cleared, so the next Save writes empty Comments.
                        if (ViewModel.SourceEngine == null)
                        {
                            ViewModel.SourceEngine = _DataStore.Engine;
                            ViewModel.SourceEngineAux = _DataStore.Engine;
                            ViewModel.UseDiferentSourceOntology = false;
                        }
                    }
                    else
                    {
                        // No stored connection: the target engine is also the source.
                        ViewModel.SourceEngine = _DataStore.Engine;
                        ViewModel.SourceEngineAux = _DataStore.Engine;
                        ViewModel.UseDiferentSourceOntology = false;
                    }
                    // Reads the terms transformation before the links are rebuilt.
                    GetArtifactTerm();

                    // A property cannot be passed by reference, so the dictionary goes through a
                    // local. LoadStructuresFromMetas fills that same object and does not replace
                    // it.
                    Dictionary<Pattern, Dictionary<Pattern, Link>> _dict = ViewModel.DictionaryPatternsLinked;
                    LoadStructuresFromMetas(_DataStore, ref _Transformation, ViewModel.ConnectionXML, ViewModel.SourceEngine, ViewModel.TargetEngine, ref _dict, ViewModel.ConnectionDB, ref LogForAllLink);
                }
            }

            // Restores the default cursor once the links are built.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// This method its responsible for reloading the links into the window.
        /// </summary>
        private void ReLoad()
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // Clearing rather than replacing keeps the view model's dictionary instance, which the
            // local below then refers to.
            if (ViewModel.DictionaryPatternsLinked != null)
            {
                ViewModel.DictionaryPatternsLinked.Clear();
            }

            if (_DataStore != null && _Transformation != null)
            {
                // Uses LoadContentsForSimpleArtifacts here, where Load calls LoadContents.
                if (!_Transformation.IsLoaded)
                {
                    _Transformation.LoadContentsForSimpleArtifacts();
                }

                Dictionary<Pattern, Dictionary<Pattern, Link>> _dict = ViewModel.DictionaryPatternsLinked;
                // Rebuilds the links with the current SourceEngine and ConnectionXML, which
                // SelectSourceOntologyCommandImplementation has just replaced when it calls this
                // method.
                LoadStructuresFromMetas(_DataStore, ref _Transformation, ViewModel.ConnectionXML, ViewModel.SourceEngine, ViewModel.TargetEngine, ref _dict, ViewModel.ConnectionDB, ref LogForAllLink);
            }

            if (ViewModel.DictionaryPatternsLinked != null && ViewModel.DictionaryPatternsLinked.Keys != null)
            {
                // The target list shows every target key again.
                ViewModel.CurrentPatternsTarget = new ObservableCollection<Pattern>(ViewModel.DictionaryPatternsLinked.Keys);
            }

            // The source list and both selections start empty; selecting a target refills the
            // source list through TargetPatternSlotGridControl_SelectedItemChanged.
            ViewModel.CurrentPatternsSource = new ObservableCollection<Pattern>();
            ViewModel.SelectedPatternsTarget = new ObservableCollection<Pattern>();
            ViewModel.SelectedPatternsSource = new ObservableCollection<Pattern>();

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Takes the first owned element with a non-null artifact as the terms transformation. Save
        /// deletes all owned elements and creates at most one from TermsTransformation, so this
        /// reads back what Save wrote.
        /// </summary>
        private void GetArtifactTerm()
        {
            if (_DataStore != null && _DataStore.Engine != null && _Transformation != null && _Transformation.OwnedElements != null && _Transformation.OwnedElements.Count > 0)
            {
                foreach (var oe in _Transformation.OwnedElements)
                {
                    if (oe != null && oe.Artifact != null)
                    {
                        ViewModel.TermsTransformation = oe.ArtifactAsReference;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Instance variant of LoadStructuresFromMetas that works on the view model's fields. It
        /// accepts a group when the first meta's tag and value strings are both non-blank, rather
        /// than needing a resolved ValueAsTransformationLinkedPattern. Its slot lists are not
        /// cleared between groups.
        /// </summary>
        private void LoadStructuresFromMetas_old()
        {
            if (_DataStore != null && _Transformation != null)
            {
                string _sourceInfoName = BLL.InverseIndexer.InverseIndexerStaticFunctions.GetConnectionName(ViewModel.ConnectionXML);
                string _targetInfoName = BLL.InverseIndexer.InverseIndexerStaticFunctions.GetConnectionStringFormated(ViewModel.TargetEngine);
                string[] _pathComponentsSource = null;
                string[] _pathComponentsTarget = null;
                bool first = true;

                Pattern _sourcePattern = null;
                Pattern _targetPattern = null;

                List<Pattern_SLOT> _sourcePatternSlots = new List<Pattern_SLOT>();
                List<Pattern_SLOT> _targetPatternSlots = new List<Pattern_SLOT>();

                PatternSlotLiked.SlotLinkedInformation _sl = null;

                List<int> _pathSource = null;
                List<int> _pathTarget = null;
                Link _dict;

                string InputForSlotInSource = null;
                string InputForSlotInTarget = null;
                bool ModelGeneration = false;

                if (_Transformation.ComplexMetaProperties != null && _Transformation.ComplexMetaProperties.Count > 0)
                {
                    foreach (List<Meta> _meta in _Transformation.ComplexMetaProperties)
                    {
                        if (_meta.First() != null)
                        {
                            if (!string.IsNullOrWhiteSpace(_meta.First().TagAsString) &&
                                !string.IsNullOrWhiteSpace(_meta.First().ValueAsString))
                            {
                                // temos de confirmar se os patterns identificados existem, caso NÃO devemos avisar
                                _pathComponentsSource = _meta.First().TagAsString.Split('/');
                                // The source path comes from the first meta's tag and the target
                                // path from its value, both split on slashes.
                                _pathComponentsTarget = _meta.First().ValueAsString.Split('/');
                                first = true;
                                GetPatternAndPatternSlot(ViewModel.SourceEngine, true, _pathComponentsSource, first, _meta, _sourceInfoName, ref _sourcePattern, ref _sourcePatternSlots, ref InputForSlotInSource);
                                first = true;
                                GetPatternAndPatternSlot(ViewModel.TargetEngine, false, _pathComponentsTarget, first, _meta, _targetInfoName, ref _targetPattern, ref _targetPatternSlots, ref InputForSlotInTarget);
                                // A single-component source path gives a literal input and no
                                // source pattern, so the target pattern stands in as the source
                                // key.
                                if (!string.IsNullOrWhiteSpace(InputForSlotInSource) && _sourcePattern == null)
                                {
                                    ModelGeneration = true;
                                    _sourcePattern = _targetPattern;
                                }

                                LogErrors(_sourcePattern, _targetPattern, _sourcePatternSlots, _targetPatternSlots, _pathComponentsSource, _pathComponentsTarget, _meta, ViewModel.ConnectionDB, ViewModel.TargetEngine, ref LogForAllLink);

                                // Only groups with both patterns resolved enter the dictionary.
                                if (_sourcePattern != null && _targetPattern != null)
                                {
                                    if (ViewModel.DictionaryPatternsLinked != null)
                                    {
                                        if (ViewModel.DictionaryPatternsLinked.ContainsKey(_targetPattern))
                                        {
                                            if (ViewModel.DictionaryPatternsLinked[_targetPattern].ContainsKey(_sourcePattern))
                                            {
                                                // Contains compares the group list by reference, so
                                                // the same group is not added twice to one link.
                                                if (ViewModel.DictionaryPatternsLinked[_targetPattern][_sourcePattern] != null
                                                    && ViewModel.DictionaryPatternsLinked[_targetPattern][_sourcePattern].Metas != null
                                                    && !ViewModel.DictionaryPatternsLinked[_targetPattern][_sourcePattern].Metas.Contains(_meta))
                                                {
                                                    _pathSource = GetPathFromPatternSLOTs(_sourcePatternSlots);
                                                    _pathTarget = GetPathFromPatternSLOTs(_targetPatternSlots);
                                                    if (_targetPatternSlots != null && _sourcePatternSlots != null)
                                                    {
                                                        if (ModelGeneration)
                                                        {
                                                            // A literal source input makes a slot link carrying
                                                            // only the input, the target pattern, its last slot
                                                            // and its slot path.
                                                            _sl = new PatternSlotLiked.SlotLinkedInformation(_targetPattern, InputForSlotInSource, _targetPatternSlots.Last(), _pathTarget);
                                                        }
                                                        else
                                                        {
                                                            // Otherwise the slot link pairs the last source slot
                                                            // with the last target slot and carries both
                                                            // slot-code paths.
                                                            _sl = new PatternSlotLiked.SlotLinkedInformation(_sourcePattern, _targetPattern, _sourcePatternSlots.Last(), _targetPatternSlots.Last(), _pathSource, _pathTarget);
                                                        }

                                                    }
                                                    // The slot link points back to the Link that holds
                                                    // it.
                                                    _sl.Link = ViewModel.DictionaryPatternsLinked[_targetPattern][_sourcePattern];
                                                    ViewModel.DictionaryPatternsLinked[_targetPattern][_sourcePattern].Metas.Add(_meta);
                                                    ViewModel.DictionaryPatternsLinked[_targetPattern][_sourcePattern].LinksPatternSlot.Add(_sl);
                                                }
                                            }
                                            else
                                            {
                                                _pathSource = GetPathFromPatternSLOTs(_sourcePatternSlots);
                                                _pathTarget = GetPathFromPatternSLOTs(_targetPatternSlots);
                                                if (_targetPatternSlots != null && _sourcePatternSlots != null)
                                                {
                                                    if (ModelGeneration)
                                                    {
                                                        _sl = new PatternSlotLiked.SlotLinkedInformation(_targetPattern, InputForSlotInSource, _targetPatternSlots.Last(), _pathTarget);
                                                    }
                                                    else
                                                    {
                                                        _sl = new PatternSlotLiked.SlotLinkedInformation(_sourcePattern, _targetPattern, _sourcePatternSlots.Last(), _targetPatternSlots.Last(), _pathSource, _pathTarget);
                                                    }
                                                }
                                                // A new Link for a source pattern not yet under this
                                                // target.
                                                _dict = new Link(_sourcePattern, _targetPattern, new HashSet<PatternSlotLiked.SlotLinkedInformation>(), new List<List<Engine.Meta>>());
                                                _dict.LinksPatternSlot.Add(_sl);
                                                _dict.Metas.Add(_meta);
                                                _sl.Link = _dict;
                                                ViewModel.DictionaryPatternsLinked[_targetPattern][_sourcePattern] = _dict;
                                            }
                                        }
                                        else
                                        {
                                            // The first link for this target creates its inner
                                            // dictionary.
                                            ViewModel.DictionaryPatternsLinked[_targetPattern] = new Dictionary<Pattern, Link>();
                                            _pathSource = GetPathFromPatternSLOTs(_sourcePatternSlots);
                                            _pathTarget = GetPathFromPatternSLOTs(_targetPatternSlots);
                                            if (_targetPatternSlots != null && _sourcePatternSlots != null)
                                            {
                                                if (ModelGeneration)
                                                {
                                                    _sl = new PatternSlotLiked.SlotLinkedInformation(_targetPattern, InputForSlotInSource, _targetPatternSlots.Last(), _pathTarget);
                                                }
                                                else
                                                {
                                                    _sl = new PatternSlotLiked.SlotLinkedInformation(_sourcePattern, _targetPattern, _sourcePatternSlots.Last(), _targetPatternSlots.Last(), _pathSource, _pathTarget);
                                                }
                                            }
                                            _dict = new Link(_sourcePattern, _targetPattern, new HashSet<PatternSlotLiked.SlotLinkedInformation>(), new List<List<Engine.Meta>>());
                                            _dict.LinksPatternSlot.Add(_sl);
                                            _dict.Metas.Add(_meta);
                                            _sl.Link = _dict;
                                            ViewModel.DictionaryPatternsLinked[_targetPattern].Add(_sourcePattern, _dict);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Groups with a blank tag or value are only logged.
                                LogErrors(_sourcePattern, _targetPattern, _sourcePatternSlots, _targetPatternSlots, _pathComponentsSource, _pathComponentsTarget, _meta, ViewModel.ConnectionDB, ViewModel.TargetEngine, ref LogForAllLink);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the target-to-source link dictionary from the transformation's complex metas.
        /// Each group holds four metas as CreateComplexMetaFromSlotLinkedInformation writes them:
        /// item 0 has the paths, 1 the pattern description, 2 the example and 3 the slot text. The
        /// source is on the tag side and the target on the value side. Every group passes through
        /// LogErrors, and path resolution may rewrite a group's stored code, name, example and slot
        /// text.
        /// </summary>
        public static void LoadStructuresFromMetas(BLL.DataStore _DataStore, ref Artifact _Transformation, string ConnectionXML, CAKEEngine SourceEngine, CAKEEngine TargetEngine, ref Dictionary<Pattern, Dictionary<Pattern, Link>> DictionaryPatternsLinked, string ConnectionDB, ref Dictionary<string, Tuple<StringBuilder, List<List<Engine.Meta>>>> LogForAllLink)
        {
            if (_DataStore != null && _Transformation != null)
            {
                // Connection names used only in console messages about patterns or slots that
                // cannot be found.
                string _sourceInfoName = BLL.InverseIndexer.InverseIndexerStaticFunctions.GetConnectionName(ConnectionXML);
                string _targetInfoName = BLL.InverseIndexer.InverseIndexerStaticFunctions.GetConnectionStringFormated(TargetEngine);
                string _path = string.Empty;

                Tuple<Pattern, List<Pattern_SLOT>> _PatternBySlotSource = null;
                string[] _pathComponentsSource = null;
                string[] _pathComponentsTarget = null;
                bool first = true;

                Pattern _sourcePattern = null;
                Pattern _targetPattern = null;

                // The slot lists are created once and reused for every group.
                List<Pattern_SLOT> _sourcePatternSlots = new List<Pattern_SLOT>();
                List<Pattern_SLOT> _targetPatternSlots = new List<Pattern_SLOT>();

                PatternSlotLiked.SlotLinkedInformation _sl = null;

                List<int> _pathSource = null;
                List<int> _pathTarget = null;
                Link _dict;
                string InputForSlotInSource = null;
                string InputForSlotInTarget = null;
                bool ModelGeneration = false;
                if (_Transformation.ComplexMetaProperties != null && _Transformation.ComplexMetaProperties.Count > 0)
                {
                    foreach (List<Meta> _meta in _Transformation.ComplexMetaProperties)
                    {
                        // Clear Lists
                        _sourcePatternSlots?.Clear();
                        // Cleared per group so that Last() names this group's slot. The
                        // null-conditional is needed because GetPatternAndPatternSlot sets a list
                        // to null for paths with fewer than two components.
                        _targetPatternSlots?.Clear();

                        // The first meta of a group carries both paths.
                        if (_meta.First() != null)
                        {
                            _path = _meta.First().TagAsString;
                            _PatternBySlotSource = _meta.First().ValueAsTransformationLinkedPattern;
                            // A group needs a non-blank source path and a target object from
                            // ValueAsTransformationLinkedPattern; other groups only go to
                            // LogErrors.
                            if (!string.IsNullOrWhiteSpace(_path)
                                && _PatternBySlotSource != null)
                            {
                                // temos de confirmar se os patterns identificados existem, caso NÃO devemos avisar
                                _pathComponentsSource = _path.Split('/');
                                // The target path is still taken from the value string and split
                                // on slashes.
                                _pathComponentsTarget = _meta.First().ValueAsString.Split('/');
                                first = true;
                                // Source components are resolved against the source engine, and
                                // target components against the target engine. Example: a tag of
                                // 12/40/41 gives pattern 12 and slots 40 and 41, and Last() later
                                // picks slot 41.
                                GetPatternAndPatternSlot(SourceEngine, true, _pathComponentsSource, first, _meta, _sourceInfoName, ref _sourcePattern, ref _sourcePatternSlots, ref InputForSlotInSource);
                                first = true;
                                GetPatternAndPatternSlot(TargetEngine, false, _pathComponentsTarget, first, _meta, _targetInfoName, ref _targetPattern, ref _targetPatternSlots, ref InputForSlotInTarget);
                                // A one-component source path is a literal input rather than a
                                // pattern. The target pattern is used as the source key, so the
                                // link is stored under the same pattern on both levels.
                                if (!string.IsNullOrWhiteSpace(InputForSlotInSource) && _sourcePattern == null)
                                {
                                    ModelGeneration = true;
                                    _sourcePattern = _targetPattern;
                                }

                                // Logged before the dictionary is touched. When both patterns and
                                // both last slots resolve, LogErrors builds the key " - " and
                                // records nothing.
                                LogErrors(_sourcePattern, _targetPattern, _sourcePatternSlots, _targetPatternSlots, _pathComponentsSource, _pathComponentsTarget, _meta, ConnectionDB, TargetEngine, ref LogForAllLink);

                                // Only pairs with both patterns resolved are stored.
                                if (_sourcePattern != null && _targetPattern != null && DictionaryPatternsLinked != null)
                                {
                                    if (DictionaryPatternsLinked.ContainsKey(_targetPattern))
                                    {
                                        if (DictionaryPatternsLinked[_targetPattern].ContainsKey(_sourcePattern))
                                        {
                                            // The group list is compared by reference, so loading
                                            // into an already filled dictionary does not add the
                                            // same group twice.
                                            if (DictionaryPatternsLinked[_targetPattern][_sourcePattern] != null
                                                && DictionaryPatternsLinked[_targetPattern][_sourcePattern].Metas != null
                                                && !DictionaryPatternsLinked[_targetPattern][_sourcePattern].Metas.Contains(_meta))
                                            {
                                                _pathSource = GetPathFromPatternSLOTs(_sourcePatternSlots);
                                                _pathTarget = GetPathFromPatternSLOTs(_targetPatternSlots);
                                                // In model generation the source slot list may be
                                                // null, so only the target slots are required.
                                                if (_targetPatternSlots != null && (ModelGeneration || _sourcePatternSlots != null))
                                                {
                                                    if (ModelGeneration)
                                                    {
                                                        // Model generation: the slot link keeps the literal
                                                        // input, the target pattern, its last slot and its
                                                        // slot-code path.
                                                        _sl = new PatternSlotLiked.SlotLinkedInformation(_targetPattern, InputForSlotInSource, _targetPatternSlots.Last(), _pathTarget);
                                                    }
                                                    else
                                                    {
                                                        // Otherwise it pairs both patterns and their last
                                                        // slots with both slot-code paths.
                                                        _sl = new PatternSlotLiked.SlotLinkedInformation(_sourcePattern, _targetPattern, _sourcePatternSlots.Last(), _targetPatternSlots.Last(), _pathSource, _pathTarget);
                                                    }
                                                }
                                                // Each slot link points back to the Link that holds
                                                // it, before the group and slot link are added.
                                                _sl.Link = DictionaryPatternsLinked[_targetPattern][_sourcePattern];
                                                DictionaryPatternsLinked[_targetPattern][_sourcePattern].Metas.Add(_meta);
                                                DictionaryPatternsLinked[_targetPattern][_sourcePattern].LinksPatternSlot.Add(_sl);
                                            }
                                        }
                                        else
                                        {
                                            // First group for this source under an existing
                                            // target: a new Link with empty collections receives
                                            // the slot link and the group.
                                            _pathSource = GetPathFromPatternSLOTs(_sourcePatternSlots);
                                            _pathTarget = GetPathFromPatternSLOTs(_targetPatternSlots);
                                            if (ModelGeneration)
                                            {
                                                _sl = new PatternSlotLiked.SlotLinkedInformation(_targetPattern, InputForSlotInSource, _targetPatternSlots.Last(), _pathTarget);
                                            }
                                            else
                                            {
                                                _sl = new PatternSlotLiked.SlotLinkedInformation(_sourcePattern, _targetPattern, _sourcePatternSlots.Last(), _targetPatternSlots.Last(), _pathSource, _pathTarget);
                                            }

                                            _dict = new Link(_sourcePattern, _targetPattern, new HashSet<PatternSlotLiked.SlotLinkedInformation>(), new List<List<Engine.Meta>>());
                                            _dict.LinksPatternSlot.Add(_sl);
                                            _dict.Metas.Add(_meta);
                                            _sl.Link = _dict;
                                            DictionaryPatternsLinked[_targetPattern].Add(_sourcePattern, _dict);
                                        }
                                    }
                                    else
                                    {
                                        // First group for this target: its inner dictionary is
                                        // created before the Link is added.
                                        DictionaryPatternsLinked[_targetPattern] = new Dictionary<Pattern, Link>();
                                        _pathSource = GetPathFromPatternSLOTs(_sourcePatternSlots);
                                        _pathTarget = GetPathFromPatternSLOTs(_targetPatternSlots);
                                        if (_targetPatternSlots != null && (ModelGeneration || _sourcePatternSlots != null))
                                        {
                                            if (ModelGeneration)
                                            {
                                                _sl = new PatternSlotLiked.SlotLinkedInformation(_targetPattern, InputForSlotInSource, _targetPatternSlots.Last(), _pathTarget);
                                            }
                                            else
                                            {
                                                _sl = new PatternSlotLiked.SlotLinkedInformation(_sourcePattern, _targetPattern, _sourcePatternSlots.Last(), _targetPatternSlots.Last(), _pathSource, _pathTarget);
                                            }
                                        }
                                        _dict = new Link(_sourcePattern, _targetPattern, new HashSet<PatternSlotLiked.SlotLinkedInformation>(), new List<List<Engine.Meta>>());
                                        _dict.LinksPatternSlot.Add(_sl);
                                        _dict.Metas.Add(_meta);
                                        _sl.Link = _dict;
                                        DictionaryPatternsLinked[_targetPattern].Add(_sourcePattern, _dict);
                                    }
                                }
                            }
                            else
                            {
                                // Groups with a blank path or an unresolved target object are
                                // still passed to LogErrors.
                                LogErrors(_sourcePattern, _targetPattern, _sourcePatternSlots, _targetPatternSlots, _pathComponentsSource, _pathComponentsTarget, _meta, ConnectionDB, TargetEngine, ref LogForAllLink);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the value of the first meta tagged Description, loading the artifact's contents
        /// first if needed. An empty string comes back when there is no transformation, no metadata
        /// or no such meta.
        /// </summary>
        private string GetDescriptionFromMetadata()
        {
            string _result = string.Empty;
            if (_Transformation != null && _Transformation.MetaDatas != null)
            {
                if (!_Transformation.IsLoaded)
                {
                    CakeIntegerDictionary<Artifact> _loadedArtifacts = null;
                    _Transformation.LoadContents(false, false, ref _loadedArtifacts);
                }

                Meta _meta = _Transformation.get_MetaDatasByTag("Description").FirstOrDefault();
                if (_meta != null)
                {
                    _result = _meta.ValueAsString;
                }
            }

            return _result;
        }

        /// <summary>
        /// Resolves one slash-separated path against an engine. With two or more components, the
        /// first numeric component is the pattern code and later numeric ones are slot codes added
        /// to PatternSlot; a non-numeric component ends the walk. A single component is a literal
        /// model-generation input and leaves Pattern and PatternSlot null. Tag chooses whether the
        /// group's tag or value side is read and rewritten. Afterwards the group's stored name,
        /// example and slot text are refreshed from what was resolved.
        /// </summary>
        private static void GetPatternAndPatternSlot(CAKEEngine engine, bool Tag, string[] xSplit, bool first, List<Meta> ComplexMeta, string Ontology, ref Pattern Pattern, ref List<Pattern_SLOT> PatternSlot, ref string inputValueForModelGeneration)
        {
            // Two or more components mean a pattern plus at least one slot. Example: 12/40 leads
            // to PatternFromCode(12) and then Pattern_SLOTFromCode(40).
            if (xSplit != null && xSplit.Count() >= 2)
            {
                int _out;
                string _patternName = string.Empty, _patternExample;
                foreach (string item in xSplit)
                {
                    _patternName = string.Empty;
                    // Numeric components are looked up by code, the first one as the pattern and
                    // the rest as slots.
                    if (int.TryParse(item, out _out))
                    {
                        if (first)
                        {
                            try
                            {
                                // PatternFromCode may throw for an unknown code; the catch below
                                // logs it to the console and the generic log.
                                Pattern = engine.PatternFromCode(_out);
                                // Later numeric components count as slots only once a code lookup
                                // has returned without throwing.
                                first = false;
                            }
                            catch (Exception ex)
                            {
                                // The pattern an earlier meta left in the ref variable is dropped,
                                // so the fallback below looks this meta's pattern up.
                                Pattern = null;
                                Console.WriteLine(string.Format("Pattern with Identifier: {0} not exist in {1} ontology", _out, Ontology));
                                Console.WriteLine(ex);
                                GenericLog.GetInstance().WriteException(ex);
                            }
                            // When the code gives no pattern, it is looked up by the name stored
                            // in the group and accepted only if its example matches the stored
                            // example exactly.
                            if (Pattern == null)
                            {
                                try
                                {
                                    if (ComplexMeta != null && ComplexMeta.Count > 0)
                                    {
                                        if (Tag)
                                        {
                                            _patternName = ComplexMeta[1].TagAsString;
                                            _patternExample = ComplexMeta[2].TagAsString;
                                        }
                                        else
                                        {
                                            _patternName = ComplexMeta[1].ValueAsString;
                                            _patternExample = ComplexMeta[2].ValueAsString;
                                        }
                                        // The name searched for is the description that
                                        // UpdatePatternExampleAndName keeps in item 1.
                                        Pattern = engine.PatternFromName(_patternName);
                                        if (Pattern != null && string.Compare(_patternExample, Pattern.Example) == 0)
                                        {
                                            // The stored path is rebuilt with the pattern's
                                            // current code and written back into the group.
                                            // Example: code 12 is not found, but the stored name
                                            // finds a pattern with code 15 and the same example,
                                            // so a stored 12/40 becomes 15/40.
                                            xSplit[0] = Pattern.InternalCode.ToString();
                                            string _newPath = xSplit[0];
                                            for (int i = 1; i < xSplit.Length; i++)
                                            {
                                                _newPath += '/' + xSplit[i];
                                            }
                                            if (Tag)
                                            {
                                                ComplexMeta[0].TagAsString = _newPath;
                                            }
                                            else
                                            {
                                                ComplexMeta[0].ValueAsString = _newPath;
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine(string.Format("Pattern with Name: {0} not exist in {1} ontology", _patternName, Ontology));
                                    Console.WriteLine(ex);
                                    GenericLog.GetInstance().WriteException(ex);
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                // A slot code that throws is logged and not added, so the list can
                                // be shorter than the path.
                                PatternSlot.Add(engine.Pattern_SLOTFromCode(_out));
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(string.Format("Pattern Slot with Identifier: {0} not exist in {1} ontology", _out, Ontology));
                                Console.WriteLine(ex);
                                GenericLog.GetInstance().WriteException(ex);
                            }
                        }
                    }
                    else
                    {
                        // A non-numeric first component triggers a name lookup and ends the walk.
                        // A non-numeric later component adds a null slot and also ends it.
                        if (first)
                        {
                            try
                            {
                                if (Pattern == null)
                                {
                                    if (Tag)
                                    {
                                        _patternName = ComplexMeta[1].TagAsString;
                                        _patternExample = ComplexMeta[2].TagAsString;
                                    }
                                    else
                                    {
                                        _patternName = ComplexMeta[1].ValueAsString;
                                        _patternExample = ComplexMeta[2].ValueAsString;
                                    }
                                    // Same name lookup as above, done only when no pattern is held
                                    // yet.
                                    Pattern = engine.PatternFromName(_patternName);
                                }
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(string.Format("Pattern with Name: {0} not exist in {1} ontology", _patternName, Ontology));
                                Console.WriteLine(ex);
                                GenericLog.GetInstance().WriteException(ex);
                            }
                            if (Pattern != null)
                            {
                                // The found pattern is kept only when its code, as text, equals
                                // this component; otherwise Pattern is cleared.
                                if (string.Compare(Pattern.InternalCode.ToString(), item) == 0)
                                {
                                    xSplit[0] = Pattern.InternalCode.ToString();
                                    string _newPath = xSplit[0];
                                    for (int i = 1; i < xSplit.Length; i++)
                                    {
                                        _newPath += '/' + xSplit[i];
                                    }
                                    if (Tag)
                                    {
                                        ComplexMeta[0].TagAsString = _newPath;
                                    }
                                    else
                                    {
                                        ComplexMeta[0].ValueAsString = _newPath;
                                    }
                                }
                                else
                                {
                                    Pattern = null;
                                    Console.WriteLine(string.Format("The pattern {0} can not convert to int from {1} ontology", item, Ontology));
                                }
                            }
                            else
                            {
                                Console.WriteLine(string.Format("The pattern {0} can not convert to int from {1} ontology", item, Ontology));
                            }
                            // The walk stops here whether or not a pattern was found.
                            break;
                        }
                        else
                        {
                            if (PatternSlot != null)
                            {
                                // The null entry makes Last() null, which LogErrors reports as a
                                // missing slot and UpdateSheetSlot skips.
                                PatternSlot.Add(null);
                            }
                            Console.WriteLine(string.Format("The slot {0} can not convert to int from {1} ontology", item, Ontology));
                            break;
                        }
                    }
                }
                // A full path carries no literal input.
                inputValueForModelGeneration = null;
            }
            else if (xSplit != null && xSplit.Count() == 1)
            {
                // One component is a literal input for model generation; both outputs are nulled,
                // so callers see no pattern and no slot list.
                Pattern = null;
                PatternSlot = null;
                inputValueForModelGeneration = xSplit.First();
            }
            else
            {
                // No usable component: all outputs are null and the path is reported as corrupted.
                Pattern = null;
                PatternSlot = null;
                inputValueForModelGeneration = null;
                if (ComplexMeta != null && ComplexMeta.Count > 0)
                {
                    Console.WriteLine(String.Format("The Path: \"{0}\" is corrupted from {1} ontology", ComplexMeta.First().TagAsString, Ontology));
                }
            }

            // Runs in every branch, so the stored description, example and slot text follow the
            // pattern and slot that were resolved.
            UpdatePatternExampleAndName(Pattern, ref ComplexMeta, Tag);
            UpdateSheetSlot(PatternSlot, ref ComplexMeta, Tag);
        }

        /// <summary>
        /// Copies the resolved pattern's Description into item 1 and its Example into item 2 of the
        /// group, on the chosen side, writing only when the stored text differs. These are the
        /// values the name fallback in GetPatternAndPatternSlot searches with later. The group
        /// needs at least three metas.
        /// </summary>
        private static void UpdatePatternExampleAndName(Pattern Pattern, ref List<Meta> ComplexMeta, bool Tag)
        {
            if (Pattern != null && ComplexMeta != null && ComplexMeta.Count > 0)
            {
                string _patternNameInComplexInfo, _patternExampleComplexInfo;
                if (Tag)
                {
                    _patternNameInComplexInfo = ComplexMeta[1].TagAsString;
                    _patternExampleComplexInfo = ComplexMeta[2].TagAsString;
                    if (string.Compare(_patternNameInComplexInfo, Pattern.Description) != 0)
                    {
                        ComplexMeta[1].TagAsString = Pattern.Description;
                    }
                    if (string.Compare(_patternExampleComplexInfo, Pattern.Example) != 0)
                    {
                        ComplexMeta[2].TagAsString = Pattern.Example;
                    }
                }
                else
                {
                    _patternNameInComplexInfo = ComplexMeta[1].ValueAsString;
                    _patternExampleComplexInfo = ComplexMeta[2].ValueAsString;
                    if (string.Compare(_patternNameInComplexInfo, Pattern.Description) != 0)
                    {
                        ComplexMeta[1].ValueAsString = Pattern.Description;
                    }
                    if (string.Compare(_patternExampleComplexInfo, Pattern.Example) != 0)
                    {
                        ComplexMeta[2].ValueAsString = Pattern.Example;
                    }
                }
            }
        }

        private static void UpdateSheetSlot(List<Pattern_SLOT> PatternSlot, ref List<Meta> ComplexMeta, bool Tag)
        {
            // Writes the last resolved slot's text into item 3 on the chosen side, only when it
            // differs. Null or empty lists and a null last slot leave the stored text untouched,
            // so LogErrors can still show it for a missing slot.
            if (PatternSlot != null && PatternSlot.Count > 0 && PatternSlot.Last() != null && ComplexMeta != null && ComplexMeta.Count > 0)
            {
                // Se o slot está instanciado assumimos a última posição como o slot identificado no caminho
                if (Tag)
                {
                    if (string.Compare(PatternSlot.Last().ToString(), ComplexMeta[3].TagAsString) != 0)
                    {
                        ComplexMeta[3].TagAsString = PatternSlot.Last().ToString();
                    }
                }
                else
                {
                    if (string.Compare(PatternSlot.Last().ToString(), ComplexMeta[3].ValueAsString) != 0)
                    {
                        ComplexMeta[3].ValueAsString = PatternSlot.Last().ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Turns slots into their codes in order, skipping nulls. Example: slots 40, null and 41
        /// give [40, 41]; a null or empty list gives an empty list.
        /// </summary>
        private static List<int> GetPathFromPatternSLOTs(List<Pattern_SLOT> PatternSLOTs)
        {
            List<int> _result = new List<int>();
            if (PatternSLOTs != null && PatternSLOTs.Count > 0)
            {
                foreach (Pattern_SLOT _PSs in PatternSLOTs)
                {
                    if (_PSs != null)
                    { _result.Add(_PSs.InternalCode); }
                }
            }
            return _result;
        }

        /// <summary>
        /// Builds a message for the parts of one group that could not be resolved and files it,
        /// together with the group, in LogForAllLink. The key names the source and target patterns.
        /// Groups whose patterns and last slots all resolve produce the key " - " and are not
        /// recorded.
        /// </summary>
        private static void LogErrors(
            Pattern SourcePattern,
            Pattern TargetPattern,
            List<Pattern_SLOT> SourcePatternSlots,
            List<Pattern_SLOT> TargetPatternSlots,
            string[] SourcePath,
            string[] TargetPath,
            List<Meta> ComplexMeta,
            string ConnectionDB,
            CAKEEngine TargetEngine,
            ref Dictionary<string, Tuple<StringBuilder, List<List<Engine.Meta>>>> LogForAllLink)
        {
            StringBuilder _message = new StringBuilder();
            bool _SourcePatternNameInPath = false;
            bool _SourceExampleInPath = false;
            bool _TargetPatternNameInPath = false;
            bool _TargetExampleInPath = false;
            string _formatedInformationSourcePattern = string.Empty;
            string _formatedInformationTargetPattern = string.Empty;
            string _LogIdentifierSource = string.Empty;
            string _LogDescriptionSource = string.Empty;
            string _LogIdentifierTarget = string.Empty;
            string _LogDescriptionTarget = string.Empty;

            // Null or empty groups produce nothing.
            if (ComplexMeta != null && ComplexMeta.Count > 0)
            {
                // Verificar quais os itens que não estão, caso sejam todos CORROMPIDO
                if (SourcePattern == null || TargetPattern == null ||
                    ((SourcePatternSlots != null && SourcePatternSlots.Count > 0 && SourcePatternSlots.Last() == null) ||
                    (TargetPatternSlots != null && TargetPatternSlots.Count > 0 && TargetPatternSlots.Last() == null)))
                {
                    // The missing prefix is written once when either pattern or either last slot
                    // is absent, as the one indented heading of this group's message.
                    _message.AppendFormat("{0}{1}{2}", '\t', ResourcesManagmentPatternsLinks.Missing, " ");
                }
                // A missing source pattern is identified by the path's first component and by the
                // stored description in brackets. These are followed by the source connection name
                // and the stored example on its own line.
                if (SourcePattern == null)
                {
                    if (SourcePath != null && !string.IsNullOrWhiteSpace(SourcePath[0]))
                    {
                        _message.AppendFormat("{0}{1}", ResourcesManagmentPatternsLinks.SourcePattern, " ");
                        _SourcePatternNameInPath = true;
                        _message.Append(SourcePath[0]);
                        _LogIdentifierSource = SourcePath[0];
                        _message.Append(", ");
                    }
                    if (!string.IsNullOrWhiteSpace(ComplexMeta[1].TagAsString))
                    {
                        if (!_SourcePatternNameInPath)
                        {
                            _message.AppendFormat("{0}{1}", ResourcesManagmentPatternsLinks.SourcePattern, " ");
                            _SourcePatternNameInPath = true;
                        }
                        // The bracketed description is kept so it can form part of the key below.
                        _LogDescriptionSource = string.Format("{0}{1}{2} ", '[', ComplexMeta[1].TagAsString, ']');
                        _message.Append(_LogDescriptionSource);
                    }
                    if (_SourcePatternNameInPath)
                    {
                        _message.AppendFormat("{0}{1}", ResourcesManagmentPatternsLinks.In, " ");
                        if (!string.IsNullOrWhiteSpace(ConnectionDB))
                        {
                            _message.AppendFormat("\"{0}\"", ConnectionDB);
                        }
                        // The connection name is quoted when present and followed by the
                        // lower-cased source ontology label.
                        _message.AppendFormat("{0}{1}{2}", " ", ResourcesManagmentPatternsLinks.SourceOntology1.ToLower(), " ");
                        _message.Append(Environment.NewLine);
                        if (!string.IsNullOrWhiteSpace(ComplexMeta[2].TagAsString))
                        {
                            // The example, in braces, goes on its own doubly indented line.
                            _message.AppendFormat("{0}{1}{2}{3}{4}{5}{6}{7}{8}", '\t', '\t', "- ", ResourcesManagmentPatternsLinks.Example, ": ", "{", ComplexMeta[2].TagAsString, "}", Environment.NewLine);
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(ComplexMeta[2].TagAsString))
                    {
                        // With neither identifier nor description, only the example and the
                        // location are written, on one line.
                        _message.AppendFormat("{0}{1}{2}{3}{4}{5}{6}{7}{8}", '\t', '\t', "- ", ResourcesManagmentPatternsLinks.Example, ": ", "{", ComplexMeta[2].TagAsString, "}", " ");
                        _message.AppendFormat("{0}{1}", ResourcesManagmentPatternsLinks.In, " ");
                        if (!string.IsNullOrWhiteSpace(ConnectionDB))
                        {
                            _message.AppendFormat("\"{0}\"", ConnectionDB);
                        }
                        _message.AppendFormat("{0}{1}{2}", " ", ResourcesManagmentPatternsLinks.SourceOntology1.ToLower(), " ");
                        _message.Append(Environment.NewLine);
                    }
                }
                else if (SourcePatternSlots != null && SourcePatternSlots.Count > 0 && SourcePatternSlots.Last() == null)
                {
                    // With the source pattern found but its last slot missing, the pattern's code
                    // and formatted description become the source part of the key, and the stored
                    // slot text is shown in angle brackets.
                    _formatedInformationSourcePattern = string.Format("{0} {1}, {2}", ResourcesManagmentPatternsLinks.SourcePattern, SourcePattern.InternalCode, SourcePattern.DescriptionFormat);
                    if (!string.IsNullOrWhiteSpace(ComplexMeta[3].TagAsString))
                    {
                        _message.AppendFormat("{0}{1}", ResourcesManagmentPatternsLinks.SourceSlot, " ");
                        _SourceExampleInPath = true;
                        _message.AppendFormat("{0}{1}{2} ", '<', ComplexMeta[3].TagAsString, '>');
                    }
                    if (_SourceExampleInPath)
                    {
                        _message.AppendFormat("{0}{1}", ResourcesManagmentPatternsLinks.In, " ");
                        if (!string.IsNullOrWhiteSpace(ConnectionDB))
                        {
                            _message.AppendFormat("\"{0}\"", ConnectionDB);
                        }
                        _message.AppendFormat("{0}{1}{2}", " ", ResourcesManagmentPatternsLinks.SourceOntology1.ToLower(), " ");
                        _message.Append(Environment.NewLine);
                    }
                }
                // The target side repeats the source checks on the value strings.
                if (TargetPattern == null)
                {
                    if (TargetPath != null && !string.IsNullOrWhiteSpace(TargetPath[0]))
                    {
                        _message.AppendFormat("{0}{1}", ResourcesManagmentPatternsLinks.TargetPattern, " ");
                        _TargetPatternNameInPath = true;
                        _message.Append(TargetPath[0]);
                        _LogIdentifierTarget = TargetPath[0];
                        _message.Append(", ");
                    }
                    if (!string.IsNullOrWhiteSpace(ComplexMeta[1].ValueAsString))
                    {
                        if (!_TargetPatternNameInPath)
                        {
                            _message.AppendFormat("{0}{1}", ResourcesManagmentPatternsLinks.TargetPattern, " ");
                            _TargetPatternNameInPath = true;
                        }
                        _LogDescriptionTarget = string.Format("{0}{1}{2} ", '[', ComplexMeta[1].ValueAsString, ']');
                        _message.Append(_LogDescriptionTarget);
                    }
                    if (_TargetPatternNameInPath)
                    {
                        _message.AppendFormat("{0}{1}", ResourcesManagmentPatternsLinks.In, " ");
                        // For the target, the location is the target engine's formatted connection
                        // string rather than the source connection name.
                        string _targetInformation = BLL.InverseIndexer.InverseIndexerStaticFunctions.GetConnectionStringFormated(TargetEngine);
                        if (!string.IsNullOrWhiteSpace(_targetInformation))
                        {
                            _message.AppendFormat("\"{0}\"", _targetInformation);
                        }
                        _message.AppendFormat("{0}{1}{2}", " ", ResourcesManagmentPatternsLinks.TargetOntology.ToLower(), " ");
                        _message.Append(Environment.NewLine);
                        if (!string.IsNullOrWhiteSpace(ComplexMeta[2].ValueAsString))
                        {
                            _message.AppendFormat("{0}{1}{2}{3}{4}{5}{6}{7}{8}", '\t', '\t', "- ", ResourcesManagmentPatternsLinks.Example, ": ", "{", ComplexMeta[2].ValueAsString, "}", Environment.NewLine);
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(ComplexMeta[2].ValueAsString))
                    {
                        _message.AppendFormat("{0}{1}{2}{3}{4}{5}{6}{7}{8}", '\t', '\t', "- ", ResourcesManagmentPatternsLinks.Example, ": ", "{", ComplexMeta[2].ValueAsString, "}", " ");
                        _message.AppendFormat("{0}{1}", ResourcesManagmentPatternsLinks.In, " ");
                        string _targetInformation = BLL.InverseIndexer.InverseIndexerStaticFunctions.GetConnectionStringFormated(TargetEngine);
                        if (!string.IsNullOrWhiteSpace(_targetInformation))
                        {
                            _message.AppendFormat("\"{0}\"", _targetInformation);
                        }
                        _message.AppendFormat("{0}{1}{2}", " ", ResourcesManagmentPatternsLinks.TargetOntology.ToLower(), " ");
                        _message.Append(Environment.NewLine);
                    }
                }
                else if (TargetPatternSlots != null && TargetPatternSlots.Count > 0 && TargetPatternSlots.Last() == null)
                {
                    // As for the source, a found target pattern whose last slot is missing
                    // contributes its code and formatted description to the key.
                    _formatedInformationTargetPattern = string.Format("{0} {1}, {2}", ResourcesManagmentPatternsLinks.TargetPattern, TargetPattern.InternalCode, TargetPattern.DescriptionFormat);
                    if (!string.IsNullOrWhiteSpace(ComplexMeta[3].ValueAsString))
                    {
                        _message.AppendFormat("{0}{1}", ResourcesManagmentPatternsLinks.TargetPattern, " ");
                        _TargetExampleInPath = true;
                        _message.AppendFormat("{0}{1}{2} ", '<', ComplexMeta[3].ValueAsString, '>');
                    }
                    if (!_TargetExampleInPath)
                    {
                        _message.AppendFormat("{0}{1}", ResourcesManagmentPatternsLinks.In, " ");
                        string _targetInformation = BLL.InverseIndexer.InverseIndexerStaticFunctions.GetConnectionStringFormated(TargetEngine);
                        if (!string.IsNullOrWhiteSpace(_targetInformation))
                        {
                            _message.Append(_targetInformation);
                        }
                        _message.AppendFormat("{0}{1}{2}", " ", ResourcesManagmentPatternsLinks.TargetOntology.ToLower(), " ");
                        _message.Append(Environment.NewLine);
                    }
                }

                // The key joins a source part and a target part with " - ". Example: a missing
                // source with path 12 and stored description Foo gives "<SourcePattern> 12, [Foo]
                // ", and a fully resolved target adds an empty part, so the key ends in " - ".
                if (LogForAllLink != null)
                {
                    string _Key = string.Empty;
                    bool _addSource = false;
                    bool _addTarget = false;
                    if (SourcePattern == null)
                    {
                        if (!string.IsNullOrWhiteSpace(_LogIdentifierSource))
                        {
                            if (!string.IsNullOrWhiteSpace(_LogDescriptionSource))
                            {
                                _Key = string.Format("{0} {1}, {2}", ResourcesManagmentPatternsLinks.SourcePattern, _LogIdentifierSource, _LogDescriptionSource);
                            }
                            else
                            {
                                _Key = string.Format("{0} {1}, ", ResourcesManagmentPatternsLinks.SourcePattern, _LogIdentifierSource);
                            }
                        }
                        else
                        {
                            // An unidentifiable source is shown as ??? and flagged.
                            _Key = string.Format("{0} ???", ResourcesManagmentPatternsLinks.SourcePattern);
                            _addSource = true;
                        }
                    }
                    else
                    {
                        _Key = _formatedInformationSourcePattern;
                    }

                    if (TargetPattern == null)
                    {
                        if (!string.IsNullOrWhiteSpace(_LogIdentifierTarget))
                        {
                            if (!string.IsNullOrWhiteSpace(_LogDescriptionTarget))
                            {
                                // The target part holds the label, the path identifier and, when
                                // present, the bracketed description.
                                _Key = string.Format("{0} - {1} {2}, {3}", _Key, ResourcesManagmentPatternsLinks.TargetPattern, _LogIdentifierTarget, _LogDescriptionTarget);
                            }
                            else
                            {
                                _Key = string.Format("{0} - {1} {2}, ", _Key, ResourcesManagmentPatternsLinks.TargetPattern, _LogIdentifierTarget);
                            }
                        }
                        else
                        {
                            _Key = string.Format("{0} - {1}{2}", _Key, ResourcesManagmentPatternsLinks.TargetPattern, " ???");
                            _addTarget = true;
                        }
                    }
                    else
                    {
                        _Key = string.Format("{0} - {1}", _Key, _formatedInformationTargetPattern);
                    }

                    // The exact key " - " means both sides resolved with no missing slot, so
                    // nothing is recorded.
                    if (string.Compare(_Key, " - ") != 0)
                    {
                        // Groups go under their own key unless both sides are unidentifiable, in
                        // which case they share the empty-string key.
                        if (!_addSource || !_addTarget)
                        {
                            if (LogForAllLink.ContainsKey(_Key))
                            {
                                // Messages for the same key accumulate in one builder, and each
                                // group is kept beside them so the metas behind the message stay
                                // reachable.
                                LogForAllLink[_Key].Item1.Append(_message);
                                LogForAllLink[_Key].Item2.Add(ComplexMeta);
                            }
                            else
                            {
                                List<List<Meta>> _meta = new List<List<Meta>>();
                                _meta.Add(ComplexMeta);
                                LogForAllLink.Add(_Key, new Tuple<StringBuilder, List<List<Meta>>>(_message, _meta));
                            }
                        }
                        else
                        {
                            if (LogForAllLink.ContainsKey(string.Empty))
                            {
                                LogForAllLink[string.Empty].Item1.Append(_message);
                                LogForAllLink[string.Empty].Item2.Add(ComplexMeta);
                            }
                            else
                            {
                                List<List<Meta>> _meta = new List<List<Meta>>();
                                _meta.Add(ComplexMeta);
                                LogForAllLink.Add(string.Empty, new Tuple<StringBuilder, List<List<Meta>>>(_message, _meta));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is responsible of saving.
        /// </summary>
        public void Save()
        {
            // Wait cursor for the whole save. It is cleared before the source engines are disposed
            // and set again around each Dispose.
            Mouse.OverrideCursor = Cursors.Wait;
            // Slot artifact snapshots are settled before anything on the transformation is
            // written.
            SaveArtifactsInSlot();
            // Title for the report of links that could not be saved.
            string _DeleteLinkActionDescription = ResourcesManagmentPatternsLinks.DeleteLinks;

            if (_DataStore != null && _DataStore.Engine != null)
            {
                if (_Transformation != null)
                {
                    // Existing transformation: the name is updated in place.
                    _Transformation.Name = ViewModel.NameTransformation;
                    // Delete OwnedElements
                    if (_Transformation.OwnedElements != null && _Transformation.OwnedElements.Count > 0)
                    {
                        // All owned elements are deleted, and at most one is recreated from the
                        // terms transformation, which GetArtifactTerm reads back on the next Load.
                        foreach (KE _owned in _Transformation.OwnedElements)
                        {
                            _owned.Delete();
                        }
                    }
                    if (ViewModel.TermsTransformation != null)
                    {
                        KE _ke = new Engine.KE(_Transformation, ViewModel.TermsTransformation, 0, 0, 0, 0, 0);
                    }
                    // The first Author meta gets the active user. A new one is created only when
                    // none exists and the metadata collection is present.
                    bool _author = false;
                    if (_Transformation.MetaDatas != null)
                    {
                        foreach (Meta _meta in _Transformation.MetaDatas)
                        {
                            if (string.Compare(_meta.Tag.ToString(), "Author") == 0)
                            {
                                _meta.ValueAsString = _activeUser;
                                _author = true;
                                break;
                            }
                        }
                        if (!_author)
                        {
                            CreateMetaAuthor();
                        }
                    }

                    // Same update-or-create rule for the Description meta.
                    bool _description = false;
                    if (_Transformation.MetaDatas != null)
                    {
                        foreach (Meta _meta in _Transformation.MetaDatas)
                        {
                            if (string.Compare(_meta.Tag.ToString(), "Description") == 0)
                            {
                                _meta.ValueAsString = ViewModel.DescriptionTransformation;
                                _description = true;
                                break;
                            }
                        }
                        if (!_description)
                        {
                            CreateMetaDescription();
                        }
                    }
                    // Comments keep the connection XML only when a different source ontology is in
                    // use and the XML is non-blank; Load treats non-blank Comments as exactly that
                    // case.
                    if (ViewModel.UseDiferentSourceOntology)
                    {
                        if (!string.IsNullOrWhiteSpace(ViewModel.ConnectionXML))
                        {
                            _Transformation.Comments = ViewModel.ConnectionXML;
                        }
                        else
                        {
                            _Transformation.Comments = string.Empty;
                        }
                    }
                    else
                    {
                        _Transformation.Comments = string.Empty;
                    }

                    // Metas queued by the remove commands are deleted here. The queued pattern
                    // pairs are decremented only when there were metas to delete.
                    if (_MetasToDelete != null && _MetasToDelete.Count > 0)
                    {
                        foreach (Meta _item in _MetasToDelete)
                        {
                            _item.Delete();
                        }
                        DecrementNumberOfLinks();
                        _MetasToDelete.Clear();
                    }

                    // Necessitamos de mudar a ontologia para recolher todos os metas que residem na ontologia de origem 
                    // temos de ter cuidado pois o valor do GUI de SourceOntology pode estar invertido
                    if (ViewModel.DictionaryPatternsLinked != null && ViewModel.DictionaryPatternsLinked.Keys != null)
                    {
                        // The flag is inverted around the deletion loop and restored right after
                        // it, so the rebuild below runs under the flag the user left.
                        ViewModel.UseDiferentSourceOntology = !ViewModel.UseDiferentSourceOntology;
                        if (ViewModel.DictionaryPatternsLinked != null && ViewModel.DictionaryPatternsLinked.Keys != null)
                        {
                            foreach (Pattern pSource in ViewModel.DictionaryPatternsLinked.Keys)
                            {
                                // Every link of every target loses its metas here, whatever its
                                // Save flag.
                                foreach (Link _dict in ViewModel.DictionaryPatternsLinked[pSource].Values)
                                {
                                    if (_dict.Metas != null && _dict.Metas.Count > 0)
                                    {
                                        foreach (List<Meta> _metaList in _dict.Metas)
                                        {
                                            if (_metaList != null && _metaList.Count > 0)
                                            {
                                                foreach (Meta _meta in _metaList)
                                                {
                                                    _meta.Delete();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        ViewModel.UseDiferentSourceOntology = !ViewModel.UseDiferentSourceOntology;
                        StringBuilder _missingLinks = new StringBuilder();
                        // The dictionary is keyed target first, so pSource holds a target pattern
                        // and pTarget a source pattern in these loops.
                        foreach (Pattern pSource in ViewModel.DictionaryPatternsLinked.Keys)
                        {
                            if (ViewModel.DictionaryPatternsLinked[pSource] != null && ViewModel.DictionaryPatternsLinked[pSource].Keys != null)
                            {
                                foreach (Pattern pTarget in ViewModel.DictionaryPatternsLinked[pSource].Keys)
                                {
                                    if (ViewModel.DictionaryPatternsLinked[pSource][pTarget] != null)
                                    {
                                        // Only links flagged by the slot-link dialog are written
                                        // back from their slot links; unflagged ones are only
                                        // checked for the report.
                                        if (ViewModel.DictionaryPatternsLinked[pSource][pTarget].Save)
                                        {
                                            if (ViewModel.DictionaryPatternsLinked[pSource][pTarget].LinksPatternSlot != null)
                                            {
                                                // Prepedemos os Meta already exist for prevent the case when exist two links
                                                // the second for example evolute the number of time that first exist
                                                if (ViewModel.DictionaryPatternsLinked[pSource][pTarget].Metas != null && ViewModel.DictionaryPatternsLinked[pSource][pTarget].Metas.Count > 0)
                                                {
                                                    // The link's stored groups are deleted again before
                                                    // new ones are written, so only the rebuilt groups
                                                    // remain.
                                                    foreach (List<Meta> _metaList in ViewModel.DictionaryPatternsLinked[pSource][pTarget].Metas)
                                                    {
                                                        if (_metaList != null && _metaList.Count > 0)
                                                        {
                                                            foreach (Meta _meta in _metaList)
                                                            {
                                                                _meta.Delete();
                                                            }
                                                        }
                                                    }
                                                }
                                                foreach (PatternSlotLiked.SlotLinkedInformation _sl in ViewModel.DictionaryPatternsLinked[pSource][pTarget].LinksPatternSlot)
                                                {
                                                    // Each slot link becomes a new four-meta group on
                                                    // the transformation.
                                                    CreateComplexMetaFromSlotLinkedInformation(_DataStore, ref _Transformation, _sl);
                                                }
                                                // Counters grow by one per pattern pair, not per
                                                // slot link, and use the first slot link's patterns.
                                                // A link saved with no slot links has no first one,
                                                // so no counter grows and it is reported below.
                                                IncreaseNumberOfLinks(_DataStore, ViewModel.DictionaryPatternsLinked[pSource][pTarget].LinksPatternSlot.FirstOrDefault());
                                                // A flagged link left with no slot links is
                                                // reported, its metas having been deleted above.
                                                if (ViewModel.DictionaryPatternsLinked[pSource][pTarget]?.LinksPatternSlot?.Count == 0)
                                                {
                                                    // The message receives pTarget's description, a
                                                    // source pattern, before pSource's, a target
                                                    // pattern.
                                                    _missingLinks.AppendFormat(ResourcesManagmentPatternsLinks.SlotLinksDeletedInfo, pTarget.Description, pSource.Description);
                                                    _missingLinks.Append(Environment.NewLine);
                                                }
                                            }
                                        }
                                        else if (ViewModel.DictionaryPatternsLinked[pSource][pTarget].Metas != null && ViewModel.DictionaryPatternsLinked[pSource][pTarget].Metas.Count == 0)
                                        {
                                            // An unflagged link with an empty meta list is
                                            // reported as not slot linked.
                                            _missingLinks.AppendFormat(ResourcesManagmentPatternsLinks.NotSlotLinkedInfo, pTarget.Description, pSource.Description);
                                            _missingLinks.Append(Environment.NewLine);
                                        }
                                    }
                                    else
                                    {
                                        // A null link value is reported the same way.
                                        _missingLinks.AppendFormat(ResourcesManagmentPatternsLinks.NotSlotLinkedInfo, pTarget.Description, pSource.Description);
                                        _missingLinks.Append(Environment.NewLine);
                                    }
                                }
                            }
                        }
                        // All collected lines are shown together in one report.
                        if (_missingLinks != null && !string.IsNullOrWhiteSpace(_missingLinks.ToString()))
                        {
                            // Show Errors message
                            DeleteErrors.ShowErrors(_missingLinks.ToString(), _DeleteLinkActionDescription, this.owner, true);
                        }
                    }
                }
                // No transformation yet: a new artifact is created in the target engine's working
                // language.
                if (_Transformation == null)
                {
                    ArtifactType _ArtifactType = null;
                    // The artifact type follows the mode chosen at initialisation.
                    if (ViewModel.ModelGenerationMode)
                    {
                        _ArtifactType = _DataStore.Engine.ModelGenerationArtifactType;
                    }
                    else
                    {
                        _ArtifactType = _DataStore.Engine.SlotsGenerationAndTranslationArtifactType;
                    }
                    StringBuilder _missingLinks = new StringBuilder();
                    _Transformation = new Artifact(
                            _DataStore.Engine,
                            ViewModel.NameTransformation,
                            _ArtifactType,
                            string.Empty,
                            null,
                            _DataStore.Engine.WorkingLanguage,
                            false,
                            null,
                            false,
                            null,
                            null,
                            null,
                            null,
                            null);

                    // As for an existing transformation, the terms transformation becomes the new
                    // artifact's owned element.
                    if (ViewModel.TermsTransformation != null)
                    {
                        KE _ke = new Engine.KE(_Transformation, ViewModel.TermsTransformation, 0, 0, 0, 0, 0);
                    }

                    // Author and description metas are always created for a new artifact.
                    CreateMetaAuthor();
                    CreateMetaDescription();
                    if (ViewModel.UseDiferentSourceOntology)
                    {
                        if (!string.IsNullOrWhiteSpace(ViewModel.ConnectionXML))
                        {
                            _Transformation.Comments = ViewModel.ConnectionXML;
                        }
                        else
                        {
                            _Transformation.Comments = string.Empty;
                        }
                    }
                    else
                    {
                        _Transformation.Comments = string.Empty;
                    }
                    if (ViewModel.DictionaryPatternsLinked != null && ViewModel.DictionaryPatternsLinked.Keys != null)
                    {
                        foreach (Pattern pSource in ViewModel.DictionaryPatternsLinked.Keys)
                        {
                            if (ViewModel.DictionaryPatternsLinked[pSource] != null && ViewModel.DictionaryPatternsLinked[pSource].Keys != null)
                            {
                                foreach (Pattern pTarget in ViewModel.DictionaryPatternsLinked[pSource].Keys)
                                {
                                    if (ViewModel.DictionaryPatternsLinked[pSource][pTarget].Metas != null)
                                    {
                                        // For a new artifact, a link is written only when it is
                                        // flagged and has no metas; otherwise it is reported. A
                                        // link whose meta list is null is neither written nor
                                        // reported.
                                        if (ViewModel.DictionaryPatternsLinked[pSource][pTarget].Save &&
                                            ViewModel.DictionaryPatternsLinked[pSource][pTarget].Metas.Count == 0)
                                        {
                                            foreach (PatternSlotLiked.SlotLinkedInformation _sl in ViewModel.DictionaryPatternsLinked[pSource][pTarget].LinksPatternSlot)
                                            {
                                                CreateComplexMetaFromSlotLinkedInformation(_DataStore, ref _Transformation, _sl);
                                            }
                                            // Counters grow under the same one-per-pair rule as
                                            // for an existing transformation.
                                            IncreaseNumberOfLinks(_DataStore, ViewModel.DictionaryPatternsLinked[pSource][pTarget].LinksPatternSlot.FirstOrDefault());
                                        }
                                        else
                                        {
                                            _missingLinks.AppendFormat(ResourcesManagmentPatternsLinks.NotSlotLinkedInfo, pTarget.Description, pSource.Description);
                                            _missingLinks.Append(Environment.NewLine);
                                        }
                                    }
                                }
                            }
                        }
                        if (_missingLinks != null && !string.IsNullOrWhiteSpace(_missingLinks.ToString()))
                        {
                            // Show Errors message
                            DeleteErrors.ShowErrors(_missingLinks.ToString(), _DeleteLinkActionDescription, this.owner, true);
                        }
                    }
                }
            }
            List<Artifact> _native;
            // Additional-information artifacts of the target engine whose InternalCode is negative
            // are saved explicitly.
            _native = _DataStore?.Engine?.AdditionalInformationPatternSLOTArtifactType?.Artifacts();
            if (_native?.Count > 0)
            {
                foreach (Artifact _art in _native)
                {
                    if (_art.InternalCode < 0)
                    {
                        _art.Save(true);
                    }
                }
            }
            // TypeExecution is 1 only when Comments hold a source connection and that source's
            // language differs from the target's working language. It is 0 otherwise, including
            // when no source language is known. Example: source language code 3 with working
            // language 1 gives 1.
            int typeExececution = 0;
            if (_Transformation != null && !string.IsNullOrWhiteSpace(_Transformation.Comments))
            {
                if (ViewModel.SourceOntologyLanguage != null)
                {
                    if (ViewModel.SourceOntologyLanguage.InternalCode == _DataStore.Engine.WorkingLanguage.InternalCode)
                    {
                        typeExececution = 0;
                    }
                    else
                    {
                        typeExececution = 1;
                    }
                }
            }
            else
            {
                typeExececution = 0;
            }
            bool _indexrConfig = false;
            bool _typeExecution = false;
            // Every existing IndexerConfig and TypeExecution meta is overwritten, since the loop
            // does not stop at the first match; missing ones are created below.
            if (_Transformation != null && _Transformation.MetaDatas != null && _Transformation.MetaDatas.Count > 0)
            {
                foreach (Meta _meta in _Transformation.MetaDatas)
                {
                    if (string.Compare(_meta.Tag.ToString(), "IndexerConfig") == 0)
                    {
                        _meta.ValueAsString = _sourceIndexerConfigurationId.ToString();
                        _indexrConfig = true;
                    }
                    if (string.Compare(_meta.Tag.ToString(), "TypeExecution") == 0)
                    {
                        _meta.ValueAsInteger = typeExececution;
                        _typeExecution = true;
                    }
                }
            }
            if (!_indexrConfig)
            {
                // IndexerConfig is stored as text, while TypeExecution below is stored as an
                // integer.
                Meta _meta = new Meta(_Transformation, false, "IndexerConfig", _sourceIndexerConfigurationId.ToString(), CAKEOperation.ADD, null, 0);
            }
            if (!_typeExecution)
            {
                Meta _meta = new Meta(_Transformation, false, "TypeExecution", typeExececution, CAKEValueType.INTEGER, CAKEOperation.ADD, null, 0);
            }
            // Saves the transformation with every meta created, changed or deleted above.
            _Transformation.Save(true);

            System.Windows.Input.Mouse.OverrideCursor = null;

            //Verifica se foi criado um engine para ontologia de origem
            if (ViewModel.SourceEngine != null && ViewModel.SourceEngine != this._DataStore.Engine)
            {
                // After saving, a source engine that is not the target engine is disposed and
                // cleared.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                ViewModel.SourceEngine.Dispose(_DisposeSourceEngineLicence);
                System.Windows.Input.Mouse.OverrideCursor = null;
                ViewModel.SourceEngine = null;
            }
            // The auxiliary property is checked on its own, because Load, the source selector and
            // the delete command assign both source properties.
            if (ViewModel.SourceEngineAux != null && ViewModel.SourceEngineAux != this._DataStore.Engine)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                ViewModel.SourceEngineAux.Dispose(_DisposeSourceEngineLicence);
                System.Windows.Input.Mouse.OverrideCursor = null;
                ViewModel.SourceEngineAux = null;
            }
        }

        /// <summary>
        /// This method is responsible to create the complex meta of a slot linked information.
        /// </summary>
        /// <param name="dataStore">The engine where the patterns used to create the complex meta,.</param>
        /// <param name="Transformation">The Transformation used to attacth the metas to it.</param>
        /// <param name="item">The slot linked information to store.</param>
        public static void CreateComplexMetaFromSlotLinkedInformation(BLL.DataStore dataStore, ref Artifact Transformation, PatternSlotLiked.SlotLinkedInformation item)
        {
            string _pathSource = string.Empty;
            string _pathTarget = string.Empty;
            // If one of them il null jumps link attempt
            if (Transformation != null && item != null)
            {
                // A literal input, present in model generation, replaces the source path.
                if (!string.IsNullOrWhiteSpace(item.InputForSlot))
                {
                    _pathSource = item.InputForSlot;
                }
                else
                {
                    // Otherwise the source pattern and its slot-code path are converted to the
                    // stored text form.
                    _pathSource = InverseIndexerConstants.ConvertPathToSave(item.Pattern1, item.Path1);
                }
                // The target path is always converted from Pattern2 and Path2.
                _pathTarget = InverseIndexerConstants.ConvertPathToSave(item.Pattern2, item.Path2);
                // Both paths must convert; otherwise no group is written for this slot link.
                if (_pathSource != null && _pathTarget != null)
                {
                    // Pattern1
                    Meta _meta1 = new Meta(Transformation, true, 0);
                    Meta _meta2 = new Meta(Transformation, true, 0);
                    Meta _meta3 = new Meta(Transformation, true, 0);
                    Meta _meta4 = new Meta(Transformation, true, 0);
                    // Four metas form one group: item 0 holds the paths, 1 the descriptions, 2 the
                    // examples and 3 the slot text. LoadStructuresFromMetas and LogErrors index
                    // groups in this order. The tag side describes Pattern1 through
                    // null-conditionals, so a missing Pattern1 or Slot1 stores null text.
                    _meta1.TagAsString = _pathSource;
                    _meta2.TagAsString = item?.Pattern1?.Description;
                    _meta3.TagAsString = item?.Pattern1?.Example;
                    _meta4.TagAsString = item?.Slot1?.ToString();
                    _meta1.OperationType = Engine.Enums.CAKEOperation.ADD;
                    _meta2.OperationType = Engine.Enums.CAKEOperation.ADD;
                    _meta3.OperationType = Engine.Enums.CAKEOperation.ADD;
                    _meta4.OperationType = Engine.Enums.CAKEOperation.ADD;

                    // Pattern2
                    _meta1.ValueAsTransformationLinkedPattern = Meta.LoadPatternAndPatternSlotsFromValueAsTransformation(dataStore.Engine, _pathTarget);
                    // The value side describes Pattern2 and Slot2 without null checks, so both
                    // must be set. The target path was stored above as a linked-pattern object
                    // resolved in the data store's engine, and LoadStructuresFromMetas skips
                    // groups where that object is null.
                    _meta2.ValueAsString = item.Pattern2.Description;
                    _meta3.ValueAsString = item.Pattern2.Example;
                    _meta4.ValueAsString = item.Slot2.ToString();
                    _meta1.ComplexType = Engine.Enums.MetadataType.COMPLEX_METADATA;
                    _meta2.ComplexType = Engine.Enums.MetadataType.COMPLEX_METADATA;
                    _meta3.ComplexType = Engine.Enums.MetadataType.COMPLEX_METADATA;
                    _meta4.ComplexType = Engine.Enums.MetadataType.COMPLEX_METADATA;
                    // One new complex id per slot link ties the four metas together.
                    int _lastComplexID = Artifact.GetNewComplexMetaID(Transformation);
                    _meta1.ComplexMetaID = _lastComplexID;
                    _meta2.ComplexMetaID = _lastComplexID;
                    _meta3.ComplexMetaID = _lastComplexID;
                    _meta4.ComplexMetaID = _lastComplexID;
                    // Each of the four metas gets its own AdditionalInfo value, from -4 for item 0
                    // up to -1 for item 3.
                    _meta1.AdditionalInfo = -4;
                    _meta2.AdditionalInfo = -3;
                    _meta3.AdditionalInfo = -2;
                    _meta4.AdditionalInfo = -1;
                }
            }
        }

        /// <summary>
        /// Adds an Author meta holding the active user to the current transformation. Save calls it
        /// only when no Author meta is found or the transformation is new.
        /// </summary>
        private void CreateMetaAuthor()
        {
            string _author = string.Empty;
            _author = _activeUser;
            Meta _meta = new Meta(this._Transformation, false, "Author", _author, Engine.Enums.CAKEOperation.ADD, null, 0); // add meta
        }

        /// <summary>
        /// Adds a Description meta from the view model when a transformation exists, and returns
        /// whether the description was non-null; Save does not use the result.
        /// </summary>
        private bool CreateMetaDescription()
        {
            bool _result = false;
            string _description = string.Empty;
            Meta _meta = null;
            _description = ViewModel.DescriptionTransformation;
            if (_Transformation != null)
            {
                _meta = new Meta(_Transformation, false, "Description", _description, Engine.Enums.CAKEOperation.ADD, null, 0);
            }
            _result = _description != null;
            return _result;
        }

        /// <summary>
        /// Settles the snapshots made by SaveActualStateOfPatternSLOTs. Each snapshot artifact not
        /// already deleted is loaded if needed, deleted, and stored as deleted when its
        /// InternalCode is not negative. Each slot then drops a reference to an artifact already
        /// marked deleted and is saved. The map is cleared afterwards, so every snapshot is handled
        /// once.
        /// </summary>
        private void SaveArtifactsInSlot()
        {
            if (_DictionaryPatternSLOTArtifacts != null && _DictionaryPatternSLOTArtifacts.Count > 0)
            {
                foreach (Pattern_SLOT _slot in _DictionaryPatternSLOTArtifacts.Keys)
                {
                    if (_DictionaryPatternSLOTArtifacts[_slot] != null && _DictionaryPatternSLOTArtifacts[_slot].State != CAKEElementState.DELETED)
                    {
                        // Contents are loaded before Delete.
                        if(!_DictionaryPatternSLOTArtifacts[_slot].IsLoaded)
                        {
                            CakeIntegerDictionary<Artifact> _loadedArtifacts = null;
                            _DictionaryPatternSLOTArtifacts[_slot].LoadContents(true, false, ref _loadedArtifacts);
                        }

                        if (_DictionaryPatternSLOTArtifacts[_slot] != null && _DictionaryPatternSLOTArtifacts[_slot].State != CAKEElementState.DELETED)
                        {
                            // A negative code gets only Delete; other codes also get
                            // SaveIncremental, which stores the deletion.
                            if (_DictionaryPatternSLOTArtifacts[_slot].InternalCode < 0)
                            {
                                _DictionaryPatternSLOTArtifacts[_slot].Delete();
                            }
                            else
                            {
                                _DictionaryPatternSLOTArtifacts[_slot].Delete();
                                _DictionaryPatternSLOTArtifacts[_slot].SaveIncremental();
                            }
                        }
                    }
                    // Detaches a deleted artifact from the slot before the slot is saved.
                    if (_slot.Artifact != null && _slot.Artifact.State == CAKEElementState.DELETED)
                    {
                        _slot.Artifact = null;
                    }
                    // Every slot in the map is saved, whether or not it had a snapshot artifact.
                    _slot.Save(true);
                }
                _DictionaryPatternSLOTArtifacts.Clear();
            }
        }

        /// <summary>
        /// This method is responsible for incrementing the number of links by one in the pattern involve in the slot linked information. Yo be use during save of the Slot Linked Information Link.
        /// </summary>
        /// <param name="item">The slot linked information to incremente </param>
        public static void IncreaseNumberOfLinks(BLL.DataStore dataStore, PatternSlotLiked.SlotLinkedInformation item)
        {
            // Raises the link counters of the slot link's two patterns by one. When both patterns
            // are in the same engine, both grow; across engines only the pattern in the data
            // store's engine grows. Example: a source pattern from a separate source engine and a
            // target in the data store give +1 on the target only.
            if (item != null && item.Pattern1 != null && item.Pattern2 != null)
            {
                if (item.Pattern1.Engine == item.Pattern2.Engine)
                {
                    item.Pattern1.NumberOfLinks++;
                    item.Pattern2.NumberOfLinks++;
                    item.Pattern1.Save(true);
                    item.Pattern2.Save(true);
                }
                else
                {
                    if (item.Pattern1.Engine == dataStore.Engine)
                    {
                        item.Pattern1.NumberOfLinks++;
                        item.Pattern1.Save(true);
                    }
                    if (item.Pattern2.Engine == dataStore.Engine)
                    {
                        item.Pattern2.NumberOfLinks++;
                        item.Pattern2.Save(true);
                    }
                }
            }
        }

        /// <summary>
        /// Lowers the counters of each queued pair by one, following the engine rule of
        /// IncreaseNumberOfLinks. A counter never goes below zero: one already at 0 stays 0 and is
        /// not saved.
        /// </summary>
        private void DecrementNumberOfLinks()
        {
            if (_LinksToDecrese != null && _LinksToDecrese.Count > 0)
            {
                foreach (Tuple<Pattern, Pattern> _tuple in _LinksToDecrese)
                {
                    if (_tuple.Item1 != null && _tuple.Item2 != null)
                    {
                        if (_tuple.Item1.Engine == _tuple.Item2.Engine)
                        {
                            if (_tuple.Item1.NumberOfLinks != 0)
                            {
                                _tuple.Item1.NumberOfLinks--;
                                _tuple.Item1.Save(true);
                            }
                            if (_tuple.Item2.NumberOfLinks != 0)
                            {
                                _tuple.Item2.NumberOfLinks--;
                                _tuple.Item2.Save(true);
                            }
                        }
                        else
                        {
                            if (_tuple.Item1.Engine == _DataStore.Engine)
                            {
                                if (_tuple.Item1.NumberOfLinks != 0)
                                {
                                    _tuple.Item1.NumberOfLinks--;
                                    _tuple.Item1.Save(true);
                                }
                            }
                            if (_tuple.Item2.Engine == _DataStore.Engine)
                            {
                                if (_tuple.Item2.NumberOfLinks != 0)
                                {
                                    _tuple.Item2.NumberOfLinks--;
                                    _tuple.Item2.Save(true);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to dispose the source engines that are not the current engine
        /// </summary>
        public void DisposeSourceEngine()
        {
            // Releases source engines other than the target engine, for a host that closes the
            // control without Save. Both properties are checked, since either can hold a separate
            // engine.
            if (ViewModel.SourceEngine != null && ViewModel.SourceEngine != this._DataStore.Engine)
            {
                ViewModel.SourceEngine.Dispose(_DisposeSourceEngineLicence);
                ViewModel.SourceEngine = null;
            }
            if (ViewModel.SourceEngineAux != null && ViewModel.SourceEngineAux != this._DataStore.Engine)
            {
                ViewModel.SourceEngineAux.Dispose(_DisposeSourceEngineLicence);
                ViewModel.SourceEngineAux = null;
            }
        }

        #endregion PRIVATE METHODS

        #region CommandsImplementation

        private void PopupMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Menu items get their enabled state refreshed just before the menu shows.
            ViewModel.UpdateEnables();
        }

        /// <summary>
        /// Focuses the grid's search box when it already exists, otherwise opens the search panel,
        /// on the source or target grid according to isSource.
        /// </summary>
        public void SearchImplementation(bool isSource)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            if (isSource)
            {
                if (SourcePatternSlot_TableView.SearchControl != null)
                {
                    SourcePatternSlot_TableView.SearchControl.Focus();
                }
                else
                {
                    SourcePatternSlot_TableView.ShowSearchPanel(true);
                }
            }
            else
            {
                if (TargetPatterns_TableView.SearchControl != null)
                {
                    TargetPatterns_TableView.SearchControl.Focus();
                }
                else
                {
                    TargetPatterns_TableView.ShowSearchPanel(true);
                }
            }
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// The flag selects the side. True opens the selector on the source engine and adds source
        /// patterns for the last selected target. False opens it on the data store and adds target
        /// patterns.
        /// </summary>
        public void AddPatternImplementation(object obj)
        {
            PatternsSelector _patternsSelector = new PatternsSelector();
            // The command parameter must be a boolean.
            bool boolObj = (bool)obj;
            if (boolObj)
            {
                _patternsSelector.Init(ViewModel.SourceEngine, 0, null, null, null, false, false, false, false, setOkButtonVisibility: false, delegatedActions: PatternsDelegatedActions.CreateNew());
            }
            else
            {
                _patternsSelector.Init(_DataStore, null, null, null, false, false, false, false, setOkButtonVisibility: false, delegatedActions: PatternsDelegatedActions.CreateNew());
            }
            var _result = _patternsSelector.ShowDialog();
            // Only a confirmed dialog with at least one chosen pattern changes anything.
            if (_result == true && _patternsSelector.InferenceRules != null && _patternsSelector.InferenceRules.Count > 0)
            {
                if (!boolObj)
                {
                    foreach (Pattern pa in _patternsSelector.InferenceRules)
                    {
                        // A pattern already in the target list is skipped. Each new one empties
                        // the source list, becomes the only selected target and gets an inner
                        // dictionary.
                        if (ViewModel.CurrentPatternsTarget != null && !ViewModel.CurrentPatternsTarget.Contains(pa))
                        {
                            ViewModel.CurrentPatternsTarget.Add(pa);

                            if (ViewModel.CurrentPatternsSource != null && ViewModel.CurrentPatternsSource.Count > 0)
                            {
                                ViewModel.CurrentPatternsSource.Clear();
                            }

                            if (ViewModel.SelectedPatternsTarget != null)
                            {
                                ViewModel.SelectedPatternsTarget.Clear();
                                ViewModel.SelectedPatternsTarget.Add(pa);
                            }
                            else
                            {
                                ViewModel.SelectedPatternsTarget = new ObservableCollection<Pattern>();
                                ViewModel.SelectedPatternsTarget.Add(pa);
                            }

                            if (!ViewModel.DictionaryPatternsLinked.ContainsKey(pa))
                            {
                                ViewModel.DictionaryPatternsLinked[pa] = new Dictionary<Pattern, Link>();
                            }

                            // In model generation the new target also gets a self-link, so the
                            // shared-selection lookup in EditLinksPatternSlotImplementation finds
                            // an entry. Example: adding pattern 30 creates the entry under 30
                            // within 30.
                            if (ViewModel.ModelGenerationMode && !ViewModel.DictionaryPatternsLinked[ViewModel.SelectedPatternsTarget.Last()].ContainsKey(pa))
                            {
                                ViewModel.DictionaryPatternsLinked[ViewModel.SelectedPatternsTarget.Last()].Add(pa, new Link(pa, ViewModel.SelectedPatternsTarget.Last(), new HashSet<PatternSlotLiked.SlotLinkedInformation>(), new List<List<Engine.Meta>>()));
                            }
                        }
                    }
                }
                else
                {
                    // Source patterns need a selected target; the last selected one receives the
                    // new links.
                    if (ViewModel.SelectedPatternsTarget != null && ViewModel.SelectedPatternsTarget.Count > 0)
                    {
                        foreach (Pattern pa in _patternsSelector.InferenceRules)
                        {
                            if (ViewModel.CurrentPatternsSource != null && !ViewModel.CurrentPatternsSource.Contains(pa))
                            {
                                ViewModel.CurrentPatternsSource.Add(pa);

                                if (ViewModel.SelectedPatternsSource != null)
                                {
                                    ViewModel.SelectedPatternsSource.Clear();
                                    ViewModel.SelectedPatternsSource.Add(pa);
                                }
                                else
                                {
                                    ViewModel.SelectedPatternsSource = new ObservableCollection<Pattern>();
                                    ViewModel.SelectedPatternsSource.Add(pa);
                                }

                                // Each new source pattern gets an empty Link under the last
                                // selected target unless one already exists.
                                if (!ViewModel.DictionaryPatternsLinked[ViewModel.SelectedPatternsTarget.Last()].ContainsKey(pa))
                                {
                                    ViewModel.DictionaryPatternsLinked[ViewModel.SelectedPatternsTarget.Last()].Add(pa, new Link(pa, ViewModel.SelectedPatternsTarget.Last(), new HashSet<PatternSlotLiked.SlotLinkedInformation>(), new List<List<Engine.Meta>>()));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the slot-link dialog for the last selected target and the last selected source;
        /// the parameter is not read.
        /// </summary>
        public void EditLinksPatternSlotImplementation(bool obj)
        {
            PatternSlotLiked.PatternSlotLinkedWindow _Patternsslotlinkedwindow = new PatternSlotLiked.PatternSlotLinkedWindow();
            // Both selections must be non-empty; in model generation they are the same collection.
            if (ViewModel?.SelectedPatternsTarget?.Count > 0 && ViewModel?.SelectedPatternsSource?.Count > 0)
            {
                // The slot links are copied into a new set, so the dialog works on a copy; the
                // existing meta list object is handed to the new Link as it is.
                HashSet<PatternSlotLiked.SlotLinkedInformation> _slLinkedHashset = new HashSet<PatternSlotLiked.SlotLinkedInformation>(ViewModel.DictionaryPatternsLinked[ViewModel.SelectedPatternsTarget.Last()][ViewModel.SelectedPatternsSource.Last()].LinksPatternSlot.ToList());
                if (ViewModel.DictionaryPatternsLinked != null)
                {
                    Link _dict = null;
                    if (ViewModel.DictionaryPatternsLinked[ViewModel.SelectedPatternsTarget.Last()][ViewModel.SelectedPatternsSource.Last()] != null)
                    {
                        _dict = new Link(ViewModel.SelectedPatternsSource.Last()
                        , ViewModel.SelectedPatternsTarget.Last()
                        , _slLinkedHashset
                        , ViewModel.DictionaryPatternsLinked[ViewModel.SelectedPatternsTarget.Last()][ViewModel.SelectedPatternsSource.Last()].Metas);
                    }
                    else
                    {
                        _dict = new Link();
                        _dict.TargetPattern = ViewModel.SelectedPatternsTarget.Last();
                        _dict.SourcePattern = ViewModel.SelectedPatternsSource.Last();
                        _dict.LinksPatternSlot = new HashSet<PatternSlotLiked.SlotLinkedInformation>();
                        _dict.Metas = new List<List<Meta>>();
                    }

                    // Before the dialog opens, the slot artifacts of the target pattern and of its
                    // restriction patterns are snapshotted, so Save can settle them.
                    if (_DictionaryPatternSLOTArtifacts != null)
                    {
                        if (_dict?.TargetPattern != null)
                        {
                            SaveActualStateOfPatternSLOTs(_dict?.TargetPattern);
                        }
                    }

                    // The dialog is started in the mode chosen at initialisation.
                    if (ViewModel.ModelGenerationMode)
                    {
                        _Patternsslotlinkedwindow.InitForModelGeneration(this._DataStore, ref _dict, this._AssemblyTitle, this._app);
                    }
                    else
                    {
                        _Patternsslotlinkedwindow.Init(_DataStore, ref _dict, this._AssemblyTitle, this._app);
                    }
                    _Patternsslotlinkedwindow.ShowDialog();
                    // Only OK replaces the stored Link with the edited one and flags it, making
                    // Save rewrite its metas from the slot links. Cancelling leaves the old Link
                    // untouched.
                    if (_Patternsslotlinkedwindow.DialogResult == true)
                    {
                        ViewModel.DictionaryPatternsLinked[ViewModel.SelectedPatternsTarget.Last()][ViewModel.SelectedPatternsSource.Last()] = _dict;
                        ViewModel.DictionaryPatternsLinked[ViewModel.SelectedPatternsTarget.Last()][ViewModel.SelectedPatternsSource.Last()].Save = true;
                    }
                }
            }
        }

        /// <summary>
        /// This method removes a pattern from the list and clears its SLOT references.
        /// </summary>
        /// <param name="obj"></param>
        public void RemovePatternImplementation(object obj)
        {
            // The command parameter must be a boolean: true removes the selected source patterns
            // from the last selected target, false removes the selected target patterns.
            bool _input = (bool)obj;
            if (_input)
            {
                // The confirmation dialog gets a new Window object as its owner.
                if (StaticFunctions.InverseIndexerStaticFunctions.MessageToUserToDeleteOrNot(new Window(), ViewModel.SelectedPatternsSource, _AssemblyTitle) == MessageBoxResult.Yes)
                {
                    if (ViewModel.SelectedPatternsSource != null && ViewModel.SelectedPatternsSource.Count > 0)
                    {
                        foreach (Pattern p in ViewModel.SelectedPatternsSource.ToList())
                        {
                            // Only patterns still in the source list are processed. Each is
                            // removed from the list first, and its dictionary entry after the meta
                            // search.
                            if (ViewModel.CurrentPatternsSource != null && ViewModel.CurrentPatternsSource.Count > 0 && ViewModel.CurrentPatternsSource.Contains(p))
                            {
                                ViewModel.CurrentPatternsSource.Remove(p);

                                // Clear in related information in metas
                                if (_Transformation != null)
                                {
                                    if (!_Transformation.IsLoaded)
                                    {
                                        // Loads the metas before searching them.
                                        _Transformation.LoadContentsForSimpleArtifacts();
                                    }
                                    if (_Transformation.ComplexMetaProperties != null && _Transformation.ComplexMetaProperties.Count > 0)
                                    {
                                        foreach (List<Meta> _MetaComplex in _Transformation.ComplexMetaProperties)
                                        {
                                            if (_MetaComplex != null && _MetaComplex.Count > 0)
                                            {
                                                // Complex metas whose Tag path names the source
                                                // pattern and whose Value path names the selected
                                                // target as their first component are queued for
                                                // deletion, with the pair queued for a counter
                                                // decrement.
                                                if (string.Compare(_MetaComplex.First().TagAsString.Split('/').First(), p.InternalCode.ToString()) == 0)
                                                {
                                                    // Example: with source 12 and last selected target
                                                    // 30, a group with tag 12/40 and value 30/55 is
                                                    // queued, while one with value 31/55 is not.
                                                    if (string.Compare(_MetaComplex.First().ValueAsString.Split('/').First(), ViewModel.SelectedPatternsTarget.Last().InternalCode.ToString()) == 0)
                                                    {
                                                        foreach(Meta _meta in _MetaComplex)
                                                        {
                                                            _MetasToDelete.Add(_meta);
                                                        }
                                                        // Add for descrese in Save()
                                                        if (ViewModel.SelectedPatternsTarget?.Last() != null)
                                                        {
                                                            _LinksToDecrese.Add(new Tuple<Pattern, Pattern>(p, ViewModel.SelectedPatternsTarget.Last()));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // The link entry disappears at once, while its metas are deleted
                                // only by Save.
                                ViewModel.DictionaryPatternsLinked[ViewModel.SelectedPatternsTarget.Last()].Remove(p);
                            }
                        }
                        if (ViewModel.SelectedPatternsSource != null && ViewModel.SelectedPatternsSource.Count > 0)
                        {
                            // The selection is emptied once every selected pattern has been
                            // handled.
                            ViewModel.SelectedPatternsSource.Clear();
                        }
                    }
                }
            }
            else
            {
                // Target removal asks about the selected targets.
                if (StaticFunctions.InverseIndexerStaticFunctions.MessageToUserToDeleteOrNot(new Window(), ViewModel.SelectedPatternsTarget, _AssemblyTitle) == MessageBoxResult.Yes)
                {
                    if (ViewModel.SelectedPatternsTarget != null && ViewModel.SelectedPatternsTarget.Count > 0)
                    {
                        foreach (Pattern p in ViewModel.SelectedPatternsTarget.ToList())
                        {
                            if (ViewModel.CurrentPatternsTarget != null && ViewModel.CurrentPatternsTarget.Count > 0 && ViewModel.CurrentPatternsTarget.Contains(p))
                            {
                                ViewModel.CurrentPatternsTarget.Remove(p);

                                // Clear in related information in metas
                                if (_Transformation != null)
                                {
                                    if (!_Transformation.IsLoaded)
                                    {
                                        _Transformation.LoadContentsForSimpleArtifacts();
                                    }
                                    if (_Transformation.ComplexMetaProperties != null && _Transformation.ComplexMetaProperties.Count > 0)
                                    {
                                        foreach (List<Meta> _MetaComplex in _Transformation.ComplexMetaProperties)
                                        {
                                            if (_MetaComplex != null && _MetaComplex.Count > 0)
                                            {
                                                // Every group whose value path starts with the
                                                // target's code is queued, whatever its source.
                                                if (string.Compare(_MetaComplex.First().ValueAsString.Split('/').First(), p.InternalCode.ToString()) == 0)
                                                {
                                                    foreach (Meta _meta in _MetaComplex)
                                                    {
                                                        _MetasToDelete.Add(_meta);
                                                    }
                                                    // Add for descrese in Save()
                                                    if (ViewModel.SelectedPatternsSource?.Count > 0)
                                                    {
                                                        foreach (Pattern _p in ViewModel.SelectedPatternsSource)
                                                        {
                                                            _LinksToDecrese.Add(new Tuple<Pattern, Pattern>(_p, p));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // The source list shows the removed target's sources, so it is
                                // emptied.
                                if (ViewModel.CurrentPatternsSource != null && ViewModel.CurrentPatternsSource.Count > 0)
                                {
                                    ViewModel.CurrentPatternsSource.Clear();
                                }
                                // The inner dictionary is cleared before the target key is
                                // removed.
                                ViewModel.DictionaryPatternsLinked[p].Clear();
                                ViewModel.DictionaryPatternsLinked.Remove(p);
                            }
                        }
                        if (ViewModel.SelectedPatternsTarget != null && ViewModel.SelectedPatternsTarget.Count > 0)
                        {
                            ViewModel.SelectedPatternsTarget.Clear();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method removes all patterns from the list and clears its SLOT references.
        /// </summary>
        /// <param name="obj"></param>
        public void RemoveAllPatternsImplementation(object obj)
        {
            // Like RemovePatternImplementation, but for every pattern in the current list; true
            // again picks the source side.
            bool _input = (bool)obj;
            if (_input)
            {
                if (StaticFunctions.InverseIndexerStaticFunctions.MessageToUserToDeleteOrNot(new Window(), ViewModel.SelectedPatternsSource, _AssemblyTitle) == MessageBoxResult.Yes)
                {
                    if (ViewModel.CurrentPatternsSource != null && ViewModel.CurrentPatternsSource.Count > 0)
                    {
                        // Iterates a copy of the source list.
                        foreach (Pattern p in ViewModel.CurrentPatternsSource.ToList())
                        {
                            if (_Transformation != null)
                            {
                                if (!_Transformation.IsLoaded)
                                {
                                    _Transformation.LoadContentsForSimpleArtifacts();
                                }
                                if (_Transformation.ComplexMetaProperties != null && _Transformation.ComplexMetaProperties.Count > 0)
                                {
                                    foreach (List<Meta> _MetaComplex in _Transformation.ComplexMetaProperties)
                                    {
                                        if (_MetaComplex != null && _MetaComplex.Count > 0)
                                        {
                                            if (string.Compare(_MetaComplex.First().TagAsString.Split('/').First(), p.InternalCode.ToString()) == 0)
                                            {
                                                // Only groups linking this source to the last
                                                // selected target are queued, each with one counter
                                                // pair.
                                                if (string.Compare(_MetaComplex.First().ValueAsString.Split('/').First(), ViewModel.SelectedPatternsTarget.Last().InternalCode.ToString()) == 0)
                                                {
                                                    foreach (Meta _meta in _MetaComplex)
                                                    {
                                                        _MetasToDelete.Add(_meta);
                                                    }
                                                    // Add for descrese in Save()
                                                    if (ViewModel.SelectedPatternsTarget?.Last() != null)
                                                    {
                                                        _LinksToDecrese.Add(new Tuple<Pattern, Pattern>(p, ViewModel.SelectedPatternsTarget.Last()));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (ViewModel.SelectedPatternsSource != null && ViewModel.SelectedPatternsSource.Count > 0)
                    {
                        ViewModel.SelectedPatternsSource.Clear();
                    }
                    if (ViewModel.CurrentPatternsSource != null && ViewModel.CurrentPatternsSource.Count > 0)
                    {
                        foreach (Pattern p in ViewModel.CurrentPatternsSource)
                        {
                            // The entry is set to null and then removed, leaving no key for these
                            // sources under the last selected target.
                            ViewModel.DictionaryPatternsLinked[ViewModel.SelectedPatternsTarget.Last()][p] = null;
                            ViewModel.DictionaryPatternsLinked[ViewModel.SelectedPatternsTarget.Last()].Remove(p);
                        }
                        // The source list is emptied after its entries are removed.
                        ViewModel.CurrentPatternsSource.Clear();
                    }
                }
            }
            else
            {
                if (StaticFunctions.InverseIndexerStaticFunctions.MessageToUserToDeleteOrNot(new Window(), ViewModel.SelectedPatternsTarget, _AssemblyTitle) == MessageBoxResult.Yes)
                {
                    if (ViewModel.CurrentPatternsTarget != null && ViewModel.CurrentPatternsTarget.Count > 0)
                    {
                        // Every target in the list is scanned, and groups whose value path starts
                        // with its code are queued.
                        foreach (Pattern p in ViewModel.CurrentPatternsTarget)
                        {
                            if (_Transformation != null)
                            {
                                if (!_Transformation.IsLoaded)
                                {
                                    _Transformation.LoadContentsForSimpleArtifacts();
                                }
                                if (_Transformation.ComplexMetaProperties != null && _Transformation.ComplexMetaProperties.Count > 0)
                                {
                                    foreach (List<Meta> _MetaComplex in _Transformation.ComplexMetaProperties)
                                    {
                                        if (_MetaComplex != null && _MetaComplex.Count > 0)
                                        {
                                            if (string.Compare(_MetaComplex.First().ValueAsString.Split('/').First(), p.InternalCode.ToString()) == 0)
                                            {
                                                foreach (Meta _meta in _MetaComplex)
                                                {
                                                    _MetasToDelete.Add(_meta);
                                                }
                                                // Add for descrese in Save()
                                                if (ViewModel.SelectedPatternsSource?.Count > 0)
                                                {
                                                    foreach (Pattern _p in ViewModel.SelectedPatternsSource)
                                                    {
                                                        _LinksToDecrese.Add(new Tuple<Pattern, Pattern>(_p, p));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (ViewModel.CurrentPatternsSource != null && ViewModel.CurrentPatternsSource.Count > 0)
                    {
                        ViewModel.CurrentPatternsSource.Clear();
                    }
                    if (ViewModel.SelectedPatternsTarget != null && ViewModel.SelectedPatternsTarget.Count > 0)
                    {
                        ViewModel.SelectedPatternsTarget.Clear();
                    }
                    if (ViewModel.CurrentPatternsTarget != null && ViewModel.CurrentPatternsTarget.Count > 0)
                    {
                        // All links go at once, together with the target list.
                        ViewModel.DictionaryPatternsLinked.Clear();
                        ViewModel.CurrentPatternsTarget.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the selection with a new collection holding the whole current list and selects
        /// every grid row.
        /// </summary>
        public void SelectAllClickCommandImplementation(bool isSource)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            if (isSource)
            {
                if (ViewModel.CurrentPatternsSource != null && ViewModel.CurrentPatternsSource.Count > 0)
                {
                    ViewModel.SelectedPatternsSource = new ObservableCollection<Pattern>(ViewModel.CurrentPatternsSource.ToList());
                    SourcePatternSlotGridControl.SelectAll();
                }
            }
            else
            {
                if (ViewModel.CurrentPatternsTarget != null && ViewModel.CurrentPatternsTarget.Count > 0)
                {
                    // A new collection is assigned rather than the old one filled.
                    ViewModel.SelectedPatternsTarget = new ObservableCollection<Pattern>(ViewModel.CurrentPatternsTarget.ToList());
                    // In model generation the source selection stays the same collection as the
                    // target selection.
                    if (ViewModel.ModelGenerationMode)
                    {
                        ViewModel.SelectedPatternsSource = ViewModel.SelectedPatternsTarget;
                    }
                    // The grid's own selection follows the view model's.
                    TargetPatternSlotGridControl.SelectAll();
                }
            }
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Clears the selection in place on the chosen side. Clearing the targets also clears the
        /// source selection and the source list.
        /// </summary>
        public void SelectNoneClickCommandImplementation(bool isSource)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            if (isSource)
            {
                if (ViewModel.SelectedPatternsSource != null && ViewModel.SelectedPatternsSource.Count > 0)
                {
                    ViewModel.SelectedPatternsSource.Clear();
                    SourcePatternSlotGridControl.UnselectAll();
                }
            }
            else
            {
                if (ViewModel.SelectedPatternsTarget != null && ViewModel.SelectedPatternsTarget.Count > 0)
                {
                    ViewModel.SelectedPatternsTarget.Clear();
                    TargetPatternSlotGridControl.UnselectAll();
                    // In model generation the source selection is the collection just cleared, so
                    // its count is already zero and the source list stays as it is.
                    if (ViewModel.SelectedPatternsSource != null && ViewModel.SelectedPatternsSource.Count > 0)
                    {
                        ViewModel.SelectedPatternsSource.Clear();
                        SourcePatternSlotGridControl.UnselectAll();
                        SourcePatternSlotGridControl.CurrentItem = null;
                        if (ViewModel.CurrentPatternsSource != null && ViewModel.CurrentPatternsSource.Count > 0)
                        {
                            ViewModel.CurrentPatternsSource.Clear();
                        }
                    }
                }
            }
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Inverts the grid selection. For the target grid, the source selection and list are
        /// reset, and when targets remain selected the selection-changed handler runs directly to
        /// reload the source list for the new last target.
        /// </summary>
        public void InverseSelectionClickCommandImplementation(bool isSource)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            if (isSource)
            {
                SourcePatternSlotGridControl.InvertSelection();
            }
            else
            {
                TargetPatternSlotGridControl.InvertSelection();
                if (ViewModel.SelectedPatternsSource != null && ViewModel.SelectedPatternsSource.Count > 0)
                {
                    ViewModel.SelectedPatternsSource.Clear();
                    SourcePatternSlotGridControl.UnselectAll();
                    SourcePatternSlotGridControl.CurrentItem = null;
                    if (ViewModel.CurrentPatternsSource != null && ViewModel.CurrentPatternsSource.Count > 0)
                    {
                        ViewModel.CurrentPatternsSource.Clear();
                    }
                }
                if (ViewModel.SelectedPatternsTarget != null && ViewModel.SelectedPatternsTarget.Count > 0)
                {
                    // Called with null arguments; the handler reads neither.
                    TargetPatternSlotGridControl_SelectedItemChanged(null, null);
                }
            }
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Copies the selected rows of the chosen grid.
        /// </summary>
        private void CopyToClipboardCommandImplementation(bool isSource)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            if (isSource)
            {
                SourcePatternSlotGridControl.CopySelectedItemsToClipboard();
            }
            else
            {
                TargetPatternSlotGridControl.CopySelectedItemsToClipboard();
            }
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Exports the chosen grid through the grid control's own spreadsheet export.
        /// </summary>
        private void ExportToExcelCommandImplementation(bool isSource)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            if (isSource)
            {
                SourcePatternSlotGridControl.ExportXLS();
            }
            else
            {
                TargetPatternSlotGridControl.ExportXLS();
            }
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Refreshes the chosen grid's data.
        /// </summary>
        public void RefreshImplementation(bool isSource)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            if (isSource)
            {
                SourcePatternSlotGridControl.RefreshData();
            }
            else
            {
                TargetPatternSlotGridControl.RefreshData();
            }
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// In model generation a selected target is enough, because the source selection is the
        /// same collection; otherwise both a target and a source must be selected.
        /// </summary>
        private void DoubleClickCommandImplementation(object obj)
        {
            if (ViewModel.ModelGenerationMode)
            {
                if (ViewModel?.SelectedPatternsTarget?.Count > 0 && ViewModel?.SelectedPatternsTarget?.Last() != null)
                {
                    this.EditLinksPatternSlotImplementation(false);
                }
            }
            else
            {
                if (ViewModel?.SelectedPatternsTarget?.Count > 0 && ViewModel?.SelectedPatternsTarget?.Last() != null)
                {
                    if (ViewModel?.SelectedPatternsSource?.Count > 0 && ViewModel?.SelectedPatternsSource?.Last() != null)
                    {
                        this.EditLinksPatternSlotImplementation(false);
                    }
                }
            }
        }

        #endregion CommandsImplementation

        #region TermsTransformation

        /// <summary>
        /// Opens the terms-transformation selector on the data store and the current source engine.
        /// Only a confirmed dialog with a chosen artifact replaces TermsTransformation, which Save
        /// turns into the transformation's owned element.
        /// </summary>
        public void SelectTermsTransformationCommandImplementation(object obj)
        {
            Cake.DomainReuser.InverseIndexer.PL.TermTransformations.SelectorWindow.SelectorTermTransformationWindow _PSlotSelector = new Cake.DomainReuser.InverseIndexer.PL.TermTransformations.SelectorWindow.SelectorTermTransformationWindow();
            Mouse.OverrideCursor = Cursors.Wait;
            _PSlotSelector.Init(_DataStore, ViewModel.SourceEngine, this._app);
            Mouse.OverrideCursor = null;

            _PSlotSelector.ShowDialog();

            if (_PSlotSelector.DialogResult == true)
            {
                if (_PSlotSelector.ArtifactSelected != null)
                {
                    ViewModel.TermsTransformation = _PSlotSelector.ArtifactSelected;
                }
            }
        }

        /// <summary>
        /// Clears the terms transformation; the next Save then deletes the owned elements without
        /// creating a new one.
        /// </summary>
        public void DeleteTermsTransformationCommandImplementation(object obj)
        {
            if (ViewModel.TermsTransformation != null)
            {
                ViewModel.TermsTransformation = null;
            }
        }
        #endregion TermsTransformation

        #region SourceOntology

        /// <summary>
        /// Replaces the source engine with one the user opens. The user picks an indexing
        /// configuration, then a connection. On success the previous separate engine is disposed,
        /// the connection is serialised into ConnectionXML and the lists are cleared.
        /// </summary>
        public void SelectSourceOntologyCommandImplementation(object obj)
        {
            CAKEEngine _SourceEngine = null;
            // goahead needs a Yes to the discard prompt; with no links, ExistSources is false and
            // the prompt is skipped.
            bool goahead = false;
            bool ExistSources = true;

            // si es que si, entao limpar os patterns current, selectes, etc...
            // e fazer o load do novo engine
            if (ViewModel.DictionaryPatternsLinked != null && ViewModel.DictionaryPatternsLinked.Count > 0)
            {
                // Existing links make the user confirm before anything is replaced.
                MessageBoxResult _resultMessage = StaticFunctions.InverseIndexerStaticFunctions.MessageToUserToDiscartChanges(this.owner, _AssemblyTitle);
                if (_resultMessage == MessageBoxResult.Yes)
                {
                    goahead = true;
                }
                else
                {
                    goahead = false;
                }
            }
            else
            {
                ExistSources = false;
            }

            if (goahead || !ExistSources)
            {

                IndexerConfiguration _sourceIndexerConfiguration = null;

                try
                {
                    // Mostrar a janela para escolher a configuração de indexação                   
                    Configuration.Configuration.Indexer.SelectIndexingConfigurations.SelectIndexingConfigurationsWindow _selectSourceIndexer = new Configuration.Configuration.Indexer.SelectIndexingConfigurations.SelectIndexingConfigurationsWindow(Cake.DomainReuser.Properties.Resources.knowledgeMANAGERIcon);
                    // The window is given the running application before Init.
                    _selectSourceIndexer.SetIcon(_app);
                    // Configurations are listed from the target engine.
                    _selectSourceIndexer.Init(_DataStore.Engine, Engine.Enums.ConfigurationType.TBX_EXPORT_OPTIONS, false);
                    var _result = _selectSourceIndexer.ShowDialog();
                    if (_result == true)
                    {
                        // Stored before the engine opens: it is passed to the connection form,
                        // used to load the configuration and later written by Save.
                        _sourceIndexerConfigurationId = _selectSourceIndexer.SelectedInternalCode.InternalCode;
                        System.Windows.Forms.DialogResult _DialogResult = System.Windows.Forms.DialogResult.None;
                        bool _deleted = false;
                        Cake.Engine.RqsConnectionsDataSet.RqsConnectionsRow _sourceConnection = null;

                        // The form opens the new engine into _SourceEngine and fills the
                        // connection row.
                        Program.GetAnotherEngineFromNewConnectionForm(
                            null //IWin32Window owner
                            , true //bool openNewEngine
                            , false //overloadTextInTagConnetion
                            , false //useCurrentTagConnection
                            , false //currentTagConnection
                            , _DataStore.Engine //CAKEEngine currentEngine
                            , false //useEngineNameAsConnectionName
                            , true //useCurrentConnectionAsBaseOfNewEngine
                            , ref _SourceEngine //ref CAKEEngine _sourceEngine
                            , ref _DialogResult //System.Windows.Forms.DialogResult _DialogResult
                            , ref _deleted //bool _deleted
                            , ref _sourceConnection //Cake.Engine.RqsConnectionsDataSet.RqsConnectionsRow _rqsNewConnection
                            , _sourceIndexerConfigurationId //int? sourceIndexerConfigurationId
                            , 0 //int? openMode
                            , _app //Core.Enums.RQSApp? app
                        );

                        //Verifica se foi criado um engine para ontologia de origem
                        if (_SourceEngine != null)
                        {
                            // The returned engine replaces the current source only when it is a
                            // different object.
                            if (_SourceEngine != this.ViewModel.SourceEngine)
                            {
                                // Primeiro tenatmos obter a configuração de indexacao
                                int _errorCode = 0;
                                // The configuration is loaded from the new engine with the id cast
                                // to byte; the view model switches engines only when that load
                                // returns a configuration.
                                _sourceIndexerConfiguration = IndexerConfiguration.Load(_SourceEngine, (byte)_sourceIndexerConfigurationId, out _errorCode);

                                if (_sourceIndexerConfiguration != null)
                                {
                                    // Instanciar o indexador que será utilizado
                                    Indexer.Indexer _sourceIndexer = new Indexer.Indexer(_SourceEngine, _sourceIndexerConfiguration);

                                    // A separate previous source engine is disposed first; the
                                    // target engine is never disposed here.
                                    if (ViewModel.SourceEngine != _DataStore.Engine)
                                    {
                                        CAKEEngine _tempEngine = ViewModel.SourceEngine;
                                        DisposeEngine(ref _tempEngine);
                                        ViewModel.SourceEngine = null;
                                        ViewModel.SourceEngineAux = null;
                                    }
                                    ViewModel.SourceEngine = _SourceEngine;
                                    ViewModel.SourceEngineAux = _SourceEngine;
                                    // ConnectionDB shows the connection name, the row's last-usage
                                    // date is refreshed and the row is serialised to XML, which
                                    // Save writes to Comments.
                                    ViewModel.ConnectionDB = _sourceConnection.ConnectionName;
                                    _sourceConnection.LastUsageDate = StaticFunctions.InverseIndexerStaticFunctions.GetConstantTime();
                                    ViewModel.ConnectionXML = Engine.RqsConnectionsDataSet.SerializeRqsConnectionV16_AsString(_sourceConnection);
                                    // The lists are emptied; the link dictionary is rebuilt below
                                    // only through ReLoad.
                                    ClearPatternsList();

                                    if (!string.IsNullOrWhiteSpace(ViewModel.ConnectionXML))
                                    {
                                        // Looks for an IndexerConfig meta of this transformation
                                        // whose value equals the chosen configuration id.
                                        List<Meta> _previousMetaxAll = _DataStore.Engine.get_MetasFromTag("IndexerConfig");
                                        bool _haveSameIndexer = false;
                                        if (_previousMetaxAll != null && _previousMetaxAll.Count > 0)
                                        {
                                            foreach (Meta _m in _previousMetaxAll)
                                            {
                                                if (_m.Artifact == _Transformation && string.Compare(_m.Value.ToString(), _sourceIndexerConfigurationId.ToString()) == 0)
                                                {
                                                    _haveSameIndexer = true;
                                                    break;
                                                }
                                            }
                                        }
                                        // Links are reloaded only when the chosen connection has
                                        // the same name as the one stored in Comments and the same
                                        // configuration, that is when the stored source is chosen
                                        // again.
                                        if (_Transformation != null
                                            && string.Compare(BLL.InverseIndexer.InverseIndexerStaticFunctions.GetConnectionName(_Transformation.Comments), BLL.InverseIndexer.InverseIndexerStaticFunctions.GetConnectionName(ViewModel.ConnectionXML)) == 0
                                            && _haveSameIndexer)
                                        {
                                            ReLoad();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (_SourceEngine != null)
                                {
                                    _SourceEngine.Dispose(_DisposeSourceEngineLicence);
                                    _SourceEngine = null;
                                }
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    // A failure disposes the newly opened engine and keeps its message in
                    // CouldNotFoundSourceDataBase.
                    if (_SourceEngine != null)
                    {
                        // libertar o engine
                        Mouse.OverrideCursor = Cursors.Wait;
                        _SourceEngine.Dispose(_DisposeSourceEngineLicence);
                        Mouse.OverrideCursor = null;
                        _SourceEngine = null;
                        GenericLog.GetInstance().WriteException(ex);
                        CouldNotFoundSourceDataBase = ex.Message;
                    }

                    // Any separate source engine is released, and both source properties end on
                    // the target engine.
                    if (ViewModel.SourceEngineAux != null && ViewModel.SourceEngineAux != this._DataStore.Engine)
                    {
                        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        ViewModel.SourceEngineAux.Dispose(_DisposeSourceEngineLicence);
                        System.Windows.Input.Mouse.OverrideCursor = null;
                        ViewModel.SourceEngineAux = null;
                    }
                    if (ViewModel.SourceEngine != null && ViewModel.SourceEngine != this._DataStore.Engine)
                    {
                        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        ViewModel.SourceEngine.Dispose(_DisposeSourceEngineLicence);
                        System.Windows.Input.Mouse.OverrideCursor = null;
                        ViewModel.SourceEngine = null;
                    }
                    ViewModel.SourceEngine = _DataStore.Engine;
                    ViewModel.SourceEngineAux = _DataStore.Engine;
                    GenericLog.GetInstance().WriteException(ex);
                }
            }
        }

        /// <summary>
        /// After a Yes, deletes the metas of every link, clears the lists, disposes separate source
        /// engines and falls back to the target engine with empty connection values. With
        /// ConnectionXML empty, the next Save stores empty Comments.
        /// </summary>
        public void DeleteSourceOntologyCommandImplementation(object obj)
        {
            MessageBoxResult _resultMessage = StaticFunctions.InverseIndexerStaticFunctions.MessageToUserToDiscartChanges(this.owner, _AssemblyTitle);
            if (_resultMessage == MessageBoxResult.Yes)
            {
                ViewModel.ConnectionDB = string.Empty;
                if (ViewModel.DictionaryPatternsLinked != null && ViewModel.DictionaryPatternsLinked.Keys != null)
                {
                    foreach (Pattern pSource in ViewModel.DictionaryPatternsLinked.Keys)
                    {
                        foreach (Link _dict in ViewModel.DictionaryPatternsLinked[pSource].Values)
                        {
                            if (_dict.Metas != null && _dict.Metas.Count > 0)
                            {
                                foreach (List<Meta> _metaList in _dict.Metas)
                                {
                                    if (_metaList != null && _metaList.Count > 0)
                                    {
                                        foreach (Meta _meta in _metaList)
                                        {
                                            _meta.Delete();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                ClearPatternsList();
                //Verifica se foi criado um engine para ontologia de origem
                if (ViewModel.SourceEngine != this._DataStore.Engine)
                {
                    // Disposal happens only when the source is a separate engine.
                    if (ViewModel.SourceEngine != null)
                    {
                        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        ViewModel.SourceEngine.Dispose(_DisposeSourceEngineLicence);
                        System.Windows.Input.Mouse.OverrideCursor = null;
                        ViewModel.SourceEngine = null;
                    }

                    if (ViewModel.SourceEngineAux != null && ViewModel.SourceEngineAux != this._DataStore.Engine)
                    {
                        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        ViewModel.SourceEngineAux.Dispose(_DisposeSourceEngineLicence);
                        System.Windows.Input.Mouse.OverrideCursor = null;
                        ViewModel.SourceEngineAux = null;
                    }
                }
                ViewModel.SourceEngine = _DataStore.Engine;
                ViewModel.SourceEngineAux = _DataStore.Engine;
                ViewModel.ConnectionXML = string.Empty;
            }
        }

        #endregion SourceOntology

        #region HelperSourceOntology
        /// <summary>
        /// Walks the pattern's slots depth first, visiting each slot's restriction pattern before
        /// the slot itself, and records each slot not yet in the map. Slots with an artifact get a
        /// copy made in the target engine. Slots without one are recorded with null, so
        /// SaveArtifactsInSlot still saves them.
        /// </summary>
        private void SaveActualStateOfPatternSLOTs(Pattern pattern)
        {
            if (pattern != null)
            {
                foreach (Pattern_SLOT _ps in pattern.Pattern_SLOTs)
                {
                    if (_ps.PatternRestriction != null)
                    {
                        SaveActualStateOfPatternSLOTs(_ps.PatternRestriction);
                    }
                    // A slot already recorded keeps its first copy, so repeated edits before Save
                    // snapshot it only once.
                    if (_DictionaryPatternSLOTArtifacts != null && !_DictionaryPatternSLOTArtifacts.ContainsKey(_ps))
                    {
                        if (_ps.Artifact != null)
                        {
                            ArtifactType _AdditionalInformation = _DataStore.Engine.AdditionalInformationPatternSLOTArtifactType;
                            // The copy is created under the additional-information type with the
                            // original name, then given its description and filled by
                            // CopyTo_WithCreatedArtifact.
                            Artifact _duplicatedArtifact = new Artifact(_DataStore.Engine, _ps.Artifact.Name, _AdditionalInformation, string.Empty, null, _DataStore.Engine.WorkingLanguage, false, null, false, null, null, null, null, null);
                            _duplicatedArtifact.Description = _ps.Artifact.Description;
                            _ps.Artifact.CopyTo_WithCreatedArtifact(ref _duplicatedArtifact, true, true);
                            _DictionaryPatternSLOTArtifacts.Add(_ps, _duplicatedArtifact);
                        }
                        else
                        {
                            // Records the slot with its null artifact.
                            _DictionaryPatternSLOTArtifacts.Add(_ps, _ps.Artifact);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empties the four collections in place instead of replacing them, so views bound to them
        /// see the change through the collections' notifications. The link dictionary is left as it
        /// is.
        /// </summary>
        private void ClearPatternsList()
        {
            if (ViewModel.CurrentPatternsSource != null && ViewModel.CurrentPatternsSource.Count > 0)
            {
                ViewModel.CurrentPatternsSource.Clear();
            }
            if (ViewModel.CurrentPatternsTarget != null && ViewModel.CurrentPatternsTarget.Count > 0)
            {
                ViewModel.CurrentPatternsTarget.Clear();
            }
            if (ViewModel.SelectedPatternsSource != null && ViewModel.SelectedPatternsSource.Count > 0)
            {
                ViewModel.SelectedPatternsSource.Clear();
            }
            if (ViewModel.SelectedPatternsTarget != null && ViewModel.SelectedPatternsTarget.Count > 0)
            {
                ViewModel.SelectedPatternsTarget.Clear();
            }
        }

        /// <summary>
        /// Method to dispose the given engine
        /// </summary>
        private void DisposeEngine(ref CAKEEngine Engine)
        {
            // Disposes the engine with the licence choice and nulls the caller's variable. Callers
            // that pass a local still have to clear the view model properties themselves.
            if (Engine != null)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                Engine.Dispose(_DisposeSourceEngineLicence);
                System.Windows.Input.Mouse.OverrideCursor = null;
                Engine = null;
            }
        }
        #endregion HelperSourceOntology

        /// <summary>
        /// Refreshes command enables and fills the source list with the sources linked to the last
        /// selected target. A target without a dictionary entry leaves the source list as it was.
        /// </summary>
        private void TargetPatternSlotGridControl_SelectedItemChanged(object sender, DevExpress.Xpf.Grid.SelectedItemChangedEventArgs e)
        {
            ViewModel.UpdateEnables();
            if (ViewModel.SelectedPatternsTarget != null && ViewModel.SelectedPatternsTarget.Count > 0)
            {
                if (ViewModel.DictionaryPatternsLinked != null && ViewModel.DictionaryPatternsLinked.ContainsKey(ViewModel.SelectedPatternsTarget.Last()))
                {
                    if (ViewModel.DictionaryPatternsLinked[ViewModel.SelectedPatternsTarget.Last()] != null && ViewModel.DictionaryPatternsLinked[ViewModel.SelectedPatternsTarget.Last()].Keys != null)
                    {
                        ViewModel.CurrentPatternsSource = new ObservableCollection<Pattern>(ViewModel.DictionaryPatternsLinked[ViewModel.SelectedPatternsTarget.Last()].Keys);
                    }
                }
            }
        }
    }
}
