// Stand-in for Microsoft.Office.Core.MsoButtonStyle (Office, not served).
namespace Microsoft.Office.Core
{
    public enum MsoButtonStyle
    {
        msoButtonAutomatic = 0,
        msoButtonIcon = 1,
        msoButtonCaption = 2,
        msoButtonIconAndCaption = 3
    }
}
