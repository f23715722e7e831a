/*
 * Edits one term in a panel. Init fills the identifier, name and flag controls from the term. It
 * hands the same data store, term and flags to the nested edition, management, statistics,
 * documentation, free-text, relationship and metaproperty controls. Accept, run by okButton_Click,
 * validates the name and asks about similar terms. It then gathers the values of all those
 * controls into one CreateOrUpdateTerm call and raises DialogResultHandLer with true on success.
 * Cancel raises it with false, and for an insert it first tries to delete the term the panel
 * holds. Init must run before Accept or Cancel, since both rely on the data store and nested
 * controls it sets up.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cake.Engine;
using Cake.DomainReuser.BLL;
using System.Windows.Input;
using Cake.Utilities;
using Privara.Windows;
using KnowledgeManager.PL.Thesaurus;
using KnowledgeManager.PL.Thesaurus.RelationshipsWPF;
using KnowledgeManager.PL.WPFGridExtensions;
using KnowledgeManager.PL.WPFGridExtensions.AnimatedSplitter;

namespace KnowledgeManager.PL.Terminology.TermEdition
{
    /// <summary>
    /// Interaction logic for TermImolaWindow.xaml
    /// </summary>
    public partial class TermImolaWindow : UserControl, IReadOnlyUIElement
    {
        #region Constants

        private const string idiom1 = "idiom1";
        private const string idiom2 = "idiom2";
        private const string idiom3 = "idiom3";
        private const string idiom4 = "idiom4";

        #endregion

        #region variables

        /// <summary>
        /// Set by Init and used by Accept, DeleteErrorsFunction, LoadRsphs and
        /// UpdateTermVisualization, so none of these can run before Init.
        /// </summary>
        protected DataStore dataStore;

        /// <summary>
        /// Chooses the Cancel path: when true, Cancel deletes the held term before reporting false.
        /// </summary>
        private bool isInsert;
        /// <summary>
        /// Stored by the first Init overload and then read by the second overload, which has no
        /// parameter of this name and passes the field to every nested control.
        /// </summary>
        private int withoutNewTerm;
        /// <summary>
        /// Set from the Init read-only argument and used later by Window_ContentRendered and by the
        /// metaproperties grid, both of which run after Init.
        /// </summary>
        private bool readOnly = false;

        /// <summary>
        /// Container artifact for the term, fetched or created in UpdateTermVisualization; its
        /// metaproperties, name format and description feed the metaproperties grid.
        /// </summary>
        private Artifact internalArtifact;

        /// <summary>
        /// The term given to Init, which may be null for an insert. Accept never changes it; only
        /// EditingTerm receives the term returned from a save.
        /// </summary>
        private Term _term;

        #endregion

        #region Events

        /// <summary>
        /// Raised with true only after Accept saves successfully, and with false from Cancel.
        /// Nothing is raised when validation, the similar-term prompt or a delete fails.
        /// </summary>
        public event EventHandler<bool> DialogResultHandLer;

        #endregion

        #region Properties

        /// <summary>
        /// Holds no state of its own and reads and writes the edition control, so a set here is
        /// seen by everything that reads EditingTerm there.
        /// </summary>
        public Term EditingTerm
        {
            get
            {
                return termEditionUserControl1.EditingTerm;
            }
            set
            {
                termEditionUserControl1.EditingTerm = value;
            }
        }

        /// <summary>
        /// The tag currently picked in the edition control; Accept passes it to validation and
        /// saving, and its DescriptionFormat appears in the similar-terms prompt.
        /// </summary>
        public Term_Tag SelectedTermTag
        {
            get
            {
                return termEditionUserControl1.TermTag;
            }
        }

        public SemanticItem RSHP_Type
        {
            get
            {
                return termEditionUserControl1.RelationshipType;
            }
        }

        /// <summary>
        /// Cluster set held by the edition control; Accept passes it to both ValidateTerm and
        /// CreateOrUpdateTerm.
        /// </summary>
        public HashSet<SemanticItem> SelectedClusters
        {
            get
            {
                return termEditionUserControl1.Clusters;
            }
            set
            {
                termEditionUserControl1.Clusters = value;
            }
        }

        #endregion

        #region Constructor

        private Language internalLanguage;
        /// <summary>
        /// Built lazily by the Exceptions property and then reused.
        /// </summary>
        private FrameworkElement[] readOnlyElements;

        public TermImolaWindow()
        {
            InitializeComponent();

            // forca o foco no primeiro controle util, foi necessario pois quando eh alterado o titulo (Terminology/Language/Meaning) o findName estava retornando nulo
            this.SetFocusOnUIElement(nameTextBox);

            ShowImolaTabTranslations();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Stores withoutNewTerm and the read-only flag, then delegates with fromSuggestions fixed
        /// to false. The store is needed because the other overload takes withoutNewTerm from the
        /// field.
        /// </summary>
        public bool Init(DataStore dataStore, Term term, bool isInsert, int withoutNewTerm,
            Language language = null, bool AllowChangeClusters = false, bool ReadOnly = false)
        {
            this.withoutNewTerm = withoutNewTerm;
            readOnly = ReadOnly;
            return this.Init(dataStore, term, isInsert, false, language, AllowChangeClusters, ReadOnly);
        }

        /// <summary>
        /// Returns true only if every step completes. An exception is logged and gives false,
        /// possibly leaving the nested controls only partly initialised.
        /// </summary>
        public bool Init(DataStore dataStore, Term term, bool isInsert,
                bool fromSuggestions = false,
                Language language = null, bool AllowChangeClusters = false, bool isReadOnly = false)
        {
            bool returnValue = false;

            readOnly = isReadOnly;

            try
            {
                internalLanguage = language;
                this.dataStore = dataStore;
                this.isInsert = isInsert;

                infoPictureBox.ToolTip = string.Empty;

                _term = term;

                // Starts with the domain controls disabled; only a term whose kind has a verb tag
                // as root and that does not belong to SCM enables the checkbox here.
                domainCheckBox.IsEnabled = false;
                domainLabel.IsEnabled = false;

                // The second and third documentation and free-text columns are hidden only when a
                // language is given and it says not to show scope note B. With no language they
                // keep their XAML state.
                if (language != null && !language.MustShowScopeNoteB)
                {
                    DocColumn2.Visible = false;
                    DocColumn3.Visible = false;

                    FreeTextColumn2.Visible = false;
                    FreeTextColumn3.Visible = false;
                }

                if (term != null)
                {
                    identifierTextBox.Text = term.InternalCode.ToCounterFormattedLabel();
                    nameTextBox.Text = term.GetFormattedNormalizedName();

                    if (term.Kind.HasAVerbTermTagAsARoot)
                    {
                        if (!term.BelongsToSCM)
                        {
                            domainCheckBox.IsEnabled = true;
                        }

                        else
                        {
                            // An SCM term with a verb root keeps the checkbox disabled and gets
                            // this tooltip instead.
                            infoPictureBox.ToolTip =
                                Properties.Resources.FORCE_TRUE_BELONGS_TO_DOMAIN_FOR_BELONGS_TO_SCM_LABEL_TEXT;
                        }
                    }

                    else if (term.Kind.HasAnUnclassifiedTermTag)
                    {
                        infoPictureBox.ToolTip = Properties.Resources.FORCE_FALSE_BELONGS_TO_DOMAIN_LABEL_TEXT;
                    }
                    else
                    {
                        infoPictureBox.ToolTip = Properties.Resources.FORCE_TRUE_BELONGS_TO_DOMAIN_LABEL_TEXT;
                    }

                    domainCheckBox.IsChecked = term.BelongsToDomain;
                    accentsExceptionCheckBox.IsChecked = term.AccentsException;
                    customCapitalizationCheckBox.IsChecked = term.CustomCapitalization;
                }

                ReorderGUIIfImola();

                ignoreAccentsPictureBox.ToolTip = Properties.Resources.IGNORE_ACCENTS_EXCEPTION;
                customCapitalizationCheckBoxPictureBox.ToolTip = Properties.Resources.CUSTOM_CAPITALIZATION_TOOLTIP;

                // The info icon is shown only when some branch above set a non-blank tooltip, for
                // example for an unclassified tag; otherwise it is hidden but keeps its layout
                // space.
                if (infoPictureBox.ToolTip != null && !String.IsNullOrWhiteSpace(infoPictureBox.ToolTip.ToString()))
                {
                    this.infoPictureBox.Visibility = Visibility.Visible;
                }
                else
                {
                    this.infoPictureBox.Visibility = Visibility.Hidden;
                }

                // The edition control receives the withoutNewTerm field rather than a parameter,
                // which is why the first overload sets it before delegating.
                termEditionUserControl1.Init(dataStore, term, isInsert, withoutNewTerm, language, isReadOnly);

                // This only ever turns cluster changes on. A false argument leaves the view
                // model's own setting untouched, and a missing view model silently skips it.
                if (AllowChangeClusters)
                {
                    if (termEditionUserControl1?.ViewModel != null)
                    {
                        termEditionUserControl1.ViewModel.AllowChangeClusters = AllowChangeClusters;
                    }
                }

                // Subscribes the same handler Init calls at its end, so later tag picks in the
                // edition control recompute the domain checkbox, its enabled state and the info
                // tooltip.
                termEditionUserControl1.SelectedUnclassifiedTermTag += ChangeStateBelongsToDomainFromTermTag;

                termManagementControl1.Init(dataStore, term, isInsert, withoutNewTerm, false, false);
                termStatisticsControl1.Init(dataStore, term, isInsert, withoutNewTerm);
                // The two documentation controls differ only by the boolean after withoutNewTerm.
                // Accept reads HistoryNote, Sources, ClassificationCode and ScopeNote from the
                // first and only ScopeNote from the second.
                termDocumentationControl1.Init(dataStore, term, isInsert, withoutNewTerm, true, language, isReadOnly);
                termDocumentationControl2.Init(dataStore, term, isInsert, withoutNewTerm, false, language, isReadOnly);

                // Same split as the documentation controls; Accept later passes
                // FreeText1.ScopeNote and FreeText2.ScopeNote as separate arguments.
                FreeText1.Init(dataStore, term, isInsert, withoutNewTerm, true, language, isReadOnly, true);
                FreeText2.Init(dataStore, term, isInsert, withoutNewTerm, false, language, isReadOnly, true);

                // A term opened from suggestions is view-only for its name and tag: the name box,
                // domain checkbox and edition control are disabled and the OK button is hidden, so
                // Accept cannot be reached from the button.
                if (fromSuggestions)
                {
                    nameTextBox.IsEnabled = false;
                    domainCheckBox.IsEnabled = false;
                    termEditionUserControl1.IsEnabled = false;
                    okButton.Visibility = Visibility.Hidden;
                }

                // With no EditingTerm the relationships tab page is removed from the tab control
                // instead of being initialised.
                LoadRelationshipsofTerm();

                // Skipped when Init got no term, so a new term shows no metaproperties until the
                // panel is opened again for it.
                this.UpdateTermVisualization(_term);

                // This runs last, because it overwrites the checked state, enabled state and
                // tooltip set from the term earlier in Init. It bases them on the tag the edition
                // control now holds; an existing term keeps its stored flag.
                ChangeStateBelongsToDomainFromTermTag(term != null ? term.BelongsToDomain : nameTextBox.IsEnabled, termEditionUserControl1.TermTag);
                returnValue = true;
            }

            catch (Exception ex)
            {
                // Exceptions from any nested Init end here, so a failing child control makes the
                // whole Init return false.
                LogV15.GetInstance().WriteException(ex);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Each stage must pass before the next runs: the view model's IsValid, a non-blank trimmed
        /// name, ValidateTerm, the similar-terms check or user confirmation, and then
        /// CreateOrUpdateTerm. Failure at any stage shows a message or does nothing, leaving the
        /// panel open.
        /// </summary>
        private void Accept()
        {
            bool returnValue = false;
            bool isNewName = false;

            // Trimmed once and used as is for validation, the similar-term check, the save and the
            // error listing, so "  Car " is handled everywhere as "Car".
            string newNormalizedName = nameTextBox.Text.Trim();
            Term errorTerm;

            try
            {
                if (termEditionUserControl1.ViewModel.IsValid())
                {
                    if (!String.IsNullOrWhiteSpace(newNormalizedName))
                    {
                        // Filled by ValidateTerm and, on the save path, by CreateOrUpdateTerm. A
                        // non-empty list means the term is used as an example in pattern cluster
                        // slots and selects the DeleteErrorsFunction report.
                        List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> participatesAsExampleForClusterSlotInPatterns = null;

                        bool canRename = false;
                        string errorMessage = string.Empty;

                        // @Termos-REQS-RF028-Inicio.
                        if (dataStore.Vocabulary.ValidateTerm(
                                this.EditingTerm,
                                newNormalizedName,
                                this.SelectedTermTag,
                                this.SelectedClusters,
                                true,
                                out participatesAsExampleForClusterSlotInPatterns,
                                null,
                                null,
                                null,
                                out errorTerm,
                                out errorMessage,
                                termEditionUserControl1.TermLanguage))
                        // @Termos-REQS-RF028-Fim.
                        {
                            Cursor = Cursors.Wait;

                            string namesOfTheMostSimilarTerms = string.Empty;

                            // Verifica se ja existe algum termo similar, caso exista, joga no String "NamesOfTheMostSimilarTerms"
                            returnValue = dataStore.Vocabulary.CheckSimilarTermsWhenAddTerm(
                                newNormalizedName, termEditionUserControl1.EditingTerm,
                                ref namesOfTheMostSimilarTerms, termEditionUserControl1.TermLanguage);

                            if (!returnValue && !string.IsNullOrWhiteSpace(namesOfTheMostSimilarTerms))
                            {
                                string message = null;

                                // EDITING A TERM
                                if (termEditionUserControl1.EditingTerm != null)
                                {
                                    // Case-insensitive comparison, so editing "Car" into "car"
                                    // counts as keeping the name and skips the confirmation.
                                    if (string.Compare(termEditionUserControl1.EditingTerm.NormalizedName, newNormalizedName, true) != 0)
                                    {
                                        message = Properties.Resources.EDIT_TERM_SIMILAR_TERMS_CONFIRMATION_QUESTION_FORMAT;
                                    }
                                    //RF032
                                    else
                                    {
                                        returnValue = true;

                                    }
                                }
                                // INSERTING NEW TERM
                                else
                                {
                                    message = Properties.Resources.INSERT_TERM_SIMILAR_TERMS_CONFIRMATION_QUESTION_FORMAT;
                                }

                                if (!returnValue && !String.IsNullOrWhiteSpace(message))
                                {
                                    string similarTerms = null;

                                    // Drops the first two characters of the list. The format below
                                    // gets the full list as argument 1 and this shortened one as
                                    // argument 2, and the resource chooses which to show.
                                    similarTerms = namesOfTheMostSimilarTerms.Substring(2);

                                    string selectedClusters = null;

                                    // With no tag this stays null, and the concatenation gives
                                    // "name | " in argument 0.
                                    if (this.SelectedTermTag != null)
                                    {
                                        selectedClusters = this.SelectedTermTag.DescriptionFormat;
                                    }

                                    var result = MessageBox.Show(
                                        Window.GetWindow(this),
                                        string.Format(
                                            message,
                                            newNormalizedName + " | " + selectedClusters,
                                            namesOfTheMostSimilarTerms,
                                            similarTerms),
                                        WindowExtension.GetCurrentExeTitle(),
                                        MessageBoxButton.OKCancel,
                                        MessageBoxImage.Question);

                                    // Only OK continues to the save; Cancel or closing the box
                                    // leaves returnValue false.
                                    returnValue = result == MessageBoxResult.OK;
                                }

                            }

                            if (returnValue)
                            {
                                // RF031
                                if (EditingTerm != null)
                                {
                                    // Reads ScopeNote and discards the value before the save.
                                    _ = EditingTerm.ScopeNote;
                                }

                                // Cleared so that a save failure reports false, and the pattern
                                // list is reset so it holds only what CreateOrUpdateTerm returns.
                                returnValue = false;
                                participatesAsExampleForClusterSlotInPatterns = null;

                                // Passed by ref: for an insert it starts null and receives the
                                // newly created term, and for an edit it is the term being
                                // changed.
                                Term insertedOrEditedterm = EditingTerm;

                                // Values are read from every nested control at this moment, with
                                // null checkbox and tri-state values taken as false or zero
                                // through GetValueOrDefault. The four callbacks, in order, report
                                // that the term cannot be edited, cannot be inserted, already
                                // exists, or is used in patterns, and each first resets the cursor
                                // because the message box is modal.
                                returnValue = dataStore.Vocabulary.CreateOrUpdateTerm(
                                    ref insertedOrEditedterm, 
                                    newNormalizedName, 
                                    this.SelectedTermTag,
                                    this.SelectedClusters,
                                    termEditionUserControl1.TermLanguage,
                                    termEditionUserControl1.AllowChangeClusters,
                                    RSHP_Type,
                                    termEditionUserControl1.Gender.GetValueOrDefault(),
                                    termEditionUserControl1.AllowChangeGender.GetValueOrDefault(),
                                    termEditionUserControl1.Number.GetValueOrDefault(),
                                    termEditionUserControl1.AllowChangeNumber.GetValueOrDefault(),
                                    termManagementControl1.Synchronize.GetValueOrDefault(),
                                    termStatisticsControl1.App_BaseCorpus,
                                    termStatisticsControl1.DF,
                                    termStatisticsControl1.TFxDF,
                                    termStatisticsControl1.TF,
                                    termDocumentationControl1.HistoryNote,
                                    termDocumentationControl1.Sources,
                                    termDocumentationControl1.ClassificationCode,
                                    termDocumentationControl1.ScopeNote,
                                    termDocumentationControl2.ScopeNote,
                                    domainCheckBox.IsChecked.GetValueOrDefault(),
                                    termManagementControl1.Flag1.GetValueOrDefault(),
                                    termManagementControl1.Flag2.GetValueOrDefault(),
                                    termManagementControl1.Flag3.GetValueOrDefault(),
                                    termManagementControl1.Revised.GetValueOrDefault(),
                                    accentsExceptionCheckBox.IsChecked.GetValueOrDefault(),
                                    customCapitalizationCheckBox.IsChecked.GetValueOrDefault(),
                                    out participatesAsExampleForClusterSlotInPatterns,
                                    () =>
                                    {
                                        Cursor = null;

                                        MessageBox.Show(
                                            Window.GetWindow(this),
                                            Properties.Resources.CANNOT_EDIT_TERM,
                                            WindowExtension.GetCurrentExeTitle(),
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Exclamation);
                                    },
                                    () =>
                                    {
                                        Cursor = null;

                                        MessageBox.Show(
                                            Window.GetWindow(this),
                                            Properties.Resources.CANNOT_INSERT_TERM,
                                            WindowExtension.GetCurrentExeTitle(),
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Exclamation);
                                    },
                                    () =>
                                    {
                                        Cursor = null;

                                        MessageBox.Show(
                                            Window.GetWindow(this),
                                            Properties.Resources.TERM_ALREADY_EXISTS,
                                            WindowExtension.GetCurrentExeTitle(),
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Exclamation);
                                    },
                                    () =>
                                    {
                                        Cursor = null;

                                        DeleteErrorsFunction(newNormalizedName, participatesAsExampleForClusterSlotInPatterns);
                                    },
                                    out errorMessage,
                                    out errorTerm,
                                    out canRename,
                                    null,
                                    null,
                                    null,
                                    FreeText1.ScopeNote,
                                    FreeText2.ScopeNote,
                                    null,
                                    null,
                                    true
                                    );

                                //RF028
                                if (returnValue && !isNewName)
                                {
                                    // For an insert, EditingTerm is null until now. Storing the
                                    // created term here means a later Cancel in insert mode
                                    // deletes it.
                                    if (EditingTerm == null)
                                    {
                                        EditingTerm = insertedOrEditedterm;
                                    }

                                    Cursor = null;

                                    if (DialogResultHandLer != null)
                                    {
                                        DialogResultHandLer(this, true);
                                    }
                                }
                            }

                            // Resets the wait cursor on the non-exception path; the finally block
                            // resets it again in every case.
                            Cursor = null;
                        }

                        else if (participatesAsExampleForClusterSlotInPatterns == null
                            || (participatesAsExampleForClusterSlotInPatterns != null && participatesAsExampleForClusterSlotInPatterns.Count == 0))
                        {
                            MessageBox.Show(
                                Window.GetWindow(this),
                                Properties.Resources.TERM_ALREADY_EXISTS,
                                WindowExtension.GetCurrentExeTitle(),
                                MessageBoxButton.OK,
                                MessageBoxImage.Exclamation);
                        }

                        else
                        {
                            // Pattern usage blocks the change, so the user gets the detailed
                            // per-pattern list instead of a single message.
                            DeleteErrorsFunction(newNormalizedName, participatesAsExampleForClusterSlotInPatterns);
                        }
                    }

                    else
                    {
                        MessageBox.Show(
                            Window.GetWindow(this),
                            Properties.Resources.VALIDATION_NAME_CANNOT_BE_EMPTY,
                            WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButton.OK,
                            MessageBoxImage.Exclamation);
                    }
                }
            }

            catch (Exception ex)
            {
                // Logs and shows a generic cannot-edit message with no owner window.
                // DialogResultHandLer is not raised, so the panel stays open.
                LogV15.GetInstance().WriteException(ex);
                Cursor = null;
                returnValue = false;
                isNewName = false;
                var result = MessageBox.Show(
                                    Properties.Resources.CANNOT_EDIT_TERM,
                                    WindowExtension.GetCurrentExeTitle(),
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Exclamation);
            }

            finally
            {
                Cursor = null;
            }
        }

        /// <summary>
        /// Asks the vocabulary to turn the pattern usage list into error text for the proposed
        /// name, then shows it in the DeleteErrors dialog owned by the enclosing window.
        /// </summary>
        private void DeleteErrorsFunction(string newNormalizedName, List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> participatesAsExampleForClusterSlotInPatterns)
        {
            // Mostra erro
            string errorList = dataStore.Vocabulary.GetTermUpdateErrorWhenParticipatingAsExampleForClusterSlotInPatterns(newNormalizedName, participatesAsExampleForClusterSlotInPatterns);

            Window ownerWindow = Window.GetWindow(this);

            DeleteErrorsWPF.DeleteErrors.ShowErrors(
                errorList,
                Properties.Resources.FOUND_ERRORS_TITLE,
                ownerWindow,
                false);
        }

        private void Cancel()
        {
            // Editing an existing term changes no data on cancel; the host just receives false.
            if (!isInsert)
            {
                if (DialogResultHandLer != null)
                {
                    DialogResultHandLer(this, false);
                }
            }

            else
            {
                // For an insert, Cancel deletes the term that was created. If the delete fails, no
                // result is raised and the panel stays open. When EditingTerm is null there is
                // nothing to delete, and Cancel only reports false.
                if (EditingTerm != null)
                {
                    if (EditingTerm.Delete())
                    {
                        if (DialogResultHandLer != null)
                        {
                            DialogResultHandLer(this, false);
                        }
                    }

                    else
                    {
                        MessageBox.Show(
                            Window.GetWindow(this),
                            Properties.Resources.CANNOT_DELETE_1_TERM,
                            WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButton.OK,
                            MessageBoxImage.Exclamation);
                    }
                }
                else
                {
                    if (DialogResultHandLer != null)
                    {
                        DialogResultHandLer(this, false);
                    }
                }
            }
        }

        /// <summary>
        /// Resets everything to unchecked, disabled and no tooltip before applying the tag. For
        /// example, a null tag leaves the box unchecked and disabled with the icon hidden. An
        /// unclassified tag without a verb root keeps the box disabled, shows the force-false
        /// tooltip and makes the icon visible. A verb-root tag enables the label and the box and
        /// hides the icon.
        /// </summary>
        private void ChangeStateBelongsToDomainFromTermTag(bool isBelongsToDomainEnabled, Term_Tag selectedTermTag)
        {
            domainCheckBox.IsChecked = false;
            domainLabel.IsEnabled = false;
            domainCheckBox.IsEnabled = false;
            infoPictureBox.ToolTip = string.Empty;

            if (selectedTermTag != null)
            {
                // The first argument sets the checked state, not the enabled state. Init passes
                // the stored flag of an existing term, and nameTextBox.IsEnabled for a new one.
                domainCheckBox.IsChecked = isBelongsToDomainEnabled;

                if (!selectedTermTag.HasAVerbTermTagAsARoot)
                {
                    if (selectedTermTag.HasAnUnclassifiedTermTag)
                    {
                        infoPictureBox.ToolTip = Properties.Resources.FORCE_FALSE_BELONGS_TO_DOMAIN_LABEL_TEXT;
                    }

                    else
                    {
                        infoPictureBox.ToolTip = Properties.Resources.FORCE_TRUE_BELONGS_TO_DOMAIN_LABEL_TEXT;
                    }
                }

                else
                {
                    infoPictureBox.ToolTip = string.Empty;

                    domainLabel.IsEnabled = true;
                    domainCheckBox.IsEnabled = true;
                }
            }

            // Same visibility rule as in Init: the info icon appears only when a non-blank tooltip
            // was set above.
            if (infoPictureBox.ToolTip != null && !String.IsNullOrWhiteSpace(infoPictureBox.ToolTip.ToString()))
            {
                this.infoPictureBox.Visibility = Visibility.Visible;
            }
            else
            {
                this.infoPictureBox.Visibility = Visibility.Hidden;
            }
        }

        private void LoadRelationshipsofTerm()
        {
            this.LoadRsphs();
        }

        /// <summary>
        /// Errors from the relationship control are logged and swallowed, so Init still continues
        /// to the visualization step.
        /// </summary>
        private void LoadRsphs()
        {
            try
            {
                if (EditingTerm != null)
                {
                    this.RelationShipUserControl.Init(this.dataStore, EditingTerm, true);
                }
                else
                {
                    tabControl1.Items.Remove(tabPage2);
                }
            }

            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
        }

        private void ReorderGUIIfImola()
        {
            //Mudando a label "Belongs to domain" para true, caso seja imola, e esteja inserindo um novo termo
            if (CAKEEngine.IsImola && _term == null)
            {
                domainCheckBox.IsChecked = true;
            }
        }

        #region Visualization

        /// <summary>
        /// Does nothing for a null term. Otherwise it fetches or creates the term's container in
        /// the language container without forcing a save and initialises the metaproperties grid
        /// from it.
        /// </summary>
        private void UpdateTermVisualization(Term internalTerm = null)
        {
            if (internalTerm != null)
            {
                bool newContainerHasBeenCreated = false;
                this.internalArtifact = dataStore.Engine.GetOrCreateContainerFromTermInsideOfLanguageContainer(internalTerm, forceUnvisible: false, forceSave: false, newContainerHasBeenCreated: out newContainerHasBeenCreated);

                if (this.internalArtifact != null && this.dataStore != null)
                {
                    // The grid gets the artifact's MetaProperties, NameFormat and Description
                    // together with this panel's readOnly flag; the other positional arguments are
                    // passed as given.
                    this.metapropertiesDataGrid.Init(this.dataStore, null, false, false, null, null, null, string.Empty, true, false, -1, true, false, this.internalArtifact.MetaProperties, true, false, false, true, null, null, null, 9999, null, this.internalArtifact, this.internalArtifact.NameFormat, this.internalArtifact.Description, this.readOnly, true);
                }
            }
        }

        #endregion

        #region ImolaTabTranslations

        private void ShowImolaTabTranslations()
        {
            if (CAKEEngine.IsImola)
            {
                this.TranslationsTab.Visibility = Visibility.Visible;
            }

            else
            {
                this.TranslationsTab.Visibility = Visibility.Collapsed;
            }
        }

        #endregion

        #endregion

        #region Event Handler

        /// <summary>
        /// Called by the host after rendering, because read-only mode disables the visual children
        /// and so needs them to exist. Every element but those in Exceptions is disabled.
        /// </summary>
        internal void Window_ContentRendered()
        {
            if (this.readOnly)
            {
                this.DisableAllComponents(this.Exceptions);
            }
        }

        /// <summary>
        /// Text boxes stay enabled but become read-only, while check boxes and buttons are
        /// disabled. The Cancel button is re-enabled after the loops because the button loop also
        /// disabled it.
        /// </summary>
        private void ReadOnly()
        {
            // TextBox

            foreach (var childTextBox in this.FindVisualChildren<TextBox>())
            {
                childTextBox.IsReadOnly = true;
            }

            // CheckBox

            foreach (var childCheckBox in this.FindVisualChildren<CheckBox>())
            {
                childCheckBox.IsEnabled = false;
            }

            // Button

            foreach (var childButton in this.FindVisualChildren<Button>())
            {
                childButton.IsEnabled = false;
            }

            this.cancelButton.IsEnabled = true;

            // Focus moves to the identifier box so keyboard focus does not sit on a disabled
            // control.
            this.SetFocusOnUIElement(identifierTextBox);
            identifierTextBox.Focus();
        }

        #endregion
        #region Eventos dos botões: Cancel e OK

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Cancel();
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            Accept();
        }

        #endregion


        #region IReadonlyWindow

        /// <summary>
        /// Always true, so callers may apply read-only mode at any time.
        /// </summary>
        public bool IsReadonlyReady
        {
            get
            {
                return true;
            }
        }

        public DependencyObject ElementAsDependencyObject
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Only the Cancel button is exempt from read-only disabling, which leaves the user a way
        /// to close the panel. The array is built once and cached.
        /// </summary>
        public FrameworkElement[] Exceptions
        {
            get
            {
                if (this.readOnlyElements == null)
                {
                    this.readOnlyElements = new FrameworkElement[]
                    {
                        this.cancelButton
                    };
                }

                return this.readOnlyElements;
            }
        }

        #endregion
    }
}
