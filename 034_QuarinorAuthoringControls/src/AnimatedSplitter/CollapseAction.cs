/*
 * Fired from a button, the action climbs the visual tree from the button to the nearest
 * GridSplitter ancestor, then from that splitter to its nearest Grid ancestor, and collapses one
 * side of that grid according to Direction. Collapsing sets the first or last column (Left/Right)
 * or row (Top/Bottom) to zero and gives the opposite end one star, so it takes all remaining
 * space. Only the first and last definitions change, so any middle column or row keeps its size.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace Quarinor.Authoring.Controls.AnimatedSplitter
{
    /// <summary>
    /// Action that handle the collapse of the animated splitter
    /// </summary>
    public class CollapseAction : TriggerAction<Button>
    {
        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        /// <value>
        /// The direction.
        /// </value>
        public Dock Direction { get; set; }

        /// <summary>
        /// Nothing happens when the button has no GridSplitter ancestor or the splitter has no Grid
        /// ancestor, and the trigger parameter is not used.
        /// </summary>
        protected override void Invoke(object parameter)
        {
            var splitter = this.FindVisual<GridSplitter>(AssociatedObject);
            if (splitter != null)
            {
                // The search begins at the splitter's parent, so it finds the grid that contains
                // the splitter.
                var grid = this.FindVisual<Grid>(splitter);
                if (grid != null)
                {
                    ApplyDock(grid);
                }
            }
        }

        #region Private Methods
        /// <summary>
        /// Applies the <see cref="Dock"/> to the argument <see cref="Grid"/>.
        /// </summary>
        /// <param name="grid">The grid.</param>
        private void ApplyDock(Grid grid)
        {
            // These return null when the grid has no columns or rows. With a single column, both
            // variables refer to it, so the later star assignment wins: Dock.Left leaves that
            // column at 1*.
            var columnLeft = grid.ColumnDefinitions.FirstOrDefault();
            var columnRight = grid.ColumnDefinitions.LastOrDefault();
            var rowTop = grid.RowDefinitions.FirstOrDefault();
            var rowBottom = grid.RowDefinitions.LastOrDefault();

            switch (Direction)
            {
                case Dock.Left:
                    columnLeft.Width = new GridLength(0);
                    columnRight.Width = new GridLength(1, GridUnitType.Star);
                    break;
                case Dock.Right:
                    columnRight.Width = new GridLength(0);
                    columnLeft.Width = new GridLength(1, GridUnitType.Star);
                    break;
                case Dock.Top:
                    rowTop.Height = new GridLength(0);
                    rowBottom.Height = new GridLength(1, GridUnitType.Star);
                    break;
                case Dock.Bottom:
                    rowBottom.Height = new GridLength(0);
                    rowTop.Height = new GridLength(1, GridUnitType.Star);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Finds the visual ancestor of type <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="relElt">The rel element.</param>
        /// <returns></returns>
        private T FindVisual<T>(FrameworkElement relElt) where T : FrameworkElement
        {
            // Starting from the parent means the element itself is never returned, even if it is a
            // T. The result is null once the root is passed without a match.
            var parent = VisualTreeHelper.GetParent(relElt);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent as T;
        }
        #endregion
    }
}
