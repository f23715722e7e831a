using System.Drawing;
using System.Windows.Media.Imaging;

namespace Cake.Utilities
{
    public static class BitmapExtensions
    {
        /// <summary>
        /// The GDI+ bitmap as a WPF image (null for none), for the WPF windows' banners.
        /// </summary>
        public static BitmapImage ToBitmapImage(this Bitmap bitmap)
        {
            return Utilities.IconConverters.BitmapToImageSource(bitmap);
        }
    }
}
