// Stand-in for Microsoft.Office.Interop.Word.Font (Office, not served): formatting is only kept.
namespace Microsoft.Office.Interop.Word
{
    public class Font
    {
        public float Size { get; set; } = 11;

        public WdColor Color { get; set; } = WdColor.wdColorAutomatic;
    }
}
