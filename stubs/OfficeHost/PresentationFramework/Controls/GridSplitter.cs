// Stand-in for System.Windows.Controls.GridSplitter (WPF, not in Mono): the base of a window's splitter, so the
// window's class loads.
namespace System.Windows.Controls
{
    public class GridSplitter
    {
    }
}
