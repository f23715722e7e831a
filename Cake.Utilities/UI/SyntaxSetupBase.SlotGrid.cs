using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cake.Utilities
{
    /// <summary>
    /// The grid work the WPF syntax setup views share. Their pattern grid has one column per slot: in the pattern row a
    /// slot grid stacks the slot's restrictions in its first column, a swap control in the row between two restrictions;
    /// the slot's advanced-setup button (its configuration as DataContext) sits in the advanced-setup row and its tokens
    /// in the sample-sentence row.
    /// </summary>
    public partial class SyntaxSetupBase
    {
        /// <summary>
        /// Swaps the two restrictions of a slot grid at the given rows. False when either row holds nothing.
        /// </summary>
        public static bool SwapVerticallySlotRestrictionsAtIndexes(Grid slotContainer, int rowIndex1, int rowIndex2)
        {
            UIElement first = slotContainer.GetControlFromPosition(0, rowIndex1);
            UIElement second = slotContainer.GetControlFromPosition(0, rowIndex2);
            if (first == null || second == null)
            {
                return false;
            }

            Grid.SetRow(first, rowIndex2);
            Grid.SetRow(second, rowIndex1);
            return true;
        }

        /// <summary>
        /// Removes a restriction (and the swap control beside it) from its slot grid. When the slot is left without
        /// restrictions and deleteSlot is set, the slot's column goes too and previousSlotAdvancedSetup is its configuration.
        /// </summary>
        public static bool DeleteSlotRestriction<TSlotAdvancedSetup>(Grid patternGrid, Grid patternSlotGrid, int slotColumnIndex, int slotRestrictionRowIndex,
            UIElement slotRestriction, int patternRow, int sampleSentenceRow, int slotAdvancedSetupRow, bool mustSuspendLayout,
            IList<Control> resizableControls, UIElement bottomSampleSentenceSeparatorLine, bool deleteSlot,
            out TSlotAdvancedSetup previousSlotAdvancedSetup) where TSlotAdvancedSetup : class
        {
            previousSlotAdvancedSetup = null;
            if (patternGrid == null || patternSlotGrid == null || slotRestriction == null || !patternSlotGrid.Children.Contains(slotRestriction))
            {
                return false;
            }

            IDisposable suspension = mustSuspendLayout ? patternGrid.Dispatcher.DisableProcessing() : (IDisposable)null;
            try
            {
                patternSlotGrid.Children.Remove(slotRestriction);
                RemoveRow(patternSlotGrid, slotRestrictionRowIndex);

                int swapRow = slotRestrictionRowIndex < patternSlotGrid.RowDefinitions.Count ? slotRestrictionRowIndex : slotRestrictionRowIndex - 1;
                if (swapRow >= 0 && swapRow < patternSlotGrid.RowDefinitions.Count)
                {
                    UIElement swapControl = patternSlotGrid.GetControlFromPosition(0, swapRow);
                    if (swapControl != null)
                    {
                        patternSlotGrid.Children.Remove(swapControl);
                    }

                    RemoveRow(patternSlotGrid, swapRow);
                }

                if (deleteSlot && patternSlotGrid.RowDefinitions.Count == 0)
                {
                    DeleteColumn(patternGrid, slotColumnIndex, slotAdvancedSetupRow, resizableControls, bottomSampleSentenceSeparatorLine, out previousSlotAdvancedSetup);
                }
            }
            finally
            {
                if (suspension != null)
                {
                    suspension.Dispose();
                }
            }

            return true;
        }

        /// <summary>
        /// Removes a whole slot (its column of the pattern grid); the slot grid reference is cleared.
        /// </summary>
        public static bool DeleteSlot<TSlotAdvancedSetup>(Grid patternGrid, ref Grid slotRestrictionGrid, int slotColumnIndex, int patternRow,
            int sampleSentenceRow, int slotAdvancedSetupRow, bool mustSuspendLayout, IList<Control> resizableControls,
            UIElement bottomSampleSentenceSeparatorLine, out TSlotAdvancedSetup previousSlotAdvancedSetup) where TSlotAdvancedSetup : class
        {
            previousSlotAdvancedSetup = null;
            if (patternGrid == null || slotColumnIndex < 0 || slotColumnIndex >= patternGrid.ColumnDefinitions.Count)
            {
                return false;
            }

            IDisposable suspension = mustSuspendLayout ? patternGrid.Dispatcher.DisableProcessing() : (IDisposable)null;
            try
            {
                DeleteColumn(patternGrid, slotColumnIndex, slotAdvancedSetupRow, resizableControls, bottomSampleSentenceSeparatorLine, out previousSlotAdvancedSetup);
                slotRestrictionGrid = null;
            }
            finally
            {
                if (suspension != null)
                {
                    suspension.Dispose();
                }
            }

            return true;
        }

        public static Visibility GetVisibilityFromBoolean(bool visible)
        {
            return visible ? Visibility.Visible : Visibility.Collapsed;
        }

        private static void DeleteColumn<TSlotAdvancedSetup>(Grid patternGrid, int column, int slotAdvancedSetupRow, IList<Control> resizableControls,
            UIElement bottomSampleSentenceSeparatorLine, out TSlotAdvancedSetup previousSlotAdvancedSetup) where TSlotAdvancedSetup : class
        {
            FrameworkElement slotAdvancedSetupElement = patternGrid.GetControlFromPosition(column, slotAdvancedSetupRow) as FrameworkElement;
            previousSlotAdvancedSetup = slotAdvancedSetupElement != null ? slotAdvancedSetupElement.DataContext as TSlotAdvancedSetup : null;

            List<UIElement> children = patternGrid.Children.Cast<UIElement>().ToList();
            foreach (UIElement child in children)
            {
                if (resizableControls != null && resizableControls.Contains(child as Control))
                {
                    continue;
                }

                int childColumn = Grid.GetColumn(child);
                if (childColumn == column)
                {
                    patternGrid.Children.Remove(child);
                }
                else if (childColumn > column)
                {
                    Grid.SetColumn(child, childColumn - 1);
                }
            }

            patternGrid.ColumnDefinitions.RemoveAt(column);

            if (resizableControls != null)
            {
                foreach (Control resizableControl in resizableControls)
                {
                    Grid.SetColumnSpan(resizableControl, Math.Max(1, patternGrid.ColumnDefinitions.Count - Grid.GetColumn(resizableControl)));
                }
            }

            if (bottomSampleSentenceSeparatorLine != null)
            {
                bottomSampleSentenceSeparatorLine.Visibility = GetVisibilityFromBoolean(patternGrid.ColumnDefinitions.Count > 1);
            }
        }

        private static void RemoveRow(Grid grid, int row)
        {
            if (row < 0 || row >= grid.RowDefinitions.Count)
            {
                return;
            }

            foreach (UIElement child in grid.Children)
            {
                int childRow = Grid.GetRow(child);
                if (childRow > row)
                {
                    Grid.SetRow(child, childRow - 1);
                }
            }

            grid.RowDefinitions.RemoveAt(row);
        }
    }
}
