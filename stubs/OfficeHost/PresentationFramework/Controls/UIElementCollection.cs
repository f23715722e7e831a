// Stand-in for System.Windows.Controls.UIElementCollection (WPF, not in Mono): the elements of a panel, in the order
// they were added.
namespace System.Windows.Controls
{
    using System.Collections.Generic;

    public class UIElementCollection
    {
        private readonly List<UIElement> elements = new List<UIElement>();

        public int Add(UIElement element)
        {
            elements.Add(element);
            return elements.Count - 1;
        }
    }
}
