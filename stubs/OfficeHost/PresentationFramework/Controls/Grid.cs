// Stand-in for System.Windows.Controls.Grid (WPF, not in Mono): the type of a named control of a
// window, so the window's class loads.
namespace System.Windows.Controls
{
    public class Grid
    {
    }
}
