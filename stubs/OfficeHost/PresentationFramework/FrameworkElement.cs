// Stand-in for System.Windows.FrameworkElement (WPF, not in Mono): keeps the layout values and the context menu that
// the code sets on an element; nothing is laid out or shown.
namespace System.Windows
{
    using System.Windows.Controls;

    public class FrameworkElement : UIElement
    {
        public HorizontalAlignment HorizontalAlignment { get; set; }

        public double MinHeight { get; set; }

        public ContextMenu ContextMenu { get; set; }
    }
}
