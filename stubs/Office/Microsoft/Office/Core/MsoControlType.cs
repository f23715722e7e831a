// Stand-in for Microsoft.Office.Core.MsoControlType (Office, not served).
namespace Microsoft.Office.Core
{
    public enum MsoControlType
    {
        msoControlCustom = 0,
        msoControlButton = 1
    }
}
