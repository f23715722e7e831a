/*
 * Supplies the thesaurus control's selection, visibility and translation logic. GetSelectedTerms
 * gathers candidate KEs, from ALL_KES when a parent KE is set and otherwise from the engine by
 * relationship type. It keeps those whose terms belong to the current thesaurus semantic and are
 * marked selected, testing either the term or the KE depending on the selector mode.
 * RecuperateCheckboxStatesTreeView does the reverse, writing SelectedCakeElement back onto terms
 * or KEs and updating their parents. ManageUntranslatedTerms finds terms with no translation in
 * the chosen language, lets the user type translations in a dialog, and saves each one through
 * AddNewTermNoGUI and BuildOrUpdateTranslation. The remaining members refresh and reselect the
 * tree after display or language changes, toggle menu items and column widths, and export a
 * report.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.Terminology;
using Cake.Engine;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL.Thesaurus;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cake.IConnectionFactory;
using CakeKE = Cake.Engine.KE;
using WPF = System.Windows.Media;
using Cake.Utilities;
using static Cake.DomainReuser.Properties.Resources;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    public partial class ThesaurusUC : KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControlWPF
    {
        #region  SelectedThesaurus

        /// <summary>
        /// M?todo dónde se guarda los datos de la selección realizada en la pantalla del tesauro
        /// </summary>
        /// <param name="selectedKEs"></param>
        /// <param name="individualSelectedKes"></param>
        public HashSet<Term> GetSelectedTerms(ref HashSet<KE> selectedKEs, ref HashSet<KE> individualSelectedKes)
        {
            // Stays null, and is returned as null, when no KEs are found; if KEs exist but none
            // match, an empty set is returned instead.
            HashSet<Term> selectedTerms = null;
            IEnumerable<KE> allKEs = null;
            // With a parent KE the candidates come from the cached ALL_KES dictionary; without one
            // they are fetched from the engine for the relationship type thesaurusSemantic.
            if (_parentKE != null)
            {
                if (ALL_KES != null)
                {
                    allKEs = ALL_KES.Values;
                }
            }
            else
            {
                var allKesCount = dataStore.Engine.SCM_GetKEsForRelationship_Type(thesaurusSemantic);
                if (allKesCount != null)
                {
                    allKEs = allKesCount.Values;
                }
            }
            // A missing or empty source skips the whole filter, so selectedKEs is left as the
            // caller passed it.
            if (allKEs != null && allKEs.Count() > 0)
            {
                selectedTerms = new HashSet<Term>();
                // selectedKEs is passed by ref, so a null argument is replaced by a new set the
                // caller receives; an existing set keeps its contents and matches are added to it.
                if (selectedKEs == null)
                {
                    selectedKEs = new HashSet<KE>();
                }
                foreach (var ke in allKEs)
                {
                    // KEs without a relationship are skipped. Equivalence-kind relationships are
                    // kept only when the thesaurus itself uses the equivalence semantic; for any
                    // other semantic they are filtered out.
                    if (ke.RSHP != null && (thesaurusSemantic == dataStore.Engine.Semantics_EquivalenceType ||
                        ke.RSHP.Kind != dataStore.Engine.Semantics_EquivalenceType))
                    {
                        // Stays false for any thesaurusSemantic other than the three checked
                        // below, so such a thesaurus selects nothing. Example: for
                        // generalization/specialization with isTermSelector true, a KE counts only
                        // if ke.Term.BelongsToSCM_As_Organizational is true and
                        // IsTermSelected(ke.Term) returns true.
                        var termSemanticMatches = false;
                        if (thesaurusSemantic == dataStore.Engine.Semantics_GeneralizationSpecialization)
                        {
                            // && binds tighter than ||, so the parenthesised part applies exactly
                            // one test: the term's own flag in term-selector mode, or the KE's
                            // flag otherwise.
                            termSemanticMatches = ke.Term.BelongsToSCM_As_Organizational &&
                                (isTermSelector && IsTermSelected(ke.Term) ||
                                !isTermSelector && IsKESelected(ke));
                        }
                        else if (thesaurusSemantic == dataStore.Engine.Semantics_Composition)
                        {
                            termSemanticMatches = ke.Term.BelongsToSCM_As_WholePart &&
                                (isTermSelector && IsTermSelected(ke.Term) ||
                                !isTermSelector && IsKESelected(ke));
                        }
                        else if (thesaurusSemantic == dataStore.Engine.GenericAssymetricSemantic)
                        {
                            termSemanticMatches = ke.Term.BelongsToSCM_As_SelectedAsymmetricRelationship &&
                                (isTermSelector && IsTermSelected(ke.Term) ||
                                !isTermSelector && IsKESelected(ke));
                        }

                        // Both collections are HashSets, so a term shared by several matching KEs
                        // is stored once while each KE is kept.
                        if (termSemanticMatches)
                        {
                            selectedKEs.Add(ke);
                            selectedTerms.Add(ke.Term);
                        }
                    }
                }
            }
            // Always assigned the field's reference, even when no KEs were found, so the caller
            // receives the same set instance the control holds.
            individualSelectedKes = _individualSelectedKes;
            return selectedTerms;
        }

        #region KEs
        /// <summary>
        /// M?todo para saber si la KE est? seleccionada
        /// </summary>
        /// <param name="ke">La KE de la que hay que saber si est? seleccionada</param>
        private bool IsKESelected(KE ke)
        {
            // True only in the seven listed selector modes, and only when the KE's
            // SelectedCakeElement is true and the KE is also in _individualSelectedKes; a null or
            // false flag, a null set or any other mode gives false.
            var result = false;
            if (enumTS == EnumThesaurusSelector.VisualAnalyse || enumTS == EnumThesaurusSelector.Dictionaries
                || enumTS == EnumThesaurusSelector.Thesaurus || enumTS == EnumThesaurusSelector.GlossaryExisted
                || enumTS == EnumThesaurusSelector.CreateGlossary || enumTS == EnumThesaurusSelector.ExportTermsProject
                || enumTS == EnumThesaurusSelector.DeleteTerms)
            {
                if (ke.SelectedCakeElement.HasValue)
                {
                    if (ke.SelectedCakeElement.Value && _individualSelectedKes != null && _individualSelectedKes.Contains(ke))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }
        #endregion //KEs

        #region Terms
        /// <summary>
        /// M?todo para saber si el t?rmino est? seleccionado
        /// </summary>
        /// <param name="term">El t?rmino del que hay que saber si est? seleccionado</param>
        private bool IsTermSelected(Term term)
        {
            // Every branch uses the same test, so for the seven modes spread across the three
            // branches the result is true exactly when SelectedCakeElement holds true; a null flag
            // counts as unselected and any other mode returns false.
            var result = false;
            if (enumTS == EnumThesaurusSelector.VisualAnalyse || enumTS == EnumThesaurusSelector.Dictionaries ||
                enumTS == EnumThesaurusSelector.Thesaurus)
            {
                if (term.SelectedCakeElement.HasValue)
                {
                    if (term.SelectedCakeElement.Value)
                    {
                        result = true;
                    }
                }
            }
            else if (enumTS == EnumThesaurusSelector.GlossaryExisted || enumTS == EnumThesaurusSelector.ExportTermsProject)
            {
                if (term.SelectedCakeElement.HasValue)
                {
                    if (term.SelectedCakeElement.Value)
                    {
                        result = true;
                    }
                }
            }
            else if (enumTS == EnumThesaurusSelector.DeleteTerms || enumTS == EnumThesaurusSelector.CreateGlossary)
            {
                if (term.SelectedCakeElement.HasValue)
                {
                    if (term.SelectedCakeElement.Value)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }
        #endregion //Terms

        #region EnumThesaurusSelector
        /// <summary>
        /// M?todo que gestiona los checkbox seleccionados para marcar en el tesauro o en otra pantalla
        /// </summary>
        /// <param name="selectedTerms">Los t?rminos que est?n seleccionados</param>
        /// <param name="selectedKEs">Las KEs que est?n seleccionadas</param>
        private void RecuperateCheckboxStatesTreeView(HashSet<Term> selectedTerms, HashSet<KE> selectedKEs, bool threeState, bool isTermSelector)
        {

            // Term-selector path, taken only when there are terms to restore. With isTermSelector
            // true and a null or empty set nothing happens, because the else branch requires
            // isTermSelector to be false. This parameter hides the member of the same name that
            // GetSelectedTerms reads.
            if (selectedTerms != null && selectedTerms.Count > 0 && isTermSelector)
            {
                //Actualizo la sem?ntica del t?rmino dependiendo de si est?
                #region Actualizo la sem?ntica del t?rmino dependiendo de si est?
                var changedSemantic = false;
                SemanticItem oldSemanticItem = null;
                // While a parent KE is set, the engine's generic asymmetric semantic is
                // temporarily switched to thesaurusSemantic for the marking and parent updates
                // below; the previous value is saved so it can be put back at the end.
                if (_parentKE != null && thesaurusSemantic != null)
                {
                    changedSemantic = true;
                    oldSemanticItem = dataStore.Engine.GenericAssymetricSemantic;
                    dataStore.Engine.SCM_AssignGenericSemantic(thesaurusSemantic);
                }
                #endregion //Actualizo la sem?ntica del t?rmino dependiendo de si est?
                foreach (var term in selectedTerms)
                {
                    if (term != null)
                    {
                        // Marks the term and updates its parents one term at a time.
                        term.SelectedCakeElement = true;
                        UpdateParentState(term);
                    }
                }
                // A separate second pass, run after every term in the set has been marked, sets
                // the background and tooltip only on terms for which checkAllStatesChildrenTrue
                // returns true.
                if (threeState)
                {
                    foreach (var term in selectedTerms)
                    {
                        if (term != null && checkAllStatesChildrenTrue(term))
                        {
                            SetBackgroundAndTooltip(term, true);
                        }
                    }
                }
                // Restores the semantic saved above; only done when it was changed, so a control
                // without a parent KE never alters the engine's generic semantic.
                if (changedSemantic)
                {
                    dataStore.Engine.SCM_AssignGenericSemantic(oldSemanticItem);
                }
            }
            else if (!isTermSelector)
            {
                // KE-selector path: each KE is marked and its parents updated, and a null set is
                // ignored. threeState has no effect on this path.
                if (selectedKEs != null)
                {
                    foreach (var ke in selectedKEs)
                    {
                        ke.SelectedCakeElement = true;
                        UpdateParentState(ke);
                    }
                }
            }
        }


        #endregion //EnumThesaurusSelector
        #endregion //SelectedThesaurus
        #region  Visibility
        #region SetVisibilityOccurrences y SetVisibilityContextItems
        /// <summary>
        /// type selects the column: 0 for total, 1 for term, 2 for child, and any other value
        /// changes nothing. true shows the column; false collapses it so it takes no layout space.
        /// </summary>
        protected internal void setValueVisibilityOccurrences(bool visibility, Int32 type)
        {
            if (visibility)
            {
                if (type == 0)
                {
                    ThesaurusHierarchy.ThesaurusTreeControl.VisibilityTotal = Visibility.Visible;
                }
                else if (type == 1)
                {
                    ThesaurusHierarchy.ThesaurusTreeControl.VisibilityTerm = Visibility.Visible;

                }
                else if (type == 2)
                {
                    ThesaurusHierarchy.ThesaurusTreeControl.VisibilityChild = Visibility.Visible;
                }
            }
            else
            {
                if (type == 0)
                {
                    ThesaurusHierarchy.ThesaurusTreeControl.VisibilityTotal = Visibility.Collapsed;
                }
                else if (type == 1)
                {
                    ThesaurusHierarchy.ThesaurusTreeControl.VisibilityTerm = Visibility.Collapsed;

                }
                else if (type == 2)
                {
                    ThesaurusHierarchy.ThesaurusTreeControl.VisibilityChild = Visibility.Collapsed;
                }
            }
        }
        #endregion //SetVisibilityOccurrences y SetVisibilityContextItems

        /// <summary>
        /// Forwards the details panel's delete-image event to DeleteImage.
        /// </summary>
        private void TermThesaurusDetails_DeleteImageClicked(object sender, RoutedEventArgs e)
        {
            DeleteImage();
        }
        #endregion //Visibility

        #region Protected Methods

        private void ViewOrEditTranslation_Click(object sender, RoutedEventArgs e)
        {
            ViewOrEditTranslation();
        }
        /// <summary>
        /// Nothing happens without a selected KE; a selected KE that has no term produces a warning
        /// instead of the dialog.
        /// </summary>
        private void ViewOrEditTranslation()
        {
            if (selectedKE != null)
            {
                if (selectedKE.Term != null)
                {
                    // Opened modally with this control's window as owner, so the call blocks until
                    // the translation window closes.
                    TranslationsTermsWindow TranslationWindow = new TranslationsTermsWindow();
                    TranslationWindow.Init(dataStore, selectedKE.Term);
                    TranslationWindow.Owner = Window.GetWindow(this);
                    TranslationWindow.ShowDialog();
                }
                else
                {
                    MessageBox.Show(Cake.DomainReuser.Properties.Resources.CANNOT_SELECT_TERM, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }

        }

        private void ManageMenuTreeOptionsForZaldatix()
        {
            // Applies only when Program.Zaldatix is set and the active user cannot edit pivot
            // terms; otherwise the menu is left as it is. Items for adding synonyms, children and
            // relationships, translations, expand-all and refresh stay visible, while editing,
            // structural and search items are collapsed.
            if (Program.Zaldatix && dataStore.Engine.ActiveUser.Privileges.CanEditPivotTerms == false)
            {
                ThesaurusHierarchy.ThesaurusTreeControl.AddNewSynonym.Visibility = Visibility.Visible;
                ThesaurusHierarchy.ThesaurusTreeControl.AddNewChild.Visibility = Visibility.Visible;
                ThesaurusHierarchy.ThesaurusTreeControl.AddNewAssociation.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.SeparatorMoreCommonOptions.Visibility = Visibility.Visible;
                ThesaurusHierarchy.ThesaurusTreeControl.AddNewRelationship.Visibility = Visibility.Visible;
                ThesaurusHierarchy.ThesaurusTreeControl.ViewOrEditTranslation.Visibility = Visibility.Visible;
                ThesaurusHierarchy.ThesaurusTreeControl.BasicOptionsSeparator.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.EditThesaurusTerm.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuRename.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.ExcludeThesaurusTerm.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.RemoveParentChildRelationship.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.RemoveParentChildRelationshipAndCreateRelationshipWithGrandfather.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.MakeRootTerm.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.MergeATerm.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.CardinalitySeparator.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.EditSelectedTermCardinality.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.ModelOptionsSeparator.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.ModelTerm.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.ExpandAll.Visibility = Visibility.Visible;
                ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuCopy.Visibility = Visibility.Visible;
                ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuCut.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuPaste.Visibility = Visibility.Visible;
                ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusTooltipOptions.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.WebSearch.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.AddSearchEngine.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.DeleteSearchEngine.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.SearchOptions.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusRefresh.Visibility = Visibility.Visible;
                ThesaurusHierarchy.ThesaurusTreeControl.RemoveParentChildRelationshipOptions.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.OtherOptionsSeparator.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.CheckBoxOptionsSeparator.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.FramworksOptionsSeparator.Visibility = Visibility.Collapsed;
                // ContextMenuCopy, ContextMenuPaste and ContextMenuCut are assigned again here,
                // and these later Collapsed values are the ones left in effect.
                ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuCopy.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuPaste.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuCut.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.ChangeClustersSeparator.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.ChangeClusterToBranch.Visibility = Visibility.Collapsed;
            }
        }
        #endregion



        private void ThesaurusHierarchy_ShowClassificationCheckBoxClicked(object sender, RoutedEventArgs e)
        {
            // Captured before the template swap and refresh so that the same KE can be located and
            // selected again afterwards.
            KE ke = selectedKE;
            //This is required for forcing the ThesaurusTree control to be repainted, since there isn't any binding property to refresh this
            this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.ItemTemplate = GetDataTemplateForHierarchy();
            ThesaurusRefresh();
            // The path is computed after ThesaurusRefresh, against the rebuilt tree, and then used
            // to select ke again.
            List<KE> pathToSelect = GetCorrectPathToSelectItem(ke, ke);
            this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.SetSelectedTreeViewItem(pathToSelect, ke);
        }

        private void ThesaurusHierarchy_ChangeLanguageClicked(object sender, RoutedEventArgs e)
        {
            KE ke = selectedKE;
            // SelectedValue may be null; the null-conditional then yields a null language, and
            // string.Format writes that argument as empty text in the tooltip.
            ThesaurusHierarchy.ThesaurusTreeControl.LanguageToTranstale = ThesaurusHierarchy.cbxSelectedLanguage.SelectedValue?.ToString();
            ThesaurusHierarchy.ThesaurusTreeControl.TranslationTermProblems = string.Format(Cake.DomainReuser.Properties.Resources.TranslationTooltip,
                ThesaurusHierarchy.cbxSelectedLanguage.SelectedValue?.ToString(), dataStore.Engine.PivotLanguage.WordLanguage);
            //This is required for forcing the ThesaurusTree control to be repainted, since there isn't any binding property to refresh this
            ThesaurusRefresh();
            // The dictionary of all KEs is passed to SetSelectedTreeViewItem along with the path.
            var kesDictionary = BuildDictionaryWithAllKes();
            List<KE> pathToSelect = GetCorrectPathToSelectItem(ke, ke);
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.SetSelectedTreeViewItem(pathToSelect, ke, null, kesDictionary);
            // The untranslated-terms button is enabled only when the chosen Language differs by
            // InternalCode from the working language; if the item is not a Language or there is no
            // working language, the button keeps its previous state.
            if (ThesaurusHierarchy.cbxSelectedLanguage != null)
            {
                if (ThesaurusHierarchy.cbxSelectedLanguage.SelectedItem != null)
                {
                    if (ThesaurusHierarchy.cbxSelectedLanguage.SelectedItem is Language)
                    {
                        if (dataStore.Engine.WorkingLanguage != null)
                        {
                            if (((Language)ThesaurusHierarchy.cbxSelectedLanguage.SelectedItem).InternalCode !=
                                dataStore.Engine.WorkingLanguage.InternalCode)
                            {
                                ThesaurusHierarchy.ManageUntranslatedTerms.IsEnabled = true;
                            }
                            else
                            {
                                ThesaurusHierarchy.ManageUntranslatedTerms.IsEnabled = false;
                            }
                        }
                    }
                }
            }
        }

        private void ThesaurusHierarchy_ManageUntranslatedTerms(object sender, RoutedEventArgs e)
        {
            ManageUntranslatedTerms();
        }
        private void ManageUntranslatedTerms()
        {
            // The selected item is used as a Language, and this one instance is passed to the
            // translation lookup, the dialog and every new term.
            var langTotranslate = (Language)ThesaurusHierarchy.cbxSelectedLanguage.SelectedItem;
            var untranslatedTerms = new HashSet<Term>();
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                if (ALL_KES != null)
                {
                    foreach (var ke in ALL_KES.Values)
                    {
                        // A term is collected once, only if it is not a synonym and
                        // GetTranslationTerm finds no translation in the target language; the
                        // Contains check skips the lookup when a term already in the set appears
                        // again.
                        if (!untranslatedTerms.Contains(ke.Term)
                            && !ke.Term.IsSynonym
                            && dataStore.Engine.GetTranslationTerm(ke.Term, langTotranslate) == null)
                        {
                            // For a variability term the term from
                            // GetOriginalTermOrMyselfIfNotFound is collected instead of the term
                            // itself, and a null result adds nothing.
                            if (ke.Term.IsVariabilityTerm)
                            {
                                var originalTerm = ke.Term.GetOriginalTermOrMyselfIfNotFound;
                                if (originalTerm != null)
                                {
                                    untranslatedTerms.Add(originalTerm);
                                }
                            }
                            else
                            {
                                untranslatedTerms.Add(ke.Term);
                            }
                        }
                    }
                }
            }
            catch (Exception terms)
            {
                // A failure while collecting is logged, and the method continues with whatever
                // terms were gathered up to that point.
                GenericLog.GetInstance().WriteException(terms);
            }
            finally
            {
                // Cleared in finally so the wait cursor is reset whether or not collection threw.
                Mouse.OverrideCursor = null;
            }
            // With nothing untranslated the user is told that all terms are translated, and no
            // dialog opens.
            if (untranslatedTerms != null && untranslatedTerms.Count > 0)
            {
                var ut = new Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.UntraslatedTerms.UntraslatedTermsManagement();
                ut.Init(untranslatedTerms, langTotranslate);
                ut.Owner = Window.GetWindow(this);
                // Only a true dialog result saves anything; a false or null result discards what
                // was typed.
                var dialogResult = ut.ShowDialog();
                if (dialogResult == true)
                {
                    var datatable= ut.TranslationsDataTable;
                    var translationsFail = new Dictionary<Term, string>();
                    var saveResult = false;
                    Term newTerm;
                    if (datatable != null)
                    {
                        foreach (DataRow row in datatable.Rows)
                        {
                            // Each row holds the source Term in column 0 and the typed translation
                            // in column 1; rows whose text is DBNull, not a string or blank are
                            // skipped.
                            if (row[1] != DBNull.Value && row[1] is string && !string.IsNullOrWhiteSpace((string)row[1]))
                            {
                                // The translation is first inserted as a new term in the target
                                // language and then linked to the source term. Example: a row (T,
                                // text) creates a term from text and calls
                                // BuildOrUpdateTranslation(T, newTerm, true).
                                newTerm = AddNewTermNoGUI(dataStore, row[1].ToString(), langTotranslate);
                                if (newTerm != null)
                                {
                                    saveResult = dataStore.Engine.BuildOrUpdateTranslation((Term)row[0], newTerm, true);
                                    // If linking fails, the just-created term is removed again and
                                    // the row is recorded as failed, so only linked terms remain.
                                    if (!saveResult)
                                    {
                                        translationsFail.Add((Term)row[0], (string)row[1]);
                                        newTerm.Remove();
                                    }
                                }
                                else
                                {
                                    // A null result from AddNewTermNoGUI, whether from failed
                                    // validation or a declined similar-terms prompt, is also
                                    // recorded as a failure.
                                    translationsFail.Add((Term)row[0], (string)row[1]);
                                }
                            }
                        }
                        // All failures are reported together in one warning, one line per source
                        // term showing its ScopeNote followed by the typed text.
                        if ( translationsFail.Values?.Count > 0 )
                        {
                            var sbText =new System.Text.StringBuilder();
                            sbText.AppendLine(Cake.DomainReuser.Properties.Resources.TRANSLATIONSFAIL);
                            foreach (var key in translationsFail.Keys)
                            {
                                sbText.AppendLine(string.Format("{0} - {1}",key.ScopeNote, translationsFail[key]));
                            }
                            MessageBox.Show(Window.GetWindow(this),sbText.ToString(), Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(Window.GetWindow(this), string.Format(Cake.DomainReuser.Properties.Resources.AllTermsTranslated,langTotranslate.Name), Program.AssemblyTitle,
                    MessageBoxButton.OK, MessageBoxImage.Information);
            }            
        }
        private void ExportReport()
        {
            // Exports nothing when ALL_KES is null or empty, or when every KE is a synonym or has
            // no term.
            if(ALL_KES!=null && ALL_KES.Count > 0)
            {
                // A HashSet keeps each non-synonym term once even when several KEs share it.
                var allTerms = new HashSet<Term>();
                foreach (var ke in ALL_KES.Values)
                {
                    if(ke.Term!=null && !ke.Term.IsSynonym)
                    {
                        allTerms.Add(ke.Term);
                    }
                }
                if (allTerms != null && allTerms.Count > 0)
                {
                    var dt = new DataTable("report");
                    // Six string columns; the first is always written as null, and the other five
                    // come from the term and its Spanish translation.
                    dt.Columns.Add("Schema 3.1",typeof(string));
                    dt.Columns.Add("Pivot", typeof(string));
                    dt.Columns.Add("Descripción del Pivot", typeof(string));
                    dt.Columns.Add("Mapping en Español", typeof(string));
                    dt.Columns.Add("Descripción en Español", typeof(string));
                    dt.Columns.Add("Descripción en Inglés", typeof(string));

                    foreach (var term in allTerms)
                    {
                        // GetTranslationTermInSpanish is called once for each translated column;
                        // when no Spanish translation exists, the null-conditional leaves those
                        // three cells null.
                        dt.Rows.Add(new object[] { null,term.NormalizedNameFormat ,term.ScopeNoteAsPlain,
                        GetTranslationTermInSpanish(term)?.NormalizedNameFormat,
                        GetTranslationTermInSpanish(term)?.ScopeNoteAsPlain,
                        GetTranslationTermInSpanish(term)?.ScopeNoteBAsPlain
                        });
                    }
                    // The finished table is handed to ExcelExportUtilities as a whole.
                    ExcelExportUtilities.ExportDatatableToExcel(dt);
                }
            }
        }
        /// <summary>
        /// Looks up the translation of t in the engine's EspanyolLanguage; the result can be null.
        /// </summary>
        private Term GetTranslationTermInSpanish(Term t)
        {
            return dataStore.Engine.GetTranslationTerm(t, dataStore.Engine.EspanyolLanguage);
        }

        /// <summary>
        /// Shown: the details column gets star sizing, the panel auto-sizes (a NaN width in WPF)
        /// and the splitter is 10 wide. Hidden: the column, the panel and the splitter all shrink
        /// to zero width.
        /// </summary>
        public void ChangeThesaurusDetailsVisibility(bool visible)
        {
            if (visible)
            {
                ThesaurusTermDetailsColumnDefinition.Width = new GridLength(1, GridUnitType.Star);
                this.TermThesaurusDetails.Width = Double.NaN;
                this.thisGridSplitter.Width = 10d;
            }
            else
            {
                ThesaurusTermDetailsColumnDefinition.Width = new GridLength(0, GridUnitType.Auto);
                this.TermThesaurusDetails.Width = 0;
                this.thisGridSplitter.Width = 0;
            }
        }

        /// <summary>
        /// Showing gives ThesaurusHierarchy an automatic width and the splitter a width of 10;
        /// hiding shrinks TreeColumnDefinition, the tree and the splitter to zero.
        /// </summary>
        public void ChangeThesaurusTreeVisibility(bool visible)
        {
            if (visible)
            {
                ThesaurusTermDetailsColumnDefinition.Width = new GridLength(1, GridUnitType.Star);
                this.ThesaurusHierarchy.Width = Double.NaN;
                this.thisGridSplitter.Width = 10d;
            }
            else
            {
                TreeColumnDefinition.Width = new GridLength(0, GridUnitType.Auto);
                this.ThesaurusHierarchy.Width = 0;
                this.thisGridSplitter.Width = 0;
            }
        }
        /// <summary>
        /// Creates a term with no dialog of its own, apart from an optional confirmation about
        /// similar terms. Returns null when the data store is null, the text is blank, validation
        /// fails or the user declines; otherwise returns the term inserted with NounType in
        /// langToUse.
        /// </summary>
        internal Cake.Engine.Term AddNewTermNoGUI(Cake.DomainReuser.BLL.DataStore workingDataStore, string text, Cake.Engine.Language langToUse)
        {
            Term newTerm = null;
            if (workingDataStore != null && !string.IsNullOrWhiteSpace(text))
            {
                List<Tuple<Pattern, Pattern_SLOT, SemanticItem, Int32>> currentRelationshipsList = null;
                string result = string.Empty;
                var semanticsHash = new HashSet<SemanticItem>();
                // ValidateTerm checks text as a noun in langToUse and outputs workingTerm and a
                // result text; the method continues only if validation succeeds.
                if (workingDataStore.TermValidator.ValidateTerm(null, text, workingDataStore.Engine.NounType, semanticsHash, true,
                    ref currentRelationshipsList, null, null, null, out Term workingTerm, out result, langToUse))
                {
                    #region Check Similar Terms Option
                    var formattedResult = string.Empty;
                    // CheckSimilarTermsWhenAddTerm decides whether the term can be added directly.
                    // When it cannot and formattedResult is non-empty, the user is asked; when
                    // formattedResult is empty, the term is not added and null is returned.
                    var addTerm = false;
                    //Adding new term searching variants/similar terms 
                    addTerm = workingDataStore.TermValidator.CheckSimilarTermsWhenAddTerm(text, workingTerm, out formattedResult, langToUse);
                    //If we do not add the term we present the options to find similar terms
                    if (!addTerm && !string.IsNullOrWhiteSpace(formattedResult))
                    {
                        #region Show Similar terms
                        var message = INSERT_TERM_SIMILAR_TERMS_CONFIRMATION_QUESTION_FORMAT;
                        if (!addTerm && !string.IsNullOrWhiteSpace(message))
                        {
                            string firstMessage = null;
                            // firstMessage is formattedResult with its first
                            // TAB_SIMILAR_TERMS.Length characters removed.
                            firstMessage = formattedResult.Substring(TryToAddTermResultHelper.TAB_SIMILAR_TERMS.Length);
                            string kindDescription = null;
                            if (workingDataStore.Engine.NounType != null)
                                kindDescription = workingDataStore.Engine.NounType.DescriptionFormat;
                            // The format receives three arguments: the text joined to the noun
                            // type's description by " | ", the full similar-terms list and the
                            // shortened list. OK adds the term; Cancel leaves addTerm false.
                            message = string.Format(message, text + " | " + kindDescription, formattedResult, firstMessage);
                            addTerm = MessageBox.Show(Window.GetWindow(this), message, Program.AssemblyTitle, MessageBoxButton.OKCancel,
                                MessageBoxImage.Question) == MessageBoxResult.OK;
                        }
                        #endregion //Show Similar terms
                    }
                    #endregion //Check Similar Terms Option
                    if (addTerm)
                    {
                        // The wait cursor is shown only while the term is inserted into the
                        // vocabulary.
                        Mouse.OverrideCursor = Cursors.Wait;
                        newTerm = workingDataStore.Vocabulary.InserTerm_Light(text, workingDataStore.Engine.NounType, langToUse);
                        Mouse.OverrideCursor = null;
                    }

                }
            }
            return newTerm;
        }
    }
}
