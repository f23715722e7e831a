using Cake.DomainReuser;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.LightOntology.Semantics;
using Cake.DomainReuser.Domain.LightOntology.TermTags;
using Cake.DomainReuser.Domain.Terminology;
using Cake.DomainReuser.Subdomains;
using Cake.DomainReuser.Subdomains.Thesaurus.Suggestions;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.ThesaurusSelection;
using Cake.Engine;
using Cake.Engine.Enums;
using Suggestion = Cake.Engine.Suggestion;
using Cake.IConnectionFactory;
using Cake.SplashScreen;
using Cake.Utilities;
using Core;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Thesaurus;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Interop;
using Privara;
using Cake.Utilities.My;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Cake.DomainReuser
{
    public partial class FluentRibbonKnowledgeMANAGERMenu
    {
        #region Funciones generales

        /// <summary>
        /// Este evento se produce cuando una IA actualiza los suggestions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="suggestionType"></param>
        private void RefreshPendingSuggestions(object sender, Cake.Engine.Enums.SuggestionType suggestionType)
        {
            // Hay que refrescar el texto de los botones que hayan sido creados hasta ahora

            #region Sugerencias

            if (suggestionType == SuggestionType.Thesaurus)
            {
                // Thesaurus
                if (this.stackWpfUserControl != null && this.stackWpfUserControl.Count > 0)
                {
                    // Walks every user control cached in stackWpfUserControl; only the ThesaurusUC
                    // instances are refreshed, and other control types held in the same dictionary
                    // are passed over.
                    foreach (System.Windows.Controls.UserControl item in this.stackWpfUserControl.Values)
                    {
                        if (item != null && item is Subdomains.Thesaurus.ThesaurusUC)
                        {
                            Subdomains.Thesaurus.ThesaurusUC thesaurusUC = (Subdomains.Thesaurus.ThesaurusUC)item;

                            if (thesaurusUC != null)
                            {
                                thesaurusUC.Refresh();
                            }
                        }
                    }
                }

                // The split-button cache is a second dictionary of controls, so the same thesaurus
                // refresh is repeated over it; a ThesaurusUC stored in both dictionaries is
                // refreshed twice.
                if (this.stackWpfUserControlInSplitButton != null && this.stackWpfUserControlInSplitButton.Count > 0)
                {
                    foreach (System.Windows.Controls.UserControl item in this.stackWpfUserControlInSplitButton.Values)
                    {
                        if (item != null && item is Subdomains.Thesaurus.ThesaurusUC)
                        {
                            Subdomains.Thesaurus.ThesaurusUC thesaurusUC = (Subdomains.Thesaurus.ThesaurusUC)item;

                            if (thesaurusUC != null)
                            {
                                thesaurusUC.Refresh();
                            }
                        }
                    }
                }

                // Thesaurus: Conceptual model - Semantic relationship suggestions
                if (suggestionType == SuggestionType.Thesaurus)
                {
                    // Fetches the control registered under the
                    // ConceptualModelTBRelationshipsSuggestions key through
                    // GetUserControlFromStack; when that lookup yields null the refresh is
                    // skipped.
                    Suggestions theUC = this.GetUserControlFromStack<Suggestions>(this.ConceptualModelTBRelationshipsSuggestions);

                    if (theUC != null)
                    {
                        theUC.Refresh();
                    }
                }
            }

            #endregion

            #region Header buttons

            // The header refresh runs for every call, including Thesaurus after the control
            // refreshes above; any suggestion type not listed in the switch leaves all headers
            // untouched.
            switch (suggestionType)
            {
                // The two flags differ between the two terminology cases: RelationshipType passes
                // (true, false) and cMRelationshipType passes (false, true).
                case SuggestionType.RelationshipType:
                    this.TerminologyRTI_Loaded(true, false);
                    break;
                case SuggestionType.cMRelationshipType:
                    this.TerminologyRTI_Loaded(false, true);
                    break;
                // Likewise the conceptual-model routine gets (false, true) for ontology coverage
                // and (true, false) for thesaurus suggestions.
                case SuggestionType.cMOntologyCoverage:
                    this.ConceptualModelRTI_Loaded(false, true);
                    break;
                case SuggestionType.Thesaurus:
                    this.ConceptualModelRTI_Loaded(true, false);
                    break;
                case SuggestionType.BRPattern:
                    // PatternsRTI_Loaded has an event-handler shape, so it is called with this
                    // form as sender and null as the event arguments.
                    this.PatternsRTI_Loaded(this, null);
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Refresca un toggle button de fluentknowledgeMANAGERMenu.
        /// </summary>
        /// <param name="suggestionType">Tipo de suggestion</param>
        /// <param name="toggleButton">Toggle button</param>
        /// <param name="formatString"></param>
        /// <param name="normalString"></param>
        private void RefreshToggleButtonHeader(SuggestionType suggestionType, Fluent.ToggleButton toggleButton, string formatString, string normalString)
        {
            // Passes the toggle button in the first control slot and null in the other two, so
            // RefreshButtonHeader takes its toggle-button branch.
            RefreshButtonHeader(suggestionType, toggleButton, null, null, formatString, normalString);
        }

        /// <summary>
        /// Refresca un MenuItem de fluentknowledgeMANAGERMenu.
        /// </summary>
        /// <param name="suggestionType">Tipo de suggestion</param>
        /// <param name="menuItemButton">Enlace a memuItem button</param>
        /// <param name="formatString"></param>
        /// <param name="normalString"></param>
        private void RefreshMenuItemButtonHeader(SuggestionType suggestionType, Fluent.MenuItem menuItemButton, string formatString, string normalString)
        {
            // The menu item goes in the second slot with the toggle button null, so the first
            // branch is skipped and the menu-item branch runs.
            RefreshButtonHeader(suggestionType, null, menuItemButton, null, formatString, normalString);
        }

        /// <summary>
        /// Refresca un SplitButton de fluentknowledgeMANAGERMenu.
        /// </summary>
        /// <param name="suggestionType">Tipo de suggestion</param>
        /// <param name="splitButton">Enlace a splitmemuItem button</param>
        /// <param name="formatString"></param>
        /// <param name="normalString"></param>
        private void RefreshSplitButtonHeader(SuggestionType suggestionType, Fluent.SplitButton splitButton, string formatString, string normalString)
        {
            // The split button goes in the last slot with both earlier slots null, so only the
            // split-button branch can run.
            RefreshButtonHeader(suggestionType, null, null, splitButton, formatString, normalString);
        }

        /// <summary>
        /// Refresca un toggle button, un menuItem o un splitButton de fluentknowledgeMANAGERMenu.
        /// </summary>
        /// <param name="suggestionType">Tipo de suggestion</param>
        /// <param name="toggleButton">(Optional) toggle button</param>
        /// <param name="menuItemButton">(Optional) menuItem button</param>
        /// <param name="splitButton">(Optional) splitButton button</param>
        /// <param name="formatString"></param>
        /// <param name="normalString"></param>
        private void RefreshButtonHeader(SuggestionType suggestionType, Fluent.ToggleButton toggleButton, Fluent.MenuItem menuItemButton, Fluent.SplitButton splitButton, string formatString, string normalString)
        {
            // Both strings must hold non-blank text; if either is null, empty or whitespace the
            // method returns without touching any button, leaving its previous header and style in
            // place.
            if (!string.IsNullOrWhiteSpace(formatString) && !string.IsNullOrWhiteSpace(normalString))
            {
                // Starts at zero, so a missing dataStore or a null suggestion dictionary makes the
                // button show its normal header.
                int suggestions = 0;

                if (dataStore != null && dataStore.Engine.Suggestions != null)
                {
                    // Counts only suggestions that are not resolved and whose type equals the
                    // requested one; for example three unresolved Thesaurus suggestions plus one
                    // resolved one give a count of 3 for a Thesaurus header.
                    List<Suggestion> theList = dataStore.Engine.Suggestions.Values.Where(x => !x.IsResolved && x.SuggestionType == suggestionType).ToList();

                    if (theList != null && theList.Count > 0)
                    {
                        suggestions = theList.Count;
                    }
                }

                // Only the first non-null control is updated, checked in the order toggle button,
                // menu item, split button; the wrappers above always pass exactly one.
                if (toggleButton != null)
                {
                    // Pending suggestions are shown in red bold, with the count placed into
                    // formatString by string.Format; for example a format of "Thesaurus ({0})"
                    // with 3 pending becomes "Thesaurus (3)", while a format without {0} shows no
                    // count at all.
                    if (suggestions > 0)
                    {
                        toggleButton.Foreground = System.Windows.Media.Brushes.Red;
                        toggleButton.FontWeight = System.Windows.FontWeights.Bold;
                        toggleButton.Header = string.Format(formatString, suggestions);
                    }
                    else
                    {
                        // With nothing pending the colour and weight are set back explicitly to
                        // black and normal, undoing a red bold style left by an earlier refresh.
                        toggleButton.Foreground = System.Windows.Media.Brushes.Black;
                        toggleButton.FontWeight = System.Windows.FontWeights.Normal;
                        toggleButton.Header = normalString;
                    }
                }
                else if (menuItemButton != null)
                {
                    // Same rule as the toggle-button branch: red bold with the formatted count
                    // when suggestions are pending, black normal with the plain text otherwise.
                    if (suggestions > 0)
                    {
                        menuItemButton.Foreground = System.Windows.Media.Brushes.Red;
                        menuItemButton.FontWeight = System.Windows.FontWeights.Bold;
                        menuItemButton.Header = string.Format(formatString, suggestions);
                    }
                    else
                    {
                        menuItemButton.Foreground = System.Windows.Media.Brushes.Black;
                        menuItemButton.FontWeight = System.Windows.FontWeights.Normal;
                        menuItemButton.Header = normalString;
                    }
                }
                else if (splitButton != null)
                {
                    // Same styling rule again, applied to a split button.
                    if (suggestions > 0)
                    {
                        splitButton.Foreground = System.Windows.Media.Brushes.Red;
                        splitButton.FontWeight = System.Windows.FontWeights.Bold;
                        splitButton.Header = string.Format(formatString, suggestions);
                    }
                    else
                    {
                        splitButton.Foreground = System.Windows.Media.Brushes.Black;
                        splitButton.FontWeight = System.Windows.FontWeights.Normal;
                        splitButton.Header = normalString;
                    }
                }
            }
        }

        #endregion

        #region Eventos

        #region Thesaurus

        #region Term Selector

        /// <summary>
        /// Click handler that only forwards to the parameterless overload, so the dialog can also
        /// be opened from code without event arguments.
        /// </summary>
        private void ThesaurusSelector_Click(object sender, RoutedEventArgs e)
        {
            this.ThesaurusSelector_Click();
        }

        private void ThesaurusSelector_Click()
        {
            // Ventana de selección de términos
            ThesaurusSelectorWindow theTS = new ThesaurusSelectorWindow();

            // The dialog works on composition semantics in Choose mode and is seeded with
            // selectedTermsKK, so it reopens with the terms accepted last time.
            theTS.Init(dataStore.Engine, dataStore.Engine.Semantics_Composition, EnumThesaurusSelector.Choose, null, null, null, null, selectedTermsKK, null, true, true, true);
            // ShowDialog is modal and returns a nullable bool; only true counts as acceptance,
            // while false or null leave all three selection fields unchanged.
            bool? resultOfDialog = theTS.ShowDialog();

            if (resultOfDialog == true)
            {
                // Terms, KEs and individual KEs are replaced together, so the three fields always
                // come from the same accepted dialog session.
                selectedTermsKK = theTS.SelectedTerms; // Guardamos los términos seleccionados
                selectedKEsKK = theTS.SelectedKEs; // Guardamos las KEs seleccionadas
                individualSelectedKEsKK = theTS.IndividualSelectedKes; // Guardamos las KEs individuales seleccionadas

                #region Debug

                // Guarded by Any() because First() would throw on an empty selection.
                if (selectedTermsKK != null && selectedTermsKK.Any())
                {
                    var x = dataStore.Engine.SCM_GetAllAscendantsForTermAndRelationshipType(selectedTermsKK.First(), dataStore.Engine.Semantics_Composition);
                }

                #endregion

            }
        }

        #endregion

        /// <summary>
        /// Forwards to the parameterless overload, like the other click handlers.
        /// </summary>
        private void ThesaurusViewResults_Click(object sender, RoutedEventArgs e)
        {
            this.ThesaurusViewResults_Click();
        }

        private void ThesaurusViewResults_Click()
        {
            // Builds three dictionaries keyed by Term; all three receive only the single term
            // looked up below.
            var customTerms = new Dictionary<Term, string>();
            var customWords = new Dictionary<Term, string>();
            var customWeights = new Dictionary<Term, string>();

            // Looks up the term "User" and takes the Value of the first entry returned; First()
            // throws InvalidOperationException if the lookup returns no entries.
            var termInEnglish = dataStore.Engine.Term("User", false, true).First().Value;
            // The terms and words maps receive the same message text, while the weights map
            // receives "300" for the same term.
            customTerms.Add(termInEnglish, "No 'Weight' value found. Subterms aggregated value: 240");
            customWords.Add(termInEnglish, "No 'Weight' value found. Subterms aggregated value: 240");
            customWeights.Add(termInEnglish, "300");

            var selectedTemrs = new HashSet<Term>();
            selectedTemrs.Add(termInEnglish);

            // Ventana de selección de términos
            ThesaurusSelectorWindow theTS = new ThesaurusSelectorWindow();
            // Opens the dialog in ViewResults mode over generalization/specialization semantics,
            // passing the KE selections saved by ThesaurusSelector_Click together with the
            // one-term set, so the view reflects whichever KEs were accepted last.
            theTS.Init(dataStore.Engine, dataStore.Engine.Semantics_GeneralizationSpecialization, EnumThesaurusSelector.ViewResults, customTerms, customWords, customWeights, this.selectedKEsKK, selectedTemrs, this.individualSelectedKEsKK, true, true, true);

            // The dialog result is ignored because this mode stores nothing back.
            theTS.ShowDialog();
        }

        #endregion

        #region Semantic clusters

        #region Semantic Cluster Selector

        private void ClusterSelector_Click(object sender, RoutedEventArgs e)
        {
            this.ClusterSelector_Click();
        }

        private void ClusterSelector_Click()
        {
            // Ventana de selección de términos
            ClusterSelectorForm theTS = new ClusterSelectorForm();
            // ClusterSelectorForm is a Windows Forms dialog, as its result is compared with
            // DialogResult; it opens METADATA items in Choose mode, seeded with
            // selectedSemanticItemsKK, and passes false as its last flag, whereas the
            // relationship-type chooser passes true.
            theTS.Init(dataStore.Engine, Engine.SemanticType.METADATA, EnumThesaurusSelector.Choose, null, null, null, selectedSemanticItemsKK, false);
            // Only OK replaces the stored selection; any other result keeps the previous one.
            if (theTS.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Guardamos los términos seleccionados
                selectedSemanticItemsKK = theTS.SelectedSemantics;
            }
        }

        #endregion

        private void ClusterViewResults_Click(object sender, RoutedEventArgs e)
        {
            this.ClusterViewResults_Click();
        }

        private void ClusterViewResults_Click()
        {
            // Three integer maps that give the single METADATA item the values 300, 200 and 100.
            var customWeights = new Dictionary<SemanticItem, int>();
            var customConcreteResults = new Dictionary<SemanticItem, int>();
            var customAbstractResults = new Dictionary<SemanticItem, int>();

            // The item is found by the name "METADATA" and used both as the dictionary key and as
            // the only member of the selected set.
            var selectedMetadata = dataStore.Engine.SemanticItem("METADATA");
            customWeights.Add(selectedMetadata, 300);
            customConcreteResults.Add(selectedMetadata, 200);
            customAbstractResults.Add(selectedMetadata, 100);

            var selectedSemanticItems = new HashSet<SemanticItem>();
            selectedSemanticItems.Add(selectedMetadata);

            // Ventana de selección de términos
            ClusterSelectorForm theTS = new ClusterSelectorForm();
            // Same form as the chooser, but in ViewResults mode, with the fixed maps, a one-item
            // selection and true as the last flag.
            theTS.Init(dataStore.Engine, Engine.SemanticType.METADATA, EnumThesaurusSelector.ViewResults, customWeights, customConcreteResults, customAbstractResults, selectedSemanticItems, true);
            theTS.ShowDialog();
        }

        #endregion

        #region Semantic Relationship Types

        #region Choose Semantic Relationship Types

        private void RelationshipTypeSelector_Click(object sender, RoutedEventArgs e)
        {
            this.RelationshipTypeSelector_Click();
        }

        private void RelationshipTypeSelector_Click()
        {
            // Ventana de selección de términos
            ClusterSelectorForm theTS = new ClusterSelectorForm();
            // Relationship types are kept in selectedSemanticItemsRTKK, separate from the cluster
            // selection, so choosing one never overwrites the other.
            theTS.Init(dataStore.Engine, SemanticType.SEMANTIC_RELATION, EnumThesaurusSelector.Choose, null, null, null, selectedSemanticItemsRTKK, true);
            if (theTS.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Guardamos los términos seleccionados
                selectedSemanticItemsRTKK = theTS.SelectedSemantics;
            }
        }

        #endregion

        private void RelationshipTypeViewResults_Click1(object sender, RoutedEventArgs e)
        {
            this.RelationshipTypeViewResults_Click1();
        }

        private void RelationshipTypeViewResults_Click1()
        {
            // Two relationship items, "Equivalence" and "Linguistic", each get 300, 200 and 100;
            // Dictionary.Add throws ArgumentException if both names resolve to the same item.
            var customWeights = new Dictionary<SemanticItem, int>();
            var customConcreteResults = new Dictionary<SemanticItem, int>();
            var customAbstractResults = new Dictionary<SemanticItem, int>();

            var selectedEquivalence = dataStore.Engine.SemanticItem("Equivalence");
            customWeights.Add(selectedEquivalence, 300);
            customConcreteResults.Add(selectedEquivalence, 200);
            customAbstractResults.Add(selectedEquivalence, 100);

            var selectedLinguistic = dataStore.Engine.SemanticItem("Linguistic");
            customWeights.Add(selectedLinguistic, 300);
            customConcreteResults.Add(selectedLinguistic, 200);
            customAbstractResults.Add(selectedLinguistic, 100);

            // Both items go into the selected set, so the view opens with the two of them
            // selected.
            var selectedRelationshipTypes = new HashSet<SemanticItem>();
            selectedRelationshipTypes.Add(selectedEquivalence);
            selectedRelationshipTypes.Add(selectedLinguistic);

            // Ventana de selección de términos
            ClusterSelectorForm theTS = new ClusterSelectorForm();
            theTS.Init(dataStore.Engine, SemanticType.SEMANTIC_RELATION, EnumThesaurusSelector.ViewResults, customWeights, customConcreteResults, customAbstractResults, selectedRelationshipTypes, true);
            theTS.ShowDialog();
        }

        private void RelationshipTypeViewResults_Click2(object sender, RoutedEventArgs e)
        {
            this.RelationshipTypeViewResults_Click2();
        }

        /// <summary>
        /// Same flow as RelationshipTypeViewResults_Click1, but with "Organizational" as the only
        /// item.
        /// </summary>
        private void RelationshipTypeViewResults_Click2()
        {
            var customWeights = new Dictionary<SemanticItem, int>();
            var customConcreteResults = new Dictionary<SemanticItem, int>();
            var customAbstractResults = new Dictionary<SemanticItem, int>();

            var selectedOrganizational = dataStore.Engine.SemanticItem("Organizational");
            customWeights.Add(selectedOrganizational, 300);
            customConcreteResults.Add(selectedOrganizational, 200);
            customAbstractResults.Add(selectedOrganizational, 100);

            var selectedRelationshipTypes = new HashSet<SemanticItem>();
            selectedRelationshipTypes.Add(selectedOrganizational);

            // Ventana de selección de términos
            ClusterSelectorForm theTS = new ClusterSelectorForm();
            theTS.Init(dataStore.Engine, SemanticType.SEMANTIC_RELATION, EnumThesaurusSelector.ViewResults, customWeights, customConcreteResults, customAbstractResults, selectedRelationshipTypes, true);
            theTS.ShowDialog();
        }

        #endregion

        #region Controlled terms

        #region Term Tag Selector

        private void TermTagSelector_Click(object sender, RoutedEventArgs e)
        {
            this.TermTagSelector_Click();
        }

        private void TermTagSelector_Click()
        {
            // Ventana de selección de terminos
            TermTagSelector theTS = new TermTagSelector();

            // Opens in Choose mode seeded with the previous selectedTermTagsKK, passing false as
            // the last flag.
            theTS.Init(dataStore.Engine, EnumThesaurusSelector.Choose, selectedTermTagsKK, false);

            // Windows Forms dialog; only OK replaces the stored term tags.
            if (theTS.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                selectedTermTagsKK = theTS.SelectedTermTags; // Guardamos los terms tags seleccionados
            }
        }

        #endregion

        #region Term with models selector

        private void TermsWithModelsSelector_Click(object sender, RoutedEventArgs e)
        {
            this.TermsWithModelsSelector_Click();
        }

        private void TermsWithModelsSelector_Click()
        {
            // SelectTermsWindow is a WPF window, since its ShowDialog result is compared with
            // true; RefreshOtherTerminologyForms is subscribed before the window is shown so that
            // refresh requests raised while it is open reach
            // RefreshOtherKnowledgeManagerOwnedForms_Event.
            KnowledgeManager.PL.Terminology.SelectTermsWindow selectTerms = new KnowledgeManager.PL.Terminology.SelectTermsWindow();
            selectTerms.RefreshOtherTerminologyForms += RefreshOtherKnowledgeManagerOwnedForms_Event;
            // Choose mode with no seed data; all four optional arguments are null.
            selectTerms.Init(dataStore.Engine, EnumThesaurusSelector.Choose, null, null, null, null);
            // An accepted result overwrites selectedTermsKK, the same field set by the thesaurus
            // term selector, so whichever dialog is accepted last decides the stored terms.
            if (selectTerms.ShowDialog() == true)
            {
                // Guardamos los términos seleccionados
                selectedTermsKK = selectTerms.SelectedTermsCheckbox;
            }
        }

        #endregion

        #region All terms selector

        private void AllTermsSelector_Click(object sender, RoutedEventArgs e)
        {
            this.AllTermsSelector_Click();
        }

        private void AllTermsSelector_Click()
        {
            KnowledgeManager.PL.Terminology.SelectTermsWindow selectTerms = new KnowledgeManager.PL.Terminology.SelectTermsWindow();
            selectTerms.RefreshOtherTerminologyForms += RefreshOtherKnowledgeManagerOwnedForms_Event;
            // Identical to TermsWithModelsSelector_Click except for the SelectCPT mode; the result
            // also lands in selectedTermsKK.
            selectTerms.Init(dataStore.Engine, EnumThesaurusSelector.SelectCPT, null, null, null, null);
            if (selectTerms.ShowDialog() == true)
            {
                // Guardamos los términos seleccionados
                selectedTermsKK = selectTerms.SelectedTermsCheckbox;
            }
        }

        #endregion

        private void TermsWithModelsViewResults_Click(object sender, RoutedEventArgs e)
        {
            this.TermsWithModelsViewResults_Click();
        }

        private void TermsWithModelsViewResults_Click()
        {
            // Only customWeights receives entries ("100" and "200"); the concrete and abstract
            // maps are passed empty.
            var customWeights = new Dictionary<Term, string>();
            var customConcrete = new Dictionary<Term, string>();
            var customAbstract = new Dictionary<Term, string>();

            // Each lookup takes the first returned entry and throws InvalidOperationException if
            // the term is not found.
            var firstTerm = dataStore.Engine.Term("Pedal", false, true).First().Value;
            customWeights.Add(firstTerm, "100");

            var secondTerm = dataStore.Engine.Term("Allow", false, true).First().Value;
            customWeights.Add(secondTerm, "200");

            var firstSelectedTerms = new HashSet<Term>();
            firstSelectedTerms.Add(firstTerm);
            firstSelectedTerms.Add(secondTerm);

            KnowledgeManager.PL.Terminology.SelectTermsWindow selectTerms = new KnowledgeManager.PL.Terminology.SelectTermsWindow();
            selectTerms.RefreshOtherTerminologyForms += RefreshOtherKnowledgeManagerOwnedForms_Event;
            // This Init call receives dataStore itself rather than dataStore.Engine, as the
            // chooser calls do, in ViewResults mode with both terms preselected.
            selectTerms.Init(dataStore, EnumThesaurusSelector.ViewResults, customWeights, customConcrete, customAbstract, firstSelectedTerms);
            selectTerms.ShowDialog();

        }

        #endregion

        #region Term with models selector

        #region Choose Terms for propagation of terms with Models to Thesaurus

        private void ThesaurusSelectorWithModels_Click(object sender, RoutedEventArgs e)
        {
            this.ThesaurusSelectorWithModels_Click();
        }

        private void ThesaurusSelectorWithModels_Click()
        {
            ThesaurusSelectorWindow theTS = new ThesaurusSelectorWindow();
            // ChooseTermsWithModels mode over composition semantics, seeded with the KE selections
            // from the plain term selector and the previous selectedTermsWithModelsKK.
            theTS.Init(dataStore.Engine, dataStore.Engine.Semantics_Composition, EnumThesaurusSelector.ChooseTermsWithModels, null, null, null, selectedKEsKK, selectedTermsWithModelsKK, individualSelectedKEsKK, true, true, true);
            if (theTS.ShowDialog() == true)
            {
                // Only the terms are stored back; the KE fields keep the values set by
                // ThesaurusSelector_Click.
                selectedTermsWithModelsKK = theTS.SelectedTerms; // Guardamos los términos seleccionados
            }     
        }

        #endregion

        #endregion

        #region Metas

        #region Thesaurus Selector

        private void ThesaurusSelectorWithMetas_Click(object sender, RoutedEventArgs e)
        {
            this.ThesaurusSelectorWithMetas_Click();
        }

        private void ThesaurusSelectorWithMetas_Click()
        {
            // Desplegar con tree view con selección múltiple y con checkboxes
            ThesaurusSelectorWindow theTS = new ThesaurusSelectorWindow();
            // ChooseTermsWithMetas mode uses generalization/specialization semantics and its own
            // field selectedTermsWithMetasKK, so it does not disturb the with-models selection.
            theTS.Init(dataStore.Engine, dataStore.Engine.Semantics_GeneralizationSpecialization, EnumThesaurusSelector.ChooseTermsWithMetas, null, null, null, selectedKEsKK, selectedTermsWithMetasKK, individualSelectedKEsKK, true, true, true);
            if (theTS.ShowDialog() == true)
            {
                selectedTermsWithMetasKK = theTS.SelectedTerms; // Guardamos los términos seleccionados
            }
        }

        #endregion

        #region Term with models selector

        private void TermsWithMetasSelector_Click(object sender, RoutedEventArgs e)
        {
            this.TermsWithMetasSelector_Click();
        }

        private void TermsWithMetasSelector_Click()
        {
            KnowledgeManager.PL.Terminology.SelectTermsWindow selectTerms = new KnowledgeManager.PL.Terminology.SelectTermsWindow();
            selectTerms.RefreshOtherTerminologyForms += RefreshOtherKnowledgeManagerOwnedForms_Event;
            // ChooseTermsWithMeta mode, but the accepted result goes into the shared
            // selectedTermsKK field, not into selectedTermsWithMetasKK.
            selectTerms.Init(dataStore.Engine, EnumThesaurusSelector.ChooseTermsWithMeta, null, null, null, null);
            if (selectTerms.ShowDialog() == true)
            {
                // Guardamos los términos seleccionados
                selectedTermsKK = selectTerms.SelectedTermsCheckbox;
            }
        }

        #endregion

        #endregion

        #region Devexpress test

        private void GenericDevExpressTest_Click(object sender, RoutedEventArgs e)
        {
            // Fills an in-memory typed data table with nine rows, passing the four values of each
            // row positionally to AddIndexingPrerequisiteRow.
            IndexingPrerequisiteDataSet.IndexingPrerequisiteDataTable mydata = new IndexingPrerequisiteDataSet.IndexingPrerequisiteDataTable();

            mydata.AddIndexingPrerequisiteRow("1", "6", false, 0);
            mydata.AddIndexingPrerequisiteRow("2", "5", false, 0);
            mydata.AddIndexingPrerequisiteRow("3", "4", false, 0);
            mydata.AddIndexingPrerequisiteRow("4", "1", false, 0);
            mydata.AddIndexingPrerequisiteRow("5", "5", false, 1);
            mydata.AddIndexingPrerequisiteRow("26", "7", false, 2);
            mydata.AddIndexingPrerequisiteRow("7", "3", false, 3);
            mydata.AddIndexingPrerequisiteRow("8", "2", false, 0);
            mydata.AddIndexingPrerequisiteRow("10", "1", false, 1);

            // Five columns are configured, of the kinds Image, Column, Converter and
            // VisibleRowState; only the Name column enables natural sorting.
            ColumnConfiguration column1 = new ColumnConfiguration(Cake.Utilities.My.Resources.Resources.KM, ColumnsTypeEnum.Image, "Image", "Imagen", false);
            ColumnConfiguration column2 = new ColumnConfiguration(null, ColumnsTypeEnum.Column, "Name", "Nombre", false);
            column2.NaturalSorting = true;
            ColumnConfiguration column3 = new ColumnConfiguration(null, ColumnsTypeEnum.Column, "Description", "Descripcion", false);
            ColumnConfiguration column4 = new ColumnConfiguration(null, ColumnsTypeEnum.Converter, "State", "Estado", true);
            ColumnConfiguration column5 = new ColumnConfiguration(null, ColumnsTypeEnum.VisibleRowState, "Id", "Estado de la fila", true);
            // Only the VisibleRowState column gets a converter here (StateOfRowConverter); the
            // Converter-kind column is given none.
            column5.Converter = new StateOfRowConverter();

            // Columns are added in the order 3, 2, 4, 5, 1 rather than in declaration order, and
            // this list order is what the grid configuration receives.
            List<ColumnConfiguration> columns = new List<ColumnConfiguration>();
            columns.Add(column3);
            columns.Add(column2);
            columns.Add(column4);
            columns.Add(column5);
            columns.Add(column1);

            #region ContextMenu

            // Each entry takes an optional image, a label, a flag and a callback that receives the
            // selected DataRows; the flag is true for options 1, 3 and 4 and false for option 2.
            ContextMenuConfiguration contextMenuconfiguration1 = new ContextMenuConfiguration(null, "opcion1", true, ContextMenuFunctionOption1);
            ContextMenuConfiguration contextMenuconfiguration2 = new ContextMenuConfiguration(Cake.Utilities.My.Resources.Resources.RAT, "opcion2", false, ContextMenuFunctionOption2);
            ContextMenuConfiguration contextMenuconfiguration3 = new ContextMenuConfiguration(Cake.Utilities.My.Resources.Resources.QUARINOR, "opcion3", true, ContextMenuFunctionOption3);
            ContextMenuConfiguration contextMenuconfiguration4 = new ContextMenuConfiguration(Cake.Utilities.My.Resources.Resources.QUARINOR, "opcion4", true, ContextMenuFunctionOption4);

            List<ContextMenuConfiguration> contextMenuconfigurationList = new List<ContextMenuConfiguration>();
            contextMenuconfigurationList.Add(contextMenuconfiguration1);
            contextMenuconfigurationList.Add(contextMenuconfiguration2);
            contextMenuconfigurationList.Add(contextMenuconfiguration3);
            contextMenuconfigurationList.Add(contextMenuconfiguration4);

            #endregion

            // Combines the column list and the context-menu list with DoubleClickOption as the
            // double-click callback.
            DataGridConfiguration devExpressConfiguration = new DataGridConfiguration(null, columns, contextMenuconfigurationList, false, DoubleClickOption);

            GenericDevExpressForm theButton = new GenericDevExpressForm();
            theButton.Init(Core.Enums.RQSApp.KnowledgeMANAGER, null, devExpressConfiguration, mydata);
            // Show is non-modal, so this method returns while the form stays open, and the
            // context-menu callbacks can run later against mydata's rows.
            theButton.Show();
        }

        /// <summary>
        /// Context-menu callback that overwrites Description and Id on every selected row; a null
        /// or empty list does nothing.
        /// </summary>
        private void ContextMenuFunctionOption1(List<DataRow> dataRows)
        {
            if (dataRows != null && dataRows.Count > 0)
            {
                foreach (DataRow dataRowResult in dataRows)
                {
                    // A direct cast throws InvalidCastException for a row of another type, so the
                    // null check below only skips null entries in the list.
                    IndexingPrerequisiteDataSet.IndexingPrerequisiteRow result = (IndexingPrerequisiteDataSet.IndexingPrerequisiteRow)dataRowResult;

                    if (result != null)
                    {
                        result.Description = "NEW ROW";
                        result.Id = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Same as ContextMenuFunctionOption1, but it writes "MODIFY ROW" and Id 2.
        /// </summary>
        private void ContextMenuFunctionOption2(List<DataRow> dataRows)
        {
            if (dataRows != null && dataRows.Count > 0)
            {
                foreach (DataRow dataRowResult in dataRows)
                {
                    IndexingPrerequisiteDataSet.IndexingPrerequisiteRow result = (IndexingPrerequisiteDataSet.IndexingPrerequisiteRow)dataRowResult;

                    if (result != null)
                    {
                        result.Description = "MODIFY ROW";
                        result.Id = 2;
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
