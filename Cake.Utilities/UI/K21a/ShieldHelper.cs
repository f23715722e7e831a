using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Privara.Windows
{
    /// <summary>
    /// The system's shield icon, shown on a button whose action asks for administrative rights.
    /// </summary>
    public static class ShieldHelper
    {
        public static ImageSource GetShieldIcon()
        {
            Icon shield = SystemIcons.Shield;
            return Imaging.CreateBitmapSourceFromHIcon(shield.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }
    }
}
