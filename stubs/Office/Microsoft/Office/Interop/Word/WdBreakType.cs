// Stand-in for Microsoft.Office.Interop.Word.WdBreakType (Office, not served).
namespace Microsoft.Office.Interop.Word
{
    public enum WdBreakType
    {
        wdPageBreak = 7
    }
}
