/*
 * Tears down the thesaurus user control, and holds the small predicates and highlight helpers used
 * for term selection. Dispose detaches the handlers wired to the data store, the tree control and
 * its inner WPF tree, the details panel and the search bar. It then disposes the two child
 * controls and drops the details reference. The helpers read a nullable SelectedCakeElement flag
 * and the tree control's PropagateSelectionToUpperLevels setting. All visual changes go through
 * SetBackgroundAndTooltip, with true to highlight and false to clear.
 */
using Cake.Engine;
using Cake.Engine.Enums;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.WPFGridExtensions.AnimatedSplitter;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    /// <summary>
    /// Lógica de interacción para ThesaurusUC.xaml
    /// </summary>
    public partial class ThesaurusUC : KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControlWPF, IDisposable
    {
        #region Delegates

        /// <summary>
        /// Refreshs the pending suggestions event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="suggestionType">Type of the suggestion.</param>
        public delegate void RefreshPendingSuggestionsEventHandler(object sender, SuggestionType suggestionType);

        #endregion

        #region Dispose

        /// <summary>
        /// Handlers are removed before the children are disposed, so the child controls and the
        /// data store stop holding delegates to this instance. ThesaurusHierarchy, its
        /// ThesaurusTreeControl and TermThesaurusDetails are dereferenced without null checks, so
        /// they must be non-null when Dispose starts. TermThesaurusDetails is set to null only at
        /// the end, after every removal that needs it.
        /// </summary>
        public void Dispose()
        {
            #region dataStore

            // OtherLanguages can be null, and touching an event on a null collection throws a
            // NullReferenceException. This removal is therefore guarded, unlike the control events
            // below.
            if (dataStore.OtherLanguages != null)
            {
                dataStore.OtherLanguages.CollectionChanged -= Otherlanguages_CollectionChanged;
            }

            #endregion dataStore

            #region ThesaurusHierarchy

            // The context-menu opening event and each menu item's Click handler are detached one
            // by one. A handler added to one of these items elsewhere needs a matching line here,
            // or the item keeps a reference to this control.
            ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuOpening -= ThesaurusHierarchy_ContextMenuOpening;
            ThesaurusHierarchy.ThesaurusTreeControl.ChangeClusterToBranch.Click -= ChangeClusterToBranch_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.AddNewRelationship.Click -= AddNewRelationship_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.AddNewSynonym.Click -= AddNewSynonym_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.AddNewChild.Click -= AddNewChild_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.AddNewAssociation.Click -= AddNewAssociation_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.EditThesaurusTerm.Click -= EditThesaurusTerm_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuRename.Click -= ContextMenuRename_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.ExcludeThesaurusTerm.Click -= ExcludeThesaurusTerm_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.RemoveParentChildRelationship.Click -= RemoveParentChildRelationship_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.RemoveParentChildRelationshipAndCreateRelationshipWithGrandfather.Click -= RemoveParentChildRelationshipAndCreateRelationshipWithGrandfather_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.MakeRootTerm.Click -= MakeRootTerm_Click;
            // This line detaches two handlers, MergeATerm and ExpandAll.
            ThesaurusHierarchy.ThesaurusTreeControl.MergeATerm.Click -= MergeATerm_Click; ThesaurusHierarchy.ThesaurusTreeControl.ExpandAll.Click -= ExpandAll_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuCopy.Click -= ContextMenuCopy_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuCut.Click -= ContextMenuCut_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuPaste.Click -= ContextMenuPaste_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusTooltipOptions.Click -= ThesaurusTooltipOptions_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.AddSearchEngine.Click -= AddSearchEngine_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.DeleteSearchEngine.Click -= DeleteSearchEngine_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.SearchOptions.Click -= SearchOptions_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusRefresh.Click -= ThesaurusRefresh_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.AddNewTermModel.Click -= AddNewTermModel_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.EditTermModel.Click -= EditTermModel_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.DeleteTermModel.Click -= DeleteTermModel_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.ShowTermModel.Click -= ShowTermModel_Click;

            ThesaurusHierarchy.ThesaurusTreeControl.EditSelectedTermCardinality.Click -= EditSelectedTermCardinality_Click;

            // TreeViewItemExpanded is an event of the tree control itself, not the Click of a menu
            // item.
            ThesaurusHierarchy.ThesaurusTreeControl.TreeViewItemExpanded -= ThesaurusHierarchyWPF_Expanded;
            ThesaurusHierarchy.ThesaurusTreeControl.AddNewImageMenuItem.Click -= AddNewImageMenuItem_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.EditImageMenuItem.Click -= EditImageMenuItem_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.DeleteImageMenuItem.Click -= DeleteImageMenuItem_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.ShowImage.Click -= ShowImage_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.MetapropertiesMenuItem.Click -= MetapropertiesMenuItem_Click;
            // The same ThesaurusHierarchyWPF_MouseDown handler is removed from both
            // PreviewMouseDown and MouseDown, so both subscriptions are undone. The lines that
            // follow detach the mouse, drag-and-drop, selection and key events of the inner
            // ThesaurusHierarchyWPF.
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.PreviewMouseDown -= ThesaurusHierarchyWPF_MouseDown;
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.MouseDown -= ThesaurusHierarchyWPF_MouseDown;
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.MouseMove -= ThesaurusHierarchyWPF_MouseMove;
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.DragOver -= ThesaurusHierarchyWPF_DragOver;
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.Drop -= ThesaurusHierarchyWPF_Drop;
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.SelectedItemChanged -= ThesaurusHierarchyWPF_SelectedItemChanged;
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.KeyDown -= ThesaurusHierarchyWPF_KeyDown;
            ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.PreviewMouseRightButtonDown -= ThesaurusHierarchyWPF_PreviewMouseRightButtonDown;
            #endregion ThesaurusHierarchy

            #region TermThesaurusDetails

            // Detaches the callbacks the details panel raises back into this control for edits,
            // relationships, synonyms, breadcrumb navigation, merges, opening forms and
            // sub-artifact changes.
            this.TermThesaurusDetails.UpdateFormAfterEdit -= UpdateThesaurusFromThesaurusDetailsForm;
            this.TermThesaurusDetails.UpdateRSHP -= termThesaurusDetails1_UpdateRSHP;
            this.TermThesaurusDetails.UpdateSynonym -= termThesaurusDetails1_UpdateSynonym;
            this.TermThesaurusDetails.NavigateBreadCrumb -= termThesaurusDetails1_NavigateBreadCrumb;
            this.TermThesaurusDetails.MergeTerms_WithPreview -= MergeTerm_WithPreview;
            this.TermThesaurusDetails.OpenForm -= termThesaurusDetails1_OpenForm;
            this.TermThesaurusDetails.AddOrDeleteSubArtifactInTerm -= termThesaurusDetails1_AddOrDeleteSubArtifactInTerm;

            #endregion TermThesaurusDetails

            #region termCheckbox Buttons

            // TermCheckBox is an event of the tree control; the other four are Click events of
            // check menu items.
            ThesaurusHierarchy.ThesaurusTreeControl.TermCheckBox -= ThesaurusHierarchy_TermCheckBox;
            ThesaurusHierarchy.ThesaurusTreeControl.UncheckedTermCheckbox.Click -= UncheckedTermCheckbox_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.CheckedTermCheckbox.Click -= CheckedTermCheckbox_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.CheckedTermAndChildrenCheckbox.Click -= CheckedTermAndChildrenCheckbox_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.CheckTermAndFirstLevelChildren.Click -= CheckTermAndFirstLevelChildren_Click; ;

            #endregion

            #region ThesaurusTreeSearch

            // The search bar events are raised by ThesaurusHierarchy itself rather than by its
            // ThesaurusTreeControl.
            this.ThesaurusHierarchy.SearchTextBoxKeyPressed -= ThesaurusHierarchy_SearchTextBoxKeyPressed;
            this.ThesaurusHierarchy.AdvancedSearchClicked -= ThesaurusHierarchy_AdvancedSearchClicked;
            this.ThesaurusHierarchy.RemoveFilterClicked -= ThesaurusHierarchy_RemoveFilterClicked;
            this.ThesaurusHierarchy.RefreshFilterClicked -= ThesaurusHierarchy_RefreshFilterClicked;
            this.ThesaurusHierarchy.ShowClassificationCheckBoxClicked -= ThesaurusHierarchy_ShowClassificationCheckBoxClicked;
            this.ThesaurusHierarchy.ManageUntranslatedTermsClicked -= ThesaurusHierarchy_ManageUntranslatedTerms;
            this.ThesaurusHierarchy.ExportToVelClicked -= ThesaurusHierarchy_ExportToVelClicked;

            #endregion

            #region Delete Image

            TermThesaurusDetails.DeleteImageClicked -= TermThesaurusDetails_DeleteImageClicked;

            #endregion Delete Image

            #region Term models

            TermThesaurusDetails.DeleteModelClicked -= TermThesaurusDetails_DeleteModelClicked;
            TermThesaurusDetails.EditModelClicked -= TermThesaurusDetails_EditModelClicked;
            TermThesaurusDetails.AddModelClicked -= TermThesaurusDetails_AddModelClicked;

            #endregion Term models

            #region Translation

            this.ThesaurusHierarchy.ThesaurusTreeControl.ViewOrEditTranslation.Click -= ViewOrEditTranslation_Click;

            #endregion

            #region CheckUnCheckAllInversedMenuItems EventHandler

            ThesaurusHierarchy.ThesaurusTreeControl.CheckAllMenuItem.Click -= CheckAllMenuItem_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.UncheckAllMenuItem.Click -= UncheckAllMenuItem_Click;
            ThesaurusHierarchy.ThesaurusTreeControl.InvertCheckSelectionMenuItem.Click -= InvertCheckSelectionMenuItem_Click;

            #endregion CheckUnCheckAllInversedMenuItems EventHandler

            // Children are disposed only after all their events are detached, and the
            // null-conditional calls skip a child that is missing. Nulling TermThesaurusDetails
            // releases this control's reference to it.
            this.ThesaurusHierarchy?.Dispose();
            this.TermThesaurusDetails?.Dispose();
            this.TermThesaurusDetails = null;
        }

        #endregion

        #region Term selection helpers

        /// <summary>
        /// Returns true only when bc has at least three entries and its last two are
        /// selectedFatherKE followed by selectedKE. For example, [x, selectedFatherKE, selectedKE]
        /// gives true, while [selectedFatherKE, selectedKE] gives false because Count &gt; 2 fails.
        /// A null list gives false without throwing.
        /// </summary>
        private bool EndsWithSelectedFatherAndTerm(List<KE> bc)
        {
            if (bc != null && bc.Count > 2 && bc[bc.Count - 1] == selectedKE && bc[bc.Count - 2] == selectedFatherKE)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Highlighting and clearing differ only in the flag passed to SetBackgroundAndTooltip.
        /// </summary>
        private void HighlightTerm(KE k)
        {
            this.SetBackgroundAndTooltip(k, true);
        }

        private void ClearTermHighlight(KE k)
        {
            this.SetBackgroundAndTooltip(k, false);
        }

        /// <summary>
        /// SelectedCakeElement is a nullable bool, so != true matches both false and null. Only an
        /// object flagged true keeps its highlight.
        /// </summary>
        private void ClearTermHighlightIfNotSelected(KE k)
        {
            if (k.SelectedCakeElement != true) this.SetBackgroundAndTooltip(k, false);
        }

        /// <summary>
        /// Returns true when SelectedCakeElement is true, and false when it is false. When it is
        /// null, the result is true only if PropagateSelectionToUpperLevels is off: with
        /// propagation off, null gives true; with propagation on, null gives false. The five
        /// IsSelectedOrUnset methods below share this exact body.
        /// </summary>
        bool IsSelectedOrUnsetForCheck(KE c)
        {
            if (c.SelectedCakeElement != true) return !this.ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels && c.SelectedCakeElement == null;
            return true;
        }

        /// <summary>
        /// Same body as IsSelectedOrUnsetForCheck, so any change to the rule must be repeated in
        /// each copy.
        /// </summary>
        bool IsSelectedOrUnsetForUncheck(KE c)
        {
            if (c.SelectedCakeElement != true) return !this.ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels && c.SelectedCakeElement == null;
            return true;
        }

        /// <summary>
        /// Same rule again: true passes, null passes only without upward propagation, and false
        /// fails.
        /// </summary>
        bool IsSelectedOrUnsetForChildren(KE c)
        {
            if (c.SelectedCakeElement != true) return !this.ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels && c.SelectedCakeElement == null;
            return true;
        }

        /// <summary>
        /// Performs the same call as ClearTermHighlight.
        /// </summary>
        private void ClearDescendantHighlight(KE k)
        {
            this.SetBackgroundAndTooltip(k, false);
        }

        /// <summary>
        /// Sets the flag to false, including from null, except when propagation is off and the flag
        /// is already true; in that one case the value stays true. For example, with propagation
        /// off, true stays unchanged; with propagation on, true becomes false.
        /// </summary>
        private void UnselectTermIfAllowed(KE k)
        {
            if (this.ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels || k.SelectedCakeElement != true) k.SelectedCakeElement = false;
        }

        /// <summary>
        /// Skips clearing in exactly the case where UnselectTermIfAllowed keeps the flag true, that
        /// is, propagation off and flag true. Calling both on the same object therefore keeps the
        /// highlight and the flag in step.
        /// </summary>
        private void ClearTermHighlightIfAllowed(KE k)
        {
            if (!this.ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels && k.SelectedCakeElement == true) return;
            else this.SetBackgroundAndTooltip(k, false);
        }

        /// <summary>
        /// Same rule as the other IsSelectedOrUnset copies.
        /// </summary>
        bool IsSelectedOrUnsetForFirstLevel(KE c)
        {
            if (c.SelectedCakeElement != true) return !this.ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels && c.SelectedCakeElement == null;
            return true;
        }

        /// <summary>
        /// Identical body; with propagation on, only objects flagged true pass.
        /// </summary>
        bool IsSelectedOrUnsetForAll(KE c)
        {
            if (c.SelectedCakeElement != true) return !this.ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels && c.SelectedCakeElement == null;
            return true;
        }

        /// <summary>
        /// Identical body; the result depends only on the flag and PropagateSelectionToUpperLevels,
        /// never on the surrounding tree.
        /// </summary>
        bool IsSelectedOrUnsetForInvert(KE c)
        {
            if (c.SelectedCakeElement != true) return !this.ThesaurusHierarchy.ThesaurusTreeControl.PropagateSelectionToUpperLevels && c.SelectedCakeElement == null;
            return true;
        }

        #endregion
    }
}
