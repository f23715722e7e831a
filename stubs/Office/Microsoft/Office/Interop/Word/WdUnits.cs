// Stand-in for Microsoft.Office.Interop.Word.WdUnits (Office, not served).
namespace Microsoft.Office.Interop.Word
{
    public enum WdUnits
    {
        wdCharacter = 1
    }
}
