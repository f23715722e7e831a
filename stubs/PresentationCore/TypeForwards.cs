// Stand-in for the PresentationCore types that PresentationFramework's stand-in holds (WPF, not in Mono): UIElement, the
// routed event types and the mouse button arguments are forwarded to it, so that one type serves both names.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(System.Windows.UIElement))]
[assembly: TypeForwardedTo(typeof(System.Windows.RoutedEventArgs))]
[assembly: TypeForwardedTo(typeof(System.Windows.RoutedEventHandler))]
[assembly: TypeForwardedTo(typeof(System.Windows.Input.MouseButtonEventArgs))]
