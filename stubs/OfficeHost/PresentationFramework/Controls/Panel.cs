// Stand-in for System.Windows.Controls.Panel (WPF, not in Mono): an element holding the elements placed in it.
namespace System.Windows.Controls
{
    public abstract class Panel : FrameworkElement
    {
        protected Panel()
        {
            Children = new UIElementCollection();
        }

        public UIElementCollection Children { get; private set; }
    }
}
