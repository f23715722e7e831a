// Stand-in for System.Windows.Media.ImageSource (WPF, not in Mono): lets the signatures naming it load.
namespace System.Windows.Media
{
    public abstract class ImageSource
    {
    }
}
