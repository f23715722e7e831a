/*
 * Runs a WPF dialog that creates a relationship between two thesaurus terms, or edits the
 * cardinality of an existing one. A window needs one of the public Init overloads before it is
 * shown. Each overload calls the protected Init(DataStore), which stores the data store, loads the
 * sorted candidate terms into the view model and fills the two token combo boxes, filtered by the
 * selected semantic's role A and role B items. The overload then presets terms, semantic and
 * control visibility, while the loaded flag keeps the text-changed handlers from reacting. The
 * user's choices reach the view model's Term1 and Term2 through the token handlers and ChangeTerm.
 * Accept commits the bindings, adds one relationship per side 2 term through the thesaurus
 * repository, records the resulting source and destination KEs, and can fall back to a merge
 * through MergeTerm_WithPreview.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Indexer;
using Cake.ThesaurusLibrary;
using Cake.Utilities;
using DevExpress.Xpf.Core;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Semantics.SemanticSelection;
using KnowledgeManager.PL.Terminology;
using KnowledgeManager.PL.TokenEditorComboBox;
using KnowledgeManager.PL.Properties;
using Exception = System.Exception;

namespace KnowledgeManager.PL.Thesaurus.RelationshipEdition
{
    /// <summary>
    /// Lógica de interacción para RelationshipWindow.xaml
    /// </summary>
    public partial class RelationshipWindow : Window
    {
        #region Events

        /// <summary>
        /// Signature of the merge callback Accept invokes after the repository rejects a new term
        /// or relationship. It receives the source and destination KEs and returns whether the
        /// merge succeeded. It sets cancel when the user backs out, and Accept then skips both
        /// closing the dialog and showing any error, so the window stays open as it was.
        /// </summary>
        public delegate bool MergeTermEventHandler(KE sourceKE, KE destinationKE, out bool cancel);

        /// <summary>
        /// Accept offers a merge only when this event has a subscriber and the selected semantic is
        /// the engine's equivalence type; otherwise a rejected term or relationship leaves result
        /// false.
        /// </summary>
        public event MergeTermEventHandler MergeTerm_WithPreview;
        public EventHandler needRefreshIntegrity;

        #endregion

        #region Properties
        /// <summary>
        /// Cache of the view model's AvailableTerms, each wrapped in a GenericContainer for the
        /// token combo boxes; it stays null until the property below is first read with a data
        /// store set.
        /// </summary>
        private ObservableCollection<IGenericContainer> _availableTermsAsIGenericContainer = null;
        private ObservableCollection<IGenericContainer> AvailableTermsAsIGenericContainer
        {
            // On first read the getter builds the wrapped list only if a data store is set, and
            // returns null otherwise. Later reads rebuild only when the count of AvailableTerms
            // differs from the cached count. Example: 120 cached wrappers and 80 available terms
            // give a new list of 80. 120 different terms give the cached 120 wrappers unchanged.
            get
            {
                //Podemos pasarnos aquí porque es un cacheo, porque cada vez que se pulsa una tecla
                //se disparaba el evento para filtrar los valores por llamar a ObservableCollection -----
                if (_availableTermsAsIGenericContainer == null)
                {
                    if (this.dataStore != null)
                    {
                        _availableTermsAsIGenericContainer =
                            new ObservableCollection<IGenericContainer>();
                        if (ViewModel.AvailableTerms != null)
                        {
                            foreach (Term term in ViewModel.AvailableTerms)
                            {
                                _availableTermsAsIGenericContainer
                                             .
                                             Add(
                                                 new KnowledgeManager.PL.TokenEditorComboBox.GenericContainer
                                                 (term));
                            }
                        }
                    }
                }
                else
                {
                    // Both counts are nullable ints, so a null AvailableTerms compared with a
                    // non-empty cache also counts as a difference and gives a rebuilt, empty
                    // collection.
                    if (ViewModel.AvailableTerms?.Count() != _availableTermsAsIGenericContainer?.Count())
                    {
                        _availableTermsAsIGenericContainer =
                            new ObservableCollection<IGenericContainer>();
                        if (ViewModel.AvailableTerms != null)
                        {
                            foreach (Term term in ViewModel.AvailableTerms)
                            {
                                _availableTermsAsIGenericContainer
                                             .
                                             Add(
                                                 new KnowledgeManager.PL.TokenEditorComboBox.GenericContainer
                                                 (term));
                            }
                        }
                    }
                }
                return _availableTermsAsIGenericContainer;
            }
        }

        /// <summary>
        /// Gives the data store's engine, or null until Init has stored a data store; ChangeTerm,
        /// LanguageToUse and the merge check in Accept dereference it directly and so depend on a
        /// successful Init.
        /// </summary>
        protected CAKEEngine engine
        {
            get
            {
                CAKEEngine result = null;

                if (this.dataStore != null)
                {
                    result = this.dataStore.Engine;
                }

                return result;
            }
        }
        /// <summary>
        /// Filled by GetSourceAndDestinationKE after Accept adds or edits a relationship;
        /// GetKE_Smart prefers this KE over a lookup when it builds the merge arguments.
        /// </summary>
        public KE SourceKE
        {
            get
            {
                return this.sourceKE;
            }

            set
            {
                this.sourceKE = value;
            }
        }

        /// <summary>
        /// Counterpart of SourceKE for the relationship's destination side, set in the same scan of
        /// the relationship's KEs.
        /// </summary>
        public KE DestinationKE
        {
            get
            {
                return this.destinationKE;
            }

            set
            {
                this.destinationKE = value;
            }
        }

        public string SourceTermSuggestion
        {
            get
            {
                return this.sourceTermSuggestion;
            }
        }

        public string DestinationTermSuggestion
        {
            get
            {
                return this.destinationTermSuggestion;
            }
        }

        /// <summary>
        /// Reads and writes go straight to the view model, so a semantic set before Init(DataStore)
        /// decides how both combo lists are filtered and whether the group id editor gets a
        /// minimum.
        /// </summary>
        public SemanticItem SelectedSemantic
        {
            get { return ViewModel.SelectedSemantic; }
            set { ViewModel.SelectedSemantic = value; }
        }

        public SemanticItem SelectedSubSemantic
        {
            get { return ViewModel.SelectedSubSemantic; }
            set { ViewModel.SelectedSubSemantic = value; }
        }

        /// <summary>
        /// The role comes from a suggestion, from the semantic picker, or from
        /// BuildRoleFromSemantic, which joins the semantic's RoleA and NameFormat.
        /// </summary>
        public string RelationshipRole
        {
            get { return ViewModel.SelectedRole; }
        }

        /// <summary>
        /// Formats a term from its normalized name and tag description format; t is dereferenced
        /// directly, so it must not be null.
        /// </summary>
        public string GetTermString(Term t)
        {
            return GetTermString(t.NormalizedName, t.TermTagDescriptionFormat);
        }

        /// <summary>
        /// Builds the "name | tag" shape that ChangeTerm later splits on the separator. Example:
        /// "engine" and "noun" give "engine | noun". An empty tag gives just "engine". An empty or
        /// whitespace name gives an empty string even when a tag is supplied.
        /// </summary>
        public string GetTermString(string termName, string termType)
        {
            string result = string.Empty;

            if (!string.IsNullOrWhiteSpace(termName))
            {
                if (!string.IsNullOrWhiteSpace(termType))
                {
                    result = string.Format("{0} {1} {2}", termName, RelationshipWindow.Separator, termType);
                }

                else
                {
                    result = termName;
                }
            }

            return result;
        }

        /// <summary>
        /// Stored in the view model; its value when Init(DataStore) runs decides whether side 1
        /// starts with a preselected token and which language both controls use.
        /// </summary>
        public Term Term1
        {
            get { return ViewModel.Term1; }
            set { ViewModel.Term1 = value; }
        }

        /// <summary>
        /// A list because side 2 accepts several tokens at once; Accept creates one relationship
        /// from the same source to each entry.
        /// </summary>
        public List<Term> Term2
        {
            get { return ViewModel.Term2; }
            set { ViewModel.Term2 = value; }
        }

        /// <summary>
        /// Set by Accept after a fully successful add, from the engine's check of whether the
        /// source term is among the repository's semantic root terms; once true it is not
        /// recomputed.
        /// </summary>
        public bool WasRoot
        {
            get
            {
                return this.wasRoot;
            }

            private set
            {
                this.wasRoot = value;
            }
        }

        /// <summary>
        /// Holds the error message from the last failed Accept, without the per-destination lines
        /// that the message box shows after it.
        /// </summary>
        public string ErrorMessageForSuggestion
        {
            get
            {
                return this.myErrorSuggestion;
            }
        }
        #endregion Properties

        /// <summary>
        /// Joins name and tag in GetTermString and splits token text back into name and tag in
        /// ChangeTerm.
        /// </summary>
        private const char Separator = '|';
        private const string C_asterisk = "*";
        private const string C_n = "n";

        /// <summary>
        /// Set only by Init(DataStore), and only when its argument is non-null; every engine,
        /// vocabulary and repository call in this window goes through it.
        /// </summary>
        protected DataStore dataStore = null;
        private Artifact thesaurus;
        /// <summary>
        /// Set by the engine-based Init. Accept runs the add and cardinality branches only while
        /// this is false, and authoring mode is checked first.
        /// </summary>
        private bool fromAuthoring = false;
        /// <summary>
        /// The term actually used as relationship source; Accept starts from Term1 and may replace
        /// it with a variability term created from it.
        /// </summary>
        private Term source = null;
        /// <summary>
        /// Set only by ChangeTerm for a side 2 token without a separator; Accept uses it first when
        /// it names the destination in the merge question.
        /// </summary>
        private Term destination = null;
        private KE sourceKE = null;
        private KE destinationKE = null;

        /// <summary>
        /// When true, Accept updates the multiplicity of rshpToCardinality instead of adding
        /// relationships, and Init locks side 2.
        /// </summary>
        private bool editCardinality = false;
        private RSHP rshpToCardinality = null;
        /// <summary>
        /// When false, InitForSuggestions hides the term and semantic pickers and disables both
        /// sides, so the suggested relationship can only be accepted as given.
        /// </summary>
        private bool _onlyCreateSuggestion = false;
        private string sourceTermSuggestion = null;
        private string destinationTermSuggestion = null;
        private string myErrorSuggestion = null;
        private bool wasRoot = false;
        // Variables auxiliares
        bool loaded = false;
        /// <summary>
        /// Authoring mode: Accept succeeds without calling the repository, side 1 is fixed,
        /// cardinality is hidden and the pickers get the authoring flag.
        /// </summary>
        private bool isAuthoring = false;
        /// <summary>
        /// Tracks which side currently holds the editable term in authoring mode;
        /// ChangeSidesButton_Click swaps the tokens and flips it.
        /// </summary>
        private bool isSide1 = true;
        /// <summary>
        /// Messages for destinations the repository refused. Accept clears it at the start of every
        /// call and shows it together with any exception message.
        /// </summary>
        private List<string> childrenCannotBeAdded = null;

        /// <summary>
        /// Passed to the synonym question dialog to enable or disable its merge button.
        /// </summary>
        public bool AllowMerge = true;

        #region Constructors

        /// <summary>
        /// Only loads the XAML and sets the icon; the combo boxes, lists and DataContext are set up
        /// later by an Init overload.
        /// </summary>
        public RelationshipWindow()
        {
            this.InitializeComponent();

            // Configuración del "Title Image"
            this.Icon = WindowExtension.GetCurrentExeIconForWPF();
        }

        #endregion Constructors

        #region Helpers

        /// <summary>
        /// Orders terms by NormalizedNameFormat and falls back to the input order when ordering
        /// throws; null input gives null. OrderBy is lazy, so the sort runs when the caller
        /// enumerates the result, here inside the ObservableCollection constructor.
        /// </summary>
        IEnumerable<Term> SortTermsCollection(IEnumerable<Term> input)
        {
            IEnumerable<Term> result = null;

            if (input != null)
            {
                try
                {
                    result = input.OrderBy(t => t.NormalizedNameFormat);
                }
                catch (Exception)
                {
                    result = input;
                }
            }

            return result;
        }

        #endregion Helpers

        /// <summary>
        /// Shared setup for every public Init. It returns false only when dataStore is null, but it
        /// fills both combo boxes in any case. Callers therefore set SelectedSemantic and Term1
        /// before calling it whenever these should shape the candidate lists.
        /// </summary>
        protected bool Init(DataStore dataStore)
        {
            // Lowest group id the numeric editor accepts when the selected semantic's JC is
            // 1100000.
            int togroup = 1;
            bool result = false;

            if (dataStore != null)
            {
                this.dataStore = dataStore;
                result = true;
            }

            // Side 1's preset tokens: Term1's container when a term is already chosen, otherwise
            // null.
            List<IGenericContainer> gcTocheck = null;
            if (Term1 != null)
            {
                gcTocheck = new List<IGenericContainer>() { Term1.BuildGenericContainer() };
            }

            // Default candidates are all engine terms that are not variability terms, sorted by
            // name.
            if (dataStore?.Engine?.Terms != null)
            {
                ViewModel.AvailableTerms = new ObservableCollection<Term>(
                    SortTermsCollection(from t in dataStore.Engine.Terms.Values where !t.IsVariabilityTerm select t));
            }

            // Under IsImola the candidates are replaced. An equivalence semantic with a side 1
            // term offers only the terms of Term1's language. Anything else offers the terms of
            // the engine's pivot language.
            if (CAKEEngine.IsImola)
            {
                if (SelectedSemantic != null && Term1?.Language != null && SelectedSemantic.Equals(dataStore.Engine.Semantics_EquivalenceType))
                {
                    ViewModel.AvailableTerms =
                        new ObservableCollection<Term>(
                            SortTermsCollection(Term1.Language.Terms()));
                }
                else if (dataStore?.Engine?.Terms?.ObservableCollection != null)
                {
                    ViewModel.AvailableTerms =
                        new ObservableCollection<Term>(
                            SortTermsCollection(dataStore.Engine.PivotLanguage.Terms()));
                }
            }

            ObservableCollection<IGenericContainer> listSide1 =
                        new ObservableCollection<IGenericContainer>();

            // Side 1 keeps only terms that have a cluster whose ancestors include the semantic's
            // role A item. The break adds each term once, even when several of its clusters match.
            // Terms without clusters are left out.
            if (SelectedSemantic?.RoleA_Semantic != null)
            {
                side1ComboBoxEditUserControl.SemanticItemToFilter = SelectedSemantic.RoleA_Semantic;

                Term term1ToCheck = null;
                foreach (var element in AvailableTermsAsIGenericContainer)
                {
                    term1ToCheck = ((KnowledgeManager.PL.TokenEditorComboBox.GenericContainer)element).CakeElementAsTerm;
                    if (term1ToCheck != null)
                    {
                        if (term1ToCheck.Clusters?.Count > 0)
                        {
                            foreach (var cl in term1ToCheck.Clusters)
                            {
                                if (cl.IsSemanticItemWithinMyAncestors(SelectedSemantic.RoleA_Semantic))
                                {
                                    listSide1.Add(new KnowledgeManager.PL.TokenEditorComboBox.GenericContainer((term1ToCheck)));
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Without a role A filter side 1 receives the cached collection instance itself,
                // not a copy.
                listSide1 = AvailableTermsAsIGenericContainer;
            }
            // Both controls get Term1's language from the view model, which is null when no side 1
            // term is preset.
            Language lang = ViewModel?.Term1?.Language;
            // The side 1 and side 2 calls differ only in the preset token list and the third
            // argument.
            this.side1ComboBoxEditUserControl.Init(dataStore, gcTocheck,
                true,
                true,
                false,
                SelectedSemantic,
                listSide1,
                true,
                lang
                );
            // The handler is attached on every Init(DataStore) call, so running Init twice on one
            // window subscribes it twice.
            this.side1ComboBoxEditUserControl.TokensSelectedChangeHandler += new EventHandler<List<IGenericContainer>>(this.Side1ComboBoxEditUserControl_TokensSelectedChangeHandler);

            ObservableCollection<IGenericContainer> listSide2 =
                        new ObservableCollection<IGenericContainer>();

            // Side 2 is filtered the same way, using the semantic's role B item.
            if (SelectedSemantic?.RoleB_Semantic != null)
            {
                side2ComboBoxEditUserControl.SemanticItemToFilter = SelectedSemantic.RoleB_Semantic;

                Term term1ToCheck = null;
                foreach (var element in AvailableTermsAsIGenericContainer)
                {
                    term1ToCheck = ((KnowledgeManager.PL.TokenEditorComboBox.GenericContainer)element).CakeElementAsTerm;
                    if (term1ToCheck != null)
                    {
                        if (term1ToCheck.Clusters?.Count > 0)
                        {
                            foreach (var cl in term1ToCheck.Clusters)
                            {
                                if (cl.IsSemanticItemWithinMyAncestors(SelectedSemantic.RoleB_Semantic))
                                {
                                    listSide2.Add(new KnowledgeManager.PL.TokenEditorComboBox.GenericContainer((term1ToCheck)));
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                listSide2 = AvailableTermsAsIGenericContainer;
            }
            this.side2ComboBoxEditUserControl.Init(dataStore, null,
                false,
                true,
                false,
                SelectedSemantic,
                listSide2,
                true,
                lang
                );
            this.side2ComboBoxEditUserControl.TokensSelectedChangeHandler += new EventHandler<System.Collections.Generic.List<IGenericContainer>>(this.Side2ComboBoxEditUserControl_TokensSelectedChangeHandler);

            // Add, swap and propagate controls start hidden; only authoring mode in the main Init
            // overload shows the swap button again.
            this.addTermSide1Button.Visibility = Visibility.Hidden;

            this.ChangeSidesButton.Visibility = Visibility.Hidden;

            this.addTermSide2Button.Visibility = Visibility.Hidden;

            this.propagateClustersAndTermTagFromParentCheckBox.Visibility = Visibility.Hidden;

            // Only a semantic whose JC is 1100000 gets the minimum on the group id editor.
            if (this.SelectedSemantic != null && this.SelectedSemantic.JC == 1100000)
            {
                this.subSemanticGroupIdNumericUpDown.MinValue = togroup;
            }

            this.side1ComboBoxEditUserControl.Focus();

            return result;
        }

        /// <summary>
        /// Stores the term of side 1's single selected token, or null when the token holds no term,
        /// and then lets ChangeTerm resolve the token text into a term and update the names.
        /// </summary>
        private void Side1ComboBoxEditUserControl_TokensSelectedChangeHandler(object sender, List<IGenericContainer> e)
        {
            this.ViewModel.Term1 = this.GetTermFromToken(this.side1ComboBoxEditUserControl.SelectedToken);
            ChangeTerm(true);
        }

        /// <summary>
        /// Returns the container's element when it is a Term, and null for a null container, a null
        /// element or any other element type.
        /// </summary>
        private Term GetTermFromToken(IGenericContainer genericContainer)
        {
            Term term = null;
            if (genericContainer != null && genericContainer.GenericContainerAsCakeElement() != null && genericContainer.GenericContainerAsCakeElement() is Term)
            {
                term = (Term)genericContainer.GenericContainerAsCakeElement();
            }
            return term;
        }

        /// <summary>
        /// With one token, Term2 becomes a one-item list and ChangeTerm resolves it. With several
        /// tokens, Term2 lists their terms in order, tokens without a term are dropped and
        /// ChangeTerm is skipped. Example: tokens [A, plain text, B] give Term2 = [A, B]. An empty
        /// selection leaves Term2 as it was.
        /// </summary>
        private void Side2ComboBoxEditUserControl_TokensSelectedChangeHandler(object sender, List<IGenericContainer> e)
        {
            var selectedTokens = this.side2ComboBoxEditUserControl.SelectedTokens;
            if (selectedTokens?.Count > 0)
            {
                if (selectedTokens?.Count == 1)
                {
                    this.ViewModel.Term2 = new List<Term>() { this.GetTermFromToken(this.side2ComboBoxEditUserControl.SelectedToken) };
                    ChangeTerm(false);
                }
                else
                {
                    List<Term> ret = new List<Term>();
                    Term term = null;
                    foreach (var element in selectedTokens)
                    {
                        term = GetTermFromToken(element);
                        if (term != null)
                        {
                            ret.Add(term);
                        }
                    }

                    this.ViewModel.Term2 = ret;
                }
            }
        }

        /// <summary>
        /// Builds a DataStore from the engine parts and runs the shared setup. The new store is
        /// never null, so result is true unless setup throws. The thesaurus and fromAuthoring are
        /// stored only on success, and DataContext is bound in any case.
        /// </summary>
        public bool Init(CAKEEngine engine, CAKERetrieval retrieval, Indexer indexer, 
            Cake.Indexer.IndexerConfiguration configurationV60, 
            DateTime indexerCreationDateTime, bool isFromAuthoring, 
            Artifact theThesaurus, ThesaurusRepository director)
        {
            DataStore ds = new DataStore(engine, retrieval, indexer, configurationV60, indexerCreationDateTime);
            
            bool result = Init(ds);

            if ( result )
            {
                this.thesaurus = theThesaurus;
                this.fromAuthoring = isFromAuthoring;
            }

            DataContext = this.ViewModel;

            return result;
        }

        /// <summary>
        /// Presets both sides, the role and the semantic from a suggestion. The semantic is applied
        /// after the shared setup, so it does not filter the combo lists built there.
        /// </summary>
        public bool InitForSuggestions(DataStore dataStore, Suggestion suggestion, bool onlyCreateSuggestion)
        {
            bool result = Init(dataStore);
            if (result)
            {
                // While loaded is true, setting EditValue below does not trigger ChangeTerm
                // through the text-changed handlers.
                this.loaded = true;
                this._onlyCreateSuggestion = onlyCreateSuggestion;
                if (suggestion != null)
                {
                    if (suggestion.Term1 != null)
                    {
                        this.Term1 = suggestion.Term1;
                        this.ViewModel.Term1 = suggestion.Term1;
                        this.ViewModel.Term1Name = this.Term1.NormalizedName;
                        this.ViewModel.Term1TagName = this.Term1.Kind.DescriptionFormat;

                        //Needed to display the token. If we don't change the edit value nothing will be displayed
                        this.side1ComboBoxEditUserControl.ComboBox.EditValue = this.ViewModel.Term1;
                    }

                    if (suggestion.Term2 != null)
                    {
                        this.Term2 = new List<Term>() { suggestion.Term2 };
                        this.ViewModel.Term2 = new List<Term>() { suggestion.Term2 };
                        this.ViewModel.Term2Name = this.Term2.First().NormalizedName;
                        this.ViewModel.Term2TagName = this.Term2.First().Kind.DescriptionFormat;

                        //Needed to display the token. If we don't change the edit value nothing will be displayed
                        this.side2ComboBoxEditUserControl.ComboBox.EditValue = this.ViewModel.Term2;
                    }

                    this.ViewModel.SelectedRole = suggestion.RelationshipRole;

                    // When the suggestion has no role, one is built from the semantic as its RoleA
                    // followed by its formatted name.
                    if (suggestion.RelationshipType != null)
                    {
                        this.SelectedSemantic = suggestion.RelationshipType;
                        
                        if (string.IsNullOrWhiteSpace(this.ViewModel.SelectedRole))
                        {
                            this.ViewModel.SelectedRole = BuildRoleFromSemantic(suggestion.RelationshipType);
                        }
                    }
                }

                // Unless the caller only wants to create a suggestion, the term and semantic
                // pickers are hidden and both sides are disabled. CardinalityNotVisibleInGUI also
                // hides cardinality for the semantic types it lists.
                if (!this._onlyCreateSuggestion)
                {
                    this.selectSide1TermButton.Visibility = Visibility.Hidden;
                    this.cancelSide1TermButton.Visibility = Visibility.Hidden;

                    this.selectSide2TermButton.Visibility = Visibility.Hidden;
                    this.cancelSide2TermButton.Visibility = Visibility.Hidden;

                    this.AdvancedViewCheckBox.Visibility = Visibility.Hidden;

                    this.side1ComboBoxEditUserControl.IsEnabled = false;
                    this.side2ComboBoxEditUserControl.IsEnabled = false;

                    // Selección del semántico
                    this.selectSemanticButton.Visibility = Visibility.Hidden;
                    this.cancelSemanticButton.Visibility = Visibility.Hidden;

                    this.editCardinality = false;

                    this.CardinalityNotVisibleInGUI(this.SelectedSemantic);
                }

                this.loaded = false;
            }
            DataContext = this.ViewModel;

            return result;
        }

        /// <summary>
        /// Runs the shared setup before Term1 is set here, so side 1's preset token list comes from
        /// any earlier Term1; the token itself is then shown through EditValue. Term2 always
        /// becomes a one-item list, and that item is null when secondTerm is null.
        /// </summary>
        public bool Init(DataStore dataStore, Term selectedTerm, Term secondTerm)
        {
            bool result = Init(dataStore);
            if (result)
            {
                this.loaded = true;
                if (selectedTerm != null)
                {
                    this.Term1 = selectedTerm;
                    this.ViewModel.Term1Name = selectedTerm.NormalizedName;
                    this.side1ComboBoxEditUserControl.ComboBox.EditValue = Term1;
                    this.ViewModel.Term1TagName = selectedTerm.Kind.DescriptionFormat;

                    this.Term2 = new List<Term>() { secondTerm };
                    if (secondTerm != null)
                    {
                        this.ViewModel.Term2Name = secondTerm.NormalizedName;
                        this.side2ComboBoxEditUserControl.ComboBox.EditValue = Term2;
                        this.ViewModel.Term2TagName = secondTerm.Kind.DescriptionFormat;
                    }

                    // The side 2 picker buttons are hidden only when a side 1 term was given.
                    this.selectSide2TermButton.Visibility = Visibility.Hidden;
                    this.cancelSide2TermButton.Visibility = Visibility.Hidden;
                }

                this.loaded = false;
            }
            DataContext = this.ViewModel;

            return result;
        }

        /// <summary>
        /// Cardinality overload: forwards with editCardinality true, so Accept updates multiplicity
        /// on rshpToCardinality instead of adding relationships.
        /// </summary>
        public bool Init(DataStore dataStore,SemanticItem relationshipType, Term selectedTerm, 
            Term secondTerm, RSHP rshpToCardinality, double minimum, double maximum)
        {
            return Init(dataStore, relationshipType, selectedTerm, secondTerm, true, rshpToCardinality,
                        minimum, maximum);
        }

        /// <summary>
        /// Authoring overload: the field has to be set before the main overload runs, because that
        /// overload and CardinalityNotVisibleInGUI read it to lock the window.
        /// </summary>
        public bool Init(DataStore dataStore, Term selectedTerm, bool isAuthoring = false)
        {
            SemanticItem semanticItem = null;
            this.isAuthoring = isAuthoring;
            return Init(dataStore, semanticItem, selectedTerm, null, false, null, 0, 0);
        }

        public bool Init(DataStore dataStore, SemanticItem relationshipType)
        {
            return Init(dataStore, relationshipType, null, null, false, null, 0, 0);
        }

        /// <summary>
        /// Sets the semantic and Term1 before the shared setup so the combo lists are filtered by
        /// roles A and B and side 1 is preset. The presets then run in order: side 1 lock, semantic
        /// lock, side 2 term, cardinality mode, authoring mode. Later steps override the visibility
        /// set by earlier ones. The advanced-view setting is restored last.
        /// </summary>
        public bool Init(DataStore dataStore, SemanticItem relationshipType, Term selectedTerm, Term secondTerm = null, 
            bool editCardinality = false, RSHP rshpToCardinality = null,
            double minimun = 0, double maximum = 0)
        {
            this.SelectedSemantic = relationshipType;
            this.Term1 = selectedTerm;
            bool result = Init(dataStore);
            if (result)
            {
                this.loaded = true;
                if (this.childrenCannotBeAdded == null)
                {
                    this.childrenCannotBeAdded = new List<string>();
                }

                // Stored for Accept, which uses the flag to choose between adding relationships
                // and editing multiplicity on the given relationship.
                this.editCardinality = editCardinality;
                this.rshpToCardinality = rshpToCardinality;

                if (!editCardinality)
                {
                    System.Windows.Forms.AutoCompleteStringCollection termsForAutocomplete = new System.Windows.Forms.AutoCompleteStringCollection();
                    var termsList = dataStore.Vocabulary.GetTermsForAutocompleted();
                }

                // A preset side 1 is marked in the view model, and Accept reads that mark when it
                // decides whether to turn the source into a variability term.
                if (selectedTerm != null)
                {
                    this.Term1 = selectedTerm;
                    this.ViewModel.Side1WasPreset = true;
                    this.ViewModel.Term1 = selectedTerm;
                    this.ViewModel.Term1Name = selectedTerm.NormalizedName;
                    this.side1ComboBoxEditUserControl.ComboBox.EditValue = this.ViewModel.Term1;
                    this.ViewModel.Term1TagName = selectedTerm.Kind.DescriptionFormat;

                    this.side1ComboBoxEditUserControl.IsEnabled = false;

                    this.selectSide1TermButton.Visibility = Visibility.Hidden;
                    this.cancelSide1TermButton.Visibility = Visibility.Hidden;

                    this.side2ComboBoxEditUserControl.Focus();
                }

                this.addTermSide2Button.Visibility = Visibility.Hidden;

                if (relationshipType != null)
                {
                    // Any role set earlier is replaced by one built from the semantic.
                    this.ViewModel.SelectedRole = BuildRoleFromSemantic(relationshipType);
                    this.SelectedSemantic = relationshipType;

                    // A non-null Tag marks the semantic as fixed: SelectSemantic does nothing
                    // while semanticTextBox.Tag is set.
                    this.semanticTextBox.IsReadOnly = true;
                    // The read-only box is painted with the DBLoadedColor setting, copied channel
                    // by channel into a WPF color.
                    SolidColorBrush newBackgroundBrush = new SolidColorBrush(Color.FromArgb(Properties.Settings.Default.DBLoadedColor.A, Properties.Settings.Default.DBLoadedColor.R, Properties.Settings.Default.DBLoadedColor.G, Properties.Settings.Default.DBLoadedColor.B));
                    this.semanticTextBox.Background = newBackgroundBrush;
                    this.semanticTextBox.Tag = Properties.Settings.Default.DBLoadedColor;
                    this.selectSemanticButton.Visibility = Visibility.Hidden;
                    this.cancelSemanticButton.Visibility = Visibility.Hidden;

                    this.CardinalityNotVisibleInGUI(relationshipType);
                }
                else
                {
                    // With no semantic, cardinality stays disabled until SelectSemantic picks one
                    // other than association, equivalence or generalization-specialization.
                    this.cardinalityGroupBox.IsEnabled = false;
                    this.infoPictureBox.IsEnabled = false;
                }

                if (secondTerm != null)
                {
                    this.Term2 = new List<Term>() { secondTerm };
                    this.ViewModel.Term2Name = secondTerm.NormalizedName;
                    this.side2ComboBoxEditUserControl
                        .
                        ComboBox
                        .
                        EditValue = Term2;
                    this.ViewModel.Term2TagName = secondTerm.Kind.DescriptionFormat;
                }

                // Cardinality mode locks side 2 and converts the double bounds into the engine's
                // multiplicity text for the min and max boxes.
                if (editCardinality)
                {
                    this.side2ComboBoxEditUserControl.IsEnabled = false;

                    this.selectSide2TermButton.Visibility = Visibility.Hidden;
                    this.cancelSide2TermButton.Visibility = Visibility.Hidden;
                    this.addTermSide2Button.Visibility = Visibility.Hidden;

                    this.ViewModel.MinimumCardinality = dataStore.Engine.SCM_GetTextValueFromMultiplicityDouble(minimun);
                    this.ViewModel.MaximumCardinality = dataStore.Engine.SCM_GetTextValueFromMultiplicityDouble(maximum);

                    this.minCardinalityTextBox.Focus();
                }

                // Authoring mode fixes side 1 and paints it white. Side 2 is highlighted with its
                // select and clear buttons, and the swap button lets the user move the fixed term
                // to side 2.
                if (isAuthoring)
                {
                    this.isSide1 = true;

                    this.side1ComboBoxEditUserControl.IsEnabled = false;
                    this.side1ComboBoxEditUserControl.Background = Brushes.White;
                    this.addTermSide1Button.Visibility = Visibility.Hidden;
                    this.selectSide1TermButton.Visibility = Visibility.Hidden;
                    this.cancelSide1TermButton.Visibility = Visibility.Hidden;

                    this.semanticTextBox.IsReadOnly = true;

                    this.side2ComboBoxEditUserControl.IsEnabled = false;
                    this.side2ComboBoxEditUserControl.Background = SystemColors.InfoBrush;
                    this.addTermSide2Button.Visibility = Visibility.Hidden;
                    this.selectSide2TermButton.Visibility = Visibility.Visible;
                    this.cancelSide2TermButton.Visibility = Visibility.Visible;

                    this.cardinalityGroupBox.Visibility = Visibility.Hidden;
                    this.label2.Visibility = Visibility.Hidden;
                    this.label3.Visibility = Visibility.Hidden;

                    this.CardinalityNotVisibleInGUI(null);

                    this.ChangeSidesButton.Visibility = Visibility.Visible;
                }
                this.loaded = false;
            }

            DataContext = this.ViewModel;


            // The advanced-view value is restored from the user settings, and the checkbox
            // handlers are attached only after that.
            ViewModel.ShowAdvanced = Properties.Settings.Default.ShowAdvancedInRshpWindow;

            NotifyShowAdvancedChange();

            this.AdvancedViewCheckBox.Checked += AdvancedViewCheckBox_CheckedOrUnchecked;
            this.AdvancedViewCheckBox.Unchecked += AdvancedViewCheckBox_CheckedOrUnchecked;

            return result;
        }

        /// <summary>
        /// Writes the checkbox state back to the user settings and pushes it to both token
        /// controls.
        /// </summary>
        private void AdvancedViewCheckBox_CheckedOrUnchecked(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.ShowAdvancedInRshpWindow = ViewModel.ShowAdvanced;

            this.NotifyShowAdvancedChange();
        }

        /// <summary>
        /// Copies the view model's ShowAdvanced flag into both token controls, skipping any control
        /// that is null.
        /// </summary>
        private void NotifyShowAdvancedChange()
        {
            if (side1ComboBoxEditUserControl != null)
            {
                this.side1ComboBoxEditUserControl.UIAdvancedMode = ViewModel.ShowAdvanced;
            }
            if (side2ComboBoxEditUserControl != null)
            {
                this.side2ComboBoxEditUserControl.UIAdvancedMode = ViewModel.ShowAdvanced;
            }
        }

        #region Actions

        /// <summary>
        /// Commits the bindings first so the view model holds what the user typed, then validates
        /// and branches. Authoring mode simply succeeds. Cardinality mode updates the existing
        /// relationship's multiplicity. Otherwise one relationship is added per side 2 term. An
        /// existing-term or invalid-relationship exception turns into the merge question, and any
        /// other exception into a message. Success closes the dialog with true.
        /// </summary>
        private void Accept()
        {
            mainBindingGroup.CommitEdit();

            bool result = false;
            bool mergeCancelled = false;
            bool doMerge = false;
            string error = null;
            RSHP newRshp = null;
            if (this.childrenCannotBeAdded == null)
            {
                this.childrenCannotBeAdded = new List<string>();
            }
            this.childrenCannotBeAdded.Clear();

            try
            {
                // A view model that fails IsValid leaves result false with no error text, so no
                // message is shown and the dialog stays open.
                if (this.ViewModel.IsValid())
                {
                    if (this.isAuthoring)
                    {
                        result = true;
                    }

                    else if (!this.fromAuthoring)
                    {
                        if (!this.editCardinality)
                        {
                            // A side without a resolved term passes only when its control reports
                            // itself valid; side 2 counts as empty when Term2 is null or has no
                            // items.
                            if (ViewModel.Term1 == null)
                            {
                                result = side1ComboBoxEditUserControl.IsValid;
                            }

                            else
                            {
                                result = true;
                            }

                            if (result)
                            {
                                if (ViewModel.Term2 == null || ViewModel.Term2?.Count == 0)
                                {
                                    result = side2ComboBoxEditUserControl.IsValid;
                                }

                                else
                                {
                                    result = true;
                                }

                                if (result)
                                {
                                    // The source starts as Term1, and relationships are added only
                                    // when both the source and Term2 exist.
                                    this.source = ViewModel.Term1;
                                    if (this.source != null && ViewModel.Term2 != null)
                                    {
                                        // When the semantic requires variability terms, a
                                        // feature-model semantic converts any source that is not
                                        // yet a variability term. In every other case, including a
                                        // feature-model source that already is one, the source is
                                        // converted only when side 1 was not preset by Init.
                                        if (dataStore.Engine.MustUseVariabilityTerms(SelectedSemantic))
                                        {
                                            if (SelectedSemantic != null && SelectedSemantic.IsFeatureModel && !this.source.IsVariabilityTerm)
                                            {
                                                this.source = this.source.CreateVariabilityTermFromMe();
                                            }
                                            else if (!ViewModel.Side1WasPreset)
                                            {
                                                this.source = this.source.CreateVariabilityTermFromMe();
                                            }
                                        }

                                        Term variabilityDestination = null;
                                        // Each destination is turned into a variability term when
                                        // the semantic requires it and it is not one already;
                                        // every destination gets its own relationship with the
                                        // same source.
                                        foreach (Term destination in ViewModel.Term2)
                                        {
                                            if (dataStore.Engine.MustUseVariabilityTerms(SelectedSemantic) && !destination.IsVariabilityTerm)
                                            {
                                                variabilityDestination = destination.CreateVariabilityTermFromMe();
                                            }
                                            else
                                            {
                                                variabilityDestination = destination;
                                            }

                                            // The group id defaults to the value the user entered
                                            // in the numeric editor.
                                            int destSubKindsGroupId = ViewModel.subSemanticGroupIdNumeric;

                                            if (dataStore.Engine.MustUseVariabilityTerms(SelectedSemantic))
                                            {
                                                // Variability solves FEATURE overlapping problem. In variability we define only SPLITTED, not OVERLAPPED
                                                // so we need no get a correct specialization group id.
                                                if (SelectedSubSemantic != null &&
                                                    (SelectedSubSemantic.JC == 1100300 ||
                                                     SelectedSubSemantic.JC == 1100350))
                                                {
                                                    // For the sub-semantics with JC 1100300 or 1100350
                                                    // the group id is derived from the domain artifact's
                                                    // relationships of the same semantic and
                                                    // sub-semantic. Example: existing group ids 1, 2 and
                                                    // 4 give 5, and no such relationships give 1. The id
                                                    // is recomputed for each destination inside the
                                                    // loop.
                                                    var relationshipsForCombinationOfSpecSemAndSubSem = dataStore.Engine.DomainArtifact.RSHPs.Where(
                                                        rshp => rshp.Kind == SelectedSemantic && rshp.SubKind != null && rshp.SubKind == SelectedSubSemantic);
                                                    if (relationshipsForCombinationOfSpecSemAndSubSem == null ||
                                                        relationshipsForCombinationOfSpecSemAndSubSem.Count() == 0)
                                                    {
                                                        // Assign a new group id
                                                        destSubKindsGroupId = 1;
                                                    }
                                                    else
                                                    {
                                                        // Get the next groupid
                                                        destSubKindsGroupId = relationshipsForCombinationOfSpecSemAndSubSem.Max(rshp => rshp.SubKindGroupId) + 1;
                                                    }
                                                }
                                            }
                                            // A null return is not an exception: the refused
                                            // destination is listed together with its source in
                                            // childrenCannotBeAdded, and the loop goes on with the
                                            // next destination.
                                            newRshp = this.dataStore.Vocabulary.ThesaurusRepository.RSHP_Add(this.SelectedSemantic, this.SelectedSubSemantic, 
                                                destSubKindsGroupId,
                                                this.source, variabilityDestination,
                                                this.propagateClustersAndTermTagFromParentCheckBox.IsChecked.GetValueOrDefault(),
                                                ViewModel.MinimumCardinality, ViewModel.MaximumCardinality);

                                            if (newRshp == null)
                                            {
                                                this.childrenCannotBeAdded.Add(string.Format(RelationshipWindowResources.CANNOT_ADD_CHILD, variabilityDestination, this.source));
                                            }
                                        }
                                    }

                                    // Success requires every destination to have been added; one
                                    // refusal makes result false.
                                    result = this.childrenCannotBeAdded?.Count == 0;

                                    // The root check runs on this.source, which may by now be the
                                    // variability term, and runs only until it once returns true.
                                    if (result && !this.wasRoot)
                                    {
                                        this.wasRoot = this.engine.SCM_TermIsRoot(this.dataStore.Vocabulary.ThesaurusRepository.SemanticRootsTerms, this.source);
                                    }

                                    // newRshp holds the relationship from the last loop pass, so
                                    // the KEs are looked up for Term1 and the last Term2 entry,
                                    // with variability terms matching as well.
                                    if (newRshp != null)
                                    {
                                        if (ViewModel.Term1 != null && ViewModel.Term2?.Last() != null)
                                        {
                                            result = GetSourceAndDestinationKE(newRshp, ViewModel.Term1, ViewModel.Term2.Last());
                                        }
                                    }
                                }
                            }
                        }

                        else
                        {
                            // Cardinality mode applies the min and max to the first Term2 entry
                            // and reads the KEs from the same relationship; without
                            // rshpToCardinality or Term2, result stays false.
                            if (this.rshpToCardinality != null && ViewModel.Term2 != null)
                            {
                                this.dataStore.Engine.SCM_AddMultiplicityToDestinationKE(this.rshpToCardinality, ViewModel.Term1, ViewModel.Term2.FirstOrDefault(),
                                    ViewModel.MinimumCardinality, ViewModel.MaximumCardinality);

                                result = GetSourceAndDestinationKE(this.rshpToCardinality, ViewModel.Term1, ViewModel.Term2.FirstOrDefault());
                            }
                        }
                    }
                }
            }
            catch (AlreadyExistingTermException)
            {
                // When no merge applies, result stays false and no error text is set, so the
                // message box below is skipped.
                doMerge = this.MergeTerm_WithPreview != null && this.SelectedSemantic == this.engine.Semantics_EquivalenceType;
            }
            catch (InvalidRshpException)
            {
                doMerge = this.MergeTerm_WithPreview != null && this.SelectedSemantic == this.engine.Semantics_EquivalenceType;
            }
            catch (Exception exception)
            {
                // The exception is logged and its message kept for the warning box shown below.
                LogV15.GetInstance().WriteException(exception);
                error = exception.Message;
                result = false;
            }
            if (doMerge)
            {
                // The question dialog names the destination from the destination field, or else
                // from the first Term2 entry. If the dialog cannot be initialized, a fixed error
                // message is used instead of the merge.
                NotValidNewSynonymQuestion dialogNotValidNewSynonymQuestion = new NotValidNewSynonymQuestion();
                result = dialogNotValidNewSynonymQuestion.Init(this.dataStore, this.source, (this.destination ?? ViewModel.Term2?.FirstOrDefault())?.NormalizedName);
                dialogNotValidNewSynonymQuestion.SetMergeButtonIsEnabled(this.AllowMerge);

                if (result == true)
                {
                    if (dialogNotValidNewSynonymQuestion.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                    {
                        // GetKE_Smart prefers the KEs already found for the new relationship and
                        // otherwise takes each term's first KE.
                        result = this.MergeTerm_WithPreview(this.GetKE_Smart(true), this.GetKE_Smart(false),
                            out mergeCancelled);
                    }

                    else
                    {
                        mergeCancelled = true;
                    }
                }

                else
                {
                    error = KnowledgeManager.PL.Properties.Resources.CANNOT_SHOW_MERGE_FORM;
                }
            }

            // A cancelled merge neither closes the dialog nor shows a message.
            if (!mergeCancelled)
            {
                if (result)
                {
                    this.DialogResult = true;
                }

                else
                {
                    // The message box shows the error text followed by one line per refused
                    // destination, while ErrorMessageForSuggestion keeps only the error text.
                    // Example: no exception and two refusals give an empty first line followed by
                    // the two refusal lines.
                    if (!string.IsNullOrWhiteSpace(error) || childrenCannotBeAdded?.Count > 0)
                    {
                        this.myErrorSuggestion = error;
                        if (childrenCannotBeAdded?.Count > 0)
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append(error).Append(Environment.NewLine);
                            foreach (string childNot in childrenCannotBeAdded)
                            {
                                sb.Append(childNot).Append(Environment.NewLine);

                            }
                            error = sb.ToString();
                        }

                        this.DialogResult = null;
                        MessageBox.Show(this, error, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }

            // Tooltips are refreshed for whichever source and destination terms are set, whether
            // or not Accept succeeded.
            if (this.source != null)
            {
                this.source.NotifyTooltipChanged();
            }

            if (this.destination != null)
            {
                this.destination.NotifyTooltipChanged();
            }
        }

        /// <summary>
        /// Returns the KE that GetSourceAndDestinationKE stored for the requested side. If none is
        /// stored, it returns the first KE that MyKEsInSCM gives for Term1 or for the first Term2
        /// entry. It returns null when that side has no term or the term has no KEs.
        /// </summary>
        private KE GetKE_Smart(bool isSource)
        {
            KE result = null;
            if (isSource)
            {
                if (this.sourceKE != null)
                {
                    result = this.sourceKE;
                }
            }

            else
            {
                if (this.destinationKE != null)
                {
                    result = this.destinationKE;
                }
            }

            if (result == null)
            {
                Term myTerm = null;
                if (isSource)
                {
                    myTerm = ViewModel.Term1;
                }

                else
                {
                    if (ViewModel.Term2 != null && ViewModel.Term2.Count() > 0)
                    {
                        myTerm = ViewModel.Term2.FirstOrDefault();
                    }
                }
                if (myTerm != null)
                {
                    var kes = myTerm.MyKEsInSCM();
                    if (kes != null)
                    {
                        result = kes.FirstOrDefault();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Setting DialogResult to false closes a window shown with ShowDialog and reports false to
        /// its caller.
        /// </summary>
        private void Cancel()
        {
            this.DialogResult = false;
        }

        #endregion Actions

        #region Events

        /// <summary>
        /// Hides the cardinality box and its labels for the equivalence,
        /// generalization-specialization and association semantics, for the semantics whose JC is
        /// 1000900 or 1000800, and always in authoring mode. It never shows them again, and a
        /// non-null semantic requires a data store with an engine.
        /// </summary>
        private void CardinalityNotVisibleInGUI(SemanticItem relationshipType)
        {
            if (relationshipType != null && (relationshipType == dataStore.Engine.Semantics_EquivalenceType || relationshipType == dataStore.Engine.Semantics_GeneralizationSpecialization || relationshipType == dataStore.Engine.Semantics_AssociationType || relationshipType.JC == 1000900 || relationshipType.JC == 1000800) || this.isAuthoring)
            {
                this.cardinalityGroupBox.Visibility = Visibility.Hidden;
                this.label2.Visibility = Visibility.Hidden;
                this.label3.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Swaps the tokens of the two sides and flips which side is editable. In side 1 mode, side
        /// 1's token and tag text move to side 2, and side 2's token, or an empty list, moves to
        /// side 1. Side 1 then gets the highlight and the select buttons. The other branch reverses
        /// this and attaches the click-to-select handler to side 2.
        /// </summary>
        private void ChangeSidesButton_Click(object sender, RoutedEventArgs e)
        {
            IGenericContainer tokenS1 = null;
            string tokenS1TT = string.Empty;
            IGenericContainer tokenS2 = null;
            string tokenS2TT = string.Empty;

            tokenS1 = side1ComboBoxEditUserControl.SelectedToken;
            tokenS1TT = side1TermTagTextBox.Text;

            tokenS2 = side2ComboBoxEditUserControl.SelectedToken;
            tokenS2TT = side2TermTagTextBox.Text;

            if (this.isSide1)
            {
                this.side2TermTagTextBox.Text = tokenS1TT;
                this.side2ComboBoxEditUserControl.ComboBox.EditValue = new List<IGenericContainer>(){tokenS1};

                if (tokenS2 == null)
                {
                    this.side1ComboBoxEditUserControl.ComboBox.EditValue = new List<IGenericContainer>();
                }
                else
                {
                    this.side1ComboBoxEditUserControl.ComboBox.EditValue = new List<IGenericContainer>(){tokenS2};

                }

                this.selectSide1TermButton.Visibility = Visibility.Visible;
                this.cancelSide1TermButton.Visibility = Visibility.Visible;
                this.side1ComboBoxEditUserControl.Background = SystemColors.InfoBrush;

                this.selectSide2TermButton.Visibility = Visibility.Hidden;
                this.cancelSide2TermButton.Visibility = Visibility.Hidden;
                this.side2ComboBoxEditUserControl.Background = Brushes.White;

                this.side2ComboBoxEditUserControl.PreviewMouseUp -= new MouseButtonEventHandler(this.side2TermRelationshipComboBox_PreviewMouseUp);
            }

            else
            {
                this.side1TermTagTextBox.Text = tokenS2TT;
                this.side1ComboBoxEditUserControl.ComboBox.EditValue = new List<IGenericContainer>(){tokenS2};
                if (tokenS1 == null)
                {
                    this.side2ComboBoxEditUserControl.ComboBox.EditValue = new List<IGenericContainer>();
                }
                else
                {
                    this.side2ComboBoxEditUserControl.ComboBox.EditValue = new List<IGenericContainer>(){tokenS1};
                }

                this.selectSide1TermButton.Visibility = Visibility.Hidden;
                this.cancelSide1TermButton.Visibility = Visibility.Hidden;
                this.side1ComboBoxEditUserControl.Background = Brushes.White;

                this.side1ComboBoxEditUserControl.PreviewMouseUp -= new MouseButtonEventHandler(this.side1TermRelationshipComboBox_PreviewMouseUp);
                this.selectSide2TermButton.Visibility = Visibility.Visible;
                this.cancelSide2TermButton.Visibility = Visibility.Visible;
                this.side2ComboBoxEditUserControl.Background = SystemColors.InfoBrush;
                this.side2ComboBoxEditUserControl.PreviewMouseUp += new MouseButtonEventHandler(this.side2TermRelationshipComboBox_PreviewMouseUp);
            }

            this.isSide1 = !this.isSide1;
        }

        /// <summary>
        /// Resolves a side's selected token into a Term and writes its name and tag to the view
        /// model. Token text with the separator is split into name and tag. Other tokens use their
        /// term's name and tag description. A tagged lookup tries LanguageToUse, then the working
        /// language, then any term with that name. An untagged lookup goes by name alone. Without a
        /// match the term and tag name are cleared.
        /// </summary>
        private void ChangeTerm(bool isTextBoxTerm1)
        {
            CakeIntegerDictionary<Term> terms = null;
            string termName = string.Empty;
            string termTag = string.Empty;
            
            if (isTextBoxTerm1)
            {
                if (this.side1ComboBoxEditUserControl.SelectedToken != null)
                {
                    // Only the first two parts of the split are used. Example: "engine | noun"
                    // gives name "engine" and tag "noun", and "a | b | c" gives name "a" and tag
                    // "b".
                    if (this.side1ComboBoxEditUserControl.SelectedToken.ToString().Contains(RelationshipWindow.Separator))
                    {
                        termTag = this.side1ComboBoxEditUserControl.SelectedToken.ToString().Split(RelationshipWindow.Separator)[1].Trim();
                        termName = this.side1ComboBoxEditUserControl.SelectedToken.ToString().Split(RelationshipWindow.Separator)[0].Trim();
                    }
                    else
                    {
                        Term t = GetTermFromToken(this.side1ComboBoxEditUserControl.SelectedToken);
                        if (t != null)
                        {
                            termName = t.NormalizedName;
                            termTag = t.Kind.Description;
                        }
                    }
                }
                else
                {
                    termName = string.Empty;
                    termTag = string.Empty;
                }           
            }

            else
            {
                var token = this.side2ComboBoxEditUserControl.SelectedToken;
                if (token != null)
                {
                    if (token.ToString().Contains(RelationshipWindow.Separator))
                    {
                        termTag = token.ToString().Split(RelationshipWindow.Separator)[1].Trim();
                        termName = token.ToString().Split(RelationshipWindow.Separator)[0].Trim();
                    }
                    else
                    {
                        Term t = GetTermFromToken(token);
                        if (t != null)
                        {
                            termName = t.NormalizedName;
                            termTag = t.Kind.Description;
                            // Only side 2 records the destination field, and only for tokens
                            // without a separator.
                            this.destination = t;
                        }
                    }
                }
                else
                {
                    termTag = string.Empty;
                    termName = string.Empty;
                }
            }

            // A name-only lookup can return several terms; the first one becomes the side's term
            // below.
            if (string.IsNullOrWhiteSpace(termTag))
            {
                terms = this.engine.Term(termName, false, true);
            }

            else
            {
                // An unknown tag name leaves terms null, so the side is cleared below.
                Term_Tag termType = engine.Term_TagFromName(termTag, true);
                if (termType != null)
                {
                    Term term = null;
                    term = this.engine.Term(termName, termType, false, LanguageToUse);
                    if (term == null && this.engine.WorkingLanguage != null)
                    {
                        term = this.engine.Term(termName, termType, false, this.engine.WorkingLanguage);

                        if (term == null)
                        {
                            IEnumerable<Term> listTerms = this.engine.TermFromName(termName);
                            if (listTerms != null && listTerms.Count() > 0)
                            {
                                term = listTerms.FirstOrDefault();
                            }
                        }
                    }

                    if (term != null)
                    {
                        terms = new CakeIntegerDictionary<Term>(false);
                        terms.Add(term.InternalCode, term);
                    }
                }
            }

            if (terms != null && terms.Values.Count > 0)
            {
                if (isTextBoxTerm1)
                {
                    // Assigning Term1 writes the view model's Term1, replacing the term the token
                    // handler stored before calling this method.
                    this.Term1 = terms.Values.FirstOrDefault();
                    ViewModel.Term1Name = this.Term1.NormalizedNameFormat;
                    ViewModel.Term1TagName = this.Term1.Kind.DescriptionFormat;
                }

                else
                {
                    this.Term2 = new List<Term>() { terms.Values.FirstOrDefault() };
                    ViewModel.Term2Name = this.Term2.First().NormalizedNameFormat;
                    ViewModel.Term2TagName = this.Term2.First().Kind.DescriptionFormat;
                }
            }

            else
            {
                // Without a match only the term and its tag name are cleared; the typed name stays
                // in the view model.
                if (isTextBoxTerm1)
                {
                    this.Term1 = null;
                    ViewModel.Term1TagName = string.Empty;
                }

                else
                {
                    this.Term2 = null;
                    ViewModel.Term2TagName = string.Empty;
                }
            }
        }

        /// <summary>
        /// Looks up the name among all repository terms in LanguageToUse. When it matches a
        /// synonym, the user is asked whether to delete that synonym so a new concept can take the
        /// name, and the result is whether the removal succeeded. Answering No gives false. No
        /// match, or a match that is not a synonym, gives true.
        /// </summary>
        private bool CheckForSynonymTerm(string termName)
        {
            Term synonymTerm = null;
            bool result = false;

            int[] listOfSignificantWords = null;
            CakeIntegerDictionary<Term> possibleSynonyms;
            possibleSynonyms = this.dataStore.Vocabulary.ThesaurusRepository.AllTerms();
            synonymTerm = CAKEEngineHelp.GetCAKETerm(
                this.dataStore.Vocabulary.ThesaurusRepository.Engine,
                termName,
                LanguageToUse,
                possibleSynonyms,
                false,
                ref listOfSignificantWords);

            if (synonymTerm != null && synonymTerm.IsSynonym)
            {
                if (MessageBox.Show(this, TermsManagerManagerResources.DELETE_SYNONYM_BY_NEW_CONCEPT, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    result = this.dataStore.Vocabulary.ThesaurusRepository.Term_Remove(synonymTerm);
                }

                else
                {
                    result = false;
                }
            }

            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Returns the vocabulary's verdict on similar terms. When it rejects the text and supplies
        /// a message, the user can still accept with OK. A rejection without a message, or an empty
        /// question resource, stays false.
        /// </summary>
        private bool CheckSimilarTermsInVocabulary(string termText)
        {
            bool result = false;
            string message = string.Empty;
            result = this.dataStore.Vocabulary.CheckSimilarTermsWhenAddTerm(termText, null, ref message, null);
            if (!result && !string.IsNullOrWhiteSpace(message))
            {
                string sentence = null;
                sentence = KnowledgeManager.PL.Properties.Resources.INSERT_TERM_SIMILAR_TERMS_CONFIRMATION_QUESTION_FORMAT;
                if (!result && !string.IsNullOrWhiteSpace(sentence))
                {
                    result = MessageBox.Show(this, string.Format(sentence, termText, message), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK;
                }
            }

            return result;
        }

        /// <summary>
        /// For a semantic whose JC is 1100000, the picker is limited to that semantic's children.
        /// Authoring mode differs only by passing true instead of false as the thirteenth argument.
        /// </summary>
        private SelectSemanticWindow Common_CreateAndInitSemanticForm()
        {
            SelectSemanticWindow result = new SelectSemanticWindow();
            IEnumerable<SemanticItem> columns = null;
            
            if (this.SelectedSemantic != null && this.SelectedSemantic.JC == 1100000)
            {
                columns = this.SelectedSemantic.SemanticChildren;
            }

            if (this.isAuthoring)
            {
                result.Init(this.dataStore, true, false, false, true, true, false, false, true, false, null, true, true,
                    columns != null, columns, null);
            }

            else
            {
                result.Init(this.dataStore, true, false, false, true, true, false, false, true, false, null,
                    true, false,
                    columns != null, columns, null);
            }

            return result;
        }

        /// <summary>
        /// Uses Term1's language when side 1 has a term and the engine's working language
        /// otherwise; term lookups in ChangeTerm and the synonym check depend on it.
        /// </summary>
        private Language LanguageToUse
        {
            get
            {
                Language result = null;
                if (ViewModel.Term1 != null)
                {
                    result = this.ViewModel.Term1.Language;
                }
                else
                {
                    result = this.engine.WorkingLanguage;
                }
                return result;
            }
        }

        /// <summary>
        /// Trims the name and runs the synonym check. For side 2 with a Term1, it reuses or creates
        /// a term with Term1's tag in LanguageToUse. Otherwise it reuses an existing term of that
        /// name, preferring one whose root tag is the noun type and else the first found, or
        /// creates a noun term. The return value is the synonym check result. Exceptions are shown
        /// and give false.
        /// </summary>
        private bool CreateTermToAddRelationship(string termName, bool secondTerm, ref Term newTerm, ref string errorMessage)
        {
            bool result = false;
            if (!string.IsNullOrWhiteSpace(termName))
            {
                termName = termName.Trim();
            }
            try
            {
                this.Cursor = Cursors.Wait;

                result = CheckForSynonymTerm(termName);
                if (result)
                {
                    if (secondTerm && ViewModel.Term1 != null)
                    {
                        //Hacemos esto porque insertar un término con este constructor hace que no aparezca en el filtrado porque al
                        //no estar actualizado el rootSem del término, al filtrar no aparece
                        newTerm = this.engine.Term(termName, ViewModel.Term1.Kind, false, LanguageToUse);

                        if (newTerm == null)
                        {
                            newTerm = new Term(this.engine, termName, ViewModel.Term1.Kind, LanguageToUse);
                        }
                    }

                    if (newTerm == null)
                    {
                        CakeIntegerDictionary<Term> terms = null;
                        terms = this.engine.Term(termName, false, true);

                        if (terms == null || terms.Values != null && terms.Values.Count == 0)
                        {
                            newTerm = new Term(this.engine, termName, this.engine.NounType, LanguageToUse);
                        }

                        else
                        {
                            foreach (Term t in terms.Values)
                            {
                                if (t.Kind.RootTermTag() == this.engine.NounType)
                                {
                                    newTerm = t;
                                    break;
                                }
                            }
                            if (newTerm == null)
                            {
                                newTerm = terms.First().Value;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The wait cursor is cleared before the message box so it is not shown over the
                // box; finally clears it again on every path.
                this.Cursor = null;
                MessageBox.Show(this, exception.Message, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                this.Cursor = null;
            }

            return result;
        }

        /// <summary>
        /// Scans the relationship's KEs. A KE whose term matches the source by internal code, or is
        /// its variability term when the semantic requires variability terms, becomes sourceKE.
        /// Otherwise a KE matching the destination the same way becomes destinationKE. The fields
        /// are not reset first, so the result also counts KEs kept from an earlier call.
        /// </summary>
        private bool GetSourceAndDestinationKE(RSHP rshp, Term sourceTerm, Term destinationTerm)
        {
            if (rshp != null && rshp.KEs != null && sourceTerm != null && destinationTerm != null)
            {
                foreach (KE ke in rshp.KEs)
                {
                    if (ke.Term.InternalCode == sourceTerm.InternalCode || (dataStore.Engine.MustUseVariabilityTerms(SelectedSemantic) && ke.Term.IsVariabilityTermOf(sourceTerm)))
                    {
                        this.sourceKE = ke;
                    }
                    else if (ke.Term.InternalCode == destinationTerm.InternalCode || (dataStore.Engine.MustUseVariabilityTerms(SelectedSemantic) && ke.Term.IsVariabilityTermOf(destinationTerm)))
                    {
                        this.destinationKE = ke;
                    }
                }
            }

            return this.sourceKE != null && this.destinationKE != null;
        }

        /// <summary>
        /// Does nothing while semanticTextBox.Tag is set, that is while Init has fixed the
        /// semantic. Selecting opens the picker and takes its role and semantic, enabling
        /// cardinality for any semantic other than association, equivalence and
        /// generalization-specialization. Clearing removes the semantic and disables cardinality.
        /// </summary>
        private void SelectSemantic(bool select)
        {
            try
            {
                if (semanticTextBox.Tag == null)
                {
                    if (select)
                    {
                        this.Cursor = Cursors.Wait;
                        SelectSemanticWindow dialog = Common_CreateAndInitSemanticForm();
                        this.Cursor = null;

                        if (dialog.ShowDialog() == true)
                        {
                            ViewModel.SelectedRole = dialog.SelectedRole;
                            SelectedSemantic = dialog.Semantic;

                            if (dialog.Semantic != dataStore.Engine.Semantics_AssociationType && dialog.Semantic != dataStore.Engine.Semantics_EquivalenceType && dialog.Semantic != dataStore.Engine.Semantics_GeneralizationSpecialization)
                            {
                                this.cardinalityGroupBox.IsEnabled = true;
                                this.infoPictureBox.IsEnabled = true;
                            }
                            else
                            {
                                this.cardinalityGroupBox.IsEnabled = false;
                                this.infoPictureBox.IsEnabled = false;
                            }
                        }

                        dialog = null;
                    }
                    else
                    {
                        SelectedSemantic = null;
                        this.cardinalityGroupBox.IsEnabled = false;
                        this.infoPictureBox.IsEnabled = false;
                    }
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                this.Cursor = null;
                MessageBox.Show(this, KnowledgeManager.PL.Properties.Resources.CANNOT_SELECT_SEMANTIC, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                this.Cursor = null;
            }
        }

        /// <summary>
        /// Guarded the same way by subSemanticTextBox.Tag and uses the same picker as
        /// SelectSemantic, which is limited to the semantic's children for JC 1100000. Clearing
        /// also resets the group id to 0.
        /// </summary>
        private void SelectSubSemantic(bool select)
        {
            try
            {
                if (subSemanticTextBox.Tag == null)
                {
                    if (select)
                    {
                        this.Cursor = Cursors.Wait;
                        SelectSemanticWindow dialog = Common_CreateAndInitSemanticForm();
                        this.Cursor = null;

                        if (dialog.ShowDialog() == true)
                        {
                            SelectedSubSemantic = dialog.Semantic;
                        }

                        if (dialog != null)
                        {
                            dialog = null;
                        }
                    }
                    else
                    {
                        SelectedSubSemantic = null;
                        ViewModel.subSemanticGroupIdNumeric = 0;
                    }
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                this.Cursor = null;
                MessageBox.Show(this, KnowledgeManager.PL.Properties.Resources.CANNOT_SELECT_SEMANTIC, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                this.Cursor = null;
            }
        }

        /// <summary>
        /// Opens the term picker, with the authoring flag when in authoring mode. Side 1 replaces
        /// Term1 and shows its token. For side 2 the picked term is appended unless already
        /// present, the control is set to that single token and the side 2 handler reruns, which
        /// rebuilds Term2 from the control's tokens. Clearing empties the side and its names.
        /// </summary>
        private void SelectTerm(bool select, bool isTerm1, bool isTerm2)
        {
            try
            {
                if (select)
                {
                    this.Cursor = Cursors.Wait;
                    SelectTermsWindow dialog = new SelectTermsWindow();
                    if (this.isAuthoring)
                    {
                        dialog.Init(this.dataStore, false, this.isAuthoring);
                    }

                    else
                    {
                        dialog.Init(this.dataStore, false, false);
                    }

                    this.Cursor = null;
                    dialog.Owner = this;
                    if (dialog.ShowDialog() == true)
                    {
                        if (isTerm1)
                        {
                            this.Term1 = dialog.SelectedTerm;
                            this.side1ComboBoxEditUserControl.ComboBox.EditValue =
                                new List<IGenericContainer>() { this.Term1.BuildGenericContainer() };
                            ViewModel.Term1Name = this.Term1.NormalizedName;
                            ViewModel.Term1TagName = this.Term1.Kind.DescriptionFormat;
                        }

                        if (isTerm2)
                        {
                            if (this.Term2 == null)
                            {
                                this.Term2 = new List<Term>();
                            }
                            
                            if (!this.Term2.Contains(dialog.SelectedTerm))
                            {
                                this.Term2.Add(dialog.SelectedTerm);
                                this.side2ComboBoxEditUserControl.ComboBox.EditValue =
                                    new List<IGenericContainer>() { dialog.SelectedTerm.BuildGenericContainer() };
                                // The handler reads the tokens just set on the control, so
                                // afterwards Term2 holds only the picked term.
                                this.Side2ComboBoxEditUserControl_TokensSelectedChangeHandler(this, null);

                            }
                        }
                    }
                }
                else
                {
                    if (isTerm1)
                    {
                        this.Term1 = null;
                        this.side1ComboBoxEditUserControl.ComboBox.EditValue = new List<object>();
                        ViewModel.Term1Name = string.Empty;
                        ViewModel.Term1TagName = string.Empty;
                    }

                    if (isTerm2)
                    {
                        this.Term2 = null;
                        this.side2ComboBoxEditUserControl.ComboBox.EditValue = new List<object>();
                        ViewModel.Term2Name = string.Empty;
                        ViewModel.Term2TagName = string.Empty;
                    }
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                this.Cursor = null;
                MessageBox.Show(this, KnowledgeManager.PL.Properties.Resources.CANNOT_SELECT_TERM, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                this.Cursor = null;
            }
        }
        #endregion Events

        #region Events Handlers

        private void addTermSide1Button_Click(object sender, RoutedEventArgs e)
        {
        }

        private void addTermSide2Button_Click(object sender, RoutedEventArgs e)
        {
        }

        private void cancelSemanticButton_Click(object sender, RoutedEventArgs e)
        {
            this.SelectSemantic(false);
        }

        private void cancelSide1TermButton_Click(object sender, EventArgs e)
        {
            this.SelectTerm(false, true, false);
        }

        private void cancelSide2TermButton_Click(object sender, EventArgs e)
        {
            this.SelectTerm(false, false, true);
        }

        private void cancelSubsemanticButton_Click(object sender, RoutedEventArgs e)
        {
            this.SelectSubSemantic(false);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.Accept();
        }

        private void subSemanticTextBox_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            this.SelectSubSemantic(true);
        }

        private void selectSemanticButton_Click(object sender, RoutedEventArgs e)
        {
            this.SelectSemantic(true);
        }

        private void selectSide1TermButton_Click(object sender, EventArgs e)
        {
            this.SelectTerm(true, true, false);
        }

        public void selectSide2TermButton_Click(object sender, EventArgs e)
        {
            this.SelectTerm(true, false, true);
        }

        private void selectSubsemanticButton_Click(object sender, RoutedEventArgs e)
        {
            this.SelectSubSemantic(true);
        }

        /// <summary>
        /// The click opens the picker only while the select button is visible, which Init hides
        /// when the semantic is fixed.
        /// </summary>
        private void semanticTextBox_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (selectSemanticButton.Visibility == Visibility.Visible)
            {
                this.SelectSemantic(true);
            }

        }

        /// <summary>
        /// Clicking side 1 opens the term picker for it.
        /// </summary>
        private void side1TermRelationshipComboBox_PreviewMouseUp(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.SelectTerm(true, true, false);
        }

        /// <summary>
        /// Text changes during the Init presets are ignored; afterwards every change re-resolves
        /// side 1 through ChangeTerm.
        /// </summary>
        private void side1TermRelationshipComboBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (!this.loaded)
            {
                this.ChangeTerm(true);
            }
        }

        /// <summary>
        /// Attached by ChangeSidesButton_Click when side 2 becomes the editable side, so a click
        /// there opens the term picker for it.
        /// </summary>
        private void side2TermRelationshipComboBox_PreviewMouseUp(object sender, MouseEventArgs e)
        {
            this.SelectTerm(true, false, true);
        }

        /// <summary>
        /// Same guard as side 1: text changes re-resolve side 2 only after the Init presets are
        /// done.
        /// </summary>
        private void side2TermRelationshipComboBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (!this.loaded)
            {
                this.ChangeTerm(false);
            }
        }

        #endregion EventsHandlerss

        #region TermEditionUsingTerms
        /// <summary>
        /// Validates the text as a new noun term in the working language, or the pivot language
        /// under IsImola. If it validates, the user is asked to create it: Yes inserts it, No
        /// clears the combo box and returns null. If it does not validate, the method returns an
        /// existing noun term whose normalized name equals the lowercased text, or null.
        /// </summary>
        internal Term AddNewTermNoGUI(DataStore workingDataStore, string text, KnowledgeManager.PL.TokenEditorComboBox.ComboBoxEditEx comboBox)
        {
            //Previously we always inserted a new term in noun. If not found, inserted in a new token container within the same term.
            //Now, we will always ask to the user for terms to be included ONLY IF we are looking for them in the diff KE window

            Language lang = dataStore.Engine.WorkingLanguage;
            if (CAKEEngine.IsImola)
            {
                lang = dataStore.Engine.PivotLanguage;
            }

            Term result = null;
            if (workingDataStore != null && !string.IsNullOrWhiteSpace(text))
            {
                Term_Tag termTypeToInsert = workingDataStore.Engine.NounType;
                List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> listTermTypeInfo = null;
                var result1 = String.Empty;

                Sense sense = null;

                if (workingDataStore.Vocabulary.ValidateTerm(null, text,
                        termTypeToInsert,
                        null,
                        true, 
                        out listTermTypeInfo,
                        null,null,null,
                        ref sense,
                        out result1,
                        lang))
                {
                    if (MessageBox.Show(string.Format(Properties.Resources.AUTO_CREATE_TERM_QUESTION_FORMAT, text, dataStore.Engine.NounType.DescriptionFormat, lang.WordLanguage),
                            WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButton.YesNo,
                            MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                    {
                        this.Cursor = Cursors.Wait;
                        // The capitalization flag is taken from the text itself through
                        // IsTermNameCapitalizedOnPurpose.
                        result = workingDataStore.Vocabulary.InserTerm_Light(text, termTypeToInsert, lang, text.IsTermNameCapitalizedOnPurpose());
                        this.Cursor = null;
                    }
                    else
                    {
                        comboBox.EditValue = null;
                    }
                }

                else
                {
                    // The comparison is exact against the lowercased text. Example: text "Engine"
                    // finds a noun whose NormalizedName is "engine", but not one stored as
                    // "Engine".
                    result = dataStore.Engine.Terms.ObservableCollection.Where(
                        term =>
                            term.Kind == workingDataStore.Engine.NounType &&
                            term.NormalizedName.Equals(text.ToLower())).FirstOrDefault();
                }
            }

            return result;
        }
        #endregion TermEditionUsingTerms

        #region Events

        /// <summary>
        /// With a side 1 term already set, side 1 is disabled and focus moves to side 2. Under
        /// IsImola the subtype row is hidden, the line's start point moves 20 units down and side
        /// 2's picker buttons are hidden.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (Term1 == null)
            {
                this.side1ComboBoxEditUserControl.Focus();
            }
            else
            {
                this.side1ComboBoxEditUserControl.IsEnabled = false;
                this.side2ComboBoxEditUserControl.Focus();
            }

            if (CAKEEngine.IsImola)
            {
                this.SubTypeRowDefinition.Visible = false;
                this.LineToCoordinateWithSubtypeVisibility.Y1 += 20;
                this.addTermSide2Button.Visibility = Visibility.Hidden;
                this.selectSide2TermButton.Visibility = Visibility.Hidden;
                this.cancelSide2TermButton.Visibility = Visibility.Hidden;
            }
        }
        #endregion Events

        /// <summary>
        /// Re-checks the sub-semantic group id in the view model on every change of the numeric
        /// editor.
        /// </summary>
        private void subSemanticGroupIdNumericUpDown_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            this.ViewModel.CheckSubSemanticNumericGroupId(false);
        }

        /// <summary>
        /// Example: RoleA "has" and NameFormat "part" give "has part"; a null semantic gives null.
        /// </summary>
        private string BuildRoleFromSemantic(SemanticItem sem)
        {
            string result = null;
            if (sem != null)
            {
                result = string.Format("{0} {1}", sem.RoleA, sem.NameFormat);
            }

            return result;
        }
    }
}
