// Stand-in for System.Windows.Media.ImageBrush (WPF's PresentationCore, not in Mono): the type of a window's field,
// so the window's class loads.
namespace System.Windows.Media
{
    public class ImageBrush
    {
    }
}
