// Stand-in for Microsoft.Office.Tools.Factory (VSTO, not served): what every VSTO factory offers.
namespace Microsoft.Office.Tools
{
    public interface Factory
    {
        Microsoft.Office.Tools.Ribbon.RibbonFactory GetRibbonFactory();
    }
}
