// Stand-in for Microsoft.Office.Tools.Ribbon.RibbonSeparator (VSTO, not served): a line between the controls of a group.
namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonSeparator : RibbonControl
    {
        internal RibbonSeparator()
        {
        }
    }
}
