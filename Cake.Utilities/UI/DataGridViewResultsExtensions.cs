// Cake.Utilities: reloading a WinForms list in virtual mode after a change.
using System.Data;
using System.Windows.Forms;

namespace Cake.Utilities
{
    public static class DataGridViewResultsExtensions
    {
        /// <summary>
        /// Brings the grid in line with its view after rows were added or removed: the view keeps the sort, the
        /// grid gets the view's row count, and the element (found in its column of the view) becomes the selected
        /// row and the current element.
        /// </summary>
        public static void LoadResults<T>(this DataGridView dataGridView, ref DataView dataView, T element, string sortExpression,
            ref T currentElement, string elementColumnName)
        {
            if (dataView == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(sortExpression))
            {
                dataView.Sort = sortExpression;
            }
            if (dataGridView.VirtualMode)
            {
                dataGridView.RowCount = dataView.Count;
            }
            dataGridView.Invalidate();
            if (element != null && dataView.Table.Columns.Contains(elementColumnName) && dataGridView.SetSelectedRow(dataView, element, elementColumnName))
            {
                currentElement = element;
            }
        }
    }
}
