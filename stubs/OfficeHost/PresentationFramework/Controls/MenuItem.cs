// Stand-in for System.Windows.Controls.MenuItem (WPF, not in Mono): the type of a named control of a
// window (or the base of one), so the window's class loads.
namespace System.Windows.Controls
{
    public class MenuItem
    {
    }
}
