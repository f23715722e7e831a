// Stand-in for Microsoft.Office.Interop.Word.WdContentControlType (Office, not served).
namespace Microsoft.Office.Interop.Word
{
    public enum WdContentControlType
    {
        wdContentControlRichText = 0,
        wdContentControlPlainText = 1,
        wdContentControlRepeatingSection = 9
    }
}
