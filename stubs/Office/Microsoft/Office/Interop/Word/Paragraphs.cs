// Stand-in for Microsoft.Office.Interop.Word.Paragraphs (Office, not served): formatting is only
// kept.
namespace Microsoft.Office.Interop.Word
{
    public class Paragraphs
    {
        public float SpaceAfter { get; set; }

        public float SpaceBefore { get; set; }
    }
}
