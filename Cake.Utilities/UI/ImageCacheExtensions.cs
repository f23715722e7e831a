// Cake.Utilities: the out-parameter form of ImageCache.GetImage that part of the program calls
// (C# allows no ref and out overloads of one method, so this form is an extension).
using System.Windows.Media.Imaging;

namespace Cake.Utilities
{
    public static class ImageCacheExtensions
    {
        public static void GetImage(this ImageCache cache, string assemblyName, string relativePath, out BitmapImage image)
        {
            image = null;
            cache.GetImage(assemblyName, relativePath, ref image);
        }
    }
}
