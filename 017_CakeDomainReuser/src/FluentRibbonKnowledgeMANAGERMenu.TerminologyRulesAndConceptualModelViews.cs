namespace Cake.DomainReuser
{
    using Cake.DomainReuser.Domain.CakeElementsWithSuperType;
    using Cake.DomainReuser.Domain.LightOntology.TermTags;
    using Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP;
    using Cake.DomainReuser.Domain.Tagging.TermTagProbabilities;
    using Cake.DomainReuser.Domain.Terminology.CorrespondingTerms;
    using Cake.Engine;
    using Fluent;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using Privara.Windows;
    using System.Windows.Media.Effects;
    using KnowledgeManager.PL.Thesaurus;
    using System.Collections.Generic;
    using KnowledgeManager.PL.MultiLanguage;
    using System.Windows.Forms.Integration;
    using Cake.DomainReuser.Domain.Tokenization.TextTransformations;
    using KnowledgeManager.PL.Stemming.Rules;
    using KnowledgeManager.PL.Stemming.Affixes;
    using KnowledgeManager.PL.Stemming.Substitutes;
    using Cake.DomainReuser.Domain.Tagging.DisambiguationBigrams;
    using Cake.DomainReuser.Domain.Tagging.TaggingRules;
    using Cake.DomainReuser.Subdomains.Thesaurus;
    using Cake.DomainReuser.Domain.LightOntology.Semantics;

    /// <summary>
    /// Interaction logic for FluentRibbonKnowledgeMANAGERMenu.xaml
    /// </summary>
    public partial class FluentRibbonKnowledgeMANAGERMenu : RibbonWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Terminology: Term tags: Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TerminologyNewTermTags_Click(object sender, RoutedEventArgs e)
        {
            TerminologyNewTermTags_Click();
        }

        private void TerminologyNewTermTags_Click()
        {
            // Set wait cursor
            Mouse.OverrideCursor = Cursors.Wait;
            // Set busy status
            SetBusy();
            // search to see if there is a window containing this type
            CakeElementWithSuperTypeUserControl windowToPutInFront = this.GetWpfUserControlFromStack<CakeElementWithSuperTypeUserControl>(TerminologyNewTermTags);
            // Each ribbon button maps to at most one panel on the stack. A panel that already
            // exists is brought to the front with its state kept, and Init runs only the first
            // time.
            if (windowToPutInFront == null)
            {
                // Create new CakeElementsWithSuperType options
                TermTagsUserControl terminologyNewTermTags = new TermTagsUserControl();
                // Only terms used in the thesaurus are offered to the term-tag panel.
                terminologyNewTermTags.Init(dataStore, KnowledgeManager.PL.Thesaurus.EnumThesaurusSelector.OnlyUsedThesaurusTerms, false, false);

                CakeElementWithSuperTypeUserControlConfiguration configuration = new CakeElementWithSuperTypeUserControlConfiguration(Properties.Resources.CheckBox_TermTag, Properties.Resources.TERMTAGWITHTERMS, true, false, false, terminologyNewTermTags, true, true);
                windowToPutInFront = new CakeElementWithSuperTypeUserControl();
                // The integrity-refresh handler is attached before Init, so integrity changes
                // raised while the panel loads are not lost.
                windowToPutInFront.NeedRefreshingIntegrity += NeedsRefreshingIntegrity;
                windowToPutInFront.Init(configuration);
            }
            // The panel is stored under its button before ChangeOption, so the stack lookup finds
            // it on the next click. The same order is kept in every handler below.
            AddUserControlToStack(TerminologyNewTermTags, windowToPutInFront);
            ChangeOption(windowToPutInFront, TerminologyNewTermTags, TerminologyRTI);

            // Set idle
            SetIdle();
            // Set default cursor
            Mouse.OverrideCursor = null;
        }

        private void MultiLanguageConfigurationButton_Click(object sender, RoutedEventArgs e)
        {
            MultiLanguageConfigurationButton_Click();
        }

        private void GoToTranslations_Click(object sender, RoutedEventArgs e)
        {
            GoToTranslations_Click();
        }

        private void GoToTranslations_Click()
        {
            // Set wait cursor
            Mouse.OverrideCursor = Cursors.Wait;
            // Set busy status
            SetBusy();

            // search to see if there is a window containing this type
            TranslationsTermsUserControl windowToPutInFront = this.GetWpfUserControlFromStack<TranslationsTermsUserControl>(Translations);
            if (windowToPutInFront == null)
            {
                windowToPutInFront = new TranslationsTermsUserControl();
                // Init receives this window and a null third argument. The same call is repeated
                // when a language change forces a rebuild.
                windowToPutInFront.Init(this, dataStore, null);
            }
            AddUserControlToStack(Translations, windowToPutInFront);
            ChangeOption(windowToPutInFront, Translations, TerminologyRTI);

            // Set idle
            SetIdle();
            // Set default cursor
            Mouse.OverrideCursor = null;
        }

        private void MultiLanguageConfigurationButton_Click()
        {
            // The result is discarded because the ribbon button has nothing to do with it. Other
            // callers inside the assembly use the return value to know whether settings were
            // accepted.
            _ = OpenMultiLanguageConfiguration();
        }

        internal bool OpenMultiLanguageConfiguration()
        {
            bool result = false;
            MultiLanguageConfigurationWindow frmLanguageConfiguration = new MultiLanguageConfigurationWindow();
            frmLanguageConfiguration.Owner = this;
            frmLanguageConfiguration.Init(dataStore, dataStore.Engine);
            bool? dialogResult = frmLanguageConfiguration.ShowDialog();
            // Only an explicit true result applies the new language settings. Closing the dialog
            // any other way returns false and leaves every panel unchanged.
            if (dialogResult != null && dialogResult.Value == true)
            {
                result = true;

                // The other visible languages are read back from the engine settings after the
                // dialog closes, so they reflect what the dialog saved.
                List<Language> otherLanguages = MultiLanguageConfigurationWindow.GetOtherVisibleLanguagesFromSettings(dataStore.Engine);

                var termsByLanguagesUserControl = this.GetWpfUserControlFromStack<Cake.DomainReuser.Domain.Terminology.DevExpressV18.TermsByLanguagesUserControlDevexpress>(TerminologyViewIMOLA);
                // The terms-by-languages grid is updated in place only if it is already open. If
                // it is not open, it takes the settings from the engine whenever it is created.
                if (termsByLanguagesUserControl != null)
                {
                    termsByLanguagesUserControl.UpdateLanguages(dataStore.Engine.WorkingLanguage, otherLanguages);
                }

                // needs to reload the translations user control
                var translationsTermsUserControl = this.GetWpfUserControlFromStack<TranslationsTermsUserControl>(Translations);
                // The translations panel is rebuilt only when the working language's JC changed
                // and a translations panel is already on the stack. If both languages are null,
                // both sides are null and equal, so nothing is rebuilt. The new control replaces
                // the old one under the same ribbon button.
                if (frmLanguageConfiguration?.OriginalLanguage?.JC != frmLanguageConfiguration?.NewLanguage?.JC && translationsTermsUserControl != null)
                {
                    translationsTermsUserControl = new TranslationsTermsUserControl();
                    translationsTermsUserControl.Init(this, dataStore, null);
                    AddUserControlToStack(Translations, translationsTermsUserControl);
                    ChangeOption(translationsTermsUserControl, Translations, TerminologyRTI);

                    // Set idle
                    SetIdle();
                    // Set default cursor
                    Mouse.OverrideCursor = null;
                }

                // This notifies bindings on EngineLanguage, then raises
                // OtherLanguagesSelectedChangeHandler with true so subscribers reload their
                // language columns.
                OnPropertyChanged("EngineLanguage");
                OtherLanguagesSelectedChangeHandler?.Invoke(this, true);
            }

            return result;
        }


        /// <summary>
        /// Terminology, Tokenization, Test Tokenization: Rules: Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TerminologyTBTokenizationRules_Click(object sender, RoutedEventArgs e)
        {
            TerminologyTBTokenizationRules_Click();
        }

        private void TerminologyTBTokenizationRules_Click()
        {
            // Set wait cursor
            Mouse.OverrideCursor = Cursors.Wait;
            // Set busy status
            SetBusy();
            // search to see if there is a window containing this type
            TextTransformations windowToPutInFront = this.GetUserControlFromStack<TextTransformations>(TerminologyTBTokenizationRules);
            if (windowToPutInFront == null)
            {
                // if there is not, then create a new form of that type
                windowToPutInFront = new TextTransformations();
                windowToPutInFront.Init(dataStore);
            }
            AddUserControlToStack(TerminologyTBTokenizationRules, windowToPutInFront);
            ChangeOption(windowToPutInFront, TerminologyTBTokenizationRules, TerminologyRTI);

            // Set idle
            SetIdle();
            // Set default cursor
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Terminology, Tokenization, Test Tokenization: Test Tokenization; Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TerminologyTBTokenizationTest_Click(object sender, RoutedEventArgs e)
        {
            TerminologyTBTokenizationTest_Click();
        }

        private void TerminologyTBTokenizationTest_Click()
        {
            // Set wait cursor
            Mouse.OverrideCursor = Cursors.Wait;
            // Set busy status
            SetBusy();
            // Asks if it needs to create indexing
            bool needsToCreateIndexing = NeedsUserControlReCreateIndexing();
            // The test panels open only when NeedsUserControlReCreateIndexing returns true. When
            // it returns false, nothing is added to the stack, but the busy state and cursor are
            // still reset below.
            if (needsToCreateIndexing == true)
            {
                // search to see if there is a window containing this type
                Tokenizer windowToPutInFront = this.GetUserControlFromStack<Tokenizer>(TerminologyTBTokenizationTest);
                if (windowToPutInFront == null)
                {
                    // if there is not, then create a new form of that type
                    windowToPutInFront = new Tokenizer();
                    windowToPutInFront.Init(dataStore);
                }
                AddUserControlToStack(TerminologyTBTokenizationTest, windowToPutInFront);
                ChangeOption(windowToPutInFront, TerminologyTBTokenizationTest, TerminologyRTI);
            }

            // Set idle
            SetIdle();
            // Set default cursor
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Terminology, Tokenization, Stemming Rules: Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TerminologyTBStemmingRules_Click(object sender, RoutedEventArgs e)
        {
            TerminologyTBStemmingRules_Click();
        }

        private void TerminologyTBStemmingRules_Click()
        {
            // Set wait cursor
            Mouse.OverrideCursor = Cursors.Wait;
            // Set busy status
            SetBusy();
            // search to see if there is a window containing this type
            KnowledgeManager.PL.Stemming.Rules.Rules windowToPutInFront = this.GetUserControlFromStack<Rules>(TerminologyTBStemmingRules);
            if (windowToPutInFront == null)
            {
                // if there is not, then create a new form of that type
                windowToPutInFront = new Rules();
                windowToPutInFront.Init(dataStore);
            }
            AddUserControlToStack(TerminologyTBStemmingRules, windowToPutInFront);
            ChangeOption(windowToPutInFront, TerminologyTBStemmingRules, TerminologyRTI);

            // Set idle
            SetIdle();
            // Set default cursor
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Terminology, Tokenization, Stemming Affixes: Click
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void TerminologyTBAffixes_Click(object sender, RoutedEventArgs e)
        {
            // The ribbon handler always opens the DevExpress WPF affixes panel.
            TerminologyTBAffixes_Click_DEVEXPRESS();
        }

        /// <summary>
        ///  Morphological Configuration Where the Windows Forms are Utilized
        /// </summary>
        private void TerminologyTBAffixes_Click()
        {
            // Set wait cursor
            Mouse.OverrideCursor = Cursors.Wait;
            // Set busy status
            SetBusy();
            // search to see if there is a window containing this type
            KnowledgeManager.PL.Stemming.Affixes.Affixes windowToPutInFront = this.GetUserControlFromStack<Affixes>(TerminologyTBAffixes);
            if (windowToPutInFront == null)
            {
                // if there is not, then create a new form of that type
                windowToPutInFront = new Affixes();
                windowToPutInFront.Init(dataStore);
            }
            AddUserControlToStack(TerminologyTBAffixes, windowToPutInFront);
            ChangeOption(windowToPutInFront, TerminologyTBAffixes, TerminologyRTI);

            // Set idle
            SetIdle();
            // Set default cursor
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        ///  Morphological Configuration Where the Developer Express is Used
        /// </summary>
        private void TerminologyTBAffixes_Click_DEVEXPRESS()
        {
            // Set wait cursor
            Mouse.OverrideCursor = Cursors.Wait;
            // Set busy status
            SetBusy();

            // search to see if there is a window containing this type
            WpfAffixesUserControl windowToPutInFront = this.GetWpfUserControlFromStack<WpfAffixesUserControl>(TerminologyTBAffixes);
            if (windowToPutInFront == null)
            {
                // if there is not, then create a new form of that type
                windowToPutInFront = new WpfAffixesUserControl();
                // The second argument to Init is true for this panel. The other stemming panels
                // take only the data store.
                windowToPutInFront.Init(dataStore, true);
            }
            AddUserControlToStack(TerminologyTBAffixes, windowToPutInFront);
            ChangeOption(windowToPutInFront, TerminologyTBAffixes, TerminologyRTI);

            // Set idle
            SetIdle();
            // Set default cursor
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Terminology, Tokenization, Stemming Substitutes: Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TerminologyTBSubstitutes_Click(object sender, RoutedEventArgs e)
        {
            TerminologyTBSubstitutes_Click();
        }

        private void TerminologyTBSubstitutes_Click()
        {
            // Set wait cursor
            Mouse.OverrideCursor = Cursors.Wait;
            // Set busy status
            SetBusy();
            // search to see if there is a window containing this type
            KnowledgeManager.PL.Stemming.Substitutes.Substitutes windowToPutInFront = this.GetUserControlFromStack<Substitutes>(TerminologyTBSubstitutes);
            if (windowToPutInFront == null)
            {
                // if there is not, then create a new form of that type
                windowToPutInFront = new Substitutes();
                windowToPutInFront.Init(dataStore);
            }
            AddUserControlToStack(TerminologyTBSubstitutes, windowToPutInFront);
            ChangeOption(windowToPutInFront, TerminologyTBSubstitutes, TerminologyRTI);

            // Set idle
            SetIdle();
            // Set default cursor
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Terminology, Tokenization, Test Normalization: Test Normalization: Click
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void TerminologyTBNormalizationTest_Click(object sender, RoutedEventArgs e)
        {
            TerminologyTBNormalizationTest_Click();
        }

        private void TerminologyTBNormalizationTest_Click()
        {
            // Set wait cursor
            Mouse.OverrideCursor = Cursors.Wait;
            // Set busy status
            SetBusy();
            // Asks if it needs to create indexing
            bool needsToCreateIndexing = NeedsUserControlReCreateIndexing();
            // As with tokenization, the normalization test needs indexing to be ready first. A
            // false answer leaves the current panel in front.
            if (needsToCreateIndexing == true)
            {
                // search to see if there is a window containing this type
                Normalizer windowToPutInFront = this.GetUserControlFromStack<Normalizer>(TerminologyTBNormalizationTest);
                if (windowToPutInFront == null)
                {
                    // if there is not, then create a new form of that type
                    windowToPutInFront = new Normalizer();
                    windowToPutInFront.Init(dataStore);
                }
                AddUserControlToStack(TerminologyTBNormalizationTest, windowToPutInFront);
                ChangeOption(windowToPutInFront, TerminologyTBNormalizationTest, TerminologyRTI);
            }

            // Set idle
            SetIdle();
            // Set default cursor
            Mouse.OverrideCursor = null;
        }


        /// <summary>
        /// Terminology, Test Spell Checker: Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TerminologyTBSpellCheckerTest_Click(object sender, RoutedEventArgs e)
        {
            TerminologyTBSpellCheckerTest_Click();
        }

        private void TerminologyTBSpellCheckerTest_Click()
        {
            // Set wait cursor
            Mouse.OverrideCursor = Cursors.Wait;
            // Set busy status
            SetBusy();

            // Asks if it needs to create indexing
            bool needsToCreateIndexing = NeedsUserControlReCreateIndexing();
            // The spell-checker test is gated on the same indexing check as the other test panels.
            if (needsToCreateIndexing == true)
            {
                // search to see if there is a window containing this type
                SpellCheckerUserControl windowToPutInFront = this.GetUserControlFromStack<SpellCheckerUserControl>(TerminologyTBSpellCheckerTest);
                if (windowToPutInFront == null)
                {
                    // if there is not, then create a new form of that type
                    windowToPutInFront = new SpellCheckerUserControl();
                    windowToPutInFront.Init(dataStore);
                }
                AddUserControlToStack(TerminologyTBSpellCheckerTest, windowToPutInFront);
                ChangeOption(windowToPutInFront, TerminologyTBSpellCheckerTest, TerminologyRTI);
            }

            // Set idle
            SetIdle();
            // Set default cursor
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Terminology, Tagging_New, Tagging Rules: Click
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void TerminologyTBTaggingRules_Click(object sender, RoutedEventArgs e)
        {
            TerminologyTBTaggingRules_Click();
        }

        private void TerminologyTBTaggingRules_Click()
        {
            // Set wait cursor
            Mouse.OverrideCursor = Cursors.Wait;
            // Set busy status
            SetBusy();
            // search to see if there is a window containing this type
            TaggingRules windowToPutInFront = this.GetUserControlFromStack<TaggingRules>(TerminologyTBTaggingRules);
            if (windowToPutInFront == null)
            {
                // if there is not, then create a new form of that type
                windowToPutInFront = new TaggingRules();
                windowToPutInFront.Init(dataStore);
            }
            AddUserControlToStack(TerminologyTBTaggingRules, windowToPutInFront);
            ChangeOption(windowToPutInFront, TerminologyTBTaggingRules, TerminologyRTI);

            // Set idle
            SetIdle();
            // Set default cursor
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Terminology, Tagging_New, Bigram Rules: Click
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void TerminologyTBBigramRules_Click(object sender, RoutedEventArgs e)
        {
            TerminologyTBBigramRules_Click();
        }

        private void TerminologyTBBigramRules_Click()
        {
            // Set wait cursor
            Mouse.OverrideCursor = Cursors.Wait;
            // Set busy status
            SetBusy();
            // search to see if there is a window containing this type
            DisambiguationBigrams windowToPutInFront = this.GetUserControlFromStack<DisambiguationBigrams>(TerminologyTBBigramRules);
            if (windowToPutInFront == null)
            {
                // if there is not, then create a new form of that type
                windowToPutInFront = new DisambiguationBigrams();
                windowToPutInFront.Init(dataStore);
            }
            AddUserControlToStack(TerminologyTBBigramRules, windowToPutInFront);
            ChangeOption(windowToPutInFront, TerminologyTBBigramRules, TerminologyRTI);

            // Set idle
            SetIdle();
            // Set default cursor
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Terminology, Tagging, Term Tag Probabilities: Click
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void TerminologyTBTagProbabilities_Click(object sender, RoutedEventArgs e)
        {
            TerminologyTBTagProbabilities_Click();
        }

        private void TerminologyTBTagProbabilities_Click()
        {
            // Set wait cursor
            Mouse.OverrideCursor = Cursors.Wait;
            // Set busy status
            SetBusy();
            // search to see if there is a window containing this type
            TermTagProbabilities windowToPutInFront = this.GetUserControlFromStack<TermTagProbabilities>(TerminologyTBTagProbabilities);
            if (windowToPutInFront == null)
            {
                // if there is not, then create a new form of that type
                windowToPutInFront = new TermTagProbabilities();
                windowToPutInFront.Init(dataStore);
            }
            AddUserControlToStack(TerminologyTBTagProbabilities, windowToPutInFront);
            ChangeOption(windowToPutInFront, TerminologyTBTagProbabilities, TerminologyRTI);

            // Set idle
            SetIdle();
            // Set default cursor
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Terminology, Tagging_New, Test Disambiguation: Click
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void TerminologyTBDisambiguationTest_Click(object sender, RoutedEventArgs e)
        {
            TerminologyTBDisambiguationTest_Click();
        }

        private void TerminologyTBDisambiguationTest_Click()
        {
            // Set wait cursor
            Mouse.OverrideCursor = Cursors.Wait;
            // Set busy status
            SetBusy();

            // Asks if it needs to create indexing
            bool needsToCreateIndexing = NeedsUserControlReCreateIndexing();
            // The disambiguation test uses IndexParagraph with every optional display turned off
            // except showOnlyRelevantResultsFromHighlightedSubParagraphs. It runs single-language,
            // and it opens only when indexing is ready.
            if (needsToCreateIndexing == true)
            {
                // search to see if there is a window containing this type
                IndexParagraph windowToPutInFront = this.GetUserControlFromStack<IndexParagraph>(TerminologyTBDisambiguationTest);
                if (windowToPutInFront == null)
                {
                    // if there is not, then create a new form of that type
                    windowToPutInFront = new IndexParagraph();
                    windowToPutInFront.Init(dataStore, showUnusedTerms: false, showHiddenRelationships: false, showFoundAbbreviations: false, showNormalizedParagraph: false, indexQueries: false, showOnlyRelevantResultsFromHighlightedSubParagraphs: true, multiLanguage: false);
                }
                AddUserControlToStack(TerminologyTBDisambiguationTest, windowToPutInFront);
                ChangeOption(windowToPutInFront, TerminologyTBDisambiguationTest, TerminologyRTI);
            }

            // Set idle
            SetIdle();
            // Set default cursor
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Conceptual Model: Thesaurus Viewpoint: Tab changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConceptualModelTBOrganizationalViewpoint_Click(object sender, RoutedEventArgs e)
        {
            // Passing the button with a null split button selects the toggle-button path, so this
            // viewpoint keeps its own panel. false means the call is not the result of a tab
            // change.
            ConceptualModelTBThesaurusViewpoint_Click(dataStore.Engine.Semantics_GeneralizationSpecialization, ConceptualModelTBOrganizationalViewpoint, null, false);
        }

        /// <summary>
        /// Conceptual Model: Thesaurus Viewpoint: Tab changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConceptualModelTBPbsViewpoint_Click(object sender, RoutedEventArgs e)
        {
            ConceptualModelTBThesaurusViewpoint_Click(dataStore.Engine.Semantics_Composition, ConceptualModelTBPbsViewpoint, null, false);
        }

        /// <summary>
        /// Other thesaurus viewpoints button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConceptualModelTBOtherThesaurusViewpoints_Click(object sender, RoutedEventArgs e)
        {
            // Conceptual Model: Thesaurus Viewpoint: Others: Thesaurus Viewpoints: Click
            ConceptualModelTBOtherThesaurusViewpoints_Click();
        }

        // Conceptual Model: Thesaurus Viewpoint: Others: Thesaurus Viewpoints: Click
        private void ConceptualModelTBOtherThesaurusViewpoints_Click()
        {
            Fluent.MenuItem selectedMenuItem = null;
            selectedMenuItem = GetSelectedMenuItem(ConceptualModelGalleryOtherThesaurusViewpoints);
            // This assigns the field semanticItem, not a local. A null result means no gallery
            // item is checked, or the name lookup found nothing.
            semanticItem = GetSemanticFromThesaurusViewMenuItem(selectedMenuItem);
            if (semanticItem != null)
            {
                ConceptualModelTBThesaurusViewpoint_Click(semanticItem, null, ConceptualModelTBOtherThesaurusViewpoints, false);
            }
            else
            {
                // With no semantic to show, the split button is unchecked so the ribbon does not
                // show a viewpoint as active when no panel was opened.
                ConceptualModelTBOtherThesaurusViewpoints.IsChecked = false;
            }
        }

        private void ConceptualModelTBThesaurusViewpoint_ClickOld(SemanticItem semanticItem, Fluent.ToggleButton button, Fluent.SplitButton splitButton, bool selectedTabChanged)
        {
        }

        /// <summary>
        /// Thesaurus Viewpoint: Tab changed
        /// </summary>
        /// <param name="semanticItem"></param>
        /// <param name="button"></param>
        /// <param name="splitButton"></param>
        /// <param name="selectedTabChanged"></param>
        private void ConceptualModelTBThesaurusViewpoint_Click(SemanticItem semanticItem, Fluent.ToggleButton button, Fluent.SplitButton splitButton, bool selectedTabChanged)
        {
            // Set wait cursor
            Mouse.OverrideCursor = Cursors.Wait;
            // Set busy status
            SetBusy();

            ThesaurusUC windowToPutInFront = null;
            bool doesntRebuild = false;
            // Toggle buttons, like the organizational, composition and metadata viewpoints, each
            // own their own panel on the stack. The "other viewpoints" split button shares a
            // single panel across every semantic chosen from its gallery.
            if (button != null)
            {
                // search to see if there is a window containing this type
                windowToPutInFront = this.GetWpfUserControlFromStack<ThesaurusUC>(button);
            }
            else
            {
                windowToPutInFront = this.GetWpfUserControlFromStack<ThesaurusUC>(splitButton);
                // This applies only to the split-button path. If a thesaurus panel already exists
                // and the same semantic is chosen again, doesntRebuild makes it fall through to
                // ChangeSemanticFromThesaurusLibrary instead of calling Init again.
                if (windowToPutInFront != null && oldSemanticItem == semanticItem)
                {
                    doesntRebuild = true;
                }
                // The chosen semantic is remembered here, after the comparison above, so the next
                // split-button click compares against this choice. Toggle-button clicks never
                // update it.
                oldSemanticItem = semanticItem;
            }

            if (windowToPutInFront == null)
            {
                // create a new form of that type
                windowToPutInFront = new ThesaurusUC();
                windowToPutInFront.OnRefreshPendingSuggestions += RefreshPendingSuggestions;
                windowToPutInFront.needRefreshIntegrity += NeedsRefreshingIntegrity;
                windowToPutInFront.Init(dataStore, semanticItem, false);
            }
            else if (splitButton != null && button == null && !selectedTabChanged && !doesntRebuild)
            {
                // The panel's handlers were subscribed once, when it was created above.
                windowToPutInFront.Init(dataStore, semanticItem, false);
            }

            else
            {
                // This covers toggle-button panels and repeated split-button choices. The existing
                // control is kept and only its semantic is switched, so its tree is not set up
                // again through Init.
                windowToPutInFront.ChangeSemanticFromThesaurusLibrary(semanticItem);
            }
            if (button != null)
            {
                AddUserControlToStack(button, windowToPutInFront);
                ChangeOption(windowToPutInFront, button, ConceptualModelRTI);
            }
            else
            {
                AddWpfUserControlToStack(splitButton, windowToPutInFront);
                // On the split-button path the ribbon option marked active is always
                // ConceptualModelTBOtherThesaurusViewpoints, whatever splitButton was passed in.
                ChangeOption(windowToPutInFront, ConceptualModelTBOtherThesaurusViewpoints, ConceptualModelRTI);
            }

            // Set idle
            SetIdle();
            // Set default cursor
            Mouse.OverrideCursor = null;
        }


        /// <summary>
        /// Gets the selected menu item.
        /// </summary>
        /// <param name="splitButton">The split button.</param>
        /// <returns></returns>
        private static MenuItem GetSelectedMenuItem(Gallery splitButton)
        {
            MenuItem selectedMenuItem = null;
            // A null gallery, null Items or an empty gallery all return null.
            if (splitButton != null && splitButton.Items != null && splitButton.Items.Count > 0)
            {
                foreach (var item in splitButton.Items)
                {
                    // The exact type is compared, so subclasses of MenuItem and any other gallery
                    // entries are ignored. If several items are checked, the last one in the
                    // gallery wins.
                    if (item.GetType() == typeof(MenuItem))
                    {
                        if ((item as MenuItem).IsChecked)
                        {
                            selectedMenuItem = (MenuItem)item;
                        }
                    }
                }
            }
            return selectedMenuItem;
        }


        /// <summary>
        /// Marks the gallery items as not checked.
        /// </summary>
        /// <param name="splitButton">The split button.</param>
        private static void DeselectMenuItemsChecked(Gallery splitButton)
        {
            if (splitButton != null && splitButton.Items != null && splitButton.Items.Count > 0)
            {
                foreach (var item in splitButton.Items)
                {
                    (item as MenuItem).IsChecked = false;
                }
            }
        }



        /// <summary>
        /// Gets the semantics item from the selected menu item.
        /// </summary>
        /// <param name="selectedMenuItem">The button selected.</param>
        /// <returns></returns>
        private SemanticItem GetSemanticFromThesaurusViewMenuItem(MenuItem selectedMenuItem)
        {
            SemanticItem semanticItem = null;
            if (selectedMenuItem != null)
            {
                ConceptualModelTBOtherThesaurusViewpoints.Header = string.Format(Properties.RibbonMenuResources.ConceptualModelTBNotSymetricSemantics, selectedMenuItem.Header);
                // The semantic is looked up by the menu item's Description; Header is used only
                // for the button caption above. The caption is changed before the lookup, so it
                // updates even when the lookup returns null.
                semanticItem = dataStore.Engine.SemanticItemFromName(selectedMenuItem.Description, true);
            }
            return semanticItem;
        }

        /// <summary>
        /// Thesaurus advanced search
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConceptualModelTGBThesaurusAdvancedSearch_Click(object sender, RoutedEventArgs e)
        {
            // This dialog sets this.Cursor instead of Mouse.OverrideCursor. The cursor is reset
            // before ShowDialog, so the modal search window is not shown under a wait cursor.
            this.Cursor = Cursors.Wait;
            KnowledgeManager.PL.Thesaurus.WPFTerms.SearchTermsWPFWindow frmSearchTerms = new KnowledgeManager.PL.Thesaurus.WPFTerms.SearchTermsWPFWindow();
            // ViewInTree lets the open search dialog move the current thesaurus view to a term
            // without closing. The OK result below does the same for the final selected term.
            frmSearchTerms.ViewInTree += Frm_ViewInTreeOfTheCurrentSCMControl;
            frmSearchTerms.Owner = this;
            frmSearchTerms.Init(dataStore, true, dataStore.Vocabulary.ThesaurusRepository.SemanticRootsTerms);
            this.Cursor = null;
            bool? dialogResult = frmSearchTerms.ShowDialog();
            // ShowDialog returns a nullable bool. Only an explicit true counts as confirmation;
            // false and null both mean cancel.
            if (dialogResult != null && dialogResult.Value == true)
            {
                SCM_NavigateToThisTermInCurrentView(frmSearchTerms.SelectedTerm);
            }

        }

        #region Connection with Thesaurus
        private void Frm_ViewInTreeOfTheCurrentSCMControl(Term term)
        {
            SCM_NavigateToThisTermInCurrentView(term);
        }

        private void SCM_NavigateToThisTermInCurrentView(Term term)
        {
            // Navigation happens only when the first child of WpfUserControl is a thesaurus panel.
            // Otherwise a selected term, whether from the dialog or ViewInTree, is silently
            // dropped. A null term is also ignored.
            if (term != null && WpfUserControl != null && WpfUserControl.Children != null && WpfUserControl.Children.Count > 0 && WpfUserControl.Children[0] is ThesaurusUC)
            {

                ThesaurusUC selectedControl = (ThesaurusUC)WpfUserControl.Children[0];
                if (selectedControl != null)
                {
                    selectedControl.OnNavigateToTerm(term);
                }
            }
        }

        #endregion

        #region  Metadata Relationship View Points

        /// <summary>
        /// Metadata values viewpoint
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConceptualModelTBMetadata_Values_Click(object sender, RoutedEventArgs e)
        {
            // The metadata catalog viewpoint reuses the thesaurus panel with a metadata semantic,
            // keyed by its own button.
            ConceptualModelTBThesaurusViewpoint_Click(dataStore.Engine.Semantics_Acc_MetadataCatalog, ConceptualModelTBMetadata_Values, null, false);
        }

        /// <summary>
        /// Metadata instances viewpoint
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConceptualModelTBMetadata_Instances_Click(object sender, RoutedEventArgs e)
        {
            ConceptualModelTBThesaurusViewpoint_Click(dataStore.Engine.Semantics_Acc_MetadataInstances, ConceptualModelTBMetadata_Instances, null, false);
        }

        private void ConceptualModelTBCommit_Acc_Metadata_Click(object sender, RoutedEventArgs e)
        {
            OnCommitMetadata();
        }

        private void ConceptualModelTBCommit_Acc_Metadata_OnlyDiff_Click(object sender, RoutedEventArgs e)
        {
            // This commits only the delta since the last commit. The three out values are not
            // needed from a button click, so they are discarded.
            Acc_ManageMetadataDeltaWithLastCommit(null, true, out _, out _, out _);
        }

        #endregion

        #region Relationship Type Selection

        /// <summary>
        /// Relationship type selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RelationshipTypeViewSplitButton_Click(object sender, RoutedEventArgs e)
        {
            RelationshipTypeViewSplitButton_Click();
        }

        /// <summary>
        /// Relationship type selection
        /// </summary>
        private void RelationshipTypeViewSplitButton_Click()
        {
            // The first checked option wins in the order all, asymmetric, symmetric. If none is
            // checked, the view falls back to all relationship types.
            if (ConceptualModelTBAllRelationshipTypes.IsChecked)
            {
                ConceptualModelTBAllRelationshipTypes_Click();
            }
            else if (ConceptualModelTBAsymmetricRelationshipTypes.IsChecked)
            {
                ConceptualModelTBAsymmetricRelationshipTypes_Click();
            }
            else if (ConceptualModelTBSymmetricRelationshipTypes.IsChecked)
            {
                ConceptualModelTBSymmetricRelationshipTypes_Click();
            }
            else
            {
                ConceptualModelTBAllRelationshipTypes_Click();
            }
        }

        private void ManageRelationshipTypeViewOptions(MenuItem menuItem)
        {
            if (menuItem != null)
            {
                RelationshipTypeViewSplitButton.Header = menuItem.Header;
                RelationshipTypeViewSplitButton.LargeIcon = menuItem.Icon;
                RelationshipTypeViewSplitButton.Icon = menuItem.Icon;
                // All gallery items are unchecked before the chosen one is checked, so exactly one
                // relationship-type option shows as selected. The split button's caption and icons
                // follow the chosen item.
                DeselectMenuItemsChecked(RelationshipTypesGalleryViewpoints);
                menuItem.IsChecked = true;
            }
        }


        /// <summary>
        /// Relationship type view all
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConceptualModelTBAllRelationshipTypes_Click(object sender, RoutedEventArgs e)
        {
            ConceptualModelTBAllRelationshipTypes_Click();
        }


        /// <summary>
        /// Relationship type asymmetric
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConceptualModelTBAsymmetricRelationshipTypes_Click(object sender, RoutedEventArgs e)
        {
            ConceptualModelTBAsymmetricRelationshipTypes_Click();
        }

        /// <summary>
        /// Relationship type symmetric
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConceptualModelTBSymmetricRelationshipTypes_Click(object sender, RoutedEventArgs e)
        {
            ConceptualModelTBSymmetricRelationshipTypes_Click();
        }


        /// <summary>
        /// Relationship type view all
        /// </summary>
        private void ConceptualModelTBAllRelationshipTypes_Click()
        {
            LoadRelationshipTypes(ConceptualModelTBAllRelationshipTypes, SymmetricRelationshipTypeType.AllTypes);
        }

        /// <summary>
        /// Relationship type asymmetric
        /// </summary>
        private void ConceptualModelTBAsymmetricRelationshipTypes_Click()
        {
            LoadRelationshipTypes(ConceptualModelTBAsymmetricRelationshipTypes, SymmetricRelationshipTypeType.Asymmetric);
        }

        /// <summary>
        /// Relationship type symmetric
        /// </summary>
        private void ConceptualModelTBSymmetricRelationshipTypes_Click()
        {
            LoadRelationshipTypes(ConceptualModelTBSymmetricRelationshipTypes, SymmetricRelationshipTypeType.Symmetric);
        }


        private void LoadRelationshipTypes(MenuItem relationshipTypeMenuItem, SymmetricRelationshipTypeType relationshipTypeType)
        {
            // Set wait cursor
            Mouse.OverrideCursor = Cursors.Wait;
            // Set busy status
            SetBusy();

            // search to see if there is a window containing this type
            CakeElementWithSuperTypeUserControl windowToPutInFront = this.GetWpfUserControlFromStack<CakeElementWithSuperTypeUserControl>(relationshipTypeMenuItem);
            // Each relationship-type filter has its own panel keyed by its menu item, so switching
            // filters keeps the earlier panels alive.
            if (windowToPutInFront == null)
            {
                windowToPutInFront = CreateCakeElementWithSuperTypeUserControl(relationshipTypeType);
            }
            // The split button's appearance is updated before the panel is stacked and activated,
            // so the ribbon already shows the new filter when the panel comes to the front.
            ManageRelationshipTypeViewOptions(relationshipTypeMenuItem);
            AddWpfUserControlToStack(relationshipTypeMenuItem, windowToPutInFront);
            // This ChangeOption call passes both the split button and the menu item, so both are
            // marked active under the conceptual model tab.
            ChangeOption(windowToPutInFront, RelationshipTypeViewSplitButton, relationshipTypeMenuItem, ConceptualModelRTI);

            // Set idle
            SetIdle();
            // Set default cursor
            Mouse.OverrideCursor = null;
        }



        #endregion
    }
}
