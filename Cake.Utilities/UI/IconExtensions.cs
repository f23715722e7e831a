using System.Drawing;
using System.Windows.Media;

namespace Cake.Utilities
{
    /// <summary>
    /// An icon as a WPF image source, as 017's screens convert their ribbon images (through IconConverters).
    /// </summary>
    public static class IconExtensions
    {
        public static ImageSource ConvertIconToImageSource(this Icon icon)
        {
            return Utilities.IconConverters.ToImageSource(icon);
        }
    }
}
