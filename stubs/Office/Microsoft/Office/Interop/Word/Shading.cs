// Stand-in for Microsoft.Office.Interop.Word.Shading (Office, not served): formatting is only kept.
namespace Microsoft.Office.Interop.Word
{
    public class Shading
    {
        public WdColor BackgroundPatternColor { get; set; } = WdColor.wdColorAutomatic;
    }
}
