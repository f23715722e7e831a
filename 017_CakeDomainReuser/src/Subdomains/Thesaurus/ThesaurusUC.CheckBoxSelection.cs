/*
 * Keeps the tri-state checkboxes of the thesaurus tree in step, where SelectedCakeElement true
 * means checked, false unchecked and null partly checked. In term-selector mode (isTermSelector)
 * the state is read from and written to each KE's Term; otherwise it sits on the KE itself.
 * Context-menu handlers call changeStateTermAndUpdateParent, ChangeChildrenCheckBox or
 * CheckOrUncheck_Base. These write the state, call AddOrRemoveIndividualKes, set the highlight
 * with SetBackgroundAndTooltip, and then walk upward through UpdateParentState. The flag
 * PropagateSelectionToUpperLevels on the tree control decides whether a child's state is pushed up
 * to its parents or only marks them as partly checked.
 */
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL.Thesaurus;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    /// <summary>
    /// Lógica de interacción para ThesaurusUC.xaml
    /// </summary>
    public partial class ThesaurusUC : KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControlWPF, IDisposable
    {
        #region Private Methods

        /// <summary>
        /// Recomputes the checkbox state and highlight of the nodes above selectedKE after its own
        /// state has changed, so the new state must be written before this is called. It does
        /// nothing on null. A KE with Concept_order 2 is the child end of a relationship: its
        /// parents are updated, and the method then recurses on each of them. Any other KE is
        /// treated as a parent header, and only a top-level one without a visual parent is
        /// recomputed, and only when propagation is off.
        /// </summary>
        private void UpdateParentState(KE selectedKE)
        {
            if (selectedKE != null)
            {
                KE parentKE = null;
                KE childKE = null;
                List<KE> visualParents = null;
                bool AllChildrenSelected = false;

                #region Header is child
                // Concept_order 2 marks the child end of a relationship; 1 marks the parent end.
                if (selectedKE.Concept_order == 2)
                {
                    childKE = selectedKE;
                    // The parent is the KE with Concept_order 1 in the same relationship. If there
                    // is none, visualParents stays null, the block at the parentKE check is
                    // skipped, and nothing is updated upward.
                    parentKE = childKE.RSHP.KEs.Where(k => k.Concept_order == 1).FirstOrDefault();
                    if (parentKE != null)
                    {
                        // If the parent term is itself a child elsewhere under this semantic,
                        // every KE where it appears as a child (Concept_order 2) is a visual
                        // parent and must be updated. Otherwise only the single node returned by
                        // GetVisualParent is used.
                        if (engine.TermIsChildBySemantic(parentKE.Term, thesaurusSemantic))
                        {
                            KE keWhereThatTermIsChild = null;
                            visualParents = engine.SCM_GetKEsForATermInRSHPType(parentKE.Term, thesaurusSemantic, out keWhereThatTermIsChild).Where(k => k.Concept_order == 2).ToList();
                        }
                        else
                        {
                            // parentKE is replaced here by the visual parent, which may be null.
                            // In that case the list holds a null entry and the upward block is
                            // skipped.
                            parentKE = GetVisualParent(selectedKE);
                            visualParents = new List<KE>();
                            visualParents.Add(parentKE);
                        }
                    }

                    AllChildrenSelected = false;

                    // Without upward propagation, an unchecked child becomes partly checked (null)
                    // when any of its composition children is checked or partly checked. Otherwise
                    // it stays false. Only composition children are looked at in this step.
                    if (!ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels)
                    {
                        if (childKE != null &&
                            childKE.SelectedCakeElement == false &&
                            childKE.CompositionChildrenTerms != null)
                        {

                            // For example, if the children hold true, false and false, one match
                            // is enough, so the child becomes null.
                            AllChildrenSelected = childKE.CompositionChildrenTerms.Any(c => c.SelectedCakeElement == true || c.SelectedCakeElement == null);

                            if (AllChildrenSelected)
                            {
                                childKE.SelectedCakeElement = null;
                                SetBackgroundAndTooltip(childKE, false);
                            }
                            else
                            {
                                childKE.SelectedCakeElement = false;
                                SetBackgroundAndTooltip(childKE, false);
                            }
                        }
                    }

                    // From here on the parents follow the child. A child that is true or null
                    // marks its parents checked or partly checked; a false child may clear them.
                    if (parentKE != null)
                    {
                        if (childKE.SelectedCakeElement != false)
                        {
                            AllChildrenSelected = false;

                            // With propagation on, the parents become true and highlighted only
                            // when CheckAllStatesChildren(parentKE) holds. Otherwise they become
                            // partly checked and lose their highlight.
                            if (ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels)
                            {
                                AllChildrenSelected = CheckAllStatesChildren(parentKE);
                                if (AllChildrenSelected)
                                {
                                    visualParents.ForEach(k => { SetBackgroundAndTooltip(k, true); });
                                    visualParents.ForEach(k => { k.SelectedCakeElement = true; });
                                }
                                else
                                {
                                    visualParents.ForEach(k => { k.SelectedCakeElement = null; });
                                    visualParents.ForEach(k => { SetBackgroundAndTooltip(k, false); });
                                }
                            }
                            else
                            {
                                //If some element is uncheck, only parentKE have background and tooltip
                                visualParents.ForEach(k => { if (k.SelectedCakeElement != true) k.SelectedCakeElement = null; });
                                // Parents that are already checked keep both their state and their
                                // highlight; the rest become partly checked, with the highlight
                                // cleared.
                                visualParents.ForEach(k => { if (k.SelectedCakeElement != true) SetBackgroundAndTooltip(k, false); });
                            }
                        }
                        else
                        {
                            // The child list scanned depends on the semantic: hierarchy children
                            // for generalization/specialization, composition children for
                            // composition, and asymmetrical children for anything else. The test
                            // can only succeed when propagation is off and some child is null.
                            // With propagation on, it is always false.
                            AllChildrenSelected = false;

                            /* Check when term is System, Composition or Assimetric */
                            if (ReferenceEquals(thesaurusSemantic, dataStore.Engine.Semantics_GeneralizationSpecialization) &&
                                parentKE.HierarchyChildrenTerms != null)
                            {
                                AllChildrenSelected = parentKE.HierarchyChildrenTerms.Any(c => c.SelectedCakeElement != true &&
                                (!ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels && c.SelectedCakeElement == null));
                            }
                            else if (ReferenceEquals(thesaurusSemantic, dataStore.Engine.Semantics_Composition) &&
                                parentKE.CompositionChildrenTerms != null)
                            {
                                AllChildrenSelected = parentKE.CompositionChildrenTerms.Any(c => c.SelectedCakeElement != true &&
                                (!ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels && c.SelectedCakeElement == null));
                            }
                            else if (parentKE != null && parentKE.AssymetricalChildrenTerms != null)
                            {
                                AllChildrenSelected = parentKE.AssymetricalChildrenTerms.Any(c => c.SelectedCakeElement != true &&
                                (!ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels && c.SelectedCakeElement == null));
                            }

                            // If a sibling is still partly checked, the parents stay partly
                            // checked. Otherwise they become false: all of them with propagation
                            // on, or only those not already true with it off.
                            if (AllChildrenSelected)
                            {
                                visualParents.ForEach(k => { k.SelectedCakeElement = null; });
                                visualParents.ForEach(k => { SetBackgroundAndTooltip(k, false); });
                            }
                            else
                            {
                                visualParents.ForEach(k => { if (ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels || (!ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels && k.SelectedCakeElement != true)) k.SelectedCakeElement = false; });
                                visualParents.ForEach(k => { if (ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels || (!ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels && k.SelectedCakeElement != true)) SetBackgroundAndTooltip(k, false); });
                            }
                        }

                        // Avoid looping
                        if (visualParents != null)
                        {
                            // Recursion climbs one level per call. KEs flagged IsLoopingKe are
                            // skipped so that a cycle in the relationships cannot recurse forever.
                            foreach (KE ke_p in visualParents)
                            {
                                if (ke_p != null && !ke_p.IsLoopingKe)
                                    UpdateParentState(ke_p);
                            }
                        }
                    }
                }
                #endregion
                #region Header is Parent
                else
                {
                    // Parent headers are only recomputed when propagation is off. With it on,
                    // their state is left as the caller wrote it.
                    if (!ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels)
                    {
                        AllChildrenSelected = false;
                        // Only a top-level node (one with no visual parent) is recomputed. Its
                        // children are chosen by semantic, in the same way as in the child branch.
                        if (GetVisualParent(selectedKE) == null)
                        {
                            /* Check when term is System, Composition or Assimetric */
                            if (ReferenceEquals(thesaurusSemantic, dataStore.Engine.Semantics_GeneralizationSpecialization) &&
                                selectedKE.HierarchyChildrenTerms != null)
                            {
                                AllChildrenSelected = selectedKE.HierarchyChildrenTerms.Any(c => c.SelectedCakeElement != true &&
                                (!ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels && c.SelectedCakeElement == null));
                            }
                            else if (ReferenceEquals(thesaurusSemantic, dataStore.Engine.Semantics_Composition) &&
                                selectedKE.CompositionChildrenTerms != null)
                            {
                                AllChildrenSelected = selectedKE.CompositionChildrenTerms.Any(c => c.SelectedCakeElement != true &&
                                (!ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels && c.SelectedCakeElement == null));
                            }
                            else if (selectedKE != null && selectedKE.AssymetricalChildrenTerms != null)
                            {
                                AllChildrenSelected = selectedKE.AssymetricalChildrenTerms.Any(c => c.SelectedCakeElement != true &&
                                (!ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels && c.SelectedCakeElement == null));
                            }

                            // The node's own state is replaced by this rule: null if any child is
                            // partly checked, otherwise false.
                            if (AllChildrenSelected)
                            {
                                selectedKE.SelectedCakeElement = null;
                                SetBackgroundAndTooltip(selectedKE, false);
                            }
                            else
                            {
                                selectedKE.SelectedCakeElement = false;
                                SetBackgroundAndTooltip(selectedKE, false);
                            }
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Builds the context menu for the current selector kind. Every item is collapsed first,
        /// then only the needed ones are shown again.
        /// </summary>
        private void ContextMenuForThesaurusSelector()
        {
            SetVisibilityAsCollapsedForEveryItem();

            // The check and uncheck items and their separators appear only for these seven
            // selector kinds. Any other kind shows just the refresh item.
            if (enumTS == EnumThesaurusSelector.TermIndex || enumTS == EnumThesaurusSelector.NCG_TR ||
                enumTS == EnumThesaurusSelector.NCG_TR_Translations || enumTS == EnumThesaurusSelector.NCG_CON ||
                enumTS == EnumThesaurusSelector.ODRL_Simple_Policies || enumTS == EnumThesaurusSelector.ODRL_CM ||
                enumTS == EnumThesaurusSelector.ODRL_AM)
            {
                ThesaurusHierarchy.ThesaurusTreeControl.CheckedTermCheckbox.Visibility = Visibility.Visible;
                ThesaurusHierarchy.ThesaurusTreeControl.UncheckedTermCheckbox.Visibility = Visibility.Visible;
                ThesaurusHierarchy.ThesaurusTreeControl.CheckBoxOptionsSeparator.Visibility = Visibility.Visible;
                ThesaurusHierarchy.ThesaurusTreeControl.CheckedTermAndChildrenCheckbox.Visibility = Visibility.Visible;
                ThesaurusHierarchy.ThesaurusTreeControl.CheckTermAndFirstLevelChildren.Visibility = Visibility.Visible;
                ThesaurusHierarchy.ThesaurusTreeControl.ExtendedOptionsSeparator.Visibility = Visibility.Visible;
            }

            // Refresh is shown for every selector kind.
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusRefresh.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hides every item of the tree's context menu, if that menu exists.
        /// </summary>
        private void SetVisibilityAsCollapsedForEveryItem()
        {
            if (ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyContextMenu != null)
                ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyContextMenu.SetVisibilityAsCollapsedForEveryItem();
        }

        /// <summary>
        /// Checks the selected node alone. Nothing happens when it is already true; a null or false
        /// state leads to changeStateTermAndUpdateParent(true).
        /// </summary>
        private void CheckedTermCheckbox_Click(object sender, RoutedEventArgs e)
        {
            if (isTermSelector)
            {
                if (selectedKE != null && selectedKE.Term != null)
                {
                    // In term-selector mode the Term's state is tested; in the other branch the
                    // KE's own state is.
                    if (!selectedKE.Term.SelectedCakeElement.HasValue || !selectedKE.Term.SelectedCakeElement.Value)
                    {
                        changeStateTermAndUpdateParent(true, selectedKE);
                    }
                }
            }
            else
            {
                if (selectedKE != null)
                {
                    if (!selectedKE.SelectedCakeElement.HasValue || !selectedKE.SelectedCakeElement.Value)
                    {
                        changeStateTermAndUpdateParent(true, selectedKE);
                    }
                }
            }
        }

        /// <summary>
        /// Unchecks the selected node. It acts when the state is true or null, and does nothing
        /// when it is already false.
        /// </summary>
        private void UncheckedTermCheckbox_Click(object sender, RoutedEventArgs e)
        {
            if (isTermSelector)
            {
                if (selectedKE != null && selectedKE.Term != null)
                {
                    // The condition holds for null or true, so a partly checked node can also be
                    // cleared.
                    if (!selectedKE.Term.SelectedCakeElement.HasValue || selectedKE.Term.SelectedCakeElement.Value)
                    {
                        changeStateTermAndUpdateParent(false, selectedKE);
                    }
                }
            }
            else
            {
                if (selectedKE != null)
                {
                    if (!selectedKE.SelectedCakeElement.HasValue || selectedKE.SelectedCakeElement.Value)
                    {
                        changeStateTermAndUpdateParent(false, selectedKE);
                    }
                }
            }
        }

        /// <summary>
        /// Checks every descendant of the selected node and then the node itself. Descendants are
        /// done first, so the node's parents see the final child states.
        /// </summary>
        private void CheckedTermAndChildrenCheckbox_Click(object sender, RoutedEventArgs e)
        {
            if (isTermSelector)
            {
                if (selectedKE != null && selectedKE.Term != null)
                {
                    ChangeChildrenCheckBox(true, true, selectedKE);
                    changeStateTermAndUpdateParent(true, selectedKE);

                    // After the update the node is highlighted if it has children under the
                    // semantic, even if changeStateTermAndUpdateParent chose no highlight.
                    if (engine.TermIsParentBySemantic(selectedKE.Term, thesaurusSemantic))
                    {
                        SetBackgroundAndTooltip(selectedKE.Term, true);
                    }
                }
            }
            else
            {
                if (selectedKE != null)
                {
                    ChangeChildrenCheckBox(true, true, selectedKE);
                    changeStateTermAndUpdateParent(true, selectedKE);

                    if (engine.TermIsParentBySemantic(selectedKE.Term, thesaurusSemantic))
                    {
                        SetBackgroundAndTooltip(selectedKE, true);
                    }
                }
            }
        }

        /// <summary>
        /// Flips the state of each root node through CheckOrUncheck_Base; descendants are not
        /// touched.
        /// </summary>
        private void InvertCheckSelectionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            CheckOrUncheck_Base(true);
        }

        /// <summary>
        /// Sets every root node to false, with no change of highlight and no upward update.
        /// </summary>
        private void UncheckAllMenuItem_Click(object sender, RoutedEventArgs e)
        {
            CheckOrUncheck_Base(false, false);
        }

        /// <summary>
        /// Sets every root node to true, with no change of highlight and no upward update.
        /// </summary>
        private void CheckAllMenuItem_Click(object sender, RoutedEventArgs e)
        {
            CheckOrUncheck_Base(false, true);
        }

        /// <summary>
        /// Applies invert or newState to each root KE only. When invertSelection is true, newState
        /// is ignored. Inverting a null state gives null again, because the lifted ! operator keeps
        /// null, so partly checked roots stay partly checked.
        /// </summary>
        private void CheckOrUncheck_Base(bool invertSelection, bool newState = false)
        {
            // Several root KEs can share one Term. In term-selector mode the set makes each term
            // change once; a second pass would otherwise invert the same Term back again.
            var hashTermsChecked = new HashSet<Term>();

            // A null or empty ROOT_KES leaves everything as it was.
            if (ROOT_KES != null && ROOT_KES.Count > 0)
            {
                foreach (var ke in ROOT_KES.Values)
                {
                    // Roots without a Term are skipped. The set is filled in both modes but only
                    // consulted in term-selector mode.
                    if (ke.Term != null && (!isTermSelector || !hashTermsChecked.Contains(ke.Term)))
                    {
                        CheckOrUncheckKEOrTerm_OnlyCheckbox(ke, invertSelection, newState);
                        hashTermsChecked.Add(ke.Term);
                    }
                }
            }

        }

        /// <summary>
        /// Writes the new state of one KE, or of its Term in term-selector mode, and registers it
        /// through AddOrRemoveIndividualKes. It changes no highlight and does not call
        /// UpdateParentState. A null KE is ignored.
        /// </summary>
        private void CheckOrUncheckKEOrTerm_OnlyCheckbox(KE ke, bool invertSelection, bool newState)
        {
            if (ke != null)
            {
                if (isTermSelector)
                {
                    if (invertSelection)
                    {
                        ke.Term.SelectedCakeElement = !ke.Term.SelectedCakeElement;
                    }
                    else
                    {
                        ke.Term.SelectedCakeElement = newState;
                    }
                }
                else
                {
                    if (invertSelection)
                    {
                        ke.SelectedCakeElement = !ke.SelectedCakeElement;
                    }
                    else
                    {
                        ke.SelectedCakeElement = newState;
                    }
                }

                // The KE is passed even in term-selector mode, where the state changed on its
                // Term.
                AddOrRemoveIndividualKes(ke);
            }
        }

        /// <summary>
        /// Checks the direct children of the selected node only, because allChildren is false, and
        /// then the node itself.
        /// </summary>
        private void CheckTermAndFirstLevelChildren_Click(object sender, RoutedEventArgs e)
        {
            if (isTermSelector)
            {
                if (selectedKE != null && selectedKE.Term != null)
                {
                    ChangeChildrenCheckBox(false, true, selectedKE);
                    changeStateTermAndUpdateParent(true, selectedKE);
                }
            }
            else
            {
                if (selectedKE != null)
                {
                    ChangeChildrenCheckBox(false, true, selectedKE);
                    changeStateTermAndUpdateParent(true, selectedKE);
                }
            }
        }

        /// <summary>
        /// Sets the state of one node, or of its Term in term-selector mode, and then updates its
        /// parents. Setting true highlights the node if it has children under the semantic and all
        /// of them are already checked. Setting false clears the highlight and, when propagating
        /// upward, first unchecks all descendants. A null state writes the value without any change
        /// of highlight.
        /// </summary>
        private void changeStateTermAndUpdateParent(bool? state, KE selectedKe)
        {
            // The highlight is decided before the node's own state is written. It depends only on
            // the children's states.
            if (state.HasValue && state.Value)
            {
                if (engine.TermIsParentBySemantic(selectedKe.Term, thesaurusSemantic))
                {
                    if (isTermSelector)
                    {
                        if (checkAllStatesChildrenTrue(selectedKe.Term))
                        {
                            SetBackgroundAndTooltip(selectedKe.Term, true);
                        }
                        else
                        {
                            SetBackgroundAndTooltip(selectedKe.Term, false);
                        }
                    }
                    else
                    {
                        if (CheckAllStatesChildren(selectedKe))
                        {
                            SetBackgroundAndTooltip(selectedKe, true);
                        }
                        else
                        {
                            SetBackgroundAndTooltip(selectedKe, false);
                        }
                    }
                }
            }
            else if (state.HasValue && !state.Value)
            {
                // With upward propagation, unchecking a node also unchecks its whole subtree, so
                // no checked descendant is left below an unchecked parent.
                if (selectedKe != null && ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels)
                {
                    ChangeChildrenCheckBox(true, false, selectedKe);
                }
                if (isTermSelector)
                {
                    SetBackgroundAndTooltip(selectedKe.Term, false);
                }
                else
                {
                    SetBackgroundAndTooltip(selectedKe, false);
                }
            }

            // The state must be written before UpdateParentState runs, since that method reads the
            // child's state to decide the parents' state.
            if (isTermSelector)
            {
                selectedKe.Term.SelectedCakeElement = state;
            }
            else
            {
                selectedKe.SelectedCakeElement = state;
            }

            // The KE is registered in both modes.
            AddOrRemoveIndividualKes(selectedKe);

            // In term-selector mode the Term is passed up, matching where the state was written.
            if (isTermSelector)
            {
                UpdateParentState(selectedKe.Term);
            }
            else
            {
                UpdateParentState(selectedKe);
            }
        }

        /// <summary>
        /// Writes state to the descendants of selectedKe: the whole subtree when allChildren is
        /// true, direct children only when it is false. Highlights are set on them only when
        /// _parentKE is null. Descendants that have more than one ascendant are collected, and
        /// their other parents are updated after the loop.
        /// </summary>
        private void ChangeChildrenCheckBox(bool allChildren, bool? state, KE selectedKe)
        {
            HashSet<KE> childrenKes = null;
            HashSet<KE> multiHierarchyTop = null;
            multiHierarchyTop = new HashSet<KE>();
            if (selectedKe != null)
            {
                // Both engine calls look the descendants up by the Term and thesaurusSemantic, not
                // by the KE itself.
                if (allChildren)
                {
                    childrenKes = dataStore.Engine.SCM_GetAllDescendantsForTermAndRelationshipType(selectedKe.Term, thesaurusSemantic);
                }
                else
                {
                    childrenKes = dataStore.Engine.SCM_GetDescendantsForTermAndRelationship_Type(selectedKe.Term, thesaurusSemantic);
                }

                if (childrenKes != null && childrenKes.Count > 0)
                {
                    HashSet<KE> masterHierarchyParentsKes = null;

                    foreach (KE ke in childrenKes)
                    {
                        if (isTermSelector)
                        {
                            // When _parentKE is set, descendants get the new state but their
                            // highlight is left unchanged.
                            if (_parentKE == null)
                            {
                                // When the whole subtree is checked, every descendant that is
                                // itself a parent is highlighted, since all of its children are
                                // being checked too.
                                if ((state.HasValue && state.Value) && engine.TermIsParentBySemantic(ke.Term, thesaurusSemantic) && allChildren)
                                {
                                    SetBackgroundAndTooltip(ke.Term, true);
                                }
                                else if (engine.TermIsParentBySemantic(ke.Term, thesaurusSemantic))
                                {
                                    // In first-level mode the grandchildren are not changed, so a
                                    // child is highlighted only if its own children are already
                                    // all checked. When checking the whole subtree this test is
                                    // skipped: a parent reaching this point, for example with
                                    // state false, is always cleared.
                                    if (checkAllStatesChildrenTrue(ke.Term) && !allChildren)
                                    {
                                        SetBackgroundAndTooltip(ke.Term, true);
                                    }
                                    else
                                    {
                                        SetBackgroundAndTooltip(ke.Term, false);
                                    }
                                }
                            }

                            // The state is written after the highlight decision, in both branches.
                            ke.Term.SelectedCakeElement = state;
                            AddOrRemoveIndividualKes(ke);

                        }
                        else
                        {
                            // In KE mode, descendants without children under the semantic get no
                            // change of highlight.
                            if (_parentKE == null && engine.TermIsParentBySemantic(ke.Term, thesaurusSemantic))
                            {
                                if ((state.HasValue && state.Value) && allChildren)
                                {
                                    SetBackgroundAndTooltip(ke, true);
                                }
                                else if (CheckAllStatesChildren(ke) && !allChildren)
                                {
                                    SetBackgroundAndTooltip(ke, true);
                                }
                                else
                                {
                                    SetBackgroundAndTooltip(ke, false);
                                }
                            }

                            ke.SelectedCakeElement = state;
                            AddOrRemoveIndividualKE(ke);

                        }

                        // Update multihierachy KEs
                        masterHierarchyParentsKes = dataStore.Engine.SCM_GetAscendantsForTermAndRelationshipType(ke.Term, thesaurusSemantic);
                        // A descendant with more than one ascendant is shown under several
                        // parents. Those other parents need recomputing once every state in the
                        // subtree is set.
                        if (masterHierarchyParentsKes != null && masterHierarchyParentsKes.Count > 1)
                        {
                            multiHierarchyTop.Add(ke);
                        }
                    }

                    // Runs after the loop, so each UpdateParentState call sees the final states of
                    // the whole subtree.
                    if (multiHierarchyTop != null && multiHierarchyTop.Count > 0)
                    {
                        foreach (KE ke in multiHierarchyTop)
                        {
                            if (isTermSelector)
                            {
                                UpdateParentState(ke.Term);
                            }
                            else
                            {
                                UpdateParentState(ke);
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets every node in scope to unchecked and clears its highlight and tooltip. It does
        /// not call UpdateParentState or AddOrRemoveIndividualKes.
        /// </summary>
        public void ClearPropertyTermSelectedFromCompletenessAnalysisAllTerms()
        {
            IEnumerable<KE> kes = null;

            // With _parentKE set, the scope is ALL_KES (nothing if that is null). Otherwise it is
            // every KE of the current relationship type from the engine.
            if (_parentKE != null)
            {
                kes = ALL_KES?.Values;
            }
            else
            {
                var dictKEs = dataStore.Engine.SCM_GetKEsForRelationship_Type(thesaurusSemantic);
                if (dictKEs != null && dictKEs.Count > 0)
                {
                    kes = dictKEs.Values;
                }
            }

            if (kes != null)
            {
                System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
                stopwatch.Start();

                foreach (KE ke in kes)
                {
                    // KEs without a relationship, or in an equivalence relationship, are left
                    // unchanged.
                    if (ke.RSHP != null && ke.RSHP.Kind != dataStore.Engine.Semantics_EquivalenceType)
                    {
                        if (isTermSelector)
                        {
                            ke.Term.SelectedCakeElement = false;
                            ke.Term.BackgroundCheckBox = null;
                            ke.Term.TooltipCheckBox = null;
                        }
                        else
                        {
                            ke.SelectedCakeElement = false;
                            ke.BackgroundCheckBox = null;
                            ke.TooltipCheckBox = null;
                        }
                    }
                }

                stopwatch.Stop();
            }
        }

        /// <summary>
        /// Highlights a Term's checkbox with a light blue background and the resource tooltip when
        /// background is true. When it is false, both are set to null.
        /// </summary>
        private void SetBackgroundAndTooltip(Term term, bool background)
        {
            if (background)
            {
                term.BackgroundCheckBox = Brushes.LightSkyBlue;
                term.TooltipCheckBox = Properties.Resources.TOOLTIP_CHECKBOX;
            }
            else
            {
                term.BackgroundCheckBox = null;
                term.TooltipCheckBox = null;
            }
        }

        /// <summary>
        /// Does the same as the Term overload, for a KE's own checkbox.
        /// </summary>
        private void SetBackgroundAndTooltip(KE ke, bool background)
        {
            if (background)
            {
                ke.BackgroundCheckBox = Brushes.LightSkyBlue;
                ke.TooltipCheckBox = Properties.Resources.TOOLTIP_CHECKBOX;
            }
            else
            {
                ke.BackgroundCheckBox = null;
                ke.TooltipCheckBox = null;
            }
        }

        #endregion Private Methods
    }
}
