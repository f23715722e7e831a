// Stand-in for System.Windows.Forms.Integration.WindowsFormsHost (WPF, not in Mono): the type of a window's field,
// so the window's class loads.
namespace System.Windows.Forms.Integration
{
    public class WindowsFormsHost
    {
    }
}
