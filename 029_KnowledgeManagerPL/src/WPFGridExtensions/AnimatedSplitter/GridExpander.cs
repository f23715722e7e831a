using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace KnowledgeManager.PL.WPFGridExtensions.AnimatedSplitter
{
    /// <summary>
    /// A grid splitter that also collapses the row or column next to it on a double click (the previous one by
    /// default) and gives its size back on the next.
    /// </summary>
    public class GridExpander : GridSplitter
    {
        private GridLength savedLength;

        public GridExpanderDirection Direction { get; set; } = GridExpanderDirection.Previous;

        public bool IsCollapsed { get; private set; }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (IsCollapsed)
                Expand();
            else
                Collapse();
        }

        public void Collapse()
        {
            if (IsCollapsed)
                return;
            DefinitionBase target = Target();
            if (target is RowDefinition row)
            {
                savedLength = row.Height;
                row.Height = new GridLength(0);
            }
            else if (target is ColumnDefinition column)
            {
                savedLength = column.Width;
                column.Width = new GridLength(0);
            }
            IsCollapsed = target != null;
        }

        public void Expand()
        {
            if (!IsCollapsed)
                return;
            DefinitionBase target = Target();
            if (target is RowDefinition row)
                row.Height = savedLength;
            else if (target is ColumnDefinition column)
                column.Width = savedLength;
            IsCollapsed = false;
        }

        /// <summary>
        /// The row (for a splitter stretched across the grid) or column beside the splitter, in its direction.
        /// </summary>
        private DefinitionBase Target()
        {
            Grid grid = Parent as Grid;
            if (grid == null)
                return null;
            int shift = Direction == GridExpanderDirection.Next ? 1 : -1;
            if (HorizontalAlignment == HorizontalAlignment.Stretch)
            {
                int index = Grid.GetRow(this) + shift;
                return index >= 0 && index < grid.RowDefinitions.Count ? grid.RowDefinitions[index] : null;
            }
            int columnIndex = Grid.GetColumn(this) + shift;
            return columnIndex >= 0 && columnIndex < grid.ColumnDefinitions.Count ? grid.ColumnDefinitions[columnIndex] : null;
        }
    }
}
