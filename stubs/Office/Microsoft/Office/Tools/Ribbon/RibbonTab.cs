// Stand-in for Microsoft.Office.Tools.Ribbon.RibbonTab (VSTO, not served).
using System.Collections.Generic;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonTab : RibbonComponent
    {
        internal RibbonTab()
        {
        }

        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();

        public bool Visible { get; set; } = true;
    }
}
