// Stand-in for Microsoft.Office.Tools.Ribbon.RibbonButton (VSTO, not served): the host clicks it through PerformClick.
using System.Drawing;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonButton : RibbonControl
    {
        internal RibbonButton()
        {
        }

        public event RibbonControlEventHandler Click;

        public Image Image { get; set; }

        public bool ShowImage { get; set; }

        public string KeyTip { get; set; }

        public RibbonControlSize ControlSize { get; set; }

        internal void PerformClick()
        {
            Click?.Invoke(this, new RibbonControlEventArgs(this));
        }
    }
}
