using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Cake.Utilities;
using DevExpress.Xpf.Core;
using KnowledgeManager.PL.Extensions;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    /// <summary>
    /// Interaction logic for ThesaurusUC.xaml
    /// </summary>
    public partial class ThesaurusUC : KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControlWPF, IDisposable
    {

        #region Context Menu Events Functions

        private void AddNewAssociation_Click(object sender, RoutedEventArgs e)
        {
            KnowledgeManager.PL.Thesaurus.RelationshipEdition.RelationshipWindow rw = new KnowledgeManager.PL.Thesaurus.RelationshipEdition.RelationshipWindow();
            rw.MergeTerm_WithPreview += new KnowledgeManager.PL.Thesaurus.RelationshipEdition.RelationshipWindow.MergeTermEventHandler(MergeTerm_WithPreview);
            rw.Init(dataStore, engine.Semantics_AssociationType, selectedKE.Term, null, false, null, 0, 0);

            if (rw.ShowDialog() == true)
            {
                // Opened forms and the associations tab are refreshed only when the relationship
                // dialog was confirmed.
                UpdateAllOpened();
                TermThesaurusDetails.TermClicked(TermThesaurusDetails._termButton, false);
            }
        }
        private void EditThesaurusTerm_Click(object sender, RoutedEventArgs e)
        {
            this.EditTerm();
        }

        private void ContextMenuRename_Click(object sender, RoutedEventArgs e)
        {
            //edição
            this.EditTerm();
        }

        /// <summary>
        /// Function as denominator to EditThesaurusTerm_Click and ContextMenuRename_Click functions that will
        /// open the work environmwnt for a concept (thesaurus term or head term of synonym)
        /// </summary>
        private void EditTerm()
        {
            // Verify if selected artifact is null
            if (selectedKE.Term != null)
            {
                // For a synonym, the work environment is opened on its first head term. If no head
                // term is found, nothing opens and no message is shown.
                Engine.KE selectedKEAux = null;
                // Se o termo selecionado estiver contido na árvore e for sinónimo, então mostrar o termo da primeira cabeça
                //                    e não o próprio sinónimo
                if (selectedKE.Term.get_IsSynonym(null))
                {
                    selectedKEAux = dataStore.Engine.SCM_FirstHeadTermForTerm(selectedKE.Term);
                }
                else
                {
                    selectedKEAux = selectedKE;
                }
                if (selectedKEAux != null)
                {
                    this.ManageOpenedForms(selectedKEAux);
                }
            }
            else
            {
                // Reached only when the selected KE has no term; the KE itself is assumed to
                // exist.
                MessageBox.Show
                (
                    global::Cake.DomainReuser.Properties.Resources.CANNOT_SELECT_TERM
                    , Program.AssemblyTitle
                    , MessageBoxButton.OK, MessageBoxImage.Warning
                );
            }
        }

        private void RemoveParentChildRelationshipAndCreateRelationshipWithGrandfather_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(string.Format(ThesaurusLibrary.My.Resources.Resources.CONFIRM_DELETE_RSHP_FORMAT,
                                selectedKE.Term.NormalizedNameFormat, selectedFatherKE.Term.NormalizedNameFormat), 
                                ThesaurusLibrary.My.Resources.Resources.MESSAGE_INFORMATION, MessageBoxButton.YesNo,
                                MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                RemoveParentChildRelationshipAndCreateRelationshipWithGrandFather();
            }
        }

        /// <summary>
        /// Moves the selected term one level up: it is detached from its parent and linked directly
        /// to its grandparent. Returns false when there is no grandparent or the repository throws;
        /// otherwise it returns true, even when nothing was changed.
        /// </summary>
        private bool RemoveParentChildRelationshipAndCreateRelationshipWithGrandFather()
        {
            bool success = (selectedGrandFatherKE != null) && (selectedGrandFatherKE.Term != null);

            if (success)
            {
                try
                {
                    // The grandparent's children decide whether the parent keeps any child. If
                    // this list is null or empty, no relationship is touched and the method still
                    // reports success.
                    List<Engine.KE> kesWithSelectedTerm = dataStore.Engine.SCM_ChildrenTerms(selectedGrandFatherKE.Term);

                    // include code to avoid a semantic network without relationships
                    if (kesWithSelectedTerm != null && kesWithSelectedTerm.Count > 0)
                    {
                        // These values are captured before the first delete and refresh. The new
                        // relationship is then built from the state at entry, not from whatever
                        // the selection fields hold after the tree refresh.
                        Engine.KE childKE = selectedKE;
                        Engine.KE fatherKE = selectedFatherKE;
                        Engine.Term grandFatherTerm = selectedGrandFatherKE.Term;
                        Engine.Term childTerm = selectedKE.Term;
                        Engine.Artifact aritfactReference = selectedKE.ArtifactAsReference;
                        // Deletar a relação child->father 
                        dataStore.Vocabulary.ThesaurusRepository.RSHP_Delete(selectedKE.RSHP, true);
                        // Under termThesaurusDetails1_UpdateRSHP, ThesaurusTreeControl.RefreshTree() is called, then, all fathers of child node
                        // are removed from the selected KE hierarchy
                        termThesaurusDetails1_UpdateRSHP(selectedFatherKE, selectedKE, thesaurusSemantic, ActionForRelationships.DELETE_RELATIONSHIP_LINK, false);
                        
                        // if the number of kes is 1 (i.e., this kes has no more children nodes) delete the father->child relationship
                        if (kesWithSelectedTerm.Count == 1)
                        {
                            // Deletar a relação father -> child, criar a relacção Grandfather -> child
                            dataStore.Vocabulary.ThesaurusRepository.RSHP_Delete(fatherKE.RSHP, true);
                            // Under termThesaurusDetails1_UpdateRSHP, ThesaurusTreeControl.RefreshTree() is called, then, all fathers of child node
                            // are removed from the selected KE hierarchy
                            termThesaurusDetails1_UpdateRSHP(fatherKE, selectedKE, thesaurusSemantic, ActionForRelationships.DELETE_RELATIONSHIP_LINK, false);
                        }

                        // The new link keeps the child's Value1/Value2, as strings, and its
                        // artifact reference. Moving the term up therefore keeps the data carried
                        // by its old relationship.
                        Engine.RSHP newRshp = dataStore.Vocabulary.ThesaurusRepository.RSHP_Add
                                                    (
                                                        thesaurusSemantic,
                                                        null,
                                                        0,
                                                        grandFatherTerm,
                                                        childTerm,
                                                        false,
                                                        childKE.Value1.ToString(),
                                                        childKE.Value2.ToString(),
                                                        aritfactReference,
                                                        false,
                                                        false,
                                                        0,
                                                        false, false, false, false, false
                                                    );
                        // Under termThesaurusDetails1_UpdateRSHP, ThesaurusTreeControl.RefreshTree() is called, then, a new branch is added to the tree
                        termThesaurusDetails1_UpdateRSHP(newRshp.KEs[0], newRshp.KEs[1], thesaurusSemantic, ActionForRelationships.NEW_RELATIONSHIP, true);
                    }
                }
                catch (Exception ex)
                {
                    success = false;
                    MessageBox.Show(Properties.Resources.CANNOT_DELETE_RELATIONSHIP, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                    LogV15.GetInstance().WriteException(ex);
                }
            }
            return success;
        }


        private void RemoveParentChildRelationship_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(string.Format(ThesaurusLibrary.My.Resources.Resources.CONFIRM_DELETE_RSHP_FORMAT,
                                selectedKE.Term.NormalizedNameFormat, selectedFatherKE.Term.NormalizedNameFormat),
                                ThesaurusLibrary.My.Resources.Resources.MESSAGE_INFORMATION, MessageBoxButton.YesNo,
                                MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                RemoveParentChildRelationship();
            }
        }


        private bool RemoveParentChildRelationship()
        {
            bool success = false;
            try
            {
                dataStore.Vocabulary.ThesaurusRepository.RSHP_Delete(selectedKE.RSHP, true);
                // Under termThesaurusDetails1_UpdateRSHP, ThesaurusTreeControl.RefreshTree() is called, then, all fathers of child node
                // are removed from the selected KE hierarchy
                termThesaurusDetails1_UpdateRSHP(selectedFatherKE, selectedKE, thesaurusSemantic, ActionForRelationships.DELETE_RELATIONSHIP_LINK, false);
            }
            catch (Exception ex)
            {
                success = false;
                MessageBox.Show(Properties.Resources.CANNOT_DELETE_RELATIONSHIP, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                LogV15.GetInstance().WriteException(ex);
            }
            return success;
        }


        private void ExcludeThesaurusTerm_Click(object sender, RoutedEventArgs e)
        {
            this.DeleteTerm();
        }

        /// <summary>
        /// Function as denominator to ExcludeThesaurusTerm_Click function that will select a concept (thesaurus term or head term of synonym)
        /// to be deleted from thesaurus as whole. If selected concept is a child concept, than will be provided an interface to delete 
        /// the relations between the selected child and the father and to create a new relation between the selected child and a choosen thesaurus concept;
        /// if selected concept is a root concept, than will be provided an interface to manage the deletion of root concepts.
        /// </summary>
        private bool DeleteTerm() {
            return DeleteTerm(null);
        }

        /// <summary>
        /// Deletes a term through one of two dialogs: one for root terms and one for terms that
        /// have parents. A null term means the current selection. The selection must hang from a
        /// thesaurus relationship; otherwise only an information message is shown, and true is
        /// returned without deleting anything. Any exception is logged and yields false.
        /// </summary>
        public bool DeleteTerm(Engine.Term term)
        {
            bool success = false;

            try
            {
                Engine.Term termToDelete = null;
                if (term != null)
                {
                    termToDelete = term;
                }
                else
                {
                    // Verify if the kind of relationship selected is thesaurus
                    if (selectedKE.RSHP.Kind != thesaurusSemantic)
                    {
                        MessageBox.Show(
                            string.Format(Properties.Resources.CANNOT_EXCLUDED_TERM_FROM_THIS_VIEW,
                            selectedKE.Term, thesaurusSemantic.NameFormat, selectedKE.RSHP.Kind.NameFormat),
                             Program.AssemblyTitle,
                             MessageBoxButton.OK, MessageBoxImage.Information);

                        success = true;
                    }
                    else
                    {
                        termToDelete = selectedKE.Term;
                    }
                }

                if (termToDelete != null)
                {
                    IEnumerable<Engine.KE> rootsInTree = null;
                    // An absent or empty ROOT_KES is passed on to the dialogs as null, not as an
                    // empty sequence.
                    if (ROOT_KES?.Count > 0)
                    {
                        rootsInTree = ROOT_KES.Values;
                    }

                    bool noOperationSelectedToDeleteTerm = false;

                    // Root status is judged only within the thesaurus semantic. A term that is a
                    // root there but a child in another semantic takes the root dialog.
                    if (dataStore.Engine.SCM_TermIsRoot(thesaurusSemantic, termToDelete)) {
                        Thesaurus.Terms.DeleteParent deleteForm = new Thesaurus.Terms.DeleteParent();
                        deleteForm.Init(dataStore, termToDelete, rootsInTree, thesaurusSemantic);
                        if (deleteForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            success = true;
                            RefreshAfterExcludeRootTerm(deleteForm.OperationOfDeleteRoot,  
                                                        deleteForm.SelectedKEInThesaurus, deleteForm.ErrorMessage);
                        }
                    }
                    else  // delete terms with fathers in thesaurus or not
                    {
                        Thesaurus.Terms.DeleteTerm deleteForm = new Thesaurus.Terms.DeleteTerm();
                        deleteForm.Init(dataStore, termToDelete, rootsInTree, thesaurusSemantic);
                        if (deleteForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            success = true;
                            RefreshAfterExcludeThesaurusTerm(deleteForm.OperationOfDeleteTerm, deleteForm.NewParentKE, deleteForm.SelectedKEInThesaurus, deleteForm.ErrorMessage);
                        }
                        else
                        {
                            noOperationSelectedToDeleteTerm = true;
                        }
                    }

                    // if has been made an operation
                    if (!noOperationSelectedToDeleteTerm)
                    {
                        // With a search filter active, only the count label is refreshed. The root
                        // list and the tree state are left for when the filter is removed.
                        if (ThesaurusHierarchy.removeFilter.IsEnabled)
                        {
                            this.RefreshNumberLabelWhenFilterViewEnabled();
                        }
                        else
                        {
                            try
                            {
                                // create and save structure (KE term guid, bool expanded) for nodes expanded, before refreshes thesaurus tree, to preserve state of hierarchy
                                //   next to apply ROOT filter
                                DatagridWPFExtensions.CreateSaveStructureForTree(ref nodeStates);
                                DatagridWPFExtensions.SaveTreeState(ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF, ref nodeStates);
                            }
                            catch (Exception ex)
                            {
                                Engine.GenericLog.GetInstance().WriteException(ex);
                            }

                            ROOT_KES = ApplyFilterToKeepOnlyRoots(ALL_KES);

                            RefreshThesaurusNumberLabel();
                            RefreshExportVelButtonVisibility();

                            try
                            {
                                // UpdateLayout forces the tree containers to be generated. Without
                                // it, RestoreTreeState would find no items to expand or select.
                                ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.UpdateLayout();
                                // restore structure of KE term guid and bool status for each node about the expanded state (and expand the respectiveNode), to preserve state of hierarchy after apply ROOT filter
                                DatagridWPFExtensions.RestoreTreeState<Engine.KE>(ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF, lastSelectedKENotFilterView, nodeStates);
                            }
                            catch(Exception ex)
                            {
                                Engine.GenericLog.GetInstance().WriteException(ex);
                            }
                        }

                        // hide all terms details content when thesaurus don't contain terms
                        if (engine.SCM_TermsCount(thesaurusSemantic) == 0)
                        {
                            TermThesaurusDetails.VisibleOrNotVisibleContentWhenNotTermsOrTermsInThesaurus(false);
                        }

                    }
                }

            }
            catch (Exception ex2)
            {
                LogV15.GetInstance().WriteException(ex2);
            }
            return success;
        }


        private void MakeRootTerm_Click(object sender, RoutedEventArgs e)
        {
            bool operationConfirmedByUser = false;

            if(selectedKE != null)
            {
                if (MessageBox.Show(ThesaurusLibrary.My.Resources.Resources.CONFIRM_ACTION_MAKE_ROOT_TERM, 
                                                            ThesaurusLibrary.My.Resources.Resources.MESSAGE_INFORMATION, 
                                                            MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    string message = string.Empty;

                    HashSet<Engine.Term> termsToRemove = null;
                    // Collects the root ancestors that would be left with no descendants once the
                    // selected term becomes a root. The user is then warned that those ancestors
                    // will be deleted.
                    ValidationRemoveTerms(selectedKE, ref termsToRemove);

                    if (termsToRemove != null && termsToRemove.Count > 0)
                    {
                        // Builds a quoted, comma-separated list for the message, e.g. two terms A
                        // and B give "'A', 'B'". The singular or plural resource is then chosen by
                        // count.
                        string termsAsString = string.Join(", ", termsToRemove.Select(term => string.Format("'{0}'", term.NormalizedNameFormat)).ToArray());

                        if (termsToRemove.Count == 1)
                        {
                            message = string.Format(Properties.Resources.VALIDATION_THESAURUS_MAKE_ROOT_TERM_1_TERM_DELETE, termsAsString);
                        }
                        else
                        {
                            message = string.Format(Properties.Resources.VALIDATION_THESAURUS_MAKE_ROOT_TERM_N_TERM_DELETE, termsAsString);
                        }

                        if (MessageBox.Show(message, ThesaurusLibrary.My.Resources.Resources.CONFIRM_ACTION_MAKE_ROOT_TERM,
                                                                    MessageBoxButton.YesNo, MessageBoxImage.Information, MessageBoxResult.No) == MessageBoxResult.Yes)
                        {
                            // Declining the warning cancels the whole operation. MakeRootTerm is
                            // only called after one or two confirmations.
                            operationConfirmedByUser = true;                           
                        }
                    }
                    else
                    {
                        operationConfirmedByUser = true;
                    }

                    if(operationConfirmedByUser)
                    {
                        dataStore.Vocabulary.ThesaurusRepository.MakeRootTerm(selectedKE.Term, false);
                        // The same KE is passed as both the target and the selection, so the tree
                        // is rebuilt around the term that was just made a root.
                        RefreshThesaurusAfterOperation(selectedKE, selectedKE);
                    }

                }
            }
        }

        /// <summary>
        /// Adds to termsToRemove every top-level ancestor (one with no thesaurus ancestors of its
        /// own) whose only descendant is ke. The set is created when null, and existing entries are
        /// kept. A term that is not a thesaurus child adds nothing. Example: root R has the single
        /// descendant T; making T a root leaves R empty, so R is listed. If R also had the
        /// descendant U, R would be kept.
        /// </summary>
        private void ValidationRemoveTerms(Engine.KE ke, ref HashSet<Engine.Term> termsToRemove)
        {
            if (termsToRemove == null)
            {
                termsToRemove = new HashSet<Engine.Term>();
            }

            if (ke.Term != null && engine.TermIsChildBySemantic(ke.Term, thesaurusSemantic))
            {
                HashSet<Engine.KE> ancestorsKEType = null;
                ancestorsKEType = engine.SCM_GetAscendantsForTermAndRelationshipType(ke.Term, thesaurusSemantic);
                if (ancestorsKEType != null && ancestorsKEType.Count > 0)
                {
                    HashSet<Engine.KE> descendantsKEType = null;
                    HashSet<Engine.KE> ancestorsAuxKEType = null;

                    foreach (Engine.KE ancestorKEType in ancestorsKEType)
                    {
                        // verify if the ancestor has ancestors
                        ancestorsAuxKEType = engine.SCM_GetAscendantsForTermAndRelationshipType(ancestorKEType.Term, thesaurusSemantic);
                        // if ancestor does not have ancestors
                        if (ancestorsAuxKEType == null || (ancestorsAuxKEType != null && ancestorsAuxKEType.Count == 0))
                        {
                            // Get the descendants of this ancestor
                            descendantsKEType = engine.SCM_GetDescendantsForTermAndRelationship_Type(ancestorKEType.Term, thesaurusSemantic);

                            if(descendantsKEType != null)
                            {
                                // If number of descendants is 1, which is the ke descendant with filter term, then will be deleted the ancestor of ke; 
                                // else, the descendant and the ancestor will be kept in thesaurus
                                if (descendantsKEType.Count == 1 && descendantsKEType.FirstOrDefault().Term.InternalCode == ke.Term.InternalCode)
                                {
                                    termsToRemove.Add(ancestorKEType.Term);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void MergeATerm_Click(object sender, RoutedEventArgs e)
        {
            MergeTerm(selectedKE);
        }

        /// <summary>
        /// Without a KE the merge dialog opens with no preselected term. After a confirmed merge,
        /// the tree is refreshed around the surviving main KE, not the one that was selected.
        /// </summary>
        private void MergeTerm(Engine.KE selectedKE)
        {
            KnowledgeManager.PL.Thesaurus.Terms.MergeTerms mergeForm = new KnowledgeManager.PL.Thesaurus.Terms.MergeTerms();
            if (selectedKE != null)
            {
                mergeForm.Init(dataStore, selectedKE);
            }
            else
            {
                mergeForm.Init(dataStore);
            }

            if (mergeForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                RefreshThesaurusAfterOperation(mergeForm.MainKE, mergeForm.MainKE);
                this.UpdateAllOpened();
            }
        }

        /// <summary>
        /// Returns a dictionary with the term as key and kes as values, to be used to operate terms (e.g., expanding a branch)
        /// in a hierarchical way (term with its descendants).
        /// </summary>
        private Dictionary<Engine.Term, Engine.KE> BuildDictionaryWithAllKes()
        {
            // The first KE met for each term wins; later KEs of the same term are ignored. The
            // result is empty, never null, when ALL_KES is null or empty.
            Dictionary<Engine.Term, Engine.KE> termKeDictionary = new Dictionary<Engine.Term, Engine.KE>();
            if (ALL_KES != null)
            {
                if (ALL_KES.Count > 0)
                {
                    foreach (Engine.KE ke in ALL_KES.Values)
                    {
                        if (ke.Term != null)
                        {
                            if (!termKeDictionary.ContainsKey(ke.Term))
                            {
                                termKeDictionary.Add(ke.Term, ke);
                            }
                        }
                    }
                }
            }
            return termKeDictionary;
        }
        #endregion

        #region Other Functions

        /// <summary>
        /// Expand all for the selected concept.
        /// </summary>
        private void ExpandAll_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;

            // verify if selected treeview item is selected
            if (selectedKE != null)
            {
                OnExpandAll(selectedKE, false);
            }

            this.Cursor = null;
        }

        /// <summary>
        /// Expand all for a given term, where the term is the root node of tree nodes to be expanded.
        /// </summary>
        internal void OnNavigateToTerm(Engine.Term term)
        {
            // Finds the first KE of the term by InternalCode and forces the hierarchy view.
            // Nothing happens if the term has no KE in ALL_KES.
            if (term != null && thesaurusSemantic != null && ALL_KES != null && ALL_KES.Count > 0)
            {
                Engine.KE keOfTerm = null;
                foreach (Engine.KE ke in ALL_KES.Values)
                {
                    if (ke != null && ke.Term != null && ke.Term.InternalCode == term.InternalCode)
                    {
                        keOfTerm = ke;
                        break;
                    }
                }

                if (keOfTerm != null)
                {
                    OnExpandAll(keOfTerm, true);
                }

            }
        }

        /// <summary>
        /// In filter view, or when forced, the node is located by rebuilding its path in the full
        /// tree. Otherwise the already visible node is just expanded.
        /// </summary>
        private void OnExpandAll(Engine.KE ke, bool forceViewInHierarchyOption)
        {
            // if filter is enabled refresh thesaurus control to fit this 
            if (ThesaurusHierarchy.removeFilter.IsEnabled || forceViewInHierarchyOption)
            {
                // The KE is kept so a later refresh or tree-state restore can reselect it.
                lastSelectedKENotFilterView = ke;

                if (ThesaurusHierarchy.removeFilter.IsEnabled)
                {
                    // remove filter without refreshing tree
                    this.RemoveFilterSearch();
                }

                bool synonymSelected = false;
                if (lastSelectedKENotFilterView != null)
                {
                    synonymSelected = lastSelectedKENotFilterView.Term.get_IsSynonym(null);
                    // A synonym is not a node of its own. The selection moves to its first head
                    // term, in concept order, and the synonyms tab is opened afterwards. If no
                    // head term is found, the synonym's own KE is still reordered and used.
                    if (synonymSelected)
                    {
                        Engine.KE firstAscendantAux = dataStore.Engine.SCM_FirstHeadTermForTerm(lastSelectedKENotFilterView.Term);
                        if (firstAscendantAux != null)
                        {
                            lastSelectedKENotFilterView = firstAscendantAux;
                        }
                        lastSelectedKENotFilterView = lastSelectedKENotFilterView.GetKEWithTermInConceptOrder();
                    }

                    Dictionary<Engine.Term, Engine.KE> termKeDictionary = BuildDictionaryWithAllKes();

                    List<Engine.KE> correctPathAux = GetCorrectPathToSelectItem(lastSelectedKENotFilterView, lastSelectedKENotFilterView);

                    DatagridWPFExtensions.SetSelectedTreeViewItem<Engine.KE>(ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF, correctPathAux, lastSelectedKENotFilterView, null,
                                                                    termKeDictionary);
                }       

                if (synonymSelected)
                {
                    TermThesaurusDetails.SynonymsClicked(TermThesaurusDetails._synonymsButton, false);
                }
            }
            else
            {
                DatagridWPFExtensions.ExpandAllSelectedNode<Engine.KE>(ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF, ke);
            }

        }

        #endregion

        #region Models Events Functions

        private void ShowTermModel_Click(object sender, RoutedEventArgs e)
        {
            if (selectedKE.Term != null)
            {
                TermThesaurusDetails.ModelsClicked(TermThesaurusDetails._modelsButton ,false);
            }
        }

        private void AddNewTermModel_Click(object sender, RoutedEventArgs e)
        {
            this.AddNewTermModel();
        }

        /// <summary>
        /// Function as denominator to AddNewTermModel_Click and TermThesaurusDetails_AddModelClicked function
        /// that will open a doc component model to edit selected concept (thesaurus term or head term of synonym).
        /// </summary>
        private void AddNewTermModel()
        {
            if (selectedKE != null)
            {
                DomainReuser.Subdomains.Thesaurus.Thesaurus.Models.ModelsWindow modelForm = new Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Models.ModelsWindow();

                // The final flag opens the models window in add mode; EditTermModel passes false
                // for edit mode.
                modelForm.Init(dataStore, selectedKE, true);
                if (modelForm.ShowDialog() == true)
                {
                    RefreshAfterAddContent(selectedKE);
                    this.UpdateAllOpened();
                    TermThesaurusDetails.ModelsClicked(TermThesaurusDetails._modelsButton, false);
                }
            }
        }

        /// <summary>
        /// Makes the KE a sub-artifact, then shares its artifact reference with every other KE of
        /// the same term that lacks one. This keeps all of the term's occurrences in the SCM
        /// pointing at one artifact. KEs that already have a reference are left unchanged. A null
        /// argument does nothing.
        /// </summary>
        private void RefreshAfterAddContent(Engine.KE subArtifactAsReference)
        {
            if (subArtifactAsReference != null)
            {
                // The selected KE is attached first, so its artifact reference can be copied to
                // the term's other KEs.
                dataStore.Engine.KEBecomesSubArtifact(subArtifactAsReference);
                List<Engine.KE> kesWithSelectedTerm = subArtifactAsReference.Term.MyKEsInSCM();
                if (kesWithSelectedTerm != null)
                {
                    if (kesWithSelectedTerm.Count > 0)
                    {
                        foreach (Engine.KE kesWithSelectedTermOne in kesWithSelectedTerm)
                        {
                            if (kesWithSelectedTermOne.ArtifactAsReference == null)
                            {
                                kesWithSelectedTermOne.ArtifactAsReference = subArtifactAsReference.ArtifactAsReference;
                                dataStore.Engine.KEBecomesSubArtifact(kesWithSelectedTermOne);
                            }
                        }
                    }
                }
            }
        }

        private void EditTermModel_Click(object sender, RoutedEventArgs e)
        {
            this.EditTermModel();
        }

        /// <summary>
        /// Function as denominator to EditTermModel_Click and TermThesaurusDetails_EditModelClicked functions
        /// that will open a doc component model to edit selected concept (thesaurus term or head term of synonym).
        /// </summary>
        private void EditTermModel()
        {
            // Verify if selected artifact is null

            if (selectedKE != null)
            {
                DomainReuser.Subdomains.Thesaurus.Thesaurus.Models.ModelsWindow modelForm = new Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Models.ModelsWindow();

                modelForm.Init(dataStore, selectedKE, false);
                if (modelForm.ShowDialog() == true)
                {
                    this.UpdateAllOpened();
                    TermThesaurusDetails.ModelsClicked(TermThesaurusDetails._modelsButton, false);
                }
            }
        }

        private void DeleteTermModel_Click(object sender, RoutedEventArgs e)
        {
            this.DeleteTermModel();
        }

        /// <summary>
        /// Function as denominator to DeleteTermModel_Click and TermThesaurusDetails_DeleteModelClicked functions
        /// that will ask a confirmation and delete a model to concept (thesaurus term or head term of synonym).
        /// </summary>
        private void DeleteTermModel()
        {
            if (selectedKE.Term != null)
            {
                if (MessageBox.Show(String.Format(Properties.Resources.MODEL_TERM_DELETE_QUESTION, selectedKE.Term),
                                     Program.AssemblyTitle,
                                     MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
                {
                    if (selectedKE.Term != null)
                    {
                        RefreshAfterDeleteContent(true, false, false);
                    }

                    this.UpdateAllOpened();
                }
            }
        }

        /// <summary>
        /// Exactly one of the three flags is expected; they are tested in the order model, image,
        /// metaproperties. The first sub-artifact of the selected term decides which artifact is
        /// changed.
        /// </summary>
        private void RefreshAfterDeleteContent(bool deleteModelContent, bool deleteImageContent, bool deleteMetapropertiesContent)
        {
            List<Engine.KE> allSubArtifactsInSCM = null;
            allSubArtifactsInSCM = selectedKE.Term.AllSubArtifactsInSCM();

            if (allSubArtifactsInSCM != null)
            {
                if (allSubArtifactsInSCM.Count > 0)
                {
                    Engine.Artifact artifact = null;
                    // if allSubArtifactsInSCM contains KEs that belong to term but the SubArtifacts refer diferent artifacts IDs
                    // the artifacts will not be deleted because in practice it means that KEs belongs to diferents artifacts
                    Engine.KE keInSCM = allSubArtifactsInSCM[0];
                    if (keInSCM != null)
                    {
                        if (keInSCM is Engine.Artifact)
                        {
                            artifact = (Engine.Artifact)keInSCM;
                        }
                        else if (keInSCM.ArtifactAsReference != null)
                        {
                            artifact = keInSCM.ArtifactAsReference;
                        }

                        // An active artifact that is not loaded is loaded first, so its contents
                        // and metaproperties are present before they are cleared or counted.
                        if (artifact != null && !artifact.IsLoaded && artifact.State == Engine.Enums.CAKEElementState.ACTIVE)
                        {
                            dataStore.Engine.LoadArtifacts(artifact.InternalCode, true);
                        }

                        if (artifact != null)
                        {
                            bool deleteArtifact = false;
                            Engine.ArtifactType artifactType = null;

                            if (deleteModelContent)
                            {
                                // Removing a model clears the visual representation and the model
                                // contents, but keeps metaproperties. The artifact is deleted only
                                // if its metaproperty list exists and is empty. A null list keeps
                                // the artifact and changes its type to the SCM type.
                                artifact.VisualRepresentation = null;
                                // Xpd = null, Content = null, outline = null 
                                artifact.DeleteContents(true, true, true, false);
                                // Check if artifact have some element to the visualizations properties, when this don't happen the Artifact must be deleted
                                deleteArtifact = artifact.MetaProperties != null && artifact.MetaProperties.Count == 0;
                                // If not destroy the artifact change your type to SCM artifact type
                                if (!deleteArtifact)
                                {
                                    artifactType = dataStore.Engine.SCMArtifactType;
                                }
                            }
                            else if (deleteImageContent)
                            {
                                // Removing an image clears only the visual representation. The
                                // same metaproperty rule then decides between deletion and a type
                                // change.
                                artifact.VisualRepresentation = null;
                                // Check if artifact have some element to the visualizations properties, when this don't happen the Artifact must be deleted
                                deleteArtifact = artifact.MetaProperties != null && artifact.MetaProperties.Count == 0;
                                // If not destroy the artifact change your type to SCM artifact type
                                if (!deleteArtifact)
                                {
                                    artifactType = dataStore.Engine.SCMArtifactType;
                                }
                            }
                            else if (deleteMetapropertiesContent)
                            {
                                // Removing metaproperties deletes the artifact only when no visual
                                // representation remains. No type change is made in this case.
                                artifact.DeleteContents(false, false, false, true);
                                // Check if artifact have some content to the visualizations properties, when this don't happen theArtifact must be deleted
                                deleteArtifact = artifact.VisualRepresentation == null;
                            }


                            // Before deleting the artifact, every KE of the term drops its
                            // sub-artifact link and reference, so no KE points at a deleted
                            // artifact.
                            if (deleteArtifact)
                            {
                                // Change the value 
                                List<Engine.KE> kesWithSelectedTerm = selectedKE.Term.MyKEsInSCM();
                                if (kesWithSelectedTerm != null)
                                {
                                    if (kesWithSelectedTerm.Count > 0)
                                    {
                                        foreach (Engine.KE kesWithSelectedTermOne in kesWithSelectedTerm)
                                        {
                                            if (kesWithSelectedTermOne.ArtifactAsReference != null)
                                            {
                                                dataStore.Engine.KERemovesSubArtifact(kesWithSelectedTermOne);
                                                kesWithSelectedTermOne.ArtifactAsReference = null;
                                            }
                                        }
                                    }
                                }

                                artifact.Delete();
                            }
                            else if (artifactType != null)
                            {
                                artifact.ArtifactType = artifactType;
                                // These notifications let bound views re-read the term's content
                                // indicators after the type change.
                                keInSCM.Term.NotifyPropertyChanged("HasSubArtifactsInSCM");
                                keInSCM.Term.NotifyPropertyChanged("TermTypeInSCM");
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Models Thesaurus Terms Events Functions

        private void TermThesaurusDetails_AddModelClicked(object sender, RoutedEventArgs e)
        {
            this.AddNewTermModel();
        }

        private void TermThesaurusDetails_EditModelClicked(object sender, RoutedEventArgs e)
        {
            this.EditTermModel();
        }

        private void TermThesaurusDetails_DeleteModelClicked(object sender, RoutedEventArgs e)
        {
            this.DeleteTermModel();
        }

        #endregion

        #region Image Events Functions

        private void ShowImage_Click(object sender, RoutedEventArgs e)
        {
            if (selectedKE.Term != null)
            {
                TermThesaurusDetails.ImagesClicked(TermThesaurusDetails._imagesButton, false);
            }
        }

        private void AddNewImageMenuItem_Click(object sender, EventArgs e)
        {
            AddNewImage();
        }

        /// <summary>
        /// Function as denominator to AddNewImageMenuItem_Click and TermThesaurusDetails_AddImageClicked functions
        /// that will open a form to allow add an image to concept (thesaurus term or head term of synonym).
        /// </summary>
        private void AddNewImage()
        {
            if (selectedKE != null)
            {
                Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Images.ImageContentWindow imageForm = new Thesaurus.Images.ImageContentWindow();
                imageForm.Init(dataStore, selectedKE, true);
                if (imageForm.ShowDialog() == true)
                {
                    // The KE whose artifact the image window drew into is propagated, and it may
                    // differ from the selection.
                    RefreshAfterAddContent(imageForm.OriginalKEToDrawArtifactContent);
                    this.UpdateAllOpened();
                    TermThesaurusDetails.ImagesClicked(TermThesaurusDetails._imagesButton, false);
                }
            }
        }

        private void EditImageMenuItem_Click(object sender, EventArgs e)
        {
            this.EditImage();
        }

        /// <summary>
        /// Function as denominator to EditImageMenuItem_Click and TermThesaurusDetails_EditImageClicked functions
        /// that will open a form to allow edit an image to concept (thesaurus term or head term of synonym).
        /// </summary>
        private void EditImage()
        {
            // Verify if selected artifact is null
            if (selectedKE != null)
            {
                Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Images.ImageContentWindow imageForm = new Thesaurus.Images.ImageContentWindow();
                imageForm.Init(dataStore, selectedKE, false);
                if (imageForm.ShowDialog() == true)
                {
                    this.UpdateAllOpened();
                    TermThesaurusDetails.ImagesClicked(TermThesaurusDetails._imagesButton, false);
                }
            }
        }

        private void DeleteImageMenuItem_Click(object sender, EventArgs e)
        {
            DeleteImage();
        }

        /// <summary>
        /// Function as denominator to DeleteImageMenuItem_Click and the TermThesaurusDetails_ImageDeleteClicked functions
        /// that will ask a confirmation and delete the image to concept (thesaurus term or head term of synonym).
        /// </summary>
        private void DeleteImage()
        {
            if (selectedKE.Term != null)
            {
                if (MessageBox.Show(String.Format(Properties.Resources.MODEL_TERM_DELETE_QUESTION, selectedKE.Term),
                                     Program.AssemblyTitle,
                                     MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
                {
                    if (selectedKE.Term != null)
                    {
                        RefreshAfterDeleteContent(false, true, false);
                    }

                    this.UpdateAllOpened();
                }
            }
        }
        #endregion

        #region Properties Thesaurus Terms Events Functions

        private void MetapropertiesMenuItem_Click(object sender, RoutedEventArgs e)
        {
            TermThesaurusDetails.PropertiesClicked(TermThesaurusDetails._propertiesButton, false);
        }

        /// <summary>
        /// Allows add or delete a metaproperty to the selected concept (thesaurus term or head term of synonym).
        /// </summary>
        private void termThesaurusDetails1_AddOrDeleteSubArtifactInTerm(Engine.KE originalKEToDrawArtifactContent, bool deleteContent)
        {
            if (deleteContent)
            {
                this.RefreshAfterDeleteContent(false, false, true);
            }
            else
            {
                this.RefreshAfterAddContent(originalKEToDrawArtifactContent);
            }

            // Terms and their metaproperties are reloaded after the change, so other views see the
            // updated properties.
            dataStore.Engine.LoadTermsInSCMIncludingMetas();
            this.UpdateAllOpened();
        }
        #endregion

        #region Copy, Cut and Paste Thesaurus Terms Events Functions
        /// <summary>
        /// Keyboard and context-menu actions share one handler. The menu items pass the key that
        /// matches their shortcut: C to copy, X to cut, V to paste.
        /// </summary>
        private void ThesaurusHierarchyWPF_KeyDown(object sender, KeyEventArgs e)
        {
            this.CopyCutAndPasteTermCompositeObservable(e.Key, true, e.OriginalSource);
        }

        private void ContextMenuCopy_Click(object sender, RoutedEventArgs e)
        {
            this.CopyCutAndPasteTermCompositeObservable(Key.C, true, e.OriginalSource);
        }

        private void ContextMenuCut_Click(object sender, RoutedEventArgs e)
        {
            this.CopyCutAndPasteTermCompositeObservable(Key.X, true, e.OriginalSource);
        }

        private void ContextMenuPaste_Click(object sender, RoutedEventArgs e)
        {
            this.CopyCutAndPasteTermCompositeObservable(Key.V, true, e.OriginalSource);
        }
        #endregion
    }
}
