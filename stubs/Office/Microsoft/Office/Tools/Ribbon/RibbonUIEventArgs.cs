// Stand-in for Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs (VSTO, not served).
using System;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonUIEventArgs : EventArgs
    {
    }
}
