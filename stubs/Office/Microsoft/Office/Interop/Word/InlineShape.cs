// Stand-in for Microsoft.Office.Interop.Word.InlineShape (Office, not served).
namespace Microsoft.Office.Interop.Word
{
    public class InlineShape
    {
        internal InlineShape(Range range, string classType)
        {
            Range = range;
            OLEFormat = new OLEFormat(classType);
        }

        public Range Range { get; }

        public OLEFormat OLEFormat { get; }

        public string AlternativeText { get; set; }

        public float Height { get; set; }

        public float Width { get; set; }
    }
}
