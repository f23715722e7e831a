// Stand-in for Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler (VSTO, not served).
namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);
}
