// Stand-in for DevExpress.Xpf.Grid.GridControl's count of the rows shown.
using System.Linq;

namespace DevExpress.Xpf.Grid
{
    public partial class GridControl
    {
        /// <summary>
        /// How many rows the grid shows (after filtering).
        /// </summary>
        public int VisibleRowCount
        {
            get { return rows == null ? 0 : rows.Cast<object>().Count(); }
        }
    }
}
