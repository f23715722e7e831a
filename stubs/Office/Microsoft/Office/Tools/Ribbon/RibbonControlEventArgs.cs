// Stand-in for Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs (VSTO, not served).
using System;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonControlEventArgs : EventArgs
    {
        internal RibbonControlEventArgs(RibbonControl control)
        {
            Control = control;
        }

        public RibbonControl Control { get; }
    }
}
