// Stand-in for Microsoft.Office.Tools.Ribbon.RibbonGroup (VSTO, not served).
using System.Collections.Generic;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonGroup : RibbonComponent
    {
        internal RibbonGroup()
        {
        }

        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();

        public bool Visible { get; set; } = true;
    }
}
