// Cake.Utilities: the grids' invert-selection entry (017's slot-link window and artifact grid call it on a
// DevExpress grid).
using System.Linq;
using DevExpress.Xpf.Grid;

namespace Cake.Utilities
{
    public static class GridSelectionExtensions
    {
        /// <summary>
        /// Selects the shown rows that were not selected and unselects those that were.
        /// </summary>
        public static void InvertSelection(this GridControl grid)
        {
            int[] selected = grid.GetSelectedRowHandles();
            for (int visibleIndex = 0; visibleIndex < grid.VisibleRowCount; visibleIndex++)
            {
                int handle = grid.GetRowHandleByVisibleIndex(visibleIndex);
                if (selected.Contains(handle))
                {
                    grid.UnselectItem(handle);
                }
                else
                {
                    grid.SelectItem(handle);
                }
            }
        }
    }
}
