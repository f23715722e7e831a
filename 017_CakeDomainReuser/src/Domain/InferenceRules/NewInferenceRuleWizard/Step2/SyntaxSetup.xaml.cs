/*
 * Handles editing actions on the pattern grid of this wizard step. These are swapping slot
 * restrictions inside a slot column, editing a slot's advanced setup, deleting one restriction, a
 * range of slots or all slots, and opening a sub-pattern in its own wizard window. patternGrid has
 * a pattern row, an advanced-setup row and a sample-sentence row. Each slot column holds an inner
 * Grid whose rows hold restriction controls. Most grid work is delegated to static SyntaxSetupBase
 * helpers. The public getters merge grid data with the notExisting* lists. UI actions log
 * exceptions through LogV15 and show a message box when their result flag ends false.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.AdvancedSlotSetupWpf;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.GraphicTokenWpf;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.SlotsWpf;
using Cake.Engine;
using Cake.Indexer;
using Cake.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cake.DomainReuser.Properties;
using Cake.ThesaurusLibrary;
using System.Windows.Markup;

namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.Step2
{
    /// <summary>
    /// Lógica de interacción para SyntaxSetup.xaml
    /// </summary>
    public partial class SyntaxSetup : SyntaxSetupBase
    {
        #region SLOT RESTRICTION MANAGEMENT EVENTS

        /// <summary>
        /// Moves two restrictions past each other using the swap control placed between them. The
        /// control's parent Grid and that Grid's parent Grid must both exist, or nothing happens
        /// and the failure message is shown.
        /// </summary>
        private void SwapVertically(SwapVertically moveUp)
        {
            bool blnreturn = false;
            try
            {
                if (moveUp != null && moveUp.Parent != null && moveUp.Parent.GetType() == typeof(Grid) &&
                    ((Grid)moveUp.Parent).Parent != null && ((Grid)moveUp.Parent).Parent.GetType() == typeof(Grid))
                {
                    // The step is flagged as changed before the swap is attempted, so it stays
                    // flagged even when the swap fails.
                    MarkChanges();

                    this.Cursor = Cursors.Wait;
                    Grid slotRestrictionGrid = (Grid)moveUp.Parent;
                    Grid patternSlotContainer = (Grid)slotRestrictionGrid.Parent;
                    // The swap control occupies a row of its own, and the restrictions it swaps
                    // are the rows directly above and below it.
                    GridCellPosition position = patternSlotContainer.GetPositionFromControl(slotRestrictionGrid);

                    // Both neighbours must exist, so the control cannot be in the first or last
                    // row. Example: a control in row 2 of a five-row container swaps rows 1 and 3,
                    // while a control in row 0 or row 4 leaves blnreturn false.
                    if (position != null && position.Row > 0 && position.Row < patternSlotContainer.RowDefinitions.Count - 1)
                        blnreturn = SwapVerticallySlotRestrictionsAtIndexes(patternSlotContainer, position.Row - 1, position.Row + 1);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                blnreturn = false;
            }
            finally
            {
                // The cursor is restored before any message box appears, whether the swap
                // succeeded, failed or threw.
                this.Cursor = null;
            }

            if (!blnreturn)
                MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.COULD_NOT_SWAP_SLOTS, Program.AssemblyTitle,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// Thin wrapper so the swap handler can call the static helper by the same name.
        /// </summary>
        private bool SwapVerticallySlotRestrictionsAtIndexes(Grid slotContainer, int rowIndex1, int rowIndex2)
        {
            return SyntaxSetupBase.SwapVerticallySlotRestrictionsAtIndexes(slotContainer, rowIndex1, rowIndex2);
        }

        /// <summary>
        /// Opens the advanced setup dialog for the slot owning the clicked button and applies the
        /// result only when the dialog returns true. The return value is true on every path;
        /// failures inside surface as exceptions rather than as false.
        /// </summary>
        private bool ShowHideSlotAdvancedControl(SlotAdvancedSetupButton slotAdvancedSetupButton)
        {
            bool blnReturn = true;

            // These three checks describe the slot's current restrictions. They are computed
            // before the dialog opens and passed into Init. Each check finds the slot's column by
            // matching this SlotConfiguration against the buttons in the advanced-setup row.
            bool blnIsSlotComposedByOnlyOneSubpatternSlotRestrictionSetup = IsSlotComposedByOnlyOneSubpatternSlotRestrictionSetup(slotAdvancedSetupButton.SlotConfiguration);
            bool blnIsSlotComposedBySomeTermsSlotRestrictionSetups = IsSlotComposedBySomeTermsSlotRestrictionSetups(slotAdvancedSetupButton.SlotConfiguration);
            bool blnIsSlotComposedByOnlyOneSyntaxVerbRestrictionSlotRestrictionSetup = IsSlotComposedByOnlyOneSyntaxVerbRestrictionSlotRestrictionSetup(slotAdvancedSetupButton.SlotConfiguration);

            SlotAdvancedSetupOptionsWindow slotAdvancedSetupOptionsWindow = new SlotAdvancedSetupOptionsWindow();
            slotAdvancedSetupOptionsWindow.Owner = Window.GetWindow(this);
            slotAdvancedSetupOptionsWindow.Init(dataStore, isReadOnly, slotAdvancedSetupButton.SlotConfiguration,
                blnIsSlotComposedByOnlyOneSubpatternSlotRestrictionSetup, blnIsSlotComposedBySomeTermsSlotRestrictionSetups,
                blnIsSlotComposedByOnlyOneSyntaxVerbRestrictionSlotRestrictionSetup);

            bool? blnDialogResult = slotAdvancedSetupOptionsWindow.ShowDialog();

            if (blnDialogResult == true)
            {
                MarkChanges();

                // The button still holds the original configuration at this point.
                // SlotAdvancedSetupChanged relies on that to locate the column before it swaps in
                // the dialog's result.
                SlotAdvancedSetupChanged(slotAdvancedSetupButton.SlotConfiguration, slotAdvancedSetupOptionsWindow.SlotConfiguration);
            }

            return blnReturn;
        }

        /// <summary>
        /// Replaces the configuration on the button that holds originalSlotAdvancedSetup, then
        /// refreshes the graphic tokens shown in the sample-sentence row of that same column. If no
        /// button holds the original object, nothing changes.
        /// </summary>
        private void SlotAdvancedSetupChanged(SlotAdvancedSetup originalSlotAdvancedSetup, SlotAdvancedSetup newSlotAdvancedSetup)
        {
            SlotAdvancedSetupButton slotAdvancedSetupButton;

            int? selectedColumn = GetColumnFromSlotAdvancedSetup(originalSlotAdvancedSetup, out slotAdvancedSetupButton);

            if (selectedColumn.HasValue)
            {
                slotAdvancedSetupButton.SlotConfiguration = newSlotAdvancedSetup;

                UIElement graphicTokensElement = patternGrid.GetControlFromPosition(selectedColumn.Value, sampleSentenceRow);

                // Only a control of exactly type GraphicTokens is refreshed; an empty cell or any
                // other control type is skipped.
                if (graphicTokensElement != null && graphicTokensElement.GetType() == typeof(GraphicTokens))
                {
                    GraphicTokens graphicTokens = (GraphicTokens)graphicTokensElement;

                    RefreshGraphicTokensWhenTheSlotAdvancedSetupIsChanged(newSlotAdvancedSetup, selectedColumn, graphicTokens);
                }
            }
        }

        /// <summary>
        /// Resolves the column that owns the given setup object and delegates to the column-based
        /// overload. It returns false when no column matches.
        /// </summary>
        private bool IsSlotComposedByOnlyOneSubpatternSlotRestrictionSetup(SlotAdvancedSetup sender)
        {
            bool blnReturn = false;

            SlotAdvancedSetupButton slotAdvancedSetupButton;
            int? selectedColumn = GetColumnFromSlotAdvancedSetup(sender, out slotAdvancedSetupButton);

            if (selectedColumn.HasValue)
            {
                SlotAdvancedSetup slotAdvancedSetup;
                blnReturn = IsSlotComposedByOnlyOneSubpatternSlotRestrictionSetup(selectedColumn.Value, out slotAdvancedSetup);
            }

            return blnReturn;
        }

        /// <summary>
        /// Reads the single slot setup of one column and reports whether it consists of exactly one
        /// restriction of type Pattern.
        /// </summary>
        private bool IsSlotComposedByOnlyOneSubpatternSlotRestrictionSetup(int columnIndex, out SlotAdvancedSetup slotAdvancedSetup)
        {
            slotAdvancedSetup = null;

            bool blnReturn = false;

            // Passing the same index as both bounds limits the result to this one column.
            List<SlotSetup> slotSetups = GetSlotSetups(patternGrid, patternRow, slotAdvancedSetupRow, sampleSentenceRow, columnIndex, columnIndex);

            if (slotSetups != null && slotSetups.Count == 1 && slotSetups[0] != null)
            {
                SlotSetup slotSetup = slotSetups[0];

                // The advanced setup is returned whenever exactly one slot setup is found, even
                // when the restriction test below yields false.
                slotAdvancedSetup = slotSetup.AdvancedSetup;

                blnReturn = slotSetup.SlotRestrictions.Count == 1 &&
                    slotSetup.SlotRestrictions[0].GetSlotRestrictionType() == SlotRestrictionType.Pattern;
            }

            return blnReturn;
        }

        /// <summary>
        /// True when the slot in the matching column has at least one Term restriction, whatever
        /// other restriction types sit beside it. False when the column is not found or does not
        /// yield exactly one slot setup.
        /// </summary>
        private bool IsSlotComposedBySomeTermsSlotRestrictionSetups(SlotAdvancedSetup sender)
        {
            bool blnReturn = false;

            SlotAdvancedSetupButton slotAdvancedSetupButton;
            int? selectedColumn = GetColumnFromSlotAdvancedSetup(sender, out slotAdvancedSetupButton);

            if (selectedColumn.HasValue)
            {
                List<SlotSetup> slotSetups = GetSlotSetups(patternGrid, patternRow, slotAdvancedSetupRow, sampleSentenceRow, selectedColumn.Value, selectedColumn.Value);

                if (slotSetups != null && slotSetups.Count == 1 && slotSetups[0] != null)
                {
                    SlotSetup slotSetup = slotSetups[0];

                    blnReturn = slotSetup.SlotRestrictions.Count > 0 &&
                        slotSetup.SlotRestrictions.Any(srs => srs.GetSlotRestrictionType() == SlotRestrictionType.Term);
                }
            }

            return blnReturn;
        }

        /// <summary>
        /// True only when the slot has exactly one restriction, it is of type Tag, and its TermTag
        /// passes IsTerm_TagWithinMyAncestors against the engine's VerbType.
        /// </summary>
        private bool IsSlotComposedByOnlyOneSyntaxVerbRestrictionSlotRestrictionSetup(SlotAdvancedSetup sender)
        {
            bool blnReturn = false;

            SlotAdvancedSetupButton slotAdvancedSetupButton;
            int? selectedColumn = GetColumnFromSlotAdvancedSetup(sender, out slotAdvancedSetupButton);

            if (selectedColumn.HasValue)
            {
                List<SlotSetup> slotSetups = GetSlotSetups(patternGrid, patternRow, slotAdvancedSetupRow, sampleSentenceRow, selectedColumn.Value, selectedColumn.Value);

                if (slotSetups != null && slotSetups.Count == 1 && slotSetups[0] != null)
                {
                    SlotSetup slotSetup = slotSetups[0];

                    blnReturn = slotSetup.SlotRestrictions.Count == 1 &&
                        slotSetup.SlotRestrictions[0].GetSlotRestrictionType() == SlotRestrictionType.Tag &&
                        slotSetup.SlotRestrictions[0].TermTag != null &&
                        slotSetup.SlotRestrictions[0].TermTag.IsTerm_TagWithinMyAncestors(dataStore.Engine.VerbType);
                }
            }

            return blnReturn;
        }

        /// <summary>
        /// Scans the advanced-setup row from left to right and stops at the first button whose
        /// SlotConfiguration equals sender. It returns that column and the button. When no column
        /// matches, it returns null and leaves the button null.
        /// </summary>
        private int? GetColumnFromSlotAdvancedSetup(SlotAdvancedSetup sender, out SlotAdvancedSetupButton slotAdvancedSetupButton)
        {
            slotAdvancedSetupButton = null;
            int? selectedColumn = null;
            int i = 0;
            while (!selectedColumn.HasValue && i < patternGrid.ColumnDefinitions.Count)
            {
                UIElement slotAdvancedSetupElement = patternGrid.GetControlFromPosition(i, slotAdvancedSetupRow);

                if (slotAdvancedSetupElement != null && slotAdvancedSetupElement.GetType() == typeof(SlotAdvancedSetupButton) &&
                    ((SlotAdvancedSetupButton)slotAdvancedSetupElement).SlotConfiguration == sender)
                {
                    slotAdvancedSetupButton = (SlotAdvancedSetupButton)slotAdvancedSetupElement;
                    selectedColumn = i;
                }

                // The index is advanced only while nothing is found, so after a match the loop
                // ends with i still on the matched column.
                if (!selectedColumn.HasValue)
                    i++;
            }

            return selectedColumn;
        }
        #endregion

        #region STRUCTURAL EVENTS

        /// <summary>
        /// Menu entry point for deleting one restriction. The overload it calls reports its own
        /// failures, so this method's message appears only when the menu item or its restriction is
        /// missing, or when the call throws.
        /// </summary>
        private void DeleteSlotRestriction(ChangeSlotRestrictionMenuItem deleteMenuItem)
        {
            bool blnReturn = false;
            try
            {
                if (deleteMenuItem != null && deleteMenuItem.SlotRestriction != null)
                {
                    // The step is flagged as changed before the deletion runs, even if the user
                    // later cancels one of the questions.
                    MarkChanges();
                    DeleteSlotRestriction(deleteMenuItem, deleteMenuItem.SlotRestriction);

                    blnReturn = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                blnReturn = false;
            }

            if (!blnReturn)
                MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_SLOT_RESTRICTION, Program.AssemblyTitle,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// Deletes a restriction after confirming removal of metaproperties and relationships
        /// linked to its setup. Each question appears only when such links exist, and the
        /// metaproperties question comes first. Answering No or Cancel to either question sets
        /// blnShouldAbort, which ends the operation without the failure message. Only a Yes lets
        /// the operation continue.
        /// </summary>
        private void DeleteSlotRestriction(MenuItem deleteMenuItem, SlotRestriction slotRestriction)
        {
            bool blnReturn = false;
            bool blnShouldAbort = false;
            if (deleteMenuItem != null)
            {
                try
                {
                    Cursor = Cursors.Wait;

                    if (slotRestriction != null)
                    {
                        SlotRestrictionSetup slotRestrictionSetup = slotRestriction.SlotRestrictionSetup;

                        if (slotRestrictionSetup != null)
                        {
                            string msgMetaproperties;
                            // Both link lookups run before any question is shown, and each returns
                            // its question text through the out parameter.
                            bool blnHasLinkedMetaproperties = GetLinkedMetapropertiesQuestion(slotRestrictionSetup, true, out msgMetaproperties);

                            string msgRelationships;
                            bool blnHasLinkedRelationships = GetLinkedRelationshipsQuestion(slotRestrictionSetup, true, out msgRelationships);

                            bool blnDeleteLinkedItem = true;
                            if (blnHasLinkedMetaproperties)
                            {
                                System.Windows.Forms.DialogResult dsRESUT =
                                LongQuestionForm.Show(Win32WindowHandle.GetHandler(Window.GetWindow(this)),
                                    msgMetaproperties);
                                blnShouldAbort = dsRESUT == System.Windows.Forms.DialogResult.Cancel || dsRESUT == System.Windows.Forms.DialogResult.No;
                                blnDeleteLinkedItem = dsRESUT == System.Windows.Forms.DialogResult.Yes;
                            }

                            if (!blnShouldAbort)
                            {
                                if (blnDeleteLinkedItem)
                                {
                                    // The relationships question is reached only if the
                                    // metaproperties question was answered Yes or was never
                                    // needed.
                                    if (blnHasLinkedRelationships)
                                    {
                                        System.Windows.Forms.DialogResult dsRESUT =
                                        LongQuestionForm.Show(Win32WindowHandle.GetHandler(Window.GetWindow(this)),
                                            msgRelationships);
                                        blnShouldAbort = dsRESUT == System.Windows.Forms.DialogResult.Cancel || dsRESUT == System.Windows.Forms.DialogResult.No;
                                        blnDeleteLinkedItem = dsRESUT == System.Windows.Forms.DialogResult.Yes;
                                    }
                                    if (blnDeleteLinkedItem && slotRestriction.Parent != null && slotRestriction.Parent.GetType() == typeof(Grid))
                                    {
                                        // Linked metaproperties and relationships are removed
                                        // before the control itself, and only after every question
                                        // has been answered Yes.
                                        if (blnHasLinkedMetaproperties)
                                            DeleteMetapropertiesWithSlotRestrictionSetupNeeded_Internal(slotRestrictionSetup);

                                        if (blnHasLinkedRelationships)
                                            DeleteRelationshipsWithSlotRestrictionSetupNeeded_Internal(slotRestrictionSetup);

                                        Grid slotRestrictionGrid = (Grid)slotRestriction.Parent;
                                        GridCellPosition rowPosition = slotRestrictionGrid.GetPositionFromControl(slotRestriction);
                                        // The restriction's row comes from its own slot Grid,
                                        // while its slot column comes from the slot Grid's
                                        // position inside patternGrid.
                                        GridCellPosition columnPosition = patternGrid.GetCellPosition(slotRestrictionGrid);
                                        if (columnPosition != null)
                                        {
                                            // The row count is read before deletion, because the
                                            // deletion can change it. More than three rows before
                                            // the deletion triggers a refresh of the column's
                                            // advanced setup afterwards.
                                            bool blnWillRemovedRow = slotRestrictionGrid.RowDefinitions.Count > 3;

                                            SlotAdvancedSetup previousSlotAdvancedSetup;
                                            // true suspends layout during the removal, and false
                                            // keeps the slot column even when this was its last
                                            // restriction.
                                            blnReturn = DeleteSlotRestriction(slotRestrictionGrid, columnPosition.Column, rowPosition.Row,
                                                                                slotRestriction, true, false, out previousSlotAdvancedSetup);
                                            if (blnReturn)
                                            {
                                                if (blnWillRemovedRow)
                                                    RefreshAdvancedSlotRestrictionSetupAtColumn(columnPosition.Column);

                                                // When the deleted restriction occupied the first
                                                // row of its slot, the graphic token for that slot
                                                // column is refreshed as well.
                                                if (rowPosition.Row == 0)
                                                    RefreshGraphicTokenAtSlotIndex(columnPosition.Column);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);
                    blnReturn = false;
                }
                finally
                {
                    Cursor = null;
                }
            }

            // A user abort is not treated as an error, so the failure message is suppressed in
            // that case.
            if (!blnReturn && !blnShouldAbort)
                MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_SLOT_RESTRICTION, Program.AssemblyTitle,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// Adapter onto the static helper that supplies this control's grid, row indexes, resizable
        /// controls and separator line. The static helper receives both the pattern grid field and
        /// the given slot grid.
        /// </summary>
        private bool DeleteSlotRestriction(Grid patternSlotGrid, int slotColumnIndex, int slotRestrictionRowIndex, UIElement slotRestriction,
                                           bool mustSuspendLayout, bool deleteSlot, out SlotAdvancedSetup previousSlotAdvancedSetup)
        {
            return SyntaxSetupBase.DeleteSlotRestriction(patternGrid, patternSlotGrid, slotColumnIndex, slotRestrictionRowIndex, slotRestriction,
                                         patternRow, sampleSentenceRow, slotAdvancedSetupRow, mustSuspendLayout, resizableControls,
                                         bottomSampleSentenceSeparatorLine, deleteSlot, out previousSlotAdvancedSetup);
        }

        /// <summary>
        /// Deletes slots one at a time until patternGrid has at most two columns. It stops early at
        /// the first deletion that fails or at a column that holds no slot Grid.
        /// </summary>
        private void RemoveAllSlots()
        {
            bool blnReturn = false;

            if (patternGrid != null)
            {
                try
                {
                    Cursor = Cursors.Wait;

                    blnReturn = true;

                    // The progress bar gets half the column count plus two steps. Example: seven
                    // columns give 7 / 2 + 2 = 5 steps, with one advanced per loop pass and one
                    // after the span reset.
                    InitProgressNeeded_Internal((patternGrid.ColumnDefinitions.Count / 2) + 2);

                    UIElement slotRestrictionElement;
                    int slotIndex;
                    Grid slotRestrictionGrid;
                    SlotAdvancedSetup previousSlotAdvancedSetup = null;

                    while (blnReturn && patternGrid.ColumnDefinitions.Count > 2)
                    {
                        blnReturn = false;
                        // The slot at the second-to-last column is always the one removed, so each
                        // deletion shrinks the grid from the right.
                        slotIndex = patternGrid.ColumnDefinitions.Count - 2;
                        slotRestrictionElement = patternGrid.GetControlFromPosition(slotIndex, patternRow);
                        if (slotRestrictionElement != null && slotRestrictionElement.GetType() == typeof(Grid))
                        {
                            slotRestrictionGrid = (Grid)slotRestrictionElement;
                            blnReturn = DeleteSlot(patternGrid, ref slotRestrictionGrid, slotIndex,
                                                    patternRow, sampleSentenceRow, slotAdvancedSetupRow,
                                                    false, resizableControls,
                                                    bottomSampleSentenceSeparatorLine, out previousSlotAdvancedSetup);
                        }

                        NextProgressBarValueNeeded_Internal();
                    }

                    if (blnReturn)
                    {
                        // Once the slots are gone, the controls that spanned several slot columns
                        // are collapsed back to a single column.
                        if (resizableControls != null)
                        {
                            foreach (Control resizableControl in resizableControls)
                            {
                                Grid.SetColumnSpan(resizableControl, 1);
                            }
                        }

                        NextProgressBarValueNeeded_Internal();
                    }

                    // The separator line stays visible only while the grid has more than one
                    // column.
                    if (bottomSampleSentenceSeparatorLine != null)
                        bottomSampleSentenceSeparatorLine.Visibility = GetVisibilityFromBoolean(patternGrid.ColumnDefinitions.Count > 1);

                    FinalizeProgressBarValueNeeded_Internal();
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);

                    // On an exception the progress bar is finalized and the cursor cleared here as
                    // well, so the bar does not stay open before the message is shown.
                    FinalizeProgressBarValueNeeded_Internal();

                    Cursor = null;

                    blnReturn = false;
                }
                finally
                {
                    Cursor = null;
                }
            }

            // If the grid already had two or fewer columns, blnReturn stays true and no message
            // appears.
            if (!blnReturn)
                MessageBox.Show(Window.GetWindow(this), Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_ALL_SLOTS, Program.AssemblyTitle,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// Deletes every restriction of the slots from lastSelectedColumnIndex down to
        /// firstSelectedColumnIndex, passing true for deleteSlot. It returns false at the first
        /// failed deletion or on an exception, and returns true when nothing needed deleting.
        /// </summary>
        private bool RemoveSelectedSlots(int firstSelectedColumnIndex, int lastSelectedColumnIndex)
        {
            bool blnReturn = false;

            if (patternGrid != null && patternGrid.RowDefinitions.Count > patternRow &&
                firstSelectedColumnIndex < patternGrid.ColumnDefinitions.Count && lastSelectedColumnIndex <= patternGrid.ColumnDefinitions.Count)
            {
                try
                {
                    if (Window.GetWindow(this) != null)
                        Window.GetWindow(this).Cursor = Cursors.Wait;

                    blnReturn = true;

                    Grid slotRestrictionGrid;
                    SlotRestriction slotRestriction;
                    UIElement slotRestrictionElement;
                    // Columns and, inside each slot, rows are visited from the highest index
                    // downward. Removing an item therefore never shifts the indexes still to be
                    // visited.
                    int j = lastSelectedColumnIndex;
                    while (blnReturn && firstSelectedColumnIndex <= j && j <= lastSelectedColumnIndex && j < patternGrid.ColumnDefinitions.Count)
                    {
                        slotRestrictionElement = patternGrid.GetControlFromPosition(j, patternRow);
                        if (slotRestrictionElement != null && slotRestrictionElement.GetType() == typeof(Grid))
                        {
                            slotRestrictionGrid = (Grid)slotRestrictionElement;

                            int i = slotRestrictionGrid.RowDefinitions.Count - 1;
                            // The upper bound is re-checked on each pass because deletions can
                            // reduce the slot Grid's row count.
                            while (0 <= i && i < slotRestrictionGrid.RowDefinitions.Count)
                            {
                                slotRestrictionElement = slotRestrictionGrid.GetControlFromPosition(0, i);
                                if (slotRestrictionElement != null)
                                {
                                    // Every non-empty cell in column 0 of a slot Grid is cast to
                                    // SlotRestriction. A different control type throws, which is
                                    // caught below and returns false.
                                    slotRestriction = (SlotRestriction)slotRestrictionElement;
                                    SlotAdvancedSetup previousSlotAdvancedSetup;
                                    blnReturn = DeleteSlotRestriction(slotRestrictionGrid, j, i, slotRestriction, true, true, out previousSlotAdvancedSetup);
                                }

                                if (blnReturn)
                                    i--;
                            }
                        }

                        if (blnReturn)
                            j--;
                    }
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);
                    blnReturn = false;
                }
                finally
                {
                    if (Window.GetWindow(this) != null)
                        Window.GetWindow(this).Cursor = null;
                }
            }

            return blnReturn;
        }

        /// <summary>
        /// Collects the slot setups from the grid, then appends stored setups from
        /// notExistingSlots. A stored setup is kept only if it has at least one restriction and
        /// none of its restrictions is null.
        /// </summary>
        public List<SlotSetup> GetSlotSetups()
        {
            List<SlotSetup> slotSetups = GetSlotSetups(patternGrid, patternRow, slotAdvancedSetupRow, sampleSentenceRow);

            List<SlotSetup> notExistngSlotSetups = null;
            if (notExistingSlots != null && notExistingSlots.Count > 0)
            {
                notExistngSlotSetups = notExistingSlots.Cast<SlotSetup>().Where(slotSetup => slotSetup.SlotRestrictions != null && slotSetup.SlotRestrictions.Count > 0 &&
                                                                                                    slotSetup.SlotRestrictions.All(slotRestriction => slotRestriction != null)).ToList();

                if (notExistngSlotSetups != null && notExistngSlotSetups.Count > 0)
                {
                    if (slotSetups != null)
                        slotSetups.AddRange(notExistngSlotSetups);
                    else
                        slotSetups = notExistngSlotSetups;
                }
            }

            if (slotSetups != null)
            {
                // Each restriction is tagged with the position of its slot in the merged list.
                // Example: two grid slots plus one stored slot tag their restrictions 0, 1 and 2,
                // so stored slots always number after the grid slots.
                int intCurrentPositionWhenInferenceRuleIsNullValue = 0;
                foreach (SlotSetup slotSetup in slotSetups)
                {
                    foreach (SlotRestrictionSetup slotRestrictionSetup in slotSetup.SlotRestrictions)
                    {
                        slotRestrictionSetup.CurrentPositionWhenPatternSlotFromASubPatternOnlyToBeUsedInMetapropertiesWizardIsNull = intCurrentPositionWhenInferenceRuleIsNullValue;
                    }
                    intCurrentPositionWhenInferenceRuleIsNullValue++;
                }
            }

            return slotSetups;
        }

        /// <summary>
        /// Returns the grid's semantic analysis with notExistingSemanticAnalisysList appended. When
        /// the grid yields null, the stored list itself is returned, so a caller that changes the
        /// result also changes the stored list.
        /// </summary>
        public List<List<SyntaxAnalysis>> GetSemanticAnalysis()
        {
            List<List<SyntaxAnalysis>> syntaxAnalysisss = null;

            syntaxAnalysisss = GetSemanticAnalysis(patternGrid, patternRow);
            if (notExistingSemanticAnalisysList != null && notExistingSemanticAnalisysList.Count > 0)
            {
                if (syntaxAnalysisss != null)
                    syntaxAnalysisss.AddRange(notExistingSemanticAnalisysList);
                else
                    syntaxAnalysisss = notExistingSemanticAnalisysList;
            }

            return syntaxAnalysisss;
        }

        /// <summary>
        /// Same merge as GetSemanticAnalysis, applied to the sample-sentence tokens and
        /// notExistingTokenList.
        /// </summary>
        public List<List<SyntaxInputInfo>> GetTokens()
        {
            List<List<SyntaxInputInfo>> tokenss = GetTokens(patternGrid, sampleSentenceRow);

            if (notExistingTokenList != null && notExistingTokenList.Count > 0)
            {
                if (tokenss != null)
                    tokenss.AddRange(notExistingTokenList);
                else
                    tokenss = notExistingTokenList;
            }

            return tokenss;
        }

        private void CreateSubPatternFromSelection()
        {
        }

        private void ChangeSlotRestrictionSelectedForNewPattern(CAKEElement pattern)
        {
        }
        #endregion

        #region OPEN PATTERN

        /// <summary>
        /// Opens the sub-pattern held by a Pattern restriction in a separate modal wizard window,
        /// built from that sub-pattern's stored analysis, slot setups and tokens. The Loading
        /// status is shown while the window is being prepared.
        /// </summary>
        private void OpenToolStripMenuItem(SlotsWpf.Pattern patternRestrictionToOpen)
        {
            bool blnReturn = false;
            try
            {
                Cursor = Cursors.Wait;

                SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.Loading_BoilerPlate);

                NewPatternWizard_Step2_SyntaxSetup_OnlyWpf test = new NewPatternWizard_Step2_SyntaxSetup_OnlyWpf();

                List<List<SyntaxAnalysis>> syntaxAnalysisss;
                List<SlotSetup> slotSetups;
                List<List<SyntaxInputInfo>> tokenss;
                Cake.Engine.Pattern patternToOpen;
                GetElementsToOpenPattern(patternRestrictionToOpen, out patternToOpen, out syntaxAnalysisss, out slotSetups, out tokenss);

                // The last argument passed to Init is false; the window receives the same
                // dataStore as this step.
                test.Init(dataStore, syntaxAnalysisss, slotSetups, tokenss, patternToOpen, false);

                SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.Status_Ready);

                test.Owner = Window.GetWindow(this);
                test.ShowDialog();

                blnReturn = true;
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                blnReturn = false;
            }
            finally
            {
                // The Ready status is set again here so it is restored even when loading throws.
                SetStatusNeeded_Internal(Cake.DomainReuser.Properties.Resources.Status_Ready);

                Cursor = null;
            }

            if (!blnReturn)
                MessageBox.Show(Window.GetWindow(this), InferenceRuleResources.GetCannotOpenInferenceRule(), Program.AssemblyTitle,
                    MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Reads the sub-pattern from the restriction's setup and asks dataStore.SemanticAnalysis
        /// for its analysis, slot setups and tokens. Every output stays null unless the restriction
        /// sits in a Grid that patternGrid can locate and is exactly of type SlotsWpf.Pattern.
        /// </summary>
        private void GetElementsToOpenPattern(SlotsWpf.Pattern paternSlotRestrictionToOpen, out Cake.Engine.Pattern patternToOpen,
            out List<List<SyntaxAnalysis>> syntaxAnalysisss, out List<SlotSetup> slotSetups, out List<List<SyntaxInputInfo>> tokenss)
        {
            syntaxAnalysisss = null;
            slotSetups = null;
            tokenss = null;
            patternToOpen = null;

            Grid slotRestrictionGrid;
            GridCellPosition columnPosition;
            GridCellPosition rowPosition;

            if (paternSlotRestrictionToOpen != null && paternSlotRestrictionToOpen.Parent != null && paternSlotRestrictionToOpen.Parent.GetType() == typeof(Grid))
            {
                slotRestrictionGrid = (Grid)paternSlotRestrictionToOpen.Parent;
                rowPosition = slotRestrictionGrid.GetPositionFromControl(paternSlotRestrictionToOpen);
                columnPosition = patternGrid.GetCellPosition(slotRestrictionGrid);
                if (columnPosition != null && paternSlotRestrictionToOpen.GetType() == typeof(SlotsWpf.Pattern))
                {
                    SlotRestrictionSetup slotSetup = paternSlotRestrictionToOpen.SlotRestrictionSetup;

                    patternToOpen = slotSetup.SubPattern;

                    // The metaproperty and text-span outputs of this call are not passed back to
                    // the caller.
                    dataStore.SemanticAnalysis.GetSemanticAnalysisSlotSetupsAndTokensFromPattern(patternToOpen,
                        out syntaxAnalysisss, out slotSetups, out tokenss, out var metapropertiesByNameSetup, out var patternWordOrTagByTextSpanSemanticAnalysis);
                }
            }
        }
        #endregion
    }
}
