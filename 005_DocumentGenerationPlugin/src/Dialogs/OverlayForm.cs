using System.Windows.Forms;

namespace Document.Generation.Plugin.Dialogs
{
    /// <summary>
    /// The borderless form that the palette lays over Word's editing window, so items dragged
    /// from the palette can be dropped there.
    /// </summary>
    public class OverlayForm : Form
    {
        public OverlayForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
        }
    }
}
