// Stand-in for DevExpress Table (DevExpress.XtraRichEdit.API.Native): a grid of cells, drawn by its cell borders.
namespace DevExpress.XtraRichEdit.API.Native
{
    public class Table
    {
        private readonly TableCell[,] cells;

        internal Table(int rows, int columns)
        {
            cells = new TableCell[rows, columns];
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < columns; c++)
                {
                    cells[r, c] = new TableCell();
                }
            }
        }

        internal int RowCount => cells.GetLength(0);

        internal int ColumnCount => cells.GetLength(1);

        public TableCell this[int row, int column] => cells[row, column];

        public TableLayoutType TableLayout { get; set; }

        public WidthType PreferredWidthType { get; set; }

        public float PreferredWidth { get; set; }
    }
}
