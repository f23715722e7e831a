using System.Windows;
using System.Windows.Controls;

namespace Cake.Utilities
{
    /// <summary>
    /// Cell lookups on a WPF grid (the element at a cell, the cell of an element), as WinForms' TableLayoutPanel offers them.
    /// </summary>
    public static class GridPositionExtensions
    {
        /// <summary>
        /// The first child of the grid placed at the given column and row, or null.
        /// </summary>
        public static UIElement GetControlFromPosition(this Grid grid, int column, int row)
        {
            if (grid != null)
            {
                foreach (UIElement child in grid.Children)
                {
                    if (Grid.GetColumn(child) == column && Grid.GetRow(child) == row)
                    {
                        return child;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The cell of a child of the grid, or null when the element is not one of its children.
        /// </summary>
        public static GridCellPosition GetPositionFromControl(this Grid grid, UIElement element)
        {
            if (grid != null && element != null && grid.Children.Contains(element))
            {
                return new GridCellPosition(Grid.GetColumn(element), Grid.GetRow(element));
            }

            return null;
        }

        /// <summary>
        /// The cell of a child of the grid, or null when the element is not one of its children.
        /// </summary>
        public static GridCellPosition GetCellPosition(this Grid grid, UIElement element)
        {
            return grid.GetPositionFromControl(element);
        }
    }
}
