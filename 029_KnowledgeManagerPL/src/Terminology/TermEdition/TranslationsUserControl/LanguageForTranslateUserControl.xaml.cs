/*
 * Edits the translation of one original term into one language through a single text box. Init
 * records the data store, engine, term and language, loads any existing translation from the
 * engine into the box, and stores its text as the baseline. When the box loses focus with text
 * that differs from that baseline, CreateOrRemoveTranslation does one of four things: replaces the
 * translation, changes only its capitalization, creates a first translation, or deletes it. The
 * baseline is reset after each successful change. AddNewTermNoGUI creates new terms without
 * dialogs, and a Yes/No prompt appears only when the text is already another term's translation.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Properties;
using Cake.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace KnowledgeManager.PL.Terminology.TermEdition.TranslationsUserControl
{
    /// <summary>
    /// Interaction logic for LanguageForTranslateUserControl.xaml
    /// </summary>
    public partial class LanguageForTranslateUserControl : UserControl, IDisposable
    {
        #region Members

        private Term _OriginalTerm;
        private Term _PreviousTranslation;
        private Language _TranslationLanguage;

        private CAKEEngine _Engine;
        private DataStore _workingDataStore;
        private bool _CanExecuteLostFocus;
        /// <summary>
        /// Text of the translation as last loaded or saved; the LostFocus handler compares the box
        /// against it to decide whether anything changed.
        /// </summary>
        private string _originalTranslation = string.Empty;

        #endregion Members

        #region properties

        public Term OriginalTerm
        {
            get { return _OriginalTerm; }
            set { _OriginalTerm = value; }
        }

        /// <summary>
        /// Assigning this also rewrites the text box, with the translation's formatted name or with
        /// empty text when null.
        /// </summary>
        private Term PreviousTranslation
        {
            get { return _PreviousTranslation; }
            set
            {
                _PreviousTranslation = value;
                if (_PreviousTranslation != null)
                {
                    this.LanguageTextBox.Text = _PreviousTranslation.NormalizedNameFormat;
                }
                else
                {
                    this.LanguageTextBox.Text = null;
                }
            }
        }

        /// <summary>
        /// Gets the current working language in this usercontrol
        /// </summary>
        public Language WorkingUserControlLanguage
        {
            get
            {
                return _TranslationLanguage;
            }
        }

        /// <summary>
        /// Setting false detaches the LostFocus handler, so edits are not saved on focus loss;
        /// setting true does not attach the handler again.
        /// </summary>
        public bool CanExecuteLostFocus
        {
            get
            {
                return this._CanExecuteLostFocus;
            }
            set
            {
                _CanExecuteLostFocus = value;

                if(!_CanExecuteLostFocus)
                {
                    this.LanguageTextBox.LostFocus -= LanguageTextBox_LostFocus;
                }
            }
        }

        #endregion properties

        public LanguageForTranslateUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true only when both the data store and the language are non-null. The existing
        /// translation is loaded only if originalTerm is also non-null, so Init(store, null, lang)
        /// returns true but leaves the box, the stored term and the baseline as they were.
        /// </summary>
        public bool Init(DataStore workingDataStore, Term originalTerm, Language languageToTranslate)
        {
            bool result = false;

            if (workingDataStore != null)
            {
                _workingDataStore = workingDataStore;
                _Engine = _workingDataStore.Engine;
                result = true;
            }

            if (languageToTranslate != null && result)
            {
                _TranslationLanguage = languageToTranslate;
                ViewModel.LanguageName = _TranslationLanguage.WordLanguage;
            }
            else
            {
                result = false;
            }

            if (result && originalTerm != null && _Engine != null)
            {
                _OriginalTerm = originalTerm;

                // The setter already fills the text box; the branches below repeat that and record
                // the baseline used by the LostFocus handler.
                PreviousTranslation = _Engine.GetTranslationTerm(_OriginalTerm, _TranslationLanguage);

                if (PreviousTranslation != null)
                {
                    this.LanguageTextBox.Text = PreviousTranslation.NormalizedNameFormat;
                    this._originalTranslation = this.LanguageTextBox.Text;
                }
                else
                {
                    this.LanguageTextBox.Text = null;
                    this._originalTranslation = string.Empty;
                }
            }

            return result;
        }

        /// <summary>
        /// Drops references only; the LostFocus handler, the engine and the text box are left as
        /// they are.
        /// </summary>
        public void Dispose()
        {
            _workingDataStore = null;
            _OriginalTerm = null;
            _TranslationLanguage = null;
        }

        #region Events

        private void LanguageTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (sender != null && sender is TextBox)
            {
                string newText = (sender as TextBox).Text;

                // The comparison is case-sensitive and untrimmed, so changing "car" to "Car"
                // counts as a change while identical text does nothing. The cancel flag set below
                // is not read afterwards.
                if (string.Compare(_originalTranslation, newText, false) != 0)
                {
                    bool cancel = false;
                    this.CreateOrRemoveTranslation(sender, ref cancel);
                }
            }
        }

        /// <summary>
        /// Returns true when no other term already uses this text as a translation in this
        /// language. Otherwise it asks the user and returns true for Yes; a No answer also sets
        /// cancel to true.
        /// </summary>
        private bool CanContinueDoToOtherTranslations(string translationText, ref bool cancel)
        {
            Term otherTranslation = null;

            bool result = true;
            bool existsAnotherTranslation = _workingDataStore.Engine.TermHasAnyTranslation(translationText, this._TranslationLanguage, _OriginalTerm, out otherTranslation);

            if (existsAnotherTranslation)
            {
                string message = string.Format(Properties.Resources.DELETE_PREVIOUS_TRANSLATION_QUESTION_FORMAT,
                                                    translationText, otherTranslation.NormalizedName, _OriginalTerm.Language.Name);

                result = MessageBox.Show(Window.GetWindow(this), message, Cake.Utilities.WindowExtension.GetCurrentExeTitle(),
                                                        MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;

                if (!cancel && !result)
                {
                    cancel = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Attemp to create a new translation from textbox info.
        /// </summary>
        /// <param name="sender">Textbox.</param>
        public void CreateOrRemoveTranslation(object sender, ref bool cancel)
        {
            // The outcome depends on the trimmed text and the loaded translation. A name that
            // differs ignoring case replaces the translation, and a name that differs only in case
            // renames the existing term in place. Non-blank text with no translation creates one,
            // and blank text deletes the existing translation. For example, with "Car" loaded,
            // "car" takes the capitalization branch and "Auto" the replacement branch. sender must
            // be a TextBox, because the cast throws otherwise.
            TextBox translationTextBox = (TextBox)sender;
            Term newTermCreated = null;

            if (!string.IsNullOrWhiteSpace(translationTextBox.Text))
            {
                string newTranslationText = translationTextBox.Text.Trim();

                if (PreviousTranslation != null)
                {
                    if (string.Compare(PreviousTranslation.NormalizedNameFormat, newTranslationText, true) != 0)
                    {
                        if (this.CanContinueDoToOtherTranslations(newTranslationText, ref cancel))
                        {
                            // If the term cannot be created or the user declines, the method falls
                            // through and changes nothing.
                            newTermCreated = this.AddNewTermNoGUI(this._workingDataStore, newTranslationText);

                            if (newTermCreated != null)
                            {
                                // For a pivot-language original, the deleted translations are
                                // those in the new term's language; otherwise they are those in
                                // the original term's own language. The deletion runs before
                                // CreateTranslation builds the new link.
                                if (_OriginalTerm != null && _OriginalTerm.IsPivotLanguage())
                                {
                                    this._workingDataStore.Engine.DeleteAllTranslationsOfThisTermInThisLanguage(_OriginalTerm, newTermCreated.Language, willDeleteConflictiveSysnonyms: true);
                                }
                                else
                                {
                                    this._workingDataStore.Engine.DeleteAllTranslationsOfThisTermInThisLanguage(_OriginalTerm, _OriginalTerm.Language
                                                                                            , willDeleteConflictiveSysnonyms: true);
                                }

                                CreateTranslation(newTermCreated);

                                return;
                            }
                        }
                    }
                    // Si hemos modificado solo el tema de las mayúsculas...
                    else if (string.Compare(PreviousTranslation.NormalizedNameFormat, newTranslationText) != 0)
                    {
                        // Only the case differs, so the existing translation term is renamed and
                        // its capitalization flag updated instead of creating a new term. Both
                        // terms raise change notifications so bound views refresh.
                        bool willBeCapitalizedOnPurpose = Cake.Engine.Extensions.IsTermNameCapitalizedOnPurpose(newTranslationText);

                        PreviousTranslation.CustomCapitalization = willBeCapitalizedOnPurpose;
                        PreviousTranslation.NormalizedName = newTranslationText;
                        PreviousTranslation.NotifyMySelfPropertyChanged();

                        if (_OriginalTerm != null)
                        {
                            _OriginalTerm.NotifyMySelfPropertyChanged();
                        }

                        // The baseline becomes the new name, so a later focus loss with the same
                        // text does nothing.
                        _originalTranslation = PreviousTranslation?.NormalizedName;

                        return;
                    }
                }
                else // if (PreviousTranslation == null)
                {
                    if (this.CanContinueDoToOtherTranslations(newTranslationText, ref cancel))
                    {
                        newTermCreated = this.AddNewTermNoGUI(this._workingDataStore, newTranslationText);

                        if (newTermCreated != null)
                        {
                            CreateTranslation(newTermCreated);
                            return;
                        }
                    }
                }
            }
            else if (PreviousTranslation != null)
            {
                if (_OriginalTerm != null && _OriginalTerm.IsPivotLanguage())
                {
                    this._workingDataStore.Engine.DeleteAllTranslationsOfThisTermInThisLanguage(_OriginalTerm, PreviousTranslation.Language
                                                            , willDeleteConflictiveSysnonyms: true);
                }
                else
                {
                    this._workingDataStore.Engine.DeleteAllTranslationsOfThisTermInThisLanguage(_OriginalTerm, _OriginalTerm.Language
                                                            , willDeleteConflictiveSysnonyms: true);
                }

                this._originalTranslation = string.Empty;
                // Sets the field directly, bypassing the property setter, so the text box keeps
                // whatever the user left in it.
                _PreviousTranslation = null;
            }
        }

        /// <summary>
        /// Asks the engine to link the original term to the new term. On failure a warning is shown
        /// and the baseline is not reset; on success the control reloads from the engine.
        /// </summary>
        private void CreateTranslation(Term newTranslatedTerm)
        {
            if (!_Engine.BuildOrUpdateTranslation(_OriginalTerm, newTranslatedTerm, true, true))
            {
                MessageBox.Show(Window.GetWindow(this), Properties.Resources.TRANSLATION_CANNOT_CREATED, Cake.Utilities.WindowExtension.GetCurrentExeTitle(),
                                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                this.UpdateTranslationInUserControl();
            }
        }

        /// <summary>
        /// Reloads the translation from the engine, which also refreshes the text box through the
        /// setter, and resets the baseline; a missing translation yields a null baseline.
        /// </summary>
        private void UpdateTranslationInUserControl()
        {
            PreviousTranslation = _Engine.GetTranslationTerm(_OriginalTerm, _TranslationLanguage);

            this._originalTranslation = PreviousTranslation?.NormalizedName;
        }

        #endregion Events

        /// <summary>
        /// Creates a term in the translation language without showing any window.
        /// </summary>
        /// <returns>It returns a newly created term if the specified text was valid.</returns>
        internal Term AddNewTermNoGUI(DataStore workingDataStore, string text)
        {
            // Returns a new term in the translation language when the text passes validation for
            // the original term's Kind. Otherwise it returns an existing term of that Kind whose
            // name matches case-insensitively, or null. A null data store or blank text also gives
            // null. _OriginalTerm must be set, since its Kind is read.
            Language langToInsert = this._TranslationLanguage;
            Term_Tag termGender = null;
            Term result = null;

            if (workingDataStore != null && !string.IsNullOrWhiteSpace(text))
            {
                termGender = workingDataStore.Engine.NounType;

                List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> warnings = null;

                if (workingDataStore.Vocabulary.ValidateTerm(null, text, this._OriginalTerm.Kind
                                                                    , langToInsert: langToInsert, warnings: out warnings))
                {
                    string message = string.Empty;
                    // Not replace newly created term in other term KE.
                    Term termCreated;
                    bool checkAgainThisReplacement = false;

                    // Insertion happens in both branches below. In the first branch it also
                    // requires the confirmation resource text to be non-blank, and no prompt is
                    // shown.
                    checkAgainThisReplacement = workingDataStore.Vocabulary.CheckSimilarTermsWhenAddTerm(text, out termCreated, out message, langToInsert: langToInsert);

                    if (!checkAgainThisReplacement && !string.IsNullOrWhiteSpace(message))
                    {
                        string resource = Properties.Resources.INSERT_TERM_SIMILAR_TERMS_CONFIRMATION_QUESTION_FORMAT;

                        // Another second safety check.
                        if (!checkAgainThisReplacement && !string.IsNullOrWhiteSpace(resource))
                        {
                            string similarTerms = message.Substring(2);

                            if (termGender != null)
                            {
                                string gender = termGender.DescriptionFormat;
                            }

                            checkAgainThisReplacement = true;

                            if (checkAgainThisReplacement)
                            {
                                // The wait cursor covers only the insertion call and is cleared
                                // right after it.
                                Mouse.OverrideCursor = Cursors.Wait;

                                bool willBeCapitalizedOnPurpose = Cake.Engine.Extensions.IsTermNameCapitalizedOnPurpose(text);

                                result = workingDataStore.Vocabulary.InserTerm_Light(text, termGender, langToInsert, willBeCapitalizedOnPurpose);

                                Mouse.OverrideCursor = null;
                            }
                        }
                    }
                    else
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        bool willBeCapitalizedOnPurpose = Cake.Engine.Extensions.IsTermNameCapitalizedOnPurpose(text);
                        result = workingDataStore.Vocabulary.InserTerm_Light(text, termGender, langToInsert, willBeCapitalizedOnPurpose);
                        Mouse.OverrideCursor = null;
                    }
                }
                else // If the term already exists we wont be warned, but we still want to relate the existing term and the current term KE.
                {
                    // Matches across all languages, filtered only by Kind and a lower-cased name,
                    // and takes the first hit.
                    result = (from Term term in workingDataStore.Engine.Terms.ObservableCollection
                              where
                                (term.Kind == this._OriginalTerm.Kind) &&
                                 term.NormalizedName.ToLower().Equals(text.ToLower())
                              select term).FirstOrDefault();
                }
            }

            return result;
        }


    }
}
