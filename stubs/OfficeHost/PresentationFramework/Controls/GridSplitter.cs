// Stand-in for System.Windows.Controls.GridSplitter (WPF, not in Mono): the base of a splitter between a grid's rows or
// columns, keeping which it resizes; nothing is dragged.
namespace System.Windows.Controls
{
    public class GridSplitter : FrameworkElement
    {
        public GridResizeDirection ResizeDirection { get; set; }
    }
}
