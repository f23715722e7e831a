// Stand-in for DevExpress.Xpf.Grid.GridControl's row handles by position, group rows and sorting as the connections grid uses them.
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;

namespace DevExpress.Xpf.Grid
{
    public partial class GridControl
    {
        /// <summary>
        /// The handle of the row shown at that position (the stand-in shows no group rows: the position is the handle).
        /// </summary>
        public int GetRowHandleByVisibleIndex(int visibleIndex)
        {
            return visibleIndex >= 0 && visibleIndex < VisibleRowCount ? visibleIndex : InvalidRowHandle;
        }

        /// <summary>
        /// Group rows have negative handles; the stand-in groups nothing.
        /// </summary>
        public bool IsGroupRowHandle(int rowHandle)
        {
            return rowHandle < 0 && rowHandle != InvalidRowHandle;
        }

        public void ClearSorting()
        {
            rows?.SortDescriptions.Clear();
        }

        /// <summary>
        /// Sorts the rows by the column's field in that order (the sort index is the column's place among the sorted columns).
        /// </summary>
        public void SortBy(GridColumn column, ColumnSortOrder sortOrder, int sortIndex)
        {
            if (rows == null || column == null || string.IsNullOrEmpty(column.FieldName))
                return;
            SortDescription sort = new SortDescription(column.FieldName, sortOrder == ColumnSortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
            int index = System.Math.Min(System.Math.Max(sortIndex, 0), rows.SortDescriptions.Count);
            rows.SortDescriptions.Insert(index, sort);
        }
    }
}
