/*
 * Handles drag-and-drop of terms inside the thesaurus tree, and the tree refreshes that follow
 * term edits, deletions, merges and searches. A left press in the tree sets dragFromVocabulary to
 * false. MouseMove then records the dragged KE, its parent and a start time. DragOver picks a
 * target, expands it after a hover and stores the allowed effect in finalDropEffect. Drop passes
 * these fields to DropTerm and then clears them. DropTerm asks for confirmation, moves or copies
 * the relationship through the thesaurus repository, and ends in RefreshThesaurusAfterOperation
 * and UpdateAllOpened, the two methods most other handlers here also feed so the tree, its labels
 * and open term windows stay in step.
 */
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Thesaurus;
using KnowledgeManager.PL.Thesaurus.Terms;
using KnowledgeManager.PL.Thesaurus.WPFTerms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using KnowledgeManager.PL.Extensions;
using System.Windows;
using Cake.ThesaurusLibrary;
using Cake.Indexer.PatternsTree;
using KnowledgeManager.PL.Terminology;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using Cake.DomainReuser.Properties;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    /// <summary>
    /// Interaction logic for ThesaurusUC.xaml
    /// </summary>
    public partial class ThesaurusUC : KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControlWPF
    {
        #region Methods

        /// <summary>
        /// Experimental: ApplyFilterRootInThesaurusTermsView_OLD is the old filter function
        /// that does NOT act upon the ‘lower hier­archies’...  
        /// </summary>
        /// <param name="currentCollectionView"></param>
        internal static int ApplyFilterRootInThesaurusTermsView_OLD(ICollectionView currentCollectionView, CAKEEngine currentEngine, SemanticItem semantic, HashSet<KE> currentVisibleRootKes = null)
        {
            // oldCounter is captured by the filter lambda, so the returned value counts only the
            // matches the view has evaluated by the time the Filter assignment returns; later
            // evaluations still increment the captured variable but cannot change what was already
            // returned.
            int oldCounter = 0;

            if (currentCollectionView != null)
            {
                bool success = false;
                // Created once per call and shared by every evaluation of the filter, so only the
                // first KE seen for a given term InternalCode is accepted; later KEs carrying the
                // same code are hidden even when their term is a root.
                HashSet<int> internalCodesJustAdded = new HashSet<int>();

                currentCollectionView.Filter = (obj) =>
                {
                    KE currentKE = obj as KE;

                    if (currentKE != null)
                    {
                        if (currentKE.Term != null)
                        {
                            // A KE passes when its term's code has not been accepted yet and the
                            // engine reports the term as a root for the given semantic; KEs
                            // without a term, or objects that are not KEs, always fail.
                            success = !internalCodesJustAdded.Contains(currentKE.Term.InternalCode) && currentEngine.SCM_TermIsRoot(semantic, currentKE.Term);
                            if (success)
                            {
                                internalCodesJustAdded.Add(currentKE.Term.InternalCode);
                                // The optional set lets the caller collect the accepted root KEs
                                // as the view evaluates them.
                                if (currentVisibleRootKes != null)
                                {
                                    currentVisibleRootKes.Add(currentKE);
                                }

                                oldCounter++;
                                return true;
                            }
                        }
                    }
                    return false;
                };
            }

            return oldCounter;
        }

        /// <summary>
        /// When the user presses the button on mouse down and moves
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThesaurusHierarchyWPF_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a left press marks the drag as starting inside this tree; the false value is
            // the state DragOver and Drop require before they act on the gesture.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.dragFromVocabulary = false;
            }
        }

        /// <summary>
        /// Event handler for performing the check for Chess Platform-Datagrids->Thesaurus-TermsDataGrid drag operations.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThesaurusHierarchyWPF_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Dragging is allowed only while the remove-filter button is disabled, which
                // RemoveFilterSearch restores, so no term can be dragged while a filtered view is
                // shown.
                if (e.LeftButton == MouseButtonState.Pressed && !this.ThesaurusHierarchy.removeFilter.IsEnabled)
                {
                    // HasValue means MouseDown in this tree set the flag to false; null means the
                    // press started somewhere else.
                    if (this.dragFromVocabulary.HasValue)
                    {
                        // Fills sourceKE and sourceParentKE from the tree item under the pointer;
                        // the start time taken next is what DragOver and Drop measure the drag
                        // duration from.
                        GetSourceParentFromSourceTreeViewItem(e.OriginalSource as UIElement);
                        // returns the current time in ms!!!
                        this.startTime = System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                        // DoDragDrop blocks until the drop or cancel, so DragOver and Drop run
                        // while this call is still active; with no KE found under the pointer
                        // nothing is dragged.
                        if (this.sourceKE != null)
                        {
                            // start the drag and drop operation!!
                            DragDrop.DoDragDrop(ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF, this.sourceKE, DragDropEffects.Copy | DragDropEffects.Move);
                        }
                    }
                    else
                    {
                        // A press that began outside the tree sets the flag to true and starts a
                        // drag of an empty string with no allowed effects, so DragOver keeps None
                        // and Drop takes no action.
                        this.dragFromVocabulary = true;
                        // start the drag and drop operation!!
                        DragDrop.DoDragDrop(ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF, string.Empty, DragDropEffects.None);
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(ex.Message, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Obtains the KES (source and source parent) for dragging operation
        /// </summary>
        /// <param name="originalSource"></param>
        private void GetSourceParentFromSourceTreeViewItem(object originalSource)
        {
            if (originalSource != null)
            {
                TreeViewItem selectedTreeViewItemDraggedNode = null;
                    selectedTreeViewItemDraggedNode = DatagridWPFExtensions.GetNearestContainer(originalSource as UIElement);
                // When no container is found, sourceKE and sourceParentKE keep whatever values
                // they already had.
                if (selectedTreeViewItemDraggedNode != null)
                {
                    // Source Element
                    this.sourceKE = (KE)selectedTreeViewItemDraggedNode.Header;

                    // Parent Element
                    TreeViewItem selectedTreeViewItemDraggedNodeParent = null;
                    selectedTreeViewItemDraggedNodeParent = DatagridWPFExtensions.GetSelectedTreeViewItemParent(selectedTreeViewItemDraggedNode);
                    
                    // Without a parent container sourceParentKE is reset, so a parent from an
                    // earlier drag cannot carry over into this one.
                    if(selectedTreeViewItemDraggedNodeParent != null)
                    {
                        this.sourceParentKE = (KE)selectedTreeViewItemDraggedNodeParent.Header;
                    }
                    else
                    {
                        this.sourceParentKE = null;
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for the DragOver event;
        /// When the 'Chess Platform Item-Type: Thesaurus' {Drag and Drop} operation is commit.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThesaurusHierarchyWPF_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                // The effect starts at None and is copied to finalDropEffect, so any case below
                // that does not qualify forbids the drop and Drop later sees the same decision.
                e.Effects = DragDropEffects.None;
                finalDropEffect = e.Effects;

                // Only drags that started inside this tree are evaluated; vocabulary drags and
                // drags with no recorded start keep None.
                if (this.dragFromVocabulary.HasValue && !this.dragFromVocabulary.Value)
                {
                    // createNewTerm is cleared for tree-internal drags; DropTerm reads it through
                    // Drop to decide whether a confirmation prompt is needed.
                    this.createNewTerm = false;

                    // Ticks / TicksPerMillisecond gives milliseconds (one tick is 100 ns). For example,
                    // 12,345,670,000 ticks gives 1,234,567 ms.
                    this.endTime = System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                    // diff is the elapsed time in ms since MouseMove; for example a start of
                    // 1,000,000 and an end of 1,000,250 give 250, which passes only if MIN_TIME is
                    // below 250.
                    double diff = this.endTime - this.startTime;

                    // Element that is being dragged
                    TreeViewItem selectedTreeViewItemDraggedNode = DatagridWPFExtensions.GetNearestContainer(e.OriginalSource as UIElement);
                    // The item found here is the one under the pointer, which
                    // GetDestinationItemInTree takes as the drop target.
                    GetDestinationItemInTree(selectedTreeViewItemDraggedNode);
                    // The drop is possible only when a target exists, the dragged data is a KE,
                    // the source and target terms differ and the drag has lasted longer than
                    // MIN_TIME.
                    if (this.targetKE != null && e.Data.GetDataPresent(typeof(KE)) && CheckDropIsPossible(this.sourceKE.Term, this.targetKE.Term, diff))
                    {
                        // The comparison is exact, so Ctrl held together with Shift or Alt takes
                        // the plain Move branch.
                        if (Keyboard.Modifiers == ModifierKeys.Control)
                        {
                            // If is the root is not the operation Move
                            if(this.sourceKE != null && this.dataStore.Engine.SCM_TermIsRoot(this.thesaurusSemantic, this.sourceKE))
                            {
                                // With Ctrl held, a root source still moves; any other source is
                                // copied, which DropTerm carries out by calling MoveTerm without a
                                // source parent.
                                e.Effects = DragDropEffects.Move;
                            }
                            else
                            {
                                e.Effects = DragDropEffects.Copy;
                            }
                        }
                        else
                            e.Effects = DragDropEffects.Move;
                    }
                }
                // finalDropEffect mirrors the effect shown to the user because the Drop handler
                // reads it instead of repeating these checks; marking the event handled stops
                // further handlers from changing it.
                finalDropEffect = e.Effects;
                e.Handled = true;
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(ex.Message, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Event handler for checking the 'Chess Platform Item-Type: Thesaurus' {Drag and Drop} operation.
        /// This method is called when the user has left the mouse button and the item is being dropped,
        /// so the method checks if the operation can be carried or not.
        /// </summary>
        /// <param name="sourceTerm"></param>
        /// <param name="targetTerm"></param>
        /// <param name="diff"></param>
        /// <returns></returns>
        private bool CheckDropIsPossible(Term sourceTerm, Term targetTerm, double diff)
        {
            // All conditions must hold: both terms present, the two terms different (by reference
            // unless Term overloads the operator), and a duration strictly above MIN_TIME, so a
            // diff equal to MIN_TIME is rejected.
            return sourceTerm != null && targetTerm != null && sourceTerm != targetTerm && diff > MIN_TIME;
        }

        /// <summary>
        /// Gets the destination element in three after dragging over it
        /// </summary>
        /// <param name="treeNewParentSelectedNode"></param>
        private void GetDestinationItemInTree(TreeViewItem treeNewParentSelectedNode)
        {
            // While keyboardFunctionDragAndDrop is set the target is not taken from the pointer,
            // and a null container leaves targetKE unchanged.
            if(!this.keyboardFunctionDragAndDrop && treeNewParentSelectedNode != null)
            {
                this.targetKE = (KE)treeNewParentSelectedNode.Header;

                // The hover timer restarts whenever the pointer reaches a different KE, so only
                // staying over one item counts toward expanding it.
                if(this.lastDraggedKE != this.targetKE)
                {
                    this.lastDraggedKE = targetKE;
                    this.startingDragTime = DateTime.Now;
                }

                // Expands the hovered item once it has been hovered longer than
                // MillisecondsToExpandOnDragging and only when it has child items, so the user can
                // reach and drop into a collapsed branch.
                if (DateTime.Now.Subtract(this.startingDragTime).TotalMilliseconds > MillisecondsToExpandOnDragging && treeNewParentSelectedNode.Items != null && treeNewParentSelectedNode.Items.Count > 0)
                {
                    treeNewParentSelectedNode.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Event handler for the Drop event;
        /// Handles the 'Chess Platform Item-Type: Thesaurus' {Drag and Drop} operation, by checking the final time duration of the operation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThesaurusHierarchyWPF_Drop(object sender, DragEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                // The duration is measured again at drop time; a drop at or below MIN_TIME falls
                // through with e.Handled left false and no change made.
                this.endTime = System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                double diff = this.endTime - this.startTime;
              
                if (diff > MIN_TIME)
                {
                    e.Handled = true;

                    // finalDropEffect was set by the last DragOver; None means the checks there
                    // failed.
                    if (this.finalDropEffect != DragDropEffects.None)
                    {
                        // Only tree-internal drags reach DropTerm, and they pass
                        // dragFromVocabulary as false so its vocabulary branch does not apply.
                        if (this.dragFromVocabulary.HasValue && !this.dragFromVocabulary.Value)
                        {
                            this.DropTerm(this.sourceKE, this.targetKE, this.sourceParentKE, this.finalDropEffect, false, this.createNewTerm, this.isTopTerm);
                        }
                        else
                        {
                            this.finalDropEffect = DragDropEffects.None;
                        }
                    }
                    else
                    {
                        this.finalDropEffect = DragDropEffects.None;
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(ex.Message, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            finally
            {
                // Runs on every path, including too-short drops and exceptions, so the next
                // gesture starts from null fields; DropTerm has already finished with them when
                // this runs.
                Cursor = null;
                this.sourceKE = null;
                this.targetKE = null;
                this.sourceParentKE = null;
                this.dragFromVocabulary = null;
                this.lastDraggedKE = null;
            }
        }

        /// <summary>
        /// Method for handling the drop of a Term in the Thesaurus.
        /// </summary>
        /// <param name="sourceKE"></param>
        /// <param name="targetKE"></param>
        /// <param name="sourceParentKE"></param>
        /// <param name="finalDropEffect"></param>
        /// <param name="dragFromVocabulary"></param>
        /// <param name="createNewTerm"></param>
        private void DropTerm(KE sourceKE, KE targetKE, KE sourceParentKE, DragDropEffects finalDropEffect, bool dragFromVocabulary, bool createNewTerm, bool isTopTerm)
        {
            try
            {
                // Variable for saving solution for drag and drop operation (if accept the drag&drop) {true:operation OK, false:not do operation}
                bool acceptDragAndDropOperation = false;

                // For vocabulary drags that create a new term the passed effect is replaced: Move
                // for a top term, Copy otherwise.
                if (dragFromVocabulary)
                {
                    if (createNewTerm)
                    {
                        if (isTopTerm)
                        {
                            finalDropEffect = DragDropEffects.Move;
                        }
                        else
                        {
                            finalDropEffect = DragDropEffects.Copy;
                        }
                    }
                }

                // If finalDropEffect == null is archived drop operation
                if (finalDropEffect != DragDropEffects.None)
                {
                    // Only moves or copies of existing non-top terms ask for confirmation; new
                    // terms and top terms are accepted without a prompt.
                    if (!createNewTerm && !isTopTerm)
                    {
                        string questionMessage = Cake.DomainReuser.Properties.Resources.THESAURUS_DRAG_DROP_TERM_MOVE_CONFIRMATION_QUESTON;
                        // The message defaults to the move text and switches to the copy text when
                        // the Copy flag is set, then receives the source and target normalized
                        // names as format arguments 0 and 1.
                        if (finalDropEffect.HasFlag(DragDropEffects.Copy))
                        {
                            questionMessage = Cake.DomainReuser.Properties.Resources.THESAURUS_DRAG_DROP_TERM_COPY_CONFIRMATION_QUESTON;
                        }

                        questionMessage = String.Format(questionMessage, sourceKE.Term.NormalizedNameFormat, targetKE.Term.NormalizedNameFormat);
                        if (MessageBox.Show(questionMessage, Program.AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            acceptDragAndDropOperation = true;
                        }
                    }
                    else
                    {
                        acceptDragAndDropOperation = true;
                    }

                    if (acceptDragAndDropOperation)
                    {
                        Term sourceParentTerm = null;
                        if (sourceParentKE != null)
                        {
                            sourceParentTerm = sourceParentKE.Term;
                        }

                        Term sourceTerm = null;
                        if (sourceKE != null)
                        {
                            sourceTerm = sourceKE.Term;
                        }

                        Term targetTerm = null;
                        if (targetKE != null)
                        {
                            targetTerm = targetKE.Term;
                        }

                        // Move is checked before Copy, so an effect with both flags is treated as
                        // a move; the move passes the source parent so the old relation is removed
                        // and the new one inserted.
                        RSHP newRSHP = null;
                        // Operations Here: Move--> Delete(Old Relation and Insert new Relation) and Add -->Insert new Relation)
                        if(finalDropEffect.HasFlag(DragDropEffects.Move))
                        {
                            // Here operation in complete Move Old relation and Insert New relation
                            newRSHP = this.dataStore.Vocabulary.ThesaurusRepository.MoveTerm(this.thesaurusSemantic, sourceParentKE, sourceKE, targetKE);
                        }
                        else if(finalDropEffect.HasFlag(DragDropEffects.Copy))
                        {
                            // A copy uses the same repository call with a null source parent, so
                            // no existing relation is given for removal and the term gains a
                            // relation under the target.
                            newRSHP = this.dataStore.Vocabulary.ThesaurusRepository.MoveTerm(this.thesaurusSemantic, null, sourceKE, targetKE);
                        }
                        // A null result means no relationship was returned, and neither the tree
                        // nor the open windows are refreshed.
                        if(newRSHP != null)
                        {
                            // The first KE at concept order 2 of the new relationship becomes
                            // this.sourceKE; the refresh reads the targetKE and sourceKE fields
                            // rather than the parameters, and UpdateAllOpened(true) then points
                            // each open term window at selectedKE.
                            this.sourceKE = newRSHP.get_KEsForConceptOrder(2).First();
                            this.RefreshThesaurusAfterOperation(this.targetKE, this.sourceKE);
                            this.UpdateAllOpened(true);
                        }
                    }
                }
            }
            catch (RshpBetweenTermsAlreadyExisitingException ex)
            {
                // A relationship that already exists between the two terms is shown as a warning
                // and is not logged.
                MessageBox.Show(ex.Message, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(ex.Message, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void ThesaurusHierarchy_RemoveFilterClicked(object sender, RoutedEventArgs e)
        {
            RemoveFilterSearch();
        }

        /// <summary>
        /// Restores the unfiltered tree: the normal item template, a disabled remove-filter button
        /// (which lets dragging resume), an empty search box, refreshed labels, then the saved
        /// expansion state and the last selection from before filtering, applied after a layout
        /// update.
        /// </summary>
        private void RemoveFilterSearch()
        {
            this.Cursor = Cursors.Wait;
            // Normalize format
            this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.ItemTemplate = GetDataTemplateForHierarchy();
            // Control filter enabled
            this.ThesaurusHierarchy.removeFilter.IsEnabled = false;
            // Delete text of search box
            this.ThesaurusHierarchy.SearchTextBox.Text = String.Empty;
            // Refresh number labels
            this.RefreshThesaurusNumberLabel();
            //Refresh visibility of export the visual dictionary
            this.RefreshExportVelButtonVisibility();
            // Refresh DataGrid
            this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.UpdateLayout();
            // Restore selected node
            DatagridWPFExtensions.RestoreTreeState<KE>(ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF, lastSelectedKENotFilterView, nodeStates);
            this.Cursor = null;
        }

        private void ThesaurusHierarchy_AdvancedSearchClicked(object sender, RoutedEventArgs e)
        {
            ShowAdvancedSearch();
        }

        /// <summary>
        /// Opens the term search dialog over the thesaurus root terms; its ViewInTree event can
        /// navigate the tree while the dialog is open, and confirming with a selected term
        /// navigates to that term afterwards.
        /// </summary>
        public void ShowAdvancedSearch()
        {
            try
            {
                this.Cursor = Cursors.Wait;

                SearchTermsWPFWindow frm = new SearchTermsWPFWindow();

                frm.ViewInTree += new TermsDatagrid.ViewInTreeEventHandler(frm_ViewInTree);

                frm.Owner = Window.GetWindow(this);
                frm.Init(this.dataStore, true, this.dataStore.Vocabulary.ThesaurusRepository.SemanticRootsTerms);
                // The wait cursor is cleared before the modal dialog opens so it does not stay
                // while the user searches; the finally block clears it again if Init throws.
                this.Cursor = null;
                if (frm.ShowDialog() == true)
                {
                    if(frm.SelectedTerm != null)
                    {
                        this.OnNavigateToTerm(frm.SelectedTerm);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are only logged; no message is shown to the user.
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = null;
            }
        }

        private void frm_ViewInTree(Term term)
        {
            this.OnNavigateToTerm(term);
        }

        /// <summary>
        /// Keeps one detail window per term InternalCode: an existing window is focused, otherwise
        /// a new one is wired to this control's handlers, shown as an owned window and registered;
        /// a null KE does nothing.
        /// </summary>
        private void ManageOpenedForms(KE internalKE)
        {
            // Open new Form
            if (internalKE != null)
            {
                Term term = internalKE.Term;

                try
                {
                    this.Cursor = Cursors.Wait;

                    TermThesaurusRibbonWindow frm;

                    // Remove closed forms
                    if (ObjFormsList.ContainsKey(term.InternalCode) && ObjFormsList[term.InternalCode].IsDisposed == true)
                    {
                        ObjFormsList.Remove(term.InternalCode);
                    }

                    frm = new TermThesaurusRibbonWindow();
                    if (ObjFormsList.ContainsKey(term.InternalCode) == true)
                    {
                        // In this branch the window constructed above is discarded and the
                        // registered one is brought to the front.
                        frm = openedForms[term.InternalCode];
                        frm.Focus();
                    }
                    else
                    {
                        frm.NavigateBreadCrumb += new TermThesaurusRibbonWindow.NavigateBreadCrumbInTree(termThesaurusDetails1_NavigateBreadCrumb);
                        frm.UpdateRSHP += new TermThesaurusRibbonWindow.UpdateRSHPInTree(termThesaurusDetails1_UpdateRSHP);
                        frm.UpdateSynonym += new TermThesaurusRibbonWindow.UpdateSynonymForOperationReplaceInTree(termThesaurusDetails1_UpdateSynonym);
                        frm.OpenForm += new TermThesaurusRibbonWindow.OpenFormTerm(this.termThesaurusDetails1_OpenForm);
                        frm.UpdateFormAfterEdit += new TermThesaurusRibbonWindow.UpdateFormAfterEditEventHandler(UpdateThesaurusFromThesaurusDetailsForm);
                        
                        frm.MergeTerms_WithPreview += new TermThesaurusRibbonWindow.MergeTermsEventHandler(MergeTerm_WithPreview);
                        // The pending-suggestions handler is forwarded only when this control's
                        // delegate is set.
                        if (this.OnRefreshPendingSuggestions != null)
                        {
                            frm.OnRefreshPendingSuggestions += new TermThesaurusRibbonWindow.RefreshPendingSuggestionsEventHandler(this.OnRefreshPendingSuggestions);
                        }
                        
                        // A metaproperty added or deleted in the term window updates the term's sub-artifact and the open windows.
                        frm.AddOrDeleteSubArtifactInTerm += new TermThesaurusRibbonWindow.AddOrDeleteSubArtifactInTermEventHandler(termThesaurusDetails1_AddOrDeleteSubArtifactInTerm);
                        
                        // Init runs before Show, and the window is registered under the term's
                        // code only after it has been shown; Owner ties it to the window hosting
                        // this control.
                        frm.Init(dataStore, internalKE);
                        frm.Owner = Window.GetWindow(this);
                        frm.Show();
                        openedForms.Add(term.InternalCode, frm);
                    }

                    // Runs for both new and reused windows.
                    frm.SetNormalizedNameSelected();
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);
                }
                finally
                {
                    this.Cursor = null;
                }
            }
        }

        /// <summary>
        /// Resynchronises the tree after a change. In a filtered view only the count labels and the
        /// export button are updated. Otherwise the node states are saved, the roots recomputed,
        /// the labels updated and the selection restored along the path from parentKE to childKE;
        /// in both cases the tooltips of the two terms are notified.
        /// </summary>
        private void RefreshThesaurusAfterOperation(KE parentKE, KE childKE)
        {
            try
            {
                // Mouse.OverrideCursor sets the wait cursor for the whole application, not just
                // this control, and the finally block always clears it.
                Mouse.OverrideCursor = Cursors.Wait;
                if (ThesaurusHierarchy.removeFilter.IsEnabled)
                {
                    this.RefreshNumberLabelWhenFilterViewEnabled();
                    //Refresh visibility of export the visual dictionary
                    this.RefreshExportVelButtonVisibility();
                }
                // If view not filtered
                else
                {
                    // Save structure
                    DatagridWPFExtensions.CreateSaveStructureForTree(ref this.nodeStates);
                    // Save current selection
                    DatagridWPFExtensions.SaveTreeState(ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF, ref nodeStates);

                    // Update ROOT KES for recalculate the % of 'RecommendationItemsProgressBar'
                    ROOT_KES = ApplyFilterToKeepOnlyRoots(ALL_KES);
                    // ROOT_KES has just been recomputed from ALL_KES, so the labels reflect roots
                    // added or removed by the operation.
                    RefreshThesaurusNumberLabel();

                    //Refresh visibility of export the visual dictionary
                    this.RefreshExportVelButtonVisibility();

                    // When the selected KE is not the last KE of the computed path, the selection
                    // moves to that last KE, which also replaces childKE for the restore, and
                    // selectedFatherKE is cleared.
                    List<KE> descendingPathToSelect = GetCorrectPathToSelectItem(parentKE, childKE);
                    if (selectedKE != null && descendingPathToSelect != null && descendingPathToSelect.Count > 0 && selectedKE.InternalCode != descendingPathToSelect.Last().InternalCode)
                    {
                        // Fix bug when first path is top term of tree and search operation was done
                        this.selectedKE = descendingPathToSelect.Last();
                        childKE = descendingPathToSelect.Last();
                        this.selectedFatherKE = null;
                    }

                    // The layout is updated after the selection fields change and before the saved
                    // state is reapplied, so the restore and selection run against the current
                    // items.
                    ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.UpdateLayout();

                    // Restore selected node
                    DatagridWPFExtensions.RestoreTreeState<KE>(ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF, childKE, nodeStates);

                    // SetSelectedTreeViewItem receives the path, the KE to select and a lambda
                    // that looks up each item container through GetKeContainer.
                    DatagridWPFExtensions.SetSelectedTreeViewItem<KE>(ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF, descendingPathToSelect, childKE, (itemContainerGenerator, ke) => DatagridWPFExtensions.GetKeContainer(itemContainerGenerator, ke), null);
                }

                // Tooltip notifications run whether or not the view is filtered and are skipped
                // for KEs without a term.
                if (parentKE != null && parentKE.Term != null)
                {
                    parentKE.Term.NotifyTooltipChanged();
                }

                if (childKE != null && childKE.Term != null)
                {
                    childKE.Term.NotifyTooltipChanged();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged through GenericLog rather than LogV15, and no message is
                // shown.
                GenericLog.GetInstance().WriteException(ex);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Every exclude operation refreshes with the same KE as parent and child, and only Family
        /// skips the refresh when that KE is null; a non-blank message is shown as information
        /// after the refresh.
        /// </summary>
        private void RefreshAfterExcludeRootTerm(OperationTypeOfDeleteRoot excludeOperation, KE selectedTermInThesaurus, string errorMessage)
        {
            if (excludeOperation == OperationTypeOfDeleteRoot.RemoveIt)
            {
                this.RefreshThesaurusAfterOperation(selectedTermInThesaurus, selectedTermInThesaurus);
            }
            else if (excludeOperation == OperationTypeOfDeleteRoot.Family)
            {
                if (selectedTermInThesaurus != null)
                {
                    this.RefreshThesaurusAfterOperation(selectedTermInThesaurus, selectedTermInThesaurus);
                }
            }
            else
            {
                this.RefreshThesaurusAfterOperation(selectedTermInThesaurus, selectedTermInThesaurus);
            }

            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                MessageBox.Show(errorMessage, Program.AssemblyTitle, MessageBoxButton.OK,MessageBoxImage.Information);
            }
        }

        private void RefreshAfterExcludeThesaurusTerm(OperationTypeOfDeleteTerm excludeOperation, KE newParent, KE selectedTermInThesaurus, string errorMessage)
        {
            // For RemoveIt a null selection falls back to newParent, so the refresh selects the
            // new parent; RemoveEntire below refreshes even with null KEs.
            if (excludeOperation == OperationTypeOfDeleteTerm.RemoveIt)
            {
                if (selectedTermInThesaurus == null)
                {
                    selectedTermInThesaurus = newParent;
                }

                this.RefreshThesaurusAfterOperation(newParent, selectedTermInThesaurus);
            }
            else if (excludeOperation == OperationTypeOfDeleteTerm.Generic)
            {
                // Generic, Family and Specific refresh only when both KEs are present; none of
                // these branches updates the open term windows.
                if (newParent != null && selectedTermInThesaurus != null)
                {
                    this.RefreshThesaurusAfterOperation(newParent, selectedTermInThesaurus);
                }
            }
            else if (excludeOperation == OperationTypeOfDeleteTerm.Family)
            {
                if (newParent != null && selectedTermInThesaurus != null)
                {
                    this.RefreshThesaurusAfterOperation(newParent, selectedTermInThesaurus);
                }
            }
            else if (excludeOperation == OperationTypeOfDeleteTerm.Specific)
            {
                if (newParent != null && selectedTermInThesaurus != null)
                {
                    this.RefreshThesaurusAfterOperation(newParent, selectedTermInThesaurus);
                }
            }
            else if (excludeOperation == OperationTypeOfDeleteTerm.RemoveEntire)
            {
                this.RefreshThesaurusAfterOperation(newParent, selectedTermInThesaurus);
            }
            else
            {
                // Any other operation refreshes under the same condition and is the only branch
                // here that also updates the open term windows.
                if (newParent != null && selectedTermInThesaurus != null)
                {
                    this.RefreshThesaurusAfterOperation(newParent, selectedTermInThesaurus);
                }

                this.UpdateAllOpened();
            }

            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                MessageBox.Show(errorMessage, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void UpdateAllOpened()
        {
            UpdateAllOpened(false);
        }

        /// <summary>
        /// Refreshes every open term window and term panel; after a drag and drop each window first
        /// switches to selectedKE, while panels receive selectedKE for every update regardless.
        /// </summary>
        private void UpdateAllOpened(bool dragAndDropOperation)
        {
            this.Cursor = Cursors.Wait;
            try
            {
                if (openedForms != null)
                {
                    foreach (TermThesaurusRibbonWindow frm in openedForms.Values)
                    {
                        if (dragAndDropOperation)
                        {
                            frm.ChangeSelectedKEAfterDragAndDropOperationInThesaurus(selectedKE);
                        }
                        frm.UpdateRSHPs();
                        frm.UpdateSynonyms();
                        frm.UpdateModel();
                        frm.UpdateImage();
                        frm.UpdateMetaproperties();
                    }
                }
                foreach (ThesaurusRibbonUC frm in openedTerm.Values)
                {
                    frm.UpdateRSHPs(selectedKE);
                    frm.UpdateSynonyms(selectedKE);
                    frm.UpdateModel(selectedKE);
                    frm.UpdateImage(selectedKE);
                    frm.UpdateMetaproperties(selectedKE);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = null;
            }
        }

        private void termThesaurusDetails1_UpdateRSHP(KE sourceKE, KE destinationKE, SemanticItem selectedSemantic, ActionForRelationships actionRelationship, bool buttonRelationships)
        {
            // Relationship deletions refresh the tree only when they come from the relationship
            // buttons, creations always refresh, and every action ends by updating the open
            // windows.
            if (actionRelationship == ActionForRelationships.Delete)
            {
                //Refresh Thesaurus only if the semantic is the same
                if (buttonRelationships)
                {
                    // differentSemantic stays true, letting the refresh run, unless both semantics
                    // are known and their InternalCodes differ; a deletion in another semantic
                    // therefore leaves the tree unchanged.
                    bool differentSemantic = true;
                    if (selectedSemantic != null && thesaurusSemantic != null && selectedSemantic.InternalCode != thesaurusSemantic.InternalCode)
                    {
                        differentSemantic = false;
                    }

                    if (differentSemantic)
                    {
                        this.RefreshThesaurusAfterOperation(sourceKE, destinationKE);
                    }
                }
            }
            else if (actionRelationship == ActionForRelationships.Create)
            {
                this.RefreshThesaurusAfterOperation(sourceKE, destinationKE);
            }

            this.UpdateAllOpened();
        }

        private void termThesaurusDetails1_UpdateSynonym(KE synonymKE)
        {
            // selectedKE is set first so UpdateAllOpened passes the synonym to the open panels.
            this.selectedKE = synonymKE;
            this.RefreshThesaurusAfterOperation(synonymKE, synonymKE);
            this.UpdateAllOpened();
        }

        private void UpdateThesaurusFromThesaurusDetailsForm(KE editingKE, bool openEditForm, bool changeTermFromOtherTermInOntology, Term modifierTerm)
        {
            if (editingKE != null)
            {
                // Edits flagged as coming from another term in the ontology change nothing here,
                // and a null KE is ignored.
                if (!changeTermFromOtherTermInOntology)
                {
                    // With openEditForm set, each open panel switches to the edited KE and, at the
                    // end, the tree's selected term changes too.
                    if (openEditForm)
                    {
                        foreach (ThesaurusRibbonUC frm in openedTerm.Values)
                        {
                            frm.ChangeTerm(editingKE, false);
                        }
                    }

                    TermThesaurusRibbonWindow openedEditKE = null;
                    if (openedForms != null && openedForms.Values != null && openedForms.Values.Count > 0)
                    {
                        // The window whose selected term has the same InternalCode as the edited
                        // term receives the edited KE; with no match no window changes.
                        openedEditKE = openedForms.Values.Cast<TermThesaurusRibbonWindow>().Where(aux => aux.SelectedKE.Term.InternalCode == editingKE.Term.InternalCode).FirstOrDefault();
                    }

                    if (openedEditKE != null)
                    {
                        openedEditKE.ChangeTerm(editingKE);
                    }

                    if (openEditForm)
                    {
                        this.ChangeSelectedTerm(editingKE, false);
                    }
                }
            }
        }

        private void termThesaurusDetails1_NavigateBreadCrumb(List<KE> path, int termIndex)
        {
            if (path != null)
            {
                // The filter is removed first so the full tree is available, even when termIndex
                // is out of range; with a path of 3 KEs, termIndex 2 selects path[2] while 3 or -1
                // selects nothing.
                this.RemoveFilterSearch();
                if (termIndex >= 0 && termIndex < path.Count)
                {
                    // first path is root
                    this.ChangeFirstPositionInPathToSelectedItem(path);

                    // The path's first entry is adjusted before the Term-to-KE dictionary is
                    // built, and both are handed to SetSelectedTreeViewItem to select
                    // path[termIndex].
                    Dictionary<Term, KE> dictionaryWithAllKes = this.BuildDictionaryWithAllKes();

                    ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.SetSelectedTreeViewItem<KE>(path, path[termIndex], null, dictionaryWithAllKes);
                }

            }
        }

        private bool termThesaurusDetails1_MergeTerm_FromDragVocabulary(KE draggedKE, KE selectedKE, out bool cancel)
        {
            // Returns false with cancel false when the dragged KE, the selected KE or its term is
            // missing; otherwise merges the dragged KE into the term named by the selected term's
            // normalized name.
            bool mergeCorrect = false;
            cancel = false;
            if (draggedKE != null && selectedKE != null && selectedKE.Term != null)
            {
                mergeCorrect = MergeTerm(draggedKE, selectedKE.Term.NormalizedNameFormat, out cancel);
            }

            return mergeCorrect;
        }

        /// <summary>
        /// Init is chosen by which KEs are given: both, only the source, or none; any dialog result
        /// other than OK sets cancel and returns false, and the open windows are updated in both
        /// cases.
        /// </summary>
        private bool MergeTerm_WithPreview(KE sourceKE, KE destinationKE, out bool cancel)
        {
            var mergeCorrect = false;
            cancel = false;
            var frm = new MergeTerms();
            if (sourceKE != null)
            {
                if (destinationKE != null)
                {
                    frm.Init(this.dataStore, sourceKE, destinationKE);
                }
                else
                {
                    frm.Init(this.dataStore, sourceKE);
                }
            }
            else
            {
                frm.Init(this.dataStore);
            }

            if (frm.ShowDialog() == DialogResult.OK)
            {
                mergeCorrect = true;
            }
            else
            {
                cancel = true;
            }

            this.UpdateAllOpened();
            return mergeCorrect;
        }

        /// <summary>
        /// Looks for a new canonical synonym among the source term's ascendants for the thesaurus
        /// semantic before merging into the term with the given name.
        /// </summary>
        private bool MergeTerm(KE sourceKE, string destinationTermName, out bool cancel)
        {
            cancel = false;
            var mergeCorrect = false;
            KE newCanonicalSynonym = null;
            HashSet<KE> ascendants = null;
            
            if (sourceKE != null && sourceKE.Term != null)
            {
                ascendants = this.dataStore.Engine.SCM_GetAscendantsForTermAndRelationshipType(sourceKE.Term, this.thesaurusSemantic);
                // With no ascendants newCanonicalSynonym stays null and cancel stays false, so the
                // merge below proceeds with a null synonym.
                if (ascendants != null && ascendants.Count > 0)
                {
                    // A single ascendant is taken without asking; with several the user picks one,
                    // and closing the dialog without a choice sets cancel.
                    if (ascendants.Count == 1)
                    {
                        newCanonicalSynonym = ascendants.First();
                    }
                    else
                    {
                        SelectParentThesaurusTerm frm = new SelectParentThesaurusTerm();
                        frm.Init(this.dataStore, ascendants);
                        DialogResult result = frm.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            newCanonicalSynonym = frm.SelectedKE;
                        }
                        cancel = newCanonicalSynonym == null;
                    }
                }

                // A cancelled choice skips the merge but returns true with cancel set, so callers
                // must read cancel to tell it from a completed merge; a null source or term
                // returns false.
                if (!cancel)
                {
                    mergeCorrect = MergeTerm(sourceKE, newCanonicalSynonym, destinationTermName);
                }
                else
                {
                    mergeCorrect = true;
                }
            }

            return mergeCorrect;
        }
        #endregion
    }
}
