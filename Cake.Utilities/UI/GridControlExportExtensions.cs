using System.Collections.Generic;
using DevExpress.Xpf.Grid;

namespace Cake.Utilities
{
    public static class GridControlExportExtensions
    {
        /// <summary>
        /// Asks where to save the grid's rows as a spreadsheet and writes them there; nothing when the user
        /// cancels. The hidden columns (e.g. icons) are left out for the save and shown again after.
        /// </summary>
        public static void ExportXLS(this GridControl grid, List<GridColumn> hiddenColumns = null)
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog { Filter = "Excel (*.xls)|*.xls", DefaultExt = ".xls" };
            if (grid == null || dialog.ShowDialog() != true)
            {
                return;
            }
            List<KeyValuePair<int, GridColumn>> removed = new List<KeyValuePair<int, GridColumn>>();
            foreach (GridColumn column in hiddenColumns ?? new List<GridColumn>())
            {
                int index = grid.Columns.IndexOf(column);
                if (index >= 0)
                {
                    removed.Insert(0, new KeyValuePair<int, GridColumn>(index, column));
                    grid.Columns.RemoveAt(index);
                }
            }
            try
            {
                grid.ExportXLS(dialog.FileName);
            }
            finally
            {
                foreach (KeyValuePair<int, GridColumn> column in removed)
                {
                    grid.Columns.Insert(column.Key, column.Value);
                }
            }
        }
    }
}
