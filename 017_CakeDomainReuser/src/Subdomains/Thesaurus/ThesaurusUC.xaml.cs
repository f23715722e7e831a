/*
 * Hosts a thesaurus tree beside a term-details pane and connects the tree's context-menu items,
 * mouse, drag-and-drop, checkbox and search events, plus the details pane's events, to handlers of
 * this control. The constructor builds the layout in code and subscribes these events. A caller
 * must then run one of the Init overloads, which stores the selector mode, loads languages, sets
 * the relationship semantic, fills the tree and initializes the details pane in a way that depends
 * on the mode. ChangeSemanticFromThesaurusLibrary sets the semantic that LoadTree and the root
 * filter read. After each tree load, and whenever the repository's root semantic changes, the
 * export-to-VEL button's state is recomputed.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using Core;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Converters;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL.Thesaurus;
using KnowledgeManager.PL.WPFGridExtensions.AnimatedSplitter;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Markup;
using Privara;
using Privara.Windows;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    /// <summary>
    /// Interaction logic for ThesaurusUC.xaml
    /// </summary>
    public partial class ThesaurusUC : KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControlWPF, IDisposable
    {

        #region Events and Handlers


        /// <summary> Introducimos explícitamente un manejador de RefreshPendingSuggestions.
        /// Este evento Se suscribe si DataUsingTermCompleterWPF, para poder propagarle el evento
        /// desde this.TermThesaurusDetails.OnRefreshPendingSuggestions
        /// </summary>
        public event RefreshPendingSuggestionsEventHandler OnRefreshPendingSuggestions;
        #endregion



        #region Fields

        public System.EventHandler needRefreshIntegrity;

        /// <summary>
        /// Gets and sets the same dictionary instance held in openedForms, so changes made through
        /// the property and through the field are seen by both; the setter replaces the instance
        /// for this control.
        /// </summary>
        public Dictionary<int, TermThesaurusRibbonWindow> ObjFormsList
        {
            get
            {
                return this.openedForms;
            }

            set
            {
                this.openedForms = value;
            }
        }

        //containts the TermThesaurusRibbonWindow forms that are associated with a specific Term (key: internalCode)
        Dictionary<int, TermThesaurusRibbonWindow> openedForms = new Dictionary<int, TermThesaurusRibbonWindow>();
        //containts the ThesaurusRibbonUC controls that are associated with a specific Term (key: internalCode)
        Dictionary<int, ThesaurusRibbonUC> openedTerm = new Dictionary<int, ThesaurusRibbonUC>();

        HashSet<KE> visibleRootKes = new HashSet<KE>();
        /// <summary>
        /// Init overwrites this with the set the caller passes, which may be null, for example from
        /// the two shorter Init overloads.
        /// </summary>
        HashSet<KE> _individualSelectedKes = new HashSet<KE>();

        /// <summary>
        /// Holds the collection view returned by LoadDatasInTree in LoadTree; it stays null until a
        /// tree has been loaded.
        /// </summary>
        ICollectionView myThesaurusTermsView = null;
        /// <summary>
        /// The relationship semantic currently shown; ChangeSemanticFromThesaurusLibrary assigns
        /// it, and LoadTree and ApplyFilterToKeepOnlyRoots read it, so it must be set before the
        /// tree is loaded.
        /// </summary>
        private SemanticItem thesaurusSemantic;
        /// <summary>
        /// Derived from the data store and the semantic through
        /// General.GetThesaurusViewNameForRSHPType each time the semantic changes.
        /// </summary>
        private string thesaurusViewName;

        KE selectedGrandFatherKE;
        KE selectedFatherKE;
        KE selectedKE;
        KE lastSelectedKENotFilterView;
        bool justAfterDragAndDrop = false;

        ThesaurusWebSearchOptions myThesaurusWebSearchOptions;

        private const double MIN_TIME = 300d;

        private const double MillisecondsToExpandOnDragging = 800;

        DateTime startingDragTime;                   
        double startTime;                                 
        private double endTime;

        System.Windows.DragDropEffects finalDropEffect;

        KE sourceKE;
        KE sourceParentKE;
        KE targetKE;
        KE lastDraggedKE;

        bool keyboardFunctionDragAndDrop = false;

        bool createNewTerm = false;

        bool? dragFromVocabulary = null;

        bool isTopTerm=false;

        Dictionary<string, bool> nodeStates;

        /// <summary>
        /// These three are copied from the arguments of the full Init overload and keep the
        /// selector mode for later use by this control.
        /// </summary>
        EnumThesaurusSelector enumTS;
        bool threeState;
        bool isTermSelector;

        #endregion

        #region Constants

        protected internal const string SortColumn = "Term.NormalizedNameFormat";
        private const string ClassificationCodeSortColumn = "Term.ClassificationCodeAndNormalizedName";
        #endregion

        #region Layout

        /// <summary>
        /// These fields are assigned only in InitializeComponent, so they are null until the
        /// constructor has called it.
        /// </summary>
        internal ColumnDefinition TreeColumnDefinition;
        internal ColumnDefinition SplitterColumnDefinition;
        internal ColumnDefinition ThesaurusTermDetailsColumnDefinition;
        internal ThesaurusTreeUC ThesaurusHierarchy;
        internal GridExpander thisGridSplitter;
        internal ThesaurusRibbonUC TermThesaurusDetails;

        /// <summary>
        /// Builds the layout: the thesaurus tree, a splitter and the term details pane.
        /// </summary>
        private void InitializeComponent()
        {
            var layoutGrid = new Grid();

            TreeColumnDefinition = new ColumnDefinition();
            SplitterColumnDefinition = new ColumnDefinition { Width = GridLength.Auto };
            ThesaurusTermDetailsColumnDefinition = new ColumnDefinition();
            layoutGrid.ColumnDefinitions.Add(TreeColumnDefinition);
            layoutGrid.ColumnDefinitions.Add(SplitterColumnDefinition);
            layoutGrid.ColumnDefinitions.Add(ThesaurusTermDetailsColumnDefinition);

            ThesaurusHierarchy = new ThesaurusTreeUC();
            Grid.SetColumn(ThesaurusHierarchy, 0);
            layoutGrid.Children.Add(ThesaurusHierarchy);

            thisGridSplitter = new GridExpander();
            Grid.SetColumn(thisGridSplitter, 1);
            layoutGrid.Children.Add(thisGridSplitter);

            TermThesaurusDetails = new ThesaurusRibbonUC();
            Grid.SetColumn(TermThesaurusDetails, 2);
            layoutGrid.Children.Add(TermThesaurusDetails);

            this.Content = layoutGrid;
        }
        #endregion

      

        /// <summary>
        /// Creation date: 11/07/2016
        /// Description:   Constructor, we init necessary class fields and classes.
        /// Subscribe to some events, to propagate the terminology errors.
        /// </summary>
        public ThesaurusUC()
        {
            // Must run before every subscription below, because ThesaurusHierarchy and
            // TermThesaurusDetails do not exist until the layout is built.
            InitializeComponent();

            //we disable this functionality 31/01/2019
            TermThesaurusDetails.IsEnabled = false;

            // From here on, each menu item of the tree's context menu gets its own Click handler;
            // the tree only raises the events, and the actions live in this control.
            ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuOpening += ThesaurusHierarchy_ContextMenuOpening;

            ThesaurusHierarchy.ThesaurusTreeControl.ChangeClusterToBranch.Click += ChangeClusterToBranch_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.AddNewRelationship.Click += AddNewRelationship_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.AddNewSynonym.Click += AddNewSynonym_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.AddNewChild.Click += AddNewChild_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.AddNewAssociation.Click += AddNewAssociation_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.EditThesaurusTerm.Click += EditThesaurusTerm_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuRename.Click += ContextMenuRename_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.ExcludeThesaurusTerm.Click += ExcludeThesaurusTerm_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.RemoveParentChildRelationship.Click += RemoveParentChildRelationship_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.RemoveParentChildRelationshipAndCreateRelationshipWithGrandfather.Click += RemoveParentChildRelationshipAndCreateRelationshipWithGrandfather_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.MakeRootTerm.Click += MakeRootTerm_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.MergeATerm.Click += MergeATerm_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.ExpandAll.Click += ExpandAll_Click;

            //Copy, Cut, Paste
            ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuCopy.Click += ContextMenuCopy_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuCut.Click += ContextMenuCut_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuPaste.Click += ContextMenuPaste_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusTooltipOptions.Click += ThesaurusTooltipOptions_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.AddSearchEngine.Click += AddSearchEngine_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.DeleteSearchEngine.Click += DeleteSearchEngine_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.SearchOptions.Click += SearchOptions_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusRefresh.Click += ThesaurusRefresh_Click; 

            ThesaurusHierarchy.ThesaurusTreeControl.AddNewTermModel.Click += AddNewTermModel_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.EditTermModel.Click += EditTermModel_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.DeleteTermModel.Click += DeleteTermModel_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.ShowTermModel.Click += ShowTermModel_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.EditSelectedTermCardinality.Click += EditSelectedTermCardinality_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.TreeViewItemExpanded += ThesaurusHierarchyWPF_Expanded;

            ThesaurusHierarchy.ThesaurusTreeControl.AddNewImageMenuItem.Click += AddNewImageMenuItem_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.EditImageMenuItem.Click += EditImageMenuItem_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.DeleteImageMenuItem.Click += DeleteImageMenuItem_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.ShowImage.Click += ShowImage_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.MetapropertiesMenuItem.Click += MetapropertiesMenuItem_Click;

            // The same handler is attached to both the tunnelling PreviewMouseDown and the
            // bubbling MouseDown, so it can run twice for one press unless the first call marks
            // the event handled.
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.PreviewMouseDown += ThesaurusHierarchyWPF_MouseDown;
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.MouseDown += ThesaurusHierarchyWPF_MouseDown;
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.MouseMove += ThesaurusHierarchyWPF_MouseMove;
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.DragOver += ThesaurusHierarchyWPF_DragOver;
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.Drop += ThesaurusHierarchyWPF_Drop;
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.SelectedItemChanged += ThesaurusHierarchyWPF_SelectedItemChanged;
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.KeyDown += ThesaurusHierarchyWPF_KeyDown;
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.PreviewMouseRightButtonDown += ThesaurusHierarchyWPF_PreviewMouseRightButtonDown;

            // Events of the details pane are routed back here so that edits made in the pane can
            // update the tree.
            TermThesaurusDetails.UpdateFormAfterEdit += UpdateThesaurusFromThesaurusDetailsForm;
            TermThesaurusDetails.UpdateRSHP += termThesaurusDetails1_UpdateRSHP;
            TermThesaurusDetails.UpdateSynonym += termThesaurusDetails1_UpdateSynonym;
            TermThesaurusDetails.NavigateBreadCrumb += termThesaurusDetails1_NavigateBreadCrumb;
            TermThesaurusDetails.MergeTerms_WithPreview += MergeTerm_WithPreview;
            TermThesaurusDetails.OpenForm += termThesaurusDetails1_OpenForm;
            TermThesaurusDetails.AddOrDeleteSubArtifactInTerm += termThesaurusDetails1_AddOrDeleteSubArtifactInTerm;

            //for mandatory + optional classifications.....
            ThesaurusHierarchy.ThesaurusTreeControl.TermCheckBox += ThesaurusHierarchy_TermCheckBox;

            ThesaurusHierarchy.ThesaurusTreeControl.UncheckedTermCheckbox.Click += UncheckedTermCheckbox_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.CheckedTermCheckbox.Click += CheckedTermCheckbox_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.CheckedTermAndChildrenCheckbox.Click += CheckedTermAndChildrenCheckbox_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.CheckTermAndFirstLevelChildren.Click += CheckTermAndFirstLevelChildren_Click;

            //Search and filter functionalities
            ThesaurusHierarchy.SearchTextBoxKeyPressed += ThesaurusHierarchy_SearchTextBoxKeyPressed;
            ThesaurusHierarchy.AdvancedSearchClicked += ThesaurusHierarchy_AdvancedSearchClicked;
            ThesaurusHierarchy.RemoveFilterClicked += ThesaurusHierarchy_RemoveFilterClicked;
            ThesaurusHierarchy.RefreshFilterClicked += ThesaurusHierarchy_RefreshFilterClicked;
            ThesaurusHierarchy.ShowClassificationCheckBoxClicked += ThesaurusHierarchy_ShowClassificationCheckBoxClicked;
            ThesaurusHierarchy.ManageUntranslatedTermsClicked += ThesaurusHierarchy_ManageUntranslatedTerms;
            ThesaurusHierarchy.ExportToVelClicked += ThesaurusHierarchy_ExportToVelClicked;

            //Image and model management
            TermThesaurusDetails.DeleteImageClicked += TermThesaurusDetails_DeleteImageClicked;
            TermThesaurusDetails.DeleteModelClicked += TermThesaurusDetails_DeleteModelClicked;
            TermThesaurusDetails.EditModelClicked += TermThesaurusDetails_EditModelClicked;
            TermThesaurusDetails.AddModelClicked += TermThesaurusDetails_AddModelClicked;

            //translation
            ThesaurusHierarchy.ThesaurusTreeControl.ViewOrEditTranslation.Click += ViewOrEditTranslation_Click;

            //Checkables
            ThesaurusHierarchy.ThesaurusTreeControl.CheckAllMenuItem.Click += CheckAllMenuItem_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.UncheckAllMenuItem.Click += UncheckAllMenuItem_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.InvertCheckSelectionMenuItem.Click += InvertCheckSelectionMenuItem_Click;
        }

        /// <summary>
        /// Asks for a target file through a save dialog and, when the dialog returns OK, writes the
        /// VEL file from the artifact used for hierarchies and the engine. A cancelled dialog does
        /// nothing.
        /// </summary>
        private void ThesaurusHierarchy_ExportToVelClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog1.Filter = Cake.DomainReuser.Properties.Resources.XMLFILTER;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.Title = ThesaurusUCResources.ExportToVEL;

            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string errorMessageProcesingLDMFile = string.Empty;
                // The generator reports problems only through the out string; an empty or
                // whitespace message means success.
                Oslc.Km.Parsers.v2.Vel.Processor.GenerateVelFile(saveFileDialog1.FileName,
                                          base.engine.ArtifactForCalculatingHierarchies.Name,
                                          dataStore.Engine,
                                          out errorMessageProcesingLDMFile);
                if (!string.IsNullOrWhiteSpace(errorMessageProcesingLDMFile))
                {
                    System.Windows.MessageBox.Show(errorMessageProcesingLDMFile
                            , Cake.Utilities.WindowExtension.GetCurrentExeTitle()
                            , MessageBoxButton.OK,MessageBoxImage.Exclamation);
                }
                else
                {
                    // On success the user is asked whether to open the new file; answering No ends
                    // the method without further action.
                    if (System.Windows.MessageBox.Show(ThesaurusUCResources.ExportFinishedSuccessFully
                         , Cake.Utilities.WindowExtension.GetCurrentExeTitle()
                         , MessageBoxButton.YesNo
                         , MessageBoxImage.Question) == MessageBoxResult.Yes)

                    {
                        // The same message variable is reused here; it is still empty from the
                        // successful export, so any text after this call comes from opening the
                        // file.
                        Core.Extensions.StringExtensions.OpenFilePath(saveFileDialog1.FileName, ref errorMessageProcesingLDMFile);
                        if (!string.IsNullOrWhiteSpace(errorMessageProcesingLDMFile))
                        {
                            System.Windows.MessageBox.Show(errorMessageProcesingLDMFile
                                    , Cake.Utilities.WindowExtension.GetCurrentExeTitle()
                                    , MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                    }
                }
            }
        }

        private bool CanExecuteMenuItem(object sender, RoutedEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// method to init a thesaurus wpf window
        /// </summary>
        /// <param name="dataStore"></param>
        /// <param name="thesaurusSemantic">Type of Relationship that is going to be displayed.</param>
        /// <param name="readOnly"></param>
        /// <param name="propagateSelectionToUpper"></param>
        /// <returns>true in case of ok</returns>
        public bool Init(DataStore dataStore, SemanticItem thesaurusSemantic, bool readOnly = false, bool propagateSelectionToUpper = true)
        {
            // Forwards to the full overload with no parent item, no preselected items or terms,
            // threeState false, no individually selected items, and term selection on.
            return Init(dataStore, thesaurusSemantic, null, enumTS, null, null, false, null, true, readOnly, propagateSelectionToUpper);
        }

        /// <summary>
        /// method to init a thesaurus wpf window in Configuration Management context
        /// </summary>
        /// <returns>true in case of ok</returns>
        public bool InitForConfigurationManagement()
        {
            // Passes no data store and no semantic; the full overload lets this mode continue even
            // when base.Init fails, and it skips both the semantic change and the tree load.
            return Init(null, null, null, KnowledgeManager.PL.Thesaurus.EnumThesaurusSelector.ArtifactViewModelValueAssignationDistribution, null, null, false, null, true, false);
        }

        public bool Init(DataStore dataStore, SemanticItem thesaurusSemantic, KE parentKE, KnowledgeManager.PL.Thesaurus.EnumThesaurusSelector enumTS, HashSet<KE> kes, HashSet<Term> terms, bool threeState, HashSet<KE> individualSelectedKes, bool isTermSelection, bool isReadOnly = false, bool propagateSelectionToUpper = true)
        {
            // isOk starts as the base result but is later replaced by the details pane's Init
            // result, so the return value reflects the last step that ran.
            bool isOk = base.Init(dataStore);
            // Either the base init succeeded or the caller is in the configuration-management
            // mode; otherwise nothing is loaded and false is returned.
            if (isOk || enumTS == EnumThesaurusSelector.ArtifactViewModelValueAssignationDistribution)
            {
                // The wait cursor is cleared in the finally block, so it is restored even when
                // loading throws.
                Cursor = System.Windows.Input.Cursors.Wait;
                try
                {
                    // With a null dataStore the language subscription is skipped.
                    if (dataStore?.OtherLanguages != null)
                    {
                        // Keeps the language list in sync: every add, remove or reset in
                        // OtherLanguages rebuilds the list through LoadLanguages.
                        dataStore.OtherLanguages.CollectionChanged += Otherlanguages_CollectionChanged;
                    }

                    this.enumTS = enumTS;
                    this.threeState = threeState;
                    this.isTermSelector = isTermSelection;
                    _individualSelectedKes = individualSelectedKes;

                    LoadLanguages();

                    // The language row can only stay visible in Vocabulary mode; it is never made
                    // visible here if it was hidden before.
                    ThesaurusHierarchy.LanguagesRowDefinition.Visible = ThesaurusHierarchy.LanguagesRowDefinition.Visible && enumTS == EnumThesaurusSelector.Vocabulary;

                    this.ThesaurusHierarchy.ChangeLanguageClicked += ThesaurusHierarchy_ChangeLanguageClicked;
                    this._parentKE = parentKE;

                    // With a parent item the language and filter rows are hidden regardless of the
                    // mode; the stored parent also keeps ChangeSemanticFromThesaurusLibrary from
                    // touching the repository's root semantic.
                    if (this._parentKE != null)
                    {
                        ThesaurusHierarchy.LanguagesRowDefinition.Visible = false;
                        ThesaurusHierarchy.FilterRowDefinition.Visible = false;
                    }

                    if (enumTS != EnumThesaurusSelector.ArtifactViewModelValueAssignationDistribution)
                    {
                        // Sets the semantic before LoadTree below, which reads the
                        // thesaurusSemantic field to fetch and filter the items.
                        ChangeSemanticFromThesaurusLibrary(thesaurusSemantic);
                    }

                    ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.ItemTemplate = this.GetDataTemplateForHierarchy();
                    // The tree receives the visibility converted from the negated read-only flag.
                    ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree = (!isReadOnly).ToVisibility();

                    ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels = propagateSelectionToUpper;

                    if (enumTS != EnumThesaurusSelector.ArtifactViewModelValueAssignationDistribution)
                    {
                        LoadTree();
                        // The options are built from the file name returned by
                        // GenericLog.GetTooltipSettingsFromTermFileName, before the browser menu
                        // items are reloaded.
                        myThesaurusWebSearchOptions = new ThesaurusWebSearchOptions(GenericLog.GetTooltipSettingsFromTermFileName());
                        ReloadBrowserMenuItems();
                        // Each of these selector modes gets the selector context menu, has
                        // drag-and-drop turned off and hides the search strip; every other mode
                        // goes to the else branch and gets the full editor setup.
                        if (enumTS == EnumThesaurusSelector.ValueOfKE || enumTS == EnumThesaurusSelector.RSHP_Assignation
                            || enumTS == EnumThesaurusSelector.RSHP_Selection || enumTS == EnumThesaurusSelector.Term_View
                            || enumTS == EnumThesaurusSelector.StructureView || enumTS == EnumThesaurusSelector.ValueAssignationDistribution
                            || enumTS == EnumThesaurusSelector.Term_Selection || enumTS == EnumThesaurusSelector.BusinessElementViewModelValueAssignationDistribution)
                        {
                            ContextMenuForThesaurusSelector();
                            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.AllowDrop = false;
                            ThesaurusHierarchy.ChangeVisibilitySearchStripButton(false);

                            // Tracks whether a mode-specific init of the details pane already ran,
                            // so that the basic init runs only for the remaining selector modes.
                            var initTermThesaurusDetailsBasic = true;
                            // The details pane stays visible only in the two value-assignation
                            // distribution modes; for example, Term_Selection hides it.
                            if (enumTS != EnumThesaurusSelector.ValueAssignationDistribution && enumTS != EnumThesaurusSelector.BusinessElementViewModelValueAssignationDistribution)
                            {
                                ChangeThesaurusDetailsVisibility(false);
                            }
                            //a temp term for completeness analysis
                            ClearPropertyTermSelectedFromCompletenessAnalysisAllTerms();

                            // Restores the check state of tree items from the terms and items the
                            // caller passed, using the stored threeState and term-selector flags.
                            RecuperateCheckboxStatesTreeView(terms, kes, threeState, isTermSelector);

                            // Initializes the form if the selector is in ValueAssignationDistribution mode.
                            if (enumTS == EnumThesaurusSelector.ValueAssignationDistribution)
                            {
                                // Loads the terms, including metas, before the details pane is
                                // initialized in this mode.
                                dataStore.Engine.LoadTermsInSCMIncludingMetas();
                                if (this.OnRefreshPendingSuggestions != null)
                                {
                                    // Subscribes a delegate bound to the event's invocation list
                                    // as it is at this moment; handlers added to
                                    // OnRefreshPendingSuggestions later are not forwarded.
                                    this.TermThesaurusDetails.OnRefreshPendingSuggestions += this.OnRefreshPendingSuggestions.Invoke;
                                }

                                // The three flags passed to the details pane's Init differ per
                                // mode; this is the only call that passes true as the first flag.
                                isOk = TermThesaurusDetails.Init(dataStore, true, false, false);
                                initTermThesaurusDetailsBasic = false;
                            }
                            // Initializes the form it the selector is in BusinessElementViewModelValueAssignationDistribution mode.
                            if (enumTS == EnumThesaurusSelector.BusinessElementViewModelValueAssignationDistribution)
                            {
                                if (this.OnRefreshPendingSuggestions != null)
                                {
                                    this.TermThesaurusDetails.OnRefreshPendingSuggestions += this.OnRefreshPendingSuggestions.Invoke;
                                }

                                isOk = TermThesaurusDetails.Init(dataStore, false, true, false);
                                initTermThesaurusDetailsBasic = false;
                            }
                            if (initTermThesaurusDetailsBasic)
                            {
                                isOk = TermThesaurusDetails.Init(dataStore, false, false, false);
                            }
                        }
                        else
                        {
                            // Non-selector modes always load the terms with metas and forward
                            // pending-suggestion refreshes before initializing an editable or
                            // read-only details pane.
                            dataStore.Engine.LoadTermsInSCMIncludingMetas();
                            if (this.OnRefreshPendingSuggestions != null)
                            {
                                this.TermThesaurusDetails.OnRefreshPendingSuggestions += this.OnRefreshPendingSuggestions.Invoke;
                            }
                            isOk = TermThesaurusDetails.Init(dataStore, isReadOnly);
                        }
                    }
                }
                catch (Exception error)
                {
                    // Any exception while loading is logged and turns the result into false
                    // instead of reaching the caller.
                    Cake.Utilities.LogV15.GetInstance().WriteException(error);
                    isOk = false;
                }
                finally
                {
                    Cursor = null;
                }
            }
            // Runs whatever the outcome of the init above, including when isOk is false.
            if (Program.Zaldatix)
            {
                this.ManageMenuTreeOptionsForZaldatix();
            }

            // An exception inside the try resets isOk, so a failure returns false.
            return isOk;
        }

        /// <summary>
        /// Handler subscribed in Init; it ignores the change details and rebuilds the whole list.
        /// </summary>
        private void Otherlanguages_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            LoadLanguages();
        }

        /// <summary>
        /// Builds the list with the working language first and then the other languages in their
        /// stored order. Every access is null-conditional, so with no data store, as in
        /// configuration management, an empty list and a null working language are passed on.
        /// </summary>
        private void LoadLanguages()
        {
            var list = new List<Language>();
            
            // When a new project is created, the working language is null until one is configured.
            if (dataStore?.Engine?.WorkingLanguage != null)
            {
                list.Add(dataStore.Engine.WorkingLanguage);
            }

            // A null OtherLanguages collection gives a null comparison result, which counts as
            // false, so nothing is added.
            if (dataStore?.OtherLanguages?.Count > 0)
            {
                list.AddRange(dataStore.OtherLanguages);
            }

            ThesaurusHierarchy.LoadLanguages(list, dataStore?.Engine?.WorkingLanguage);
        }

        private void LoadTree()
        {
            LoadTree(false);
        }

        /// <summary>
        ///     Returns the semantic items whose terms are roots for the current relationship type.
        /// </summary>
        private CakeIntegerDictionary<KE> ApplyFilterToKeepOnlyRoots(CakeIntegerDictionary<KE> input)
        {
            var rtn = new CakeIntegerDictionary<KE>(false);
            var dummy = new HashSet<int>();
            if (input != null && input.Count > 0)
            {
                foreach (var ke in input.Values)
                {
                    // Only term codes that passed the root test are recorded, so items whose term
                    // is not a root are tested again each time they appear.
                    if (!dummy.Contains(ke.Term.InternalCode))
                    {
                        if (this.dataStore.Engine.SCM_TermIsRoot(thesaurusSemantic, ke.Term))
                        {
                            dummy.Add(ke.Term.InternalCode);
                            if (!rtn.ContainsKey(ke.InternalCode))
                            {
                                rtn.Add(ke.InternalCode, ke);
                            }
                        }
                    }
                }
            }

            return rtn;
        }

        /// <summary>
        /// Reuses the existing collection when there is one, clearing and refilling it so that
        /// anything bound to that instance sees the change; null input leaves the collection empty.
        /// </summary>
        private void FillItemsSource(IEnumerable<KE> input)
        {
            if (this.MyItemsSource == null)
            {
                this.MyItemsSource = new ObservableCollection<KE>();
            }
            else
            {
                this.MyItemsSource.Clear();
            }

            if (input != null)
            {
                foreach (var ke in input)
                {
                    this.MyItemsSource.Add(ke);
                }
            }
        }

        ObservableCollection<KE> MyItemsSource;

        /// <summary>
        /// Creation date: 11/07/2016
        /// Description:   Create a tree to organize the terms that its semantic is the one you need
        /// </summary>
        private void LoadTree(bool loadState)
        {
            // Fetches every item for the current semantic; SCM_COUNT is passed by reference so the
            // engine can return the term count through it.
            ALL_KES = dataStore.Engine.SCM_GetKEsForRelationship_Type_WithTermsCount(this.thesaurusSemantic, ref SCM_COUNT);
            // When nothing is returned, the tree is left as it was, but the counter label and the
            // export button are still refreshed below.
            if (ALL_KES != null)
            {
                // ROOT_KES is rebuilt from the fetched items on each load and switched to
                // observable mode if it is not already.
                ROOT_KES = ApplyFilterToKeepOnlyRoots(ALL_KES);
                if (!ROOT_KES.WorksAsObservable)
                {
                    ROOT_KES.WorksAsObservable = true;
                }

                var ddd = ThesaurusHierarchy.ShowClassificationCodeCheckBox.IsChecked.Value;

                string[] visibleProperties = new string[1];
                if (ddd)
                {
                    visibleProperties[0] = ClassificationCodeSortColumn;
                }
                else
                {
                    visibleProperties[0] = SortColumn;
                }

                // A new, empty collection is handed to the tree; the collection view that
                // LoadDatasInTree returns is kept in myThesaurusTermsView.
                MyItemsSource = new ObservableCollection<KE>();
                
                if (Program.Ralsaren)
                {
                    this.myThesaurusTermsView = this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.LoadDatasInTree(MyItemsSource, null, true);
                }
                else
                {
                    this.myThesaurusTermsView = this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.LoadDatasInTree(MyItemsSource, null, true);
                }
            }

            RefreshThesaurusNumberLabel();
            RefreshExportVelButtonVisibility();
        }
                        
        /// <summary>
        /// Decide the visibility for the button exportToVelButton.
        /// If the project is a feature model.
        /// and some new kind of relation contains families.
        /// </summary>
        private void RefreshExportVelButtonVisibility()
        {
            // The button starts hidden and disabled, and is shown only for a root semantic whose
            // JC is FeatureModelJC. It is enabled only when some RSHP's Kind or SubKind descends from the
            // feature-model semantic.
            this.ThesaurusHierarchy.exportToVelButton.Visibility = Visibility.Collapsed;
            this.ThesaurusHierarchy.exportToVelButton.IsEnabled = false;
            // If any link of this chain is null, the method ends with the button hidden and
            // disabled.
            if (this.dataStore?.Vocabulary?.ThesaurusRepository?.SemanticRootsTerms!=null
                &&
                this.dataStore.Vocabulary.ThesaurusRepository.SemanticRootsTerms.JC == SemanticItem.FeatureModelJC)
            {
                this.ThesaurusHierarchy.exportToVelButton.Visibility = Visibility.Visible;

                // Kind is tested directly, while SubKind is tested only when it is not null; one
                // matching RSHP is enough to enable the button.
                if (this.dataStore.Engine.ArtifactForCalculatingHierarchies.RSHPs.Any(r =>
                    r.Kind.IsSemanticItemWithinMyAncestors(this.dataStore.Engine.Semantics_FeatureModel_Type) ||
                    (r.SubKind != null && r.SubKind.IsSemanticItemWithinMyAncestors(this.dataStore.Engine.Semantics_FeatureModel_Type)) ))
                {
                    this.ThesaurusHierarchy.exportToVelButton.IsEnabled = true;
                }
                
            }           
        }

        //Thesaurus Items
        CakeIntegerDictionary<KE> ALL_KES;
        private int SCM_COUNT;
        CakeIntegerDictionary<KE> ROOT_KES;
        bool isTemplateConfigured = false;
        KE _parentKE;

        /// <summary>
        /// This function change the Semantic for the ThesaurusLibrary.
        /// It is used in the first load of the thesaurus Library and every time you change from the combobox 
        /// </summary>
        /// <param name="newThesaurusSemantic"></param>
        public void ChangeSemanticFromThesaurusLibrary(SemanticItem newThesaurusSemantic)
        {
            // The field and the view name are updated on every call, even when the repository's
            // root semantic is left unchanged below.
            thesaurusSemantic = newThesaurusSemantic;
            thesaurusViewName = General.GetThesaurusViewNameForRSHPType(dataStore, newThesaurusSemantic);
            // The shared repository is touched only for a non-null semantic that differs from the
            // current root semantic, and only when no parent item was given to Init; a null
            // semantic therefore never reads the repository here.
            if (newThesaurusSemantic != null && newThesaurusSemantic.InternalCode != dataStore.Vocabulary.ThesaurusRepository.SemanticRootsTerms.InternalCode && this._parentKE == null)
            {
                // In StructureView or Term_View, a semantic whose JC equals 1000800 is kept local
                // to this control: the repository's root semantic and the export button stay as
                // they were.
                var treatSemanticSelection = (enumTS == EnumThesaurusSelector.StructureView || enumTS == EnumThesaurusSelector.Term_View) && newThesaurusSemantic.JC == 1000800;
                if (!treatSemanticSelection)
                {
                    // This assignment changes the root semantic stored in the shared vocabulary
                    // repository, not just this control's own state, so the export button is
                    // refreshed right after.
                    dataStore.Vocabulary.ThesaurusRepository.SemanticRootsTerms = newThesaurusSemantic;
                    RefreshExportVelButtonVisibility();
                }
            }
        }        
    }
}
