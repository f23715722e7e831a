// Stand-in for System.Windows.Controls.ItemCollection (WPF, not in Mono): the items added to a control (a menu's
// entries).
namespace System.Windows.Controls
{
    using System.Collections.Generic;

    public class ItemCollection
    {
        private readonly List<object> items = new List<object>();

        public int Add(object newItem)
        {
            items.Add(newItem);
            return items.Count - 1;
        }
    }
}
