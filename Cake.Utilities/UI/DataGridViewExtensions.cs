using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Cake.Utilities
{
    /// <summary>
    /// The WinForms grid behaviour that the knowledge manager's screens share: row selection, sorting by a column
    /// header with the selected element kept, type-ahead selection and row colouring. The grids show a DataView whose
    /// rows hold the element in the column the callers name.
    /// </summary>
    public static class DataGridViewExtensions
    {
        public static void InitializeForKnowledgeManager(this DataGridView dataGridView, bool multiSelect)
        {
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView.MultiSelect = multiSelect;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeRows = false;
        }

        public static void ChangeBackGroundColor(this DataGridView dataGridView, int rowIndex, Color color)
        {
            if (rowIndex >= 0 && rowIndex < dataGridView.Rows.Count)
            {
                dataGridView.Rows[rowIndex].DefaultCellStyle.BackColor = color;
            }
        }

        public static void SetSelectedRow(this DataGridView dataGridView, int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= dataGridView.Rows.Count) return;
            dataGridView.ClearSelection();
            DataGridViewRow row = dataGridView.Rows[rowIndex];
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.Visible)
                {
                    dataGridView.CurrentCell = cell;
                    break;
                }
            }
            row.Selected = true;
        }

        /// <summary>Selects the row of the view that holds the element; false when the element is not in the view.</summary>
        public static bool SetSelectedRow<T>(this DataGridView dataGridView, DataView dataView, T element, string elementColumnName)
        {
            int index = IndexOfElement(dataView, element, elementColumnName);
            if (index < 0) return false;
            dataGridView.SetSelectedRow(index);
            return true;
        }

        /// <summary>A right click on a row that is not selected selects that row alone; a click on a header does nothing.</summary>
        public static void CheckRightClickWithSelection(this DataGridView dataGridView, MouseButtons button, int rowIndex, int columnIndex)
        {
            if (button != MouseButtons.Right || rowIndex < 0 || columnIndex < 0) return;
            if (!dataGridView.Rows[rowIndex].Selected)
            {
                dataGridView.SetSelectedRow(rowIndex);
            }
        }

        /// <summary>
        /// Selects the next row (after the current one, wrapping round) whose value in the view's column starts with the
        /// typed character, ignoring case. Returns the row index, or -1 when no row matches.
        /// </summary>
        public static int SetSelectedInDataGridView(this DataGridView dataGridView, DataView dataView, int columnIndex, char keyChar)
        {
            int count = dataView.Count;
            if (count == 0 || char.IsControl(keyChar)) return -1;
            int start = dataGridView.CurrentRow != null ? dataGridView.CurrentRow.Index : -1;
            string typed = keyChar.ToString();
            for (int step = 1; step <= count; step++)
            {
                int index = (start + step) % count;
                object value = dataView[index][columnIndex];
                if (value != null && value.ToString().StartsWith(typed, StringComparison.CurrentCultureIgnoreCase))
                {
                    dataGridView.SetSelectedRow(index);
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Sorts the view by the clicked column: ascending on a new column, the other way round on the current one. The
        /// element selected before the sort stays selected. Returns false when the column can't be sorted.
        /// </summary>
        public static bool ColumnHeaderMouseClicked<T>(this DataGridView dataGridView, int columnIndex, ref DataView dataView,
            string elementColumnName, ref DataGridViewColumn currentColumn, ref SortOrder currentSort, Control owner,
            ref string resultSortExpression, ref T selectedElement)
        {
            if (columnIndex < 0 || columnIndex >= dataGridView.Columns.Count || dataView == null) return false;
            DataGridViewColumn column = dataGridView.Columns[columnIndex];
            if (string.IsNullOrEmpty(column.DataPropertyName) || !dataView.Table.Columns.Contains(column.DataPropertyName)) return false;

            Cursor cursor = owner.Cursor;
            owner.Cursor = Cursors.WaitCursor;
            try
            {
                T selected = dataGridView.GetSelectedCakeElement<T>(dataView, elementColumnName);
                if (selected != null) selectedElement = selected;

                SortOrder sort = column == currentColumn && currentSort == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
                if (currentColumn != null && currentColumn != column) currentColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                resultSortExpression = column.DataPropertyName + (sort == SortOrder.Ascending ? " ASC" : " DESC");
                dataView.Sort = resultSortExpression;
                column.HeaderCell.SortGlyphDirection = sort;
                currentColumn = column;
                currentSort = sort;

                if (selectedElement != null) dataGridView.SetSelectedRow(dataView, selectedElement, elementColumnName);
                return true;
            }
            finally
            {
                owner.Cursor = cursor;
            }
        }

        /// <summary>The element of the first selected row (or of the current row), or the default when none is.</summary>
        public static T GetSelectedCakeElement<T>(this DataGridView dataGridView, DataView dataView, string elementColumnName)
        {
            List<T> elements = dataGridView.GetSelectedCakeElements<T>(dataView, elementColumnName);
            if (elements.Count > 0) return elements[0];
            DataGridViewRow row = dataGridView.CurrentRow;
            if (row != null && row.Index >= 0 && row.Index < dataView.Count && dataView[row.Index][elementColumnName] is T element)
            {
                return element;
            }
            return default(T);
        }

        /// <summary>The elements of the selected rows, top row first.</summary>
        public static List<T> GetSelectedCakeElements<T>(this DataGridView dataGridView, DataView dataView, string elementColumnName)
        {
            List<int> indexes = new List<int>();
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                if (row.Index >= 0 && row.Index < dataView.Count) indexes.Add(row.Index);
            }
            indexes.Sort();
            List<T> elements = new List<T>();
            foreach (int index in indexes)
            {
                if (dataView[index][elementColumnName] is T element) elements.Add(element);
            }
            return elements;
        }

        private static int IndexOfElement<T>(DataView dataView, T element, string elementColumnName)
        {
            if (dataView == null || element == null) return -1;
            for (int index = 0; index < dataView.Count; index++)
            {
                if (Equals(dataView[index][elementColumnName], element)) return index;
            }
            return -1;
        }
    }
}
