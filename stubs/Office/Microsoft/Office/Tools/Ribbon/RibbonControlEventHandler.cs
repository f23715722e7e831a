// Stand-in for Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler (VSTO, not served).
namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
}
