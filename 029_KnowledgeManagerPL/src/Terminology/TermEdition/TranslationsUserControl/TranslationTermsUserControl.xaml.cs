/*
 * Shows one LanguageForTranslateUserControl for each language configured in the data store's
 * OtherLanguages. The controls are kept in a dictionary keyed by language so rebuilds reuse them
 * instead of duplicating them. Init stores the data store, engine and term, subscribes once to
 * OtherLanguages changes, and calls BuildUI. Language collection changes, ChangeTerm and a
 * successful language configuration each rebuild the list. BuildUI removes controls whose language
 * is no longer configured, creates or re-initializes the rest, and re-adds them sorted by language
 * name; when no languages are configured it shows an empty-state row instead.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.MultiLanguage;
using KnowledgeManager.PL.Thesaurus;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace KnowledgeManager.PL.Terminology.TermEdition.TranslationsUserControl
{
    /// <summary>
    /// Interaction logic for TranslationTermsUserControl.xaml
    /// </summary>
    public partial class TranslationTermsUserControl : UserControl, IThesaurusTermControl, IDisposable
    {
        #region Members
        private CAKEEngine _engine;
        private DataStore _dataStore;

        private Term _selectedTerm;

        /// <summary>
        /// Keeps Init from subscribing to CollectionChanged more than once across repeated calls;
        /// Dispose unsubscribes but does not reset it.
        /// </summary>
        private bool wasSubscribe;

        /// <summary>
        /// Language as Key and user control as Value
        /// </summary>
        public Dictionary<Language, LanguageForTranslateUserControl> translationUserControls;

        /// <summary>
        /// Passed only to controls created in BuildUI; controls that already exist keep the value
        /// they were given.
        /// </summary>
        private bool _CanExecuteLostFocusEvent;

        #endregion Members

        #region Constructors
        public TranslationTermsUserControl()
        {
            InitializeComponent();

            translationUserControls = new Dictionary<Language, LanguageForTranslateUserControl>();
        }
        #endregion Constructors

        #region Methods

        #region Init

        /// <summary>
        /// A null KE leaves the control unchanged.
        /// </summary>
        public void Init(DataStore dataStore, KE ke)
        {
            if (ke != null)
            {
                this.Init(dataStore, ke.Term, true);
            }
        }

        // Llamar a este método cuando cambiemos el idioma de termino.
        public void Init(DataStore dataStore, Term term, bool CanExecuteLostFocusEvent = true)
        {
            // dataStore must be non-null, since its Engine is read immediately.
            this._dataStore = dataStore;
            this._engine = _dataStore.Engine;

            this._CanExecuteLostFocusEvent = CanExecuteLostFocusEvent;

            _selectedTerm = term;

            if (!wasSubscribe)
            {
                if (_dataStore?.OtherLanguages != null)
                {
                    _dataStore.OtherLanguages.CollectionChanged += Otherlanguages_CollectionChanged;
                }

                wasSubscribe = true;
            }

            this.BuildUI(term);
        }

        public void Dispose()
        {
            // The child controls are removed from the dictionary here without being disposed.
            if (_dataStore?.OtherLanguages != null)
            {
                _dataStore.OtherLanguages.CollectionChanged -= Otherlanguages_CollectionChanged;
            }

            _engine = null;
            _dataStore = null;
            _selectedTerm = null;

            this.translationUserControls?.Clear();
            this.translationUserControls = null;
        }

        #endregion Init

        #region Events

        /// <summary>
        /// Rebuilds for the term last passed to Init; ChangeTerm does not update _selectedTerm.
        /// </summary>
        private void Otherlanguages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.BuildUI(_selectedTerm);
        }

        #endregion Events


        /// <summary>
        /// Don't duplicate user controls, it is better to update user controls.
        /// </summary>
        /// <param name="term"></param>
        private void BuildUI(Term term)
        {
            // The wait cursor is cleared at the end whether or not anything was built.
            Mouse.OverrideCursor = Cursors.Wait;

            // Nothing happens when Init has not run or the data store has no language collection.
            if (_engine != null && _dataStore?.OtherLanguages != null)
            {
                // NOTICE: These languages are not the original's term EXISTING translations. They are the languages configured in the system.
                List<Language> translationLanguages = _dataStore.OtherLanguages.ToList();

                if (translationLanguages != null && translationLanguages.Count > 0)
                {
                    // Hides the empty-state row whenever at least one language is configured.
                    this.NoElementsRow.Visible = false;

                    // We need to dispose those user controls that were in the dictionary but were disabled for editon in the options window.
                    LanguageForTranslateUserControl translationUserControl;

                    if (translationUserControls?.Count > 0 && translationLanguages?.Count > 0)
                    {
                        // Languages are collected first and removed in a second loop, since a
                        // dictionary cannot be changed while it is being enumerated.
                        List<Language> langsDisabled = new List<Language>();

                        // We iterate all languages in our user control's dictionary.
                        foreach (KeyValuePair<Language, LanguageForTranslateUserControl> dictionaryItem in translationUserControls)
                        {
                            // If a language in the dictionary is not in the language collection that should fit for creating user controls...
                            if (!translationLanguages.Contains(dictionaryItem.Key))
                            {
                                // ...we will delete the dictionary item...
                                langsDisabled.Add(dictionaryItem.Key);
                            }
                        }

                        if (langsDisabled.Count > 0)
                        {
                            foreach (Language lang in langsDisabled)
                            {
                                // Only non-null entries are disposed and removed; a null entry
                                // stays in the dictionary.
                                if (translationUserControls.TryGetValue(lang, out translationUserControl))
                                {
                                    if (translationUserControl != null)
                                    {
                                        translationUserControl.Dispose();

                                        translationUserControls.Remove(lang);
                                    }
                                }
                            }
                        }
                    }

                    // For example, with configured languages {de, fr} and existing controls {fr,
                    // it}: the it control was disposed above, de is created here, and fr is
                    // re-initialized with the current term, which reloads its translation from the
                    // engine. The return value of each Init call is ignored.
                    foreach (Language lang in translationLanguages)
                    {
                        // If the current language is not in the dictionary...
                        if (!translationUserControls.ContainsKey(lang))
                        {
                            // ... we must create a new user control...
                            translationUserControl = new LanguageForTranslateUserControl();

                            // ... init it, by using the current language...
                            translationUserControl.Init(_dataStore, term, lang);
                            translationUserControl.CanExecuteLostFocus = this._CanExecuteLostFocusEvent;

                            // ... add it to the dictionary...
                            translationUserControls.Add(lang, translationUserControl);

                            // ... and finally add the user control.
                            this.TranslationsContainer.Children.Add(translationUserControl);
                        }
                        else if (translationUserControls.TryGetValue(lang, out translationUserControl))
                        {
                            translationUserControl.Init(_dataStore, term, lang);
                        }
                    }

                    // To order by Language.WordLanguage
                    this.TranslationsContainer.Children.Clear();

                    // The container is cleared and refilled in WordLanguage order so the list
                    // stays sorted; the Add calls in the loop above are undone by this Clear.
                    if (translationUserControls != null && translationUserControls.Count > 0)
                    {
                        foreach (LanguageForTranslateUserControl e in translationUserControls.Values.OrderBy(e => e.WorkingUserControlLanguage.WordLanguage).ToList())
                        {
                            this.TranslationsContainer.Children.Add(e);
                        }
                    }
                }
                else
                {
                    // Clear and hide translation container
                    this.TranslationsContainer.Children.Clear();

                    // With no configured languages, the dictionary is emptied without disposing
                    // its controls, and the empty-state row is shown.
                    if (translationUserControls != null)
                    {
                        translationUserControls.Clear();
                    }

                    this.NoElementsRow.Visible = true;
                }
            }

            Mouse.OverrideCursor = null;
        }

        public void ChangeTerm(KE theKE)
        {
            // Rebuilds for the KE's term and ignores a null KE or term; the term used by later
            // language-change rebuilds stays the one from Init.
            if (theKE?.Term != null)
            {
                this.BuildUI(theKE.Term);
            }
        }

        public void ClearContents()
        {
        }

        public void CheckModificationsInSelectedTerm()
        {
        }

        #endregion Methods

        private void NoLanguagesTextBlock_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // A true result from the configuration dialog triggers a rebuild for the stored
                // term. Any exception is logged and reported with a failure message instead of
                // propagating.
                bool result = MultiLanguageConfigurationUserControl.OpenMultiLanguageConfiguration(null, this._dataStore);
                if(result)
                {
                    this.BuildUI(_selectedTerm);
                }
            }
            catch (Exception ex)
            {
                GenericLog.GetInstance().WriteException(ex);
                MessageBox.Show(Window.GetWindow(this), Properties.Resources.OPERATION_FAILURE, Cake.Utilities.WindowExtension.GetCurrentExeTitle(),
                                        MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
