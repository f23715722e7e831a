// Stand-in for Microsoft.Office.Tools.Ribbon.RibbonCheckBox (VSTO, not served).
namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonCheckBox : RibbonControl
    {
        internal RibbonCheckBox()
        {
        }

        public bool Checked { get; set; }
    }
}
