// Stand-in for System.Windows.Input.MouseButtonEventArgs (WPF's PresentationCore, not in Mono): what a control's mouse
// button handlers take, named by a splitter's double click; PresentationCore's stand-in forwards the type here.
namespace System.Windows.Input
{
    public class MouseButtonEventArgs : RoutedEventArgs
    {
    }
}
