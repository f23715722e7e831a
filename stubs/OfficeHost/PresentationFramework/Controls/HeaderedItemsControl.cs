// Stand-in for System.Windows.Controls.HeaderedItemsControl (WPF, not in Mono): items under a header (a menu item's
// text).
namespace System.Windows.Controls
{
    public class HeaderedItemsControl : ItemsControl
    {
        public object Header { get; set; }
    }
}
