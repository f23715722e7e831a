// Cake.Utilities: cache of the images that the program's converters load from assembly resources.
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace Cake.Utilities
{
    public class ImageCache
    {
        private static readonly object myLock = new object();
        private static ImageCache myInstance;
        private readonly Dictionary<string, BitmapImage> images = new Dictionary<string, BitmapImage>(StringComparer.OrdinalIgnoreCase);

        private ImageCache()
        {
        }

        public static ImageCache GetInstance()
        {
            lock (myLock)
            {
                if (myInstance == null)
                    myInstance = new ImageCache();
                return myInstance;
            }
        }

        /// <summary>
        /// Loads the resource image at <paramref name="relativePath"/> of assembly <paramref name="assemblyName"/>
        /// (once; later calls share the frozen image). Leaves <paramref name="image"/> null when it can't be loaded.
        /// </summary>
        public void GetImage(string assemblyName, string relativePath, ref BitmapImage image)
        {
            string uri = string.Format("pack://application:,,,/{0};component/{1}", assemblyName, relativePath.TrimStart('/'));
            lock (myLock)
            {
                BitmapImage cached;
                if (images.TryGetValue(uri, out cached))
                {
                    image = cached;
                    return;
                }
                try
                {
                    cached = new BitmapImage();
                    cached.BeginInit();
                    cached.UriSource = new Uri(uri, UriKind.Absolute);
                    cached.CacheOption = BitmapCacheOption.OnLoad;
                    cached.EndInit();
                    cached.Freeze();
                    images[uri] = cached;
                    image = cached;
                }
                catch (Exception)
                {
                    image = null;
                }
            }
        }
    }
}
