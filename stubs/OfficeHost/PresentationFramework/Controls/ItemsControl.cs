// Stand-in for System.Windows.Controls.ItemsControl (WPF, not in Mono): a control listing its own items, or the items
// of the source it is given (a grid's view).
namespace System.Windows.Controls
{
    using System.Collections;

    public class ItemsControl : FrameworkElement
    {
        public ItemsControl()
        {
            Items = new ItemCollection();
        }

        public ItemCollection Items { get; private set; }

        public IEnumerable ItemsSource { get; set; }
    }
}
