using System.Linq;
using System.Windows.Forms;

namespace Cake.Utilities
{
    /// <summary>
    /// The room WinForms controls take, as the new-rule wizard's relationship editor lays out its sides: a control's
    /// size with its margins; for a table, the actual widths of its columns.
    /// </summary>
    public static class ControlSizeExtensions
    {
        public static int GetTotalWidth(this Control control)
        {
            TableLayoutPanel table = control as TableLayoutPanel;
            int width = table != null ? table.GetColumnWidths().Sum() : control.Width;
            return width + control.Margin.Horizontal;
        }

        public static int GetTotalHeight(this Control control)
        {
            return control.Height + control.Margin.Vertical;
        }

        /// <summary>
        /// The width the table gives the column now; 0 for a column it does not have.
        /// </summary>
        public static int GetActualColumnWidth(this TableLayoutPanel table, int column)
        {
            int[] widths = table.GetColumnWidths();
            return column >= 0 && column < widths.Length ? widths[column] : 0;
        }
    }
}
