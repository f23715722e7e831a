using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace Cake.Utilities
{
    /// <summary>
    /// Images as the thesaurus keeps them: a picked file's bytes as Base64 text, and stored bytes back to a WPF image.
    /// </summary>
    public static class ImageConverter
    {
        /// <summary>
        /// The stream's bytes (from its start) as Base64 text.
        /// </summary>
        public static string ImageToByte(Stream stream)
        {
            using (var buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                return Convert.ToBase64String(buffer.ToArray());
            }
        }

        /// <summary>
        /// The image those bytes hold, read at once (the bytes are not kept); null for no bytes.
        /// </summary>
        public static BitmapImage ByteToImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }
            var image = new BitmapImage();
            using (var stream = new MemoryStream(bytes))
            {
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
            }
            image.Freeze();
            return image;
        }
    }
}
