// Stand-in for Microsoft.Office.Core.RibbonControlSize (Office, not served).
namespace Microsoft.Office.Core
{
    public enum RibbonControlSize
    {
        RibbonControlSizeRegular = 0,
        RibbonControlSizeLarge = 1
    }
}
