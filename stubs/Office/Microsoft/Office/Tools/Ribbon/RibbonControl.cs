// Stand-in for Microsoft.Office.Tools.Ribbon.RibbonControl (VSTO, not served): a control in a ribbon group or menu.
namespace Microsoft.Office.Tools.Ribbon
{
    public abstract class RibbonControl : RibbonComponent
    {
        public bool Visible { get; set; } = true;

        public bool Enabled { get; set; } = true;
    }
}
