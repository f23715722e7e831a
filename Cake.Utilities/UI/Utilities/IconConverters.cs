using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Cake.Utilities.Utilities
{
    /// <summary>
    /// Turns the resources' GDI+ bitmaps and icons into WPF image sources.
    /// </summary>
    public static partial class IconConverters
    {
        public static BitmapImage BitmapToImageSource(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return null;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                image.Freeze();
                return image;
            }
        }

        public static ImageSource ToImageSource(this Icon icon)
        {
            if (icon == null)
            {
                return null;
            }
            using (Bitmap bitmap = icon.ToBitmap())
            {
                return BitmapToImageSource(bitmap);
            }
        }

        /// <summary>
        /// The WPF image as a GDI+ bitmap (through PNG), for WinForms banners and icons.
        /// </summary>
        public static Bitmap BitmapImageToBitMapPNG(BitmapSource image)
        {
            if (image == null)
            {
                return null;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(image));
                encoder.Save(stream);
                stream.Position = 0;
                return new Bitmap(new Bitmap(stream));
            }
        }

        public static Icon BitMapToIcon(Bitmap bitmap)
        {
            return bitmap == null ? null : Icon.FromHandle(bitmap.GetHicon());
        }
    }
}
