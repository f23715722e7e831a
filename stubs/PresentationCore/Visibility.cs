// Stand-in for System.Windows.Visibility (WPF's PresentationCore, not in Mono): the type of a window's field, so the
// window's class loads.
namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Hidden,
        Collapsed
    }
}
