// Stand-in for System.Windows.Media.Imaging.BitmapImage (WPF, not in Mono): the dialogs' banner images,
// which the example passes as null.
namespace System.Windows.Media.Imaging
{
    public class BitmapImage : BitmapSource
    {
    }
}
