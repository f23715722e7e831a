// Stand-in for System.Windows.Forms.Integration.ElementHost (WPF, not in Mono): the WinForms control that holds a WPF
// element; the element is kept, not shown.
namespace System.Windows.Forms.Integration
{
    public class ElementHost : Control
    {
        public UIElement Child { get; set; }
    }
}
