using System.Drawing;
using System.Windows.Media;
using Cake.Utilities.Utilities;

namespace Privara.Windows
{
    /// <summary>
    /// The system's shield icon, shown on a button whose action asks for administrative rights.
    /// </summary>
    public static class ShieldHelper
    {
        public static ImageSource GetShieldIcon()
        {
            return SystemIcons.Shield.ToImageSource();
        }
    }
}
