/*
 * Lets the user create a new term or edit an existing one, and reports the outcome to its host
 * through DialogResultHandLer: true after a successful save, false on cancel. Init must run first:
 * it stores the data store and mode, fills the name and domain controls from the term, and
 * initializes the semantic, documentation, translation and relationship child controls. The term
 * being edited, its tag, clusters and language live in termSemanticUserControl, which the
 * properties here simply expose. Accept validates the input, asks the user to confirm when similar
 * terms exist, saves through the vocabulary and then writes the translations. Cancel deletes a
 * term that an insert has already saved.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cake.Engine;
using Cake.DomainReuser.BLL;
using Cake.Utilities;
using Privara.Windows;
using KnowledgeManager.PL.Terminology.TermEdition.TranslationsUserControl;
using KnowledgeManager.PL.Thesaurus.RelationshipsWPF;
using KnowledgeManager.PL.DeleteErrorsWPF;

#endregion

namespace KnowledgeManager.PL.Terminology.TermEdition
{
    /// <summary>
    /// Ventana con la que se añaden o editan Terminos
    /// </summary>
    public partial class TermRalsarenWindow : System.Windows.Controls.UserControl, IDisposable
    {

        #region Fields (6)

        /// <summary>
        /// Null until Init runs; Accept, DeleteErrorsFunction and the Imola label loading all read
        /// the vocabulary or engine through it.
        /// </summary>
        protected DataStore dataStore;
        /// <summary>
        /// Chooses what Cancel does: in insert mode a term already saved by Accept is deleted
        /// before false is reported.
        /// </summary>
        private bool isInsert;        
        /// <summary>
        /// Set only by the Init overload that takes it as an int; calling the other overload
        /// directly leaves the previous value, which is 0 on a fresh control. It is passed on to
        /// the semantic and documentation controls.
        /// </summary>
        private int withoutNewTerm;

        // Para identificar los idiomas
        private const string idiom1 = "idiom1";
        /// <summary>
        /// Compared with each metaproperty tag of the header-translation artifact in
        /// LoadImolaLabelsDescription.
        /// </summary>
        private const string idiom2 = "idiom2";
        private const string idiom3 = "idiom3";
        private const string idiom4 = "idiom4";

        /// <summary>
        /// Built lazily by Exceptions and reused on later reads.
        /// </summary>
        private FrameworkElement[] readOnlyElements;
        /// <summary>
        /// Set by Init; passed to the semantic control, and read by Window_ContentRendered to
        /// decide whether to disable the inputs.
        /// </summary>
        private bool readOnly;

        #endregion Members


        #region Properties (4)

        
        
        /// <summary>
        /// Has no storage of its own. For an insert it stays null until Accept saves the term and
        /// assigns the created one, which is what lets Cancel delete it.
        /// </summary>
        public Term EditingTerm
        {
            set
            {
                this.termSemanticUserControl.EditingTerm = value;
            }
            get
            {
                return this.termSemanticUserControl.EditingTerm;
            }
        }

       
        
        /// <summary>
        /// Passed to validation and saving; its DescriptionFormat is also shown next to the name in
        /// the similar-terms confirmation.
        /// </summary>
        public Term_Tag SelectedTermTag
        {
            get
            {
               return this.termSemanticUserControl.TermTag;       
            }

        }

        /// <summary>
        /// Read-only pass-through, sent to CreateOrUpdateTerm as the relationship type.
        /// </summary>
        public SemanticItem RSHP_Type
        {
            get { return this.termSemanticUserControl.RelationshipType; }
        }

        /// <summary>
        /// The cluster set that is validated and saved with the term.
        /// </summary>
        public HashSet<SemanticItem> SelectedClusters
        {
            set { this.termSemanticUserControl.Clusters = value; }
            get { return this.termSemanticUserControl.Clusters; }
        }

        #endregion Properties
               

        #region Events (1)

        /// <summary>
        /// Raised with true by Accept only after the save and every translation step succeed, and
        /// with false by Cancel.
        /// </summary>
        public event EventHandler<bool> DialogResultHandLer;


        #endregion Events


        #region Constructors (1)

        /// <summary>
        /// Focusing the name box here happens before any data is loaded; the control cannot be used
        /// until Init supplies the data store.
        /// </summary>
        public TermRalsarenWindow()
        {
            this.InitializeComponent();
            this.SetFocusOnUIElement(this.nameTextBox);
            this.ShowImolaTabTranslations();
        }
        #endregion Constructors

        #region Methods (18)
        /// <summary>
        /// Only the translation control is disposed; the null-conditional call avoids an exception
        /// if it was never created.
        /// </summary>
        public void Dispose()
        {
            this.translationTermsUserControl?.Dispose();
        }
        // Public Methods (1) 
        /// <summary>
        ///  // Initializes the Window
        /// </summary>
        /// <param name="dataStore"></param>
        /// <param name="term"></param>
        /// <param name="isInsert"></param>
        /// <param name="withoutNewTerm"></param>
        public bool Init(DataStore dataStore, Term term, bool isInsert, int withoutNewTerm, Language language = null, bool AllowChangeClusters = false, bool ReadOnly = false)
        {
            // Stored here because the overload it forwards to has no withoutNewTerm parameter and
            // reads the field instead.
            this.withoutNewTerm = withoutNewTerm;
            this.readOnly = ReadOnly;
            // The bool argument selects the other overload, so this path never locks the form for
            // suggestions.
            return this.Init(dataStore, term, isInsert, false, language, AllowChangeClusters, ReadOnly);
        }

        /// <summary>
        /// Returns true when every step ran. Any exception is logged and false is returned, which
        /// can leave the form partly filled.
        /// </summary>
        public bool Init(DataStore dataStore, Term term, bool isInsert, bool fromSuggestions = false, 
            Language language = null, bool AllowChangeClusters = false, bool ReadOnly = false)
        {
            // Result is set to true once every step has run; a failure returns false.
            bool Result = false;
            this.readOnly = ReadOnly;
            try
            {                
                this.dataStore = dataStore;
                this.isInsert = isInsert;
                // Start from a blank tooltip and disabled domain controls. Only a verb-rooted term
                // outside SCM re-enables the checkbox below.
                this.infoPictureBox.ToolTip = String.Empty;
                this.domainCheckBox.IsEnabled = false;
                this.domainLabel.IsEnabled = false;

                // A null term means an insert: the name, identifier and checkboxes keep their XAML
                // defaults.
                if (term != null)
                {    
                    this.identifierTextBox.Text = term.InternalCode.ToCounterFormattedLabel();
                    this.nameTextBox.Text = term.GetFormattedNormalizedName();
                    // Three cases. A verb-rooted tag lets the user choose unless the term belongs
                    // to SCM, where a tooltip says the flag is forced true. An unclassified tag
                    // shows a forced-false tooltip, and any other tag a forced-true tooltip.
                    if (term.Kind.HasAVerbTermTagAsARoot)
                    {
                        if (!term.BelongsToSCM)
                        {
                            this.domainCheckBox.IsEnabled = true;
                        }                        
                        else
                        {
                            this.infoPictureBox.ToolTip = KnowledgeManager.PL.Properties.Resources.FORCE_TRUE_BELONGS_TO_DOMAIN_FOR_BELONGS_TO_SCM_LABEL_TEXT;
                        }
                    }
                    else if (term.Kind.HasAnUnclassifiedTermTag)
                    {
                        this.infoPictureBox.ToolTip = KnowledgeManager.PL.Properties.Resources.FORCE_FALSE_BELONGS_TO_DOMAIN_LABEL_TEXT;
                    }
                    else
                    {
                        this.infoPictureBox.ToolTip = KnowledgeManager.PL.Properties.Resources.FORCE_TRUE_BELONGS_TO_DOMAIN_LABEL_TEXT;
                    }                       
                    
                    // The stored flag is shown even when the checkbox is disabled, because Accept
                    // sends IsChecked whether or not the box is enabled.
                    this.domainCheckBox.IsChecked = term.BelongsToDomain;                        
                    this.accentsExceptionCheckBox.IsChecked = term.AccentsException;
                    this.customCapitalizationCheckBox.IsChecked = term.CustomCapitalization;
                    // Only has an effect when the engine runs in Imola mode.
                    this.RefillImolaTranslationTab(term);
                }               

                this.ignoreAccentsPictureBox.ToolTip = KnowledgeManager.PL.Properties.Resources.IGNORE_ACCENTS_EXCEPTION;
                this.customCapitalizationCheckBoxPictureBox.ToolTip = KnowledgeManager.PL.Properties.Resources.CUSTOM_CAPITALIZATION_TOOLTIP;

                // The info icon is shown only when a non-blank tooltip was chosen; Hidden rather
                // than Collapsed keeps its layout space.
                if (this.infoPictureBox.ToolTip != null && !String.IsNullOrWhiteSpace(this.infoPictureBox.ToolTip.ToString()))
                {
                    this.infoPictureBox.Visibility = Visibility.Visible;
                }
                else
                {
                    this.infoPictureBox.Visibility = Visibility.Hidden;
                }                                

                // Must run before the AllowChangeClusters step and before TermTag is read at the
                // end, since both depend on what this call sets up.
                this.termSemanticUserControl.Init(this.dataStore, term, isInsert,
                    withoutNewTerm, language, this.readOnly);

                // False never reaches the view model, so in that case the view model's own default
                // stays in force.
                if (AllowChangeClusters)
                {
                    //Es en este último caso que se abre desde la aplicación de términos para editar y los clusters pueden modificarse
                    if (this.termSemanticUserControl?.ViewModel != null)
                    {
                        this.termSemanticUserControl.ViewModel.AllowChangeClusters = AllowChangeClusters;
                    }
                }

                // Makes a new tag choice in the semantic control re-run the domain logic, so the
                // checkbox follows the newly picked tag.
                this.termSemanticUserControl.SelectedUnclassifiedTermTag += this.ChangeStateBelongsToDomainFromTermTag;

                this.termDocumentationControl1.Init(dataStore, term, isInsert, withoutNewTerm);
                this.translationTermsUserControl.Init(this.dataStore, term);

                // A term opened from suggestions can only be looked at: the name and semantic
                // controls are locked and OK is hidden, leaving Cancel to close the panel.
                if (fromSuggestions)
                {
                    this.nameTextBox.IsEnabled = false;
                    this.domainCheckBox.IsEnabled = false;
                    this.termSemanticUserControl.IsEnabled = false;
                    this.okButton.Visibility = Visibility.Hidden;
                }

                // Existing terms get their relationships loaded; for a new term the relationships
                // tab is removed instead.
                this.LoadRelationshipsofTerm();

                // This call runs last and overwrites the domain state set earlier from the term.
                // When a tag is selected, an existing term keeps its stored flag; otherwise the
                // checkbox is checked exactly when the name box is enabled.
                this.ChangeStateBelongsToDomainFromTermTag(term != null ? term.BelongsToDomain : this.nameTextBox.IsEnabled, this.termSemanticUserControl.TermTag);
                Result = true;
            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                Result = false;
            }
            return Result;
        }

        #region Private Methods (15)

        /// <summary>
        /// Saves the form. Nothing happens here unless the semantic view model is valid and the
        /// trimmed name is not blank. Validation failures, similar-term refusals and save errors
        /// each end in a message, and the host is notified only on full success.
        /// </summary>
        void Accept()
        {
            bool accept = false;
            bool cancel = false;
            // Leading and trailing spaces are removed, so " casa " is validated and saved as
            // "casa".
            string newNormalizedName = this.nameTextBox.Text.Trim();
            // Filled by validation or saving with the pattern slots in which the term appears as
            // an example. A non-empty list sends the user to the delete-errors dialog instead of a
            // plain warning.
            List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> participatesAsExampleForClusterSlotInPatterns = null;
            Term existingTerm;

            try
            {
                if (this.termSemanticUserControl.ViewModel.IsValid())
                {
                    // El término que se está editando tiene un nombre en la UI que no es vacío
                    if (!String.IsNullOrWhiteSpace(newNormalizedName))
                    {
                        System.String errorMessage;
                        bool canBeSet = false;

                        // The duplicate check (existingTerm) and the documentation keys are
                        // checked before anything is written. A false result is explained in the
                        // else branch below.
                        if (this.dataStore.Vocabulary.ValidateTerm(this.EditingTerm, newNormalizedName,
                                this.SelectedTermTag, this.SelectedClusters,
                                true, out participatesAsExampleForClusterSlotInPatterns,
                                this.termDocumentationControl1.AccKey, this.termDocumentationControl1.AccAlias, this.termDocumentationControl1.AccShpCode, out existingTerm, out errorMessage, this.termSemanticUserControl.TermLanguage))
                        {
                            // The wait cursor is cleared before every message box and again in the
                            // finally block, so no path leaves it set.
                            this.Cursor = Cursors.Wait;

                            String outSimilarTerms = String.Empty;
                            // True means no similar terms block the name; otherwise the list of
                            // similar terms comes back in outSimilarTerms.
                            accept = this.dataStore.Vocabulary.CheckSimilarTermsWhenAddTerm(newNormalizedName,
                                    this.termSemanticUserControl.EditingTerm, ref outSimilarTerms,
                                    this.termSemanticUserControl.TermLanguage);
                            // If accept is false but the list is blank, no message is shown and
                            // nothing is saved.
                            if (!accept && !String.IsNullOrWhiteSpace(outSimilarTerms))
                            {
                                String message = null;

                                if (this.termSemanticUserControl.EditingTerm != null)
                                {
                                    // El término que se está editando tiene un texto diferente al que tenía
                                    if (String.Compare(this.termSemanticUserControl.EditingTerm.NormalizedName, newNormalizedName,
                                        true) != 0)
                                    {
                                        message = KnowledgeManager.PL.Properties.Resources.EDIT_TERM_SIMILAR_TERMS_CONFIRMATION_QUESTION_FORMAT;
                                    }
                                    else
                                    {
                                        accept = true;
                                    }
                                }
                                // se está insertando un término
                                else
                                {
                                    message = KnowledgeManager.PL.Properties.Resources.INSERT_TERM_SIMILAR_TERMS_CONFIRMATION_QUESTION_FORMAT;
                                }

                                if (!accept && !String.IsNullOrWhiteSpace(message))
                                {
                                    String outSimilarTerms1 = null;
                                    // The second copy drops the first two characters of the list
                                    // and fills placeholder {2} of the message format, while the
                                    // full list fills {1}.
                                    outSimilarTerms1 = outSimilarTerms.Substring(2);
                                    string belongsToBlock = null;
                                    if (this.SelectedTermTag != null)
                                    {
                                        // With no tag selected this stays null, so placeholder {0}
                                        // becomes the name followed by " | " and nothing after it.
                                        belongsToBlock = SelectedTermTag.DescriptionFormat;
                                    }
                                    // Only OK confirms; Cancel or closing the box leaves accept
                                    // false and skips the save.
                                    accept = MessageBox.Show(Window.GetWindow(this), String.Format(message, newNormalizedName + " | " + belongsToBlock, outSimilarTerms, outSimilarTerms1), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK;
                                }
                            }

                            if (accept)
                            {
                                if(this.EditingTerm != null)
                                {
                                    String scopenote = this.EditingTerm.ScopeNote;
                                }
                                // Both are reset so that after this point they reflect only the
                                // outcome of the save.
                                accept = false;
                                participatesAsExampleForClusterSlotInPatterns = null;
                                // Passed by ref: for an insert it starts as null and receives the
                                // created term on success.
                                var newTerm = this.EditingTerm;
                                // The four lambdas handle, in order: a failed edit, a failed
                                // insert, a name that already exists, and the term being a pattern
                                // example. Each first clears the wait cursor so the dialog does
                                // not open under it.
                                accept = this.dataStore.Vocabulary.CreateOrUpdateTerm(ref newTerm, newNormalizedName,
                                        this.SelectedTermTag, this.SelectedClusters,
                                        this.termSemanticUserControl.TermLanguage,
                                        this.termSemanticUserControl.AllowChangeClusters,
                                        this.RSHP_Type, this.termSemanticUserControl.Gender.GetValueOrDefault(), this.termSemanticUserControl.AllowChangeGender.GetValueOrDefault(),
                                        this.termSemanticUserControl.Number.GetValueOrDefault(), this.termSemanticUserControl.AllowChangeNumber.GetValueOrDefault(),
                                        false, 0, 0, 0, 0,
                                        termDocumentationControl1.HistoryNote,
                                        termDocumentationControl1.Sources,
                                        termDocumentationControl1.ClassificationCode,
                                        termDocumentationControl1.ScopeNote,
                                        String.Empty,
                                        this.domainCheckBox.IsChecked.GetValueOrDefault(),
                                        false,
                                        false,
                                        false,
                                        false,
                                        this.accentsExceptionCheckBox.IsChecked.GetValueOrDefault(),
                                        this.customCapitalizationCheckBox.IsChecked.GetValueOrDefault(),
                                        out participatesAsExampleForClusterSlotInPatterns,
                                        () => {
                                            this.Cursor = null;
                                            MessageBox.Show(Window.GetWindow(this),
                                                KnowledgeManager.PL.Properties.Resources.CANNOT_EDIT_TERM,
                                                WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK,
                                                MessageBoxImage.Warning);
                                        },
                                        () => {
                                            this.Cursor = null;
                                            MessageBox.Show(Window.GetWindow(this),
                                                KnowledgeManager.PL.Properties.Resources.CANNOT_INSERT_TERM,
                                                WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK,
                                                MessageBoxImage.Warning);
                                        },
                                        () => {
                                            this.Cursor = null;
                                            MessageBox.Show(Window.GetWindow(this),
                                                KnowledgeManager.PL.Properties.Resources.TERM_ALREADY_EXISTS,
                                                WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK,
                                                MessageBoxImage.Warning);
                                        },
                                        () => {
                                            // The closure and the out argument share the same
                                            // captured variable, so this callback sees whatever
                                            // list the save has written to it by the time it runs.
                                            this.Cursor = null;
                                            DeleteErrorsFunction(newNormalizedName,
                                                participatesAsExampleForClusterSlotInPatterns);
                                        }, out errorMessage, out existingTerm, out canBeSet, 
                                        this.termDocumentationControl1.AccKey,
                                        this.termDocumentationControl1.AccAlias,
                                        this.termDocumentationControl1.AccShpCode,
                                        String.Empty, String.Empty, String.Empty, String.Empty,
                                        canAddFreelingUser: true);


                                // Translations are written only after the term exists, because
                                // each translation control is pointed at the saved term.
                                if (accept)
                                {
                                    // On insert EditingTerm is set once the save succeeds, which
                                    // lets a later Cancel delete the term that was just created.
                                    if (this.EditingTerm == null)
                                    {
                                        // Only the insert case is replaced; an edited term keeps
                                        // its existing instance.
                                        this.EditingTerm = newTerm;
                                    }
                                    foreach (LanguageForTranslateUserControl item in this.translationTermsUserControl.translationUserControls.Values)
                                    {
                                        item.OriginalTerm = newTerm;
                                        // Any translation control may set cancel through the ref
                                        // argument. The term stays saved even then, and in insert
                                        // mode a later Cancel deletes it.
                                        item.CreateOrRemoveTranslation(item.LanguageTextBox, ref cancel);
                                    }
                                }
                                // When a translation step cancels, no result is raised and the
                                // panel stays open.
                                if (accept && !cancel)
                                {
                                    this.Cursor = null;
                                    this.DialogResultHandLer?.Invoke(this, true);
                                }
                            }

                            this.Cursor = null;
                        }
                        else
                        {
                            // A blank error message with a null or empty pattern list means the
                            // name is a duplicate. A non-empty list opens the delete-errors
                            // dialog. Any other error text is shown as it is.
                            if (String.IsNullOrWhiteSpace(errorMessage))
                            {
                                // Hay que mirar si el término existe en un patrón u otro sitio y ofrecer la posibilidad de borrarlo
                                if (participatesAsExampleForClusterSlotInPatterns == null || (participatesAsExampleForClusterSlotInPatterns != null && participatesAsExampleForClusterSlotInPatterns.Count == 0))
                                {
                                    MessageBox.Show(Window.GetWindow(this), KnowledgeManager.PL.Properties.Resources.TERM_ALREADY_EXISTS, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                                }
                                else
                                {
                                    DeleteErrorsFunction(newNormalizedName, participatesAsExampleForClusterSlotInPatterns);
                                }
                            }
                            else
                            {
                                MessageBox.Show(Window.GetWindow(this), errorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                            }
                        }
                    }
                    else
                    {
                        // Shown for a blank or whitespace-only name, before any vocabulary call is
                        // made.
                        MessageBox.Show(Window.GetWindow(this), KnowledgeManager.PL.Properties.Resources.VALIDATION_NAME_CANNOT_BE_EMPTY, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unexpected errors are logged and reported as a failed edit, even during an
                // insert, in a box shown without an owner window.
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                this.Cursor = null;
                accept = false;
                cancel = false;
                MessageBox.Show(KnowledgeManager.PL.Properties.Resources.CANNOT_EDIT_TERM,
                                    WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK,
                                    MessageBoxImage.Warning);
            }                     
                finally
            {
                this.Cursor = null;
            }
        }

        /// <summary>
        /// Asks the vocabulary for the errors caused by the name's use as a pattern-slot example
        /// and shows them in a dialog owned by this control's window.
        /// </summary>
        private void DeleteErrorsFunction(string newNormalizedName,
                        List<Tuple<Pattern, Pattern_SLOT, SemanticItem, Int32>> participatesAsExampleForClusterSlotInPatterns)
        {
            DeleteErrors.ShowErrors(this.dataStore.Vocabulary.GetTermUpdateErrorWhenParticipatingAsExampleForClusterSlotInPatterns(newNormalizedName,
                participatesAsExampleForClusterSlotInPatterns),
                KnowledgeManager.PL.Properties.Resources.FOUND_ERRORS_TITLE, Window.GetWindow(this),
            false);
        }

        void Cancel()
        {
            // In edit mode Cancel only reports false. In insert mode it first deletes EditingTerm,
            // which is set only after a successful save, and if that delete fails the panel
            // stays open. An insert cancelled before anything was saved only reports false.
            if (!this.isInsert)
            {
                this.DialogResultHandLer?.Invoke(this, false);
            }
            else
            {
                // EditingTerm is non-null here either because Accept saved the term and a
                // translation step then cancelled, or because Init was given a term.
                if (this.EditingTerm != null)
                {
                    if (this.EditingTerm.Delete())
                    {
                        this.DialogResultHandLer?.Invoke(this, false);
                    }
                    else
                    {
                        MessageBox.Show(Window.GetWindow(this), KnowledgeManager.PL.Properties.Resources.CANNOT_DELETE_1_TERM, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                else
                {
                    this.DialogResultHandLer?.Invoke(this, false);
                }
            }
        }
        /// <summary>
        /// Resets the domain controls and then rebuilds them from the selected tag. Only tags
        /// rooted in a verb tag let the user change the flag; unclassified tags show a forced-false
        /// tooltip and all other tags a forced-true tooltip. The checkbox value is set from the
        /// first argument, which Init gives as the stored flag of an existing term.
        /// </summary>
        private void ChangeStateBelongsToDomainFromTermTag(bool isBelongsToDomainEnabled, Term_Tag selectedTermTag)
        {
            // Everything is reset first, so moving from a verb-rooted tag to another tag disables
            // the checkbox again.
            this.domainCheckBox.IsChecked = false;
            this.domainLabel.IsEnabled = false;
            this.domainCheckBox.IsEnabled = false;
            this.infoPictureBox.ToolTip = String.Empty;
            if (selectedTermTag != null)
            {
                // The value is applied for every non-null tag, including those whose checkbox
                // stays disabled. A null tag leaves it unchecked and disabled.
                this.domainCheckBox.IsChecked = isBelongsToDomainEnabled;
                if (!selectedTermTag.HasAVerbTermTagAsARoot)
                {
                    if (selectedTermTag.HasAnUnclassifiedTermTag)
                    {
                        this.infoPictureBox.ToolTip = KnowledgeManager.PL.Properties.Resources.FORCE_FALSE_BELONGS_TO_DOMAIN_LABEL_TEXT;
                    }
                    else
                    {
                        this.infoPictureBox.ToolTip = KnowledgeManager.PL.Properties.Resources.FORCE_TRUE_BELONGS_TO_DOMAIN_LABEL_TEXT;
                    }
                }
                else
                {
                    this.infoPictureBox.ToolTip = String.Empty;
                    this.domainLabel.IsEnabled = true;
                    this.domainCheckBox.IsEnabled = true;
                }     
            }
            // Same visibility rule as in Init: the icon shows only for a non-blank tooltip.
            if (this.infoPictureBox.ToolTip != null && !String.IsNullOrWhiteSpace(this.infoPictureBox.ToolTip.ToString()))
            {
                this.infoPictureBox.Visibility = Visibility.Visible;
            }
            else
            {
                this.infoPictureBox.Visibility = Visibility.Hidden;
            }                                
        }

        /// <summary>
        /// Has no logic of its own and just calls LoadRsphs.
        /// </summary>
        private void LoadRelationshipsofTerm()
        {
            this.LoadRsphs();
        }

        /// <summary>
        /// Errors are logged and swallowed, so a failure here does not make Init return false.
        /// </summary>
        private void LoadRsphs()
        {
            try
            {
                if(this.EditingTerm != null)
                {
                    // The term is needed to initialize the relationships control.
                    this.scmRelationshipsUserControl.Init(this.dataStore, this.EditingTerm, true);
                }
                else
                {
                    // A term that has not been saved yet has no relationships, so the tab is
                    // removed.
                    this.tabControl1.Items.Remove(tabPage2);
                }
            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
            }
        }

        #region Imola
        /// <summary>
        /// Does nothing unless the engine is in Imola mode and a term was given.
        /// </summary>
        void RefillImolaTranslationTab(Term term)
        {
            if (CAKEEngine.IsImola)
            {
                if (term != null)
                {
                    this.LoadImolaLabelsDescription();
                }
            }
        }

        void ShowImolaTabTranslations()
        {
            if (CAKEEngine.IsImola)
            {
            }
        }

        /// <summary>
        /// Loads the header-translation artifacts, takes the first one of that type, loads its
        /// contents if needed and walks its metaproperties, comparing each tag with the idiom
        /// constants.
        /// </summary>
        void LoadImolaLabelsDescription()
        {
            this.dataStore.Engine.LoadArtifacts(this.dataStore.Engine.HeadersTranslationArtifactType, false, false);
            // FirstOrDefault yields null when no artifact of that type was loaded, and then the
            // method returns without doing anything.
            Artifact filteredArtifact = this.dataStore.Engine.Artifacts.Values.Cast<Artifact>().Where(internalArtifact => internalArtifact.ArtifactType == this.dataStore.Engine.HeadersTranslationArtifactType).FirstOrDefault();
            if (filteredArtifact != null)
            {
                CakeIntegerDictionary<Artifact> subArtifacts = null;

                // Contents are loaded only when the artifact is not loaded yet, which avoids
                // reloading it on every Init.
                if (!filteredArtifact.IsLoaded)
                {
                    filteredArtifact.LoadContents(false, false, ref subArtifacts);
                }

                var metas = filteredArtifact.MetaProperties;
                // A null or empty metaproperty collection skips the loop.
                if (metas != null && metas.Count > 0)
                {
                    foreach (var meta in metas)
                    {
                        if (string.Compare(meta.TagAsString, idiom1) == 0)
                        {
                        }
                        if (string.Compare(meta.TagAsString, idiom2) == 0)
                        {
                        }
                        if (string.Compare(meta.TagAsString, idiom3) == 0)
                        {
                        }
                        if (string.Compare(meta.TagAsString, idiom4) == 0)
                        {
                        }
                    }
                }
            }
        }
        #endregion

        #endregion Private Methods

        #endregion Methods

        /// <summary>
        /// Holds the elements that stay enabled in read-only mode; only the Cancel button is in it,
        /// so a read-only panel can still be closed.
        /// </summary>
        public FrameworkElement[] Exceptions
        {
            get
            {
                if (this.readOnlyElements == null)
                {
                    this.readOnlyElements = new FrameworkElement[] { this.cancelButton };
                }
                return this.readOnlyElements;
            }
        }

        // Evento que salta cuando hay cambios en la ventana
        internal void Window_ContentRendered()
        {
            // Every element except those listed in Exceptions is disabled.
            if (this.readOnly)
            {
                // Deshabilitamos todos los componentes que no tienen que ver con 
                // el cancelar
                this.DisableAllComponents(this.Exceptions);                
            }            
        }      

        #region Events Subscriptions
        /// <summary>
        /// Cancel decides whether a term saved during an insert must be deleted before false is
        /// reported.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Cancel();
        }
               
        /// <summary>
        /// Accept raises the result event itself, and only after a full save; any other outcome
        /// leaves the panel open.
        /// </summary>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            this.Accept();
        }
        #endregion
    }
}
