using System.Drawing;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Cake.Utilities.Utilities
{
    public static partial class IconConverters
    {
        /// <summary>
        /// A WPF image source as a WinForms icon (the image encoded as PNG, drawn as a bitmap, its icon taken).
        /// </summary>
        public static Icon ImageSourceToIcon(ImageSource imageSource)
        {
            BitmapSource bitmapSource = imageSource as BitmapSource;
            if (bitmapSource == null)
            {
                return null;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
                encoder.Save(stream);
                stream.Position = 0;
                using (Bitmap bitmap = new Bitmap(stream))
                {
                    return Icon.FromHandle(bitmap.GetHicon());
                }
            }
        }
    }
}
