// Stand-in for System.Windows.RoutedEventArgs (WPF's PresentationCore, not in Mono): what a menu item's Click handler
// takes; PresentationCore's stand-in forwards the type here.
namespace System.Windows
{
    public class RoutedEventArgs : EventArgs
    {
    }
}
