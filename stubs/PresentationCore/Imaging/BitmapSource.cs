// Stand-in for System.Windows.Media.Imaging.BitmapSource (WPF, not in Mono): base of the banner images.
namespace System.Windows.Media.Imaging
{
    public abstract class BitmapSource : ImageSource
    {
    }
}
