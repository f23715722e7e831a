// Stand-in for Microsoft.Office.Tools.Ribbon.RibbonMenu (VSTO, not served).
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonMenu : RibbonControl
    {
        internal RibbonMenu()
        {
        }

        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();

        public Image Image { get; set; }

        public bool ShowImage { get; set; }

        public RibbonControlSize ControlSize { get; set; }

        public RibbonControlSize ItemSize { get; set; }
    }
}
