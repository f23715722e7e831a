// Stand-in for System.Windows.WindowStartupLocation (WPF, not in Mono): where a window is placed when shown.
namespace System.Windows
{
    public enum WindowStartupLocation
    {
        Manual = 0,
        CenterScreen = 1,
        CenterOwner = 2
    }
}
