// Stand-in for System.Windows.Controls.ContentControl (WPF, not in Mono): an element holding one content (the base of
// user controls); the content is kept, not shown.
namespace System.Windows.Controls
{
    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }
}
