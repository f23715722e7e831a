// Stand-in for Microsoft.Office.Tools.Ribbon.RibbonDropDownItem (VSTO, not served).
using System.Drawing;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonDropDownItem : RibbonComponent
    {
        internal RibbonDropDownItem()
        {
        }

        public Image Image { get; set; }
    }
}
