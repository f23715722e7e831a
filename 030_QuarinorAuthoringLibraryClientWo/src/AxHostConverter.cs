using System.Drawing;
using System.Windows.Forms;

namespace Quarinor.Authoring.Library.Client.Word.Plugin
{
    /// <summary>
    /// Turns an image into the OLE picture a command bar button shows, through the conversion
    /// WinForms' ActiveX host offers to its subclasses.
    /// </summary>
    internal class AxHostConverter : AxHost
    {
        private AxHostConverter()
            : base(string.Empty)
        {
        }

        public static stdole.IPictureDisp ImageToPictureDisp(Image image)
        {
            return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
        }
    }
}
