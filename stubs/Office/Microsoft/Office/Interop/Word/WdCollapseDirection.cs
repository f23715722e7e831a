// Stand-in for Microsoft.Office.Interop.Word.WdCollapseDirection (Office, not served).
namespace Microsoft.Office.Interop.Word
{
    public enum WdCollapseDirection
    {
        wdCollapseEnd = 0,
        wdCollapseStart = 1
    }
}
