// Stand-in for Microsoft.Office.Interop.Word.WdColor (Office, not served).
namespace Microsoft.Office.Interop.Word
{
    public enum WdColor
    {
        wdColorAutomatic = -16777216,
        wdColorWhite = 16777215,
        wdColorDarkBlue = 8388608
    }
}
