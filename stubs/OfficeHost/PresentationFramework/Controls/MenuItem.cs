// Stand-in for System.Windows.Controls.MenuItem (WPF, not in Mono): a menu entry with its header and the handlers of
// its Click; no menu is shown here, so it is not clicked.
namespace System.Windows.Controls
{
    public class MenuItem : HeaderedItemsControl
    {
        public event RoutedEventHandler Click;
    }
}
