// Stand-in for DevExpress.Xpf.Bars.BarButtonItem's image.
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Xpf.Bars
{
    public partial class BarButtonItem
    {
        public ImageSource Glyph
        {
            get { return (Icon as Image)?.Source; }
            set { Icon = value == null ? null : new Image { Source = value }; }
        }
    }
}
