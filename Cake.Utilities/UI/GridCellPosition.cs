namespace Cake.Utilities
{
    /// <summary>
    /// The cell (column and row) an element takes in a WPF grid, as the inference-rule wizard's syntax setup reads it.
    /// </summary>
    public class GridCellPosition
    {
        public GridCellPosition(int column, int row)
        {
            this.Column = column;
            this.Row = row;
        }

        public int Column { get; private set; }

        public int Row { get; private set; }
    }
}
