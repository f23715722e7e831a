// Stand-in for System.Windows.Controls.GridResizeDirection (WPF, not in Mono): whether a splitter resizes rows or
// columns.
namespace System.Windows.Controls
{
    public enum GridResizeDirection
    {
        Auto,
        Columns,
        Rows
    }
}
