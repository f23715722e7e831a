// Stand-in for System.Windows.Controls.ContextMenu (WPF, not in Mono): the menu of an element, holding its entries.
namespace System.Windows.Controls
{
    public class ContextMenu : ItemsControl
    {
    }
}
