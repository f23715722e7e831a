// Stand-in for System.Windows.RoutedEventHandler (WPF's PresentationCore, not in Mono): the handler type of a menu
// item's Click; PresentationCore's stand-in forwards the type here.
namespace System.Windows
{
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
}
