/*
 * Hosts the editor for one vocabulary term. Init loads a term, or none for a new one, into the
 * name and flag fields and into the child controls for tag, management, statistics, documentation,
 * translations and relationships. Accept gathers their values and hands them to
 * dataStore.Vocabulary for validation and saving. Init must run before Accept or Cancel, because
 * both read the dataStore and isInsert it stores, and the term itself is held by
 * termEditionUserControl1, to which this control only forwards. The caller learns the outcome
 * through DialogResultHandLer, and read-only mode is applied only when Window_ContentRendered is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using DevExpress.Xpf.Grid;
using KnowledgeManager.PL.DeleteErrorsWPF;
using KnowledgeManager.PL.Terminology.TermEdition.TermUserControls;
using Privara.Windows;

namespace KnowledgeManager.PL.Terminology.TermEdition
{
    #region Main window
    /// <summary>
    /// Interaction logic for TermWindow.xaml
    /// </summary>
    public partial class TermWindow: UserControl, IDisposable
    {
        /// <summary>
        /// Assigned only by Init and used by Accept, the validation calls and the relationship
        /// controls.
        /// </summary>
        protected DataStore dataStore;
        /// <summary>
        /// Set by Init. Cancel reads it to decide whether the open term was newly created and must
        /// be deleted.
        /// </summary>
        private bool isInsert;
        /// <summary>
        /// Only the Init overload that takes this count assigns it. The other overload forwards the
        /// field as it stands, 0 on a fresh control, to the child controls.
        /// </summary>
        private int withoutNewTerm;
        /// <summary>
        /// Set by both Init overloads. Window_ContentRendered reads it to disable everything except
        /// the Exceptions list.
        /// </summary>
        private bool readOnly;

        #region Imola

        /// <summary>
        /// Tags compared, case-sensitively, against the translation-header artifact's
        /// metaproperties to relabel the four translation fields.
        /// </summary>
        private const string idiom1 = "idiom1";
        private const string idiom2 = "idiom2";
        private const string idiom3 = "idiom3";
        private const string idiom4 = "idiom4";

        #endregion Imola

        /// <summary>
        /// Forwards to termEditionUserControl1. Accept assigns the newly created term here when it
        /// was null before the save.
        /// </summary>
        public Term EditingTerm
        {
            get
            {
                return this.termEditionUserControl1.EditingTerm;
            }
            set
            {
                this.termEditionUserControl1.EditingTerm = value;
            }
        }

        /// <summary>
        /// May be null. Accept tolerates that when it builds the similar-term question.
        /// </summary>
        public Term_Tag SelectedTermTag
        {
            get
            {
                return this.termEditionUserControl1.TermTag;
            }
        }

        public SemanticItem RSHP_Type
        {
            get
            {
                return this.termEditionUserControl1.RelationshipType;
            }
        }

        /// <summary>
        /// Forwarded cluster set, passed to both ValidateTerm and CreateOrUpdateTerm by Accept.
        /// </summary>
        public HashSet<SemanticItem> SelectedClusters
        {
            get
            {
                return this.termEditionUserControl1.Clusters;
            }
            set
            {
                this.termEditionUserControl1.Clusters = value;
            }
        }

        /// <summary>
        /// Raised with true after a successful save and with false on cancel. It is not raised when
        /// a save fails or when deleting a new term fails, so the panel must stay open until it
        /// fires.
        /// </summary>
        public event EventHandler<bool> DialogResultHandLer;

        public TermWindow()
        {
            this.InitializeComponent();

            this.SetFocusOnUIElement(this.nameTextBox);

            // Tab visibility depends only on CAKEEngine.IsImola, so it is decided once here,
            // before any term is loaded.
            this.ShowImolaTabTranslations();
        }

        public void Dispose()
        {
            if (this.translationTermsUserControl != null)
            {
                this.translationTermsUserControl.Dispose();
            }
        }

        /// <summary>
        /// Use this overload to pass a withoutNewTerm value: it stores that value, then delegates
        /// with fromSuggestions false. The fourth argument's type picks the overload: an int
        /// selects this one, while a bool or no argument selects the other.
        /// </summary>
        public bool Init(DataStore dataStore, Term term, bool isInsert, int withoutNewTerm, Language language = null, bool AllowChangeClusters = false, bool ReadOnly = false)
        {
            this.withoutNewTerm = withoutNewTerm;
            this.readOnly = ReadOnly;

            return this.Init(dataStore, term, isInsert, false, language, AllowChangeClusters, ReadOnly: ReadOnly);
        }
        
        /// <summary>
        /// Fills the header fields, initialises each child control with the same dataStore and
        /// term, then sets the domain flag from the selected tag. If any step throws, it logs the
        /// exception and returns false, leaving the control partly filled.
        /// </summary>
        public bool Init(DataStore dataStore, Term term, bool isInsert, bool fromSuggestions = false, Language language = null, bool AllowChangeClusters = false, bool ReadOnly = false)
        {
            var result = false;
            // Assigned outside the try, so it holds even when a later step throws.
            this.readOnly = ReadOnly;
            try
            {
                this.dataStore = dataStore;
                this.isInsert = isInsert;

                // Starts from no tooltip and a disabled domain checkbox. The branches below only
                // enable the checkbox or explain why it is disabled.
                this.infoPictureBox.ToolTip = string.Empty;
                this.domainCheckBox.IsEnabled = false;
                this.domainLabel.IsEnabled = false;
                if (term != null)
                {
                    this.identifierTextBox.Text = term.InternalCode.ToCounterFormattedLabel();
                    this.nameTextBox.Text = term.GetFormattedNormalizedName();

                    // Only a term whose kind has a verb tag as root may change the domain flag by
                    // hand, and only when it does not belong to SCM. In every other case the box
                    // stays disabled and the tooltip says whether the flag is forced true or
                    // false.
                    if (term.Kind.HasAVerbTermTagAsARoot)
                    {
                        if (!term.BelongsToSCM)
                        {
                            this.domainCheckBox.IsEnabled = true;
                        }
                        else
                        {
                            this.infoPictureBox.ToolTip = Properties.Resources.FORCE_TRUE_BELONGS_TO_DOMAIN_FOR_BELONGS_TO_SCM_LABEL_TEXT;
                        }
                    }
                    else if (term.Kind.HasAnUnclassifiedTermTag)
                    {
                        this.infoPictureBox.ToolTip = Properties.Resources.FORCE_FALSE_BELONGS_TO_DOMAIN_LABEL_TEXT;
                    }
                    else
                    {
                        this.infoPictureBox.ToolTip = Properties.Resources.FORCE_TRUE_BELONGS_TO_DOMAIN_LABEL_TEXT;
                    }
                    this.domainCheckBox.IsChecked = term.BelongsToDomain;
                    this.accentsExceptionCheckBox.IsChecked = term.AccentsException;
                    this.customCapitalizationCheckBox.IsChecked = term.CustomCapitalization;

                    this.RefillImolaTranslationTab(term);
                }
                this.ignoreAccentsPictureBox.ToolTip = Properties.Resources.IGNORE_ACCENTS_EXCEPTION;
                this.customCapitalizationCheckBoxPictureBox.ToolTip = Properties.Resources.CUSTOM_CAPITALIZATION_TOOLTIP;
                // The info icon shows only when a branch above left a non-blank tooltip, so a null
                // term hides it here.
                if (this.infoPictureBox.ToolTip != null && !string.IsNullOrWhiteSpace(this.infoPictureBox.ToolTip.ToString()))
                {
                    this.infoPictureBox.Visibility = Visibility.Visible;
                }
                else
                {
                    this.infoPictureBox.Visibility = Visibility.Hidden;
                }

                this.termEditionUserControl1.Init(dataStore, term, isInsert, withoutNewTerm, language, ReadOnly: readOnly);
                // Only a true value is pushed into the view model. False leaves whatever value the
                // view model already has.
                if (AllowChangeClusters)
                {
                    if (this.termEditionUserControl1?.ViewModel != null)
                    {
                        this.termEditionUserControl1.ViewModel.AllowChangeClusters = AllowChangeClusters;
                    }
                }
                
                // When the user picks a tag in the child control, it calls back with a flag and
                // the tag. The domain checkbox state is then recomputed the same way as at the end
                // of Init.
                this.termEditionUserControl1.SelectedUnclassifiedTermTag += this.ChangeStateBelongsToDomainFromTermTag;

                this.termManagementControl1.Init(dataStore, term, isInsert, withoutNewTerm);
                this.termStatisticsControl1.Init(dataStore, term, isInsert, withoutNewTerm);
                this.termDocumentationControl1.Init(dataStore, term, isInsert, withoutNewTerm);

                this.translationTermsUserControl.Init(dataStore, term);

                // Opened from suggestions: name, domain flag and tag editing are locked and OK is
                // hidden, so Accept cannot be reached from this panel.
                if (fromSuggestions)
                {
                    this.nameTextBox.IsEnabled = false;
                    this.domainCheckBox.IsEnabled = false;

                    this.termEditionUserControl1.IsEnabled = false;
                    this.okButton.Visibility = Visibility.Hidden;
                }
                
                this.LoadRelationshipsofTerm();

                // With no tag selected, the handler ignores the value and leaves the flag
                // unchecked. An existing term keeps its stored flag; a new one takes the tag's
                // suggestion.
                var isBelongsToDomainEnabled = true;
                if (this.termEditionUserControl1.TermTag != null)
                {
                    isBelongsToDomainEnabled = this.termEditionUserControl1.TermTag.BelongsToDomain_Suggested;
                }

                // Runs last, after termEditionUserControl1 has selected its tag. It resets the
                // checkbox, label, tooltip and icon set by the term-based block above and derives
                // them from that tag instead.
                this.ChangeStateBelongsToDomainFromTermTag(term != null ? term.BelongsToDomain : isBelongsToDomainEnabled, this.termEditionUserControl1.TermTag);
                result = true;
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Saves the edit in stages: view-model validation, non-blank name, ValidateTerm, the
        /// similar-term check with optional confirmation, CreateOrUpdateTerm, then translations.
        /// Each failing stage shows its own message and stops, except a failing view model, for
        /// which this method shows nothing. Exceptions are logged and reported as CANNOT_EDIT_TERM,
        /// and finally clears the wait cursor.
        /// </summary>
        private void Accept()
        {
            var isAccepted = false;
            var updateClusters = false;
            // Trimmed once and used for every check and for the save, so the store receives the
            // name without surrounding spaces.
            var newNormalizedName = this.nameTextBox.Text.Trim();
            Term affectedTerm = null;
            List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> participatesAsExampleForClusterSlotInPatterns;
            try
            {
                if (this.termEditionUserControl1.ViewModel.IsValid())
                {
                    if (!string.IsNullOrWhiteSpace(newNormalizedName))
                    {
                        participatesAsExampleForClusterSlotInPatterns = null;
                        var alreadyExistsTerm = false;
                        var msgError = string.Empty;
                        // On failure, msgError or else the pattern list decides which message the
                        // else branch below shows.
                        if (this.dataStore.Vocabulary.ValidateTerm(this.EditingTerm, newNormalizedName, this.SelectedTermTag, this.SelectedClusters, true, out participatesAsExampleForClusterSlotInPatterns, this.termDocumentationControl1.AccKey, this.termDocumentationControl1.AccAlias, this.termDocumentationControl1.AccShpCode, out affectedTerm, out msgError, this.termEditionUserControl1.TermLanguage))
                        {
                            this.Cursor = Cursors.Wait;
                            var error = string.Empty;

                            // True when no similar term blocks the name. Otherwise error may
                            // describe the clash, and a non-blank error drives the confirmation
                            // below.
                            isAccepted = this.dataStore.Vocabulary.CheckSimilarTermsWhenAddTerm(newNormalizedName, this.termEditionUserControl1.EditingTerm, ref error, this.termEditionUserControl1.TermLanguage);

                            if (!isAccepted && !string.IsNullOrWhiteSpace(error))
                            {
                                string question = null;
                                if (this.termEditionUserControl1.EditingTerm != null)
                                {
                                    // Renaming an existing term asks for confirmation, while
                                    // keeping the same name, ignoring case, accepts without
                                    // asking. Example: editing 'River' to 'river' compares equal
                                    // and is accepted.
                                    if (string.Compare(this.termEditionUserControl1.EditingTerm.NormalizedName, newNormalizedName, true) != 0)
                                    {
                                        question = Properties.Resources.EDIT_TERM_SIMILAR_TERMS_CONFIRMATION_QUESTION_FORMAT;
                                    }
                                    else
                                    {
                                        isAccepted = true;
                                    }
                                }
                                else
                                {
                                    question = Properties.Resources.INSERT_TERM_SIMILAR_TERMS_CONFIRMATION_QUESTION_FORMAT;
                                }

                                if (!isAccepted)
                                {
                                    if (!string.IsNullOrWhiteSpace(question))
                                    {
                                        string existingName = null;
                                        // Drops the first two characters of error to get the text
                                        // passed as {2}. The full error is passed as {1}.
                                        existingName = error.Substring(2);
                                        // {0} joins the new name, " | " and the tag's
                                        // DescriptionFormat. With no tag the null concatenates as
                                        // empty, giving for example 'river | '.
                                        var tag = default(string);
                                        if (this.SelectedTermTag != null)
                                        {
                                            tag = this.SelectedTermTag.DescriptionFormat;
                                        }
                                        // Only OK accepts. Cancel or closing the box leaves
                                        // isAccepted false, and the method ends without saving.
                                        isAccepted = MessageBox.Show(Window.GetWindow(this), string.Format(question, newNormalizedName + " | " + tag, error, existingName), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK;
                                    }
                                }
                            }

                            if (isAccepted)
                            {
                                if (this.EditingTerm != null)
                                {
                                    var scopeNote = this.EditingTerm.ScopeNote;
                                }
                                // Reset so that only CreateOrUpdateTerm's result decides what
                                // follows.
                                isAccepted = false;
                                participatesAsExampleForClusterSlotInPatterns = null;
                                // A local copy is passed by ref because a property cannot be. For
                                // a new term the store creates the Term and returns it here. It is
                                // written back to EditingTerm once the save succeeds.
                                var internalEditingTerm = this.EditingTerm;
                                // Each lambda clears the cursor and reports one case: edit
                                // refused, insert refused, name already taken, or pattern errors
                                // passed to DeleteErrorsFunction. Unset nullable options fall back
                                // to false, and gender or number fall back to 0. The four
                                // translation boxes are passed as they stand.
                                isAccepted = this.dataStore.Vocabulary.CreateOrUpdateTerm(ref internalEditingTerm, newNormalizedName, this.SelectedTermTag, this.SelectedClusters, this.termEditionUserControl1.TermLanguage, this.termEditionUserControl1.AllowChangeClusters, this.RSHP_Type, this.termEditionUserControl1.Gender ?? 0, this.termEditionUserControl1.AllowChangeGender ?? false, this.termEditionUserControl1.Number ?? 0, this.termEditionUserControl1.AllowChangeNumber ?? false, this.termManagementControl1.Synchronize ?? false, this.termStatisticsControl1.App_BaseCorpus, this.termStatisticsControl1.DF, this.termStatisticsControl1.TFxDF, this.termStatisticsControl1.TF, this.termDocumentationControl1.HistoryNote, this.termDocumentationControl1.Sources, this.termDocumentationControl1.ClassificationCode, this.termDocumentationControl1.ScopeNote, null, this.domainCheckBox.IsChecked ?? false, this.termManagementControl1.Flag1 ?? false, this.termManagementControl1.Flag2 ?? false, this.termManagementControl1.Flag3 ?? false, this.termManagementControl1.Revised ?? false, this.accentsExceptionCheckBox.IsChecked ?? false, this.customCapitalizationCheckBox.IsChecked ?? false, out participatesAsExampleForClusterSlotInPatterns, () =>
                                {
                                    this.Cursor = null;
                                    MessageBox.Show(Window.GetWindow(this), Properties.Resources.CANNOT_EDIT_TERM, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                                },
                                    () =>
                                    {
                                        this.Cursor = null;
                                        MessageBox.Show(Window.GetWindow(this), Properties.Resources.CANNOT_INSERT_TERM, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                                    },
                                    () =>
                                    {
                                        this.Cursor = null;
                                        MessageBox.Show(Window.GetWindow(this), Properties.Resources.TERM_ALREADY_EXISTS, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                                    },
                                    () =>
                                    {
                                        this.Cursor = null;
                                        this.DeleteErrorsFunction(newNormalizedName, participatesAsExampleForClusterSlotInPatterns);
                                    }, out msgError, out affectedTerm, out alreadyExistsTerm, null, null, null, this.Translation1.Text, this.Translation2.Text, this.Translation3.Text, this.Translation4.Text, true);

                                if (isAccepted)
                                {
                                    // For a new term the saved instance comes back through
                                    // internalEditingTerm and becomes EditingTerm, so later calls
                                    // see the saved term.
                                    if (this.EditingTerm == null)
                                    {
                                        this.EditingTerm = internalEditingTerm;
                                    }
                                    if (this.translationTermsUserControl != null)
                                    {
                                        var collection = this.translationTermsUserControl.translationUserControls;
                                        if (collection != null && collection.Count > 0)
                                        {
                                            // Each translation control is pointed at the saved
                                            // term before it creates or removes its translation,
                                            // and any of them may set updateClusters.
                                            foreach (var textLanguage in collection.Values)
                                            {
                                                textLanguage.OriginalTerm = internalEditingTerm;
                                                textLanguage.CreateOrRemoveTranslation(textLanguage.LanguageTextBox, ref updateClusters);
                                            }
                                        }
                                    }
                                }

                                // When a translation set updateClusters, no result is raised and
                                // the panel stays open.
                                if (isAccepted && !updateClusters)
                                {
                                    this.Cursor = null;
                                    DialogResultHandLer?.Invoke(this, true);
                                }
                            }

                            this.Cursor = null;
                        }
                        else
                        {
                            // Validation failed. A specific msgError wins. Without one, a null or
                            // empty pattern list reports the name as taken, and a non-empty list
                            // shows the pattern errors.
                            if (string.IsNullOrWhiteSpace(msgError))
                            {
                                if (participatesAsExampleForClusterSlotInPatterns == null || ((participatesAsExampleForClusterSlotInPatterns != null && participatesAsExampleForClusterSlotInPatterns.Count ==0)))
                                {
                                    MessageBox.Show(Window.GetWindow(this), Properties.Resources.TERM_ALREADY_EXISTS, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                                }
                                else
                                {
                                    DeleteErrorsFunction(newNormalizedName, participatesAsExampleForClusterSlotInPatterns);
                                }
                            }
                            else
                            {
                                MessageBox.Show(Window.GetWindow(this), msgError, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(Window.GetWindow(this), Properties.Resources.VALIDATION_NAME_CANNOT_BE_EMPTY, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = null;
                isAccepted = false;
                updateClusters = false;
                MessageBox.Show(Properties.Resources.CANNOT_EDIT_TERM, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            finally
            {
                this.Cursor = null;
            }
        }

        /// <summary>
        /// Asks the vocabulary to turn the tuples into error entries for the new name, and shows
        /// them in the DeleteErrors dialog owned by this window.
        /// </summary>
        private void DeleteErrorsFunction(string newNormalizedName, List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> participatesAsExampleForClusterSlotInPatterns)
        {
            DeleteErrors.ShowErrors(this.dataStore.Vocabulary.GetTermUpdateErrorWhenParticipatingAsExampleForClusterSlotInPatterns(newNormalizedName, participatesAsExampleForClusterSlotInPatterns), Properties.Resources.FOUND_ERRORS_TITLE, Window.GetWindow(this));
        }

        /// <summary>
        /// A new term already exists in the store while its panel is open, so cancelling deletes
        /// it. If the delete fails, the panel stays open and no result is raised. An insert with no
        /// term only reports false.
        /// </summary>
        private void Cancel()
        {
            if (this.isInsert)
            {
                if (this.EditingTerm != null)
                {
                    if (this.EditingTerm.Delete())
                    {
                        DialogResultHandLer?.Invoke(this, false);
                    }
                    else
                    {
                        MessageBox.Show(Window.GetWindow(this), Properties.Resources.CANNOT_DELETE_1_TERM, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                else
                {
                    DialogResultHandLer?.Invoke(this, false);
                }
            }
            else
            {
                DialogResultHandLer?.Invoke(this, false);
            }
        }

        /// <summary>
        /// Recomputes the domain checkbox from a tag. A null tag clears and disables it, and a
        /// verb-root tag enables it. Any other tag keeps it disabled, with a tooltip saying the
        /// flag is forced false (unclassified) or true. Example: a plain tag with value false gives
        /// an unchecked, disabled box, the force-true tooltip and a visible icon.
        /// </summary>
        private void ChangeStateBelongsToDomainFromTermTag(bool isBelongsToDomainEnabled, Term_Tag selectedTermTag)
        {
            // Reset first so that a null tag leaves the box unchecked, disabled and without a
            // tooltip, whatever value was passed.
            this.domainCheckBox.IsChecked = false;
            this.domainLabel.IsEnabled = false;
            this.domainCheckBox.IsEnabled = false;
            this.infoPictureBox.ToolTip = string.Empty;
            if (selectedTermTag != null)
            {
                // The value comes from the caller: during Init the stored flag of an existing term
                // or the tag's suggested value for a new one, before the enabled state is decided.
                this.domainCheckBox.IsChecked = isBelongsToDomainEnabled;

                if (!selectedTermTag.HasAVerbTermTagAsARoot)
                {
                    if (selectedTermTag.HasAnUnclassifiedTermTag)
                    {
                        this.infoPictureBox.ToolTip = Properties.Resources.FORCE_FALSE_BELONGS_TO_DOMAIN_LABEL_TEXT;
                    }
                    else
                    {
                        this.infoPictureBox.ToolTip = Properties.Resources.FORCE_TRUE_BELONGS_TO_DOMAIN_LABEL_TEXT;
                    }
                }
                else
                {
                    this.infoPictureBox.ToolTip = string.Empty;
                    this.domainLabel.IsEnabled = true;
                    this.domainCheckBox.IsEnabled = true;
                }
            }

            // Same visibility rule as in Init, needed again because this method replaces the
            // tooltip.
            if (this.infoPictureBox.ToolTip != null && !string.IsNullOrWhiteSpace(this.infoPictureBox.ToolTip.ToString()))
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
        /// Loads the relationship and synonym lists for EditingTerm, which may be null for a new
        /// term. Creating relationships is enabled only when a term exists. Exceptions are logged
        /// and swallowed, so Init continues and can still return true.
        /// </summary>
        private void LoadRsphs()
        {
            try
            {
                this.scmRelationshipsUserControl.Init(this.dataStore, this.EditingTerm, true, null);
                // Removing before adding keeps exactly one subscription if this runs more than
                // once.
                this.scmRelationshipsUserControl.UpdateRSHP -= this.ScmRelationshipsUserControl_UpdateRSHP;
                this.scmRelationshipsUserControl.UpdateRSHP += this.ScmRelationshipsUserControl_UpdateRSHP;

                if (this.EditingTerm != null)
                {
                    this.scmRelationshipsUserControl.EnableCreateRshpOption();
                }

                // The synonym list uses the engine's equivalence semantic type, whereas the
                // relationship list passes null.
                this.synonymsUserControl.Init(this.dataStore, this.EditingTerm, true, this.dataStore.Engine.Semantics_EquivalenceType);
                this.synonymsUserControl.UpdateRSHP -= this.SynonymsUserControl_UpdateRSHP;
                this.synonymsUserControl.UpdateRSHP += this.SynonymsUserControl_UpdateRSHP;

                if (this.EditingTerm != null)
                {
                    this.synonymsUserControl.EnableCreateRshpOption();
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// A change in the synonym list refreshes the relationship list, and the handler below does
        /// the reverse, so an edit in one list shows in the other.
        /// </summary>
        private void SynonymsUserControl_UpdateRSHP(KE sourceKE, KE destinationKE, SemanticItem selectedSemantic, ActionForRelationships actionRelationship, bool relationships)
        {
            if (this.scmRelationshipsUserControl != null)
            {
                this.scmRelationshipsUserControl.RefreshCommandFunction(null);
            }
        }

        private void ScmRelationshipsUserControl_UpdateRSHP(KE sourceKE, KE destinationKE, SemanticItem selectedSemantic, ActionForRelationships actionRelationship, bool relationships)
        {
            if (this.synonymsUserControl != null)
            {
                this.synonymsUserControl.RefreshCommandFunction(null);
            }
        }

        /// <summary>
        /// Acts only when CAKEEngine.IsImola is true and a term is given. It relabels the tab from
        /// the artifact, then copies Idiom1 to Idiom4 into the four boxes. Otherwise the boxes keep
        /// their current text.
        /// </summary>
        private void RefillImolaTranslationTab(Term term)
        {
            if (CAKEEngine.IsImola)
            {
                if (term != null)
                {
                    this.LoadImolaLabelsDescription();

                    this.Translation1.Text = term.Idiom1;
                    this.Translation2.Text = term.Idiom2;
                    this.Translation3.Text = term.Idiom3;
                    this.Translation4.Text = term.Idiom4;
                }
            }
        }

        private void ShowImolaTabTranslations()
        {
            if (CAKEEngine.IsImola)
            {
                this.TranslationsTab.Visibility = Visibility.Visible;
            }
            else
            {
                // Collapsed rather than Hidden, so the tab takes no room in the layout.
                this.TranslationsTab.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Loads the translation-header artifacts, takes the first of that type and loads its
        /// contents if needed. It then labels each field whose tag matches idiom1 to idiom4 with
        /// the value plus a colon; for example, value 'X' under idiom2 gives 'X:'. Without
        /// metaproperties the default resource labels apply. With no artifact, or no matching tag,
        /// a label keeps its current content.
        /// </summary>
        private void LoadImolaLabelsDescription()
        {
            this.dataStore.Engine.LoadArtifacts(this.dataStore.Engine.HeadersTranslationArtifactType, false, false);
            var artifact = this.dataStore.Engine.Artifacts.Values.Cast<Artifact>().Where(internalArtifact => internalArtifact.ArtifactType == this.dataStore.Engine.HeadersTranslationArtifactType).FirstOrDefault();
            if (artifact != null)
            {
                CakeIntegerDictionary<Artifact> loadedArtifacts = null;
                if (!artifact.IsLoaded)
                {
                    artifact.LoadContents(false, false, ref loadedArtifacts);
                }
                var metaproperties = artifact.MetaProperties;
                if (metaproperties != null && metaproperties.Count > 0)
                {
                    foreach (var metaproperty in metaproperties)
                    {
                        if (string.Compare(metaproperty.TagAsString, idiom1) == 0)
                        {
                            this.Translation1Label.Content = string.Format("{0}:", metaproperty.ValueAsString);
                        }
                        if (string.Compare(metaproperty.TagAsString, idiom2) == 0)
                        {
                            this.Translation2Label.Content = string.Format("{0}:", metaproperty.ValueAsString);
                        }
                        if (string.Compare(metaproperty.TagAsString, idiom3) == 0)
                        {
                            this.Translation3Label.Content = string.Format("{0}:", metaproperty.ValueAsString);
                        }
                        if (string.Compare(metaproperty.TagAsString, idiom4) == 0)
                        {
                            this.Translation4Label.Content = string.Format("{0}:", metaproperty.ValueAsString);
                        }
                    }
                }
                else
                {
                    this.Translation1Label.Content = TermWindowResources.Translation1;
                    this.Translation2Label.Content = TermWindowResources.Translation2;
                    this.Translation3Label.Content = TermWindowResources.Translation3;
                    this.Translation4Label.Content = TermWindowResources.Translation4;
                }
            }
        }

        /// <summary>
        /// Built on first read and then reused. It is passed as the exception list to
        /// DisableAllComponents in read-only mode.
        /// </summary>
        private FrameworkElement[] readOnlyElements;
        public FrameworkElement[] Exceptions
        {
            get
            {
                if (readOnlyElements == null)
                {
                    readOnlyElements = new FrameworkElement[]
                    {
                this.cancelButton, // Cancel button should be always enabled.
                    };
                }
                return readOnlyElements;
            }
        }

        /// <summary>
        /// Applies the readOnly flag stored by Init, so Init must run before this is called. When
        /// readOnly is false nothing changes.
        /// </summary>
        internal void Window_ContentRendered()
        {
            if (this.readOnly)
            {
                this.DisableAllComponents(this.Exceptions);
            }
        }

        #region Buttons
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Cancel();
        }

        /// <summary>
        /// Runs Accept, which raises DialogResultHandLer only after a complete save.
        /// </summary>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            this.Accept();
        }
        #endregion

    }
    #endregion
}
