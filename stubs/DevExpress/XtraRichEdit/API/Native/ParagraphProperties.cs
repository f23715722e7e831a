// Stand-in for DevExpress ParagraphProperties (DevExpress.XtraRichEdit.API.Native): the formatting that
// EndUpdateParagraphs gives the paragraphs of a range (spacing in document units, line spacing as a multiple).
namespace DevExpress.XtraRichEdit.API.Native
{
    public class ParagraphProperties
    {
        internal ParagraphProperties(DocumentRange range)
        {
            Range = range;
        }

        internal DocumentRange Range { get; }

        public ParagraphAlignment? Alignment { get; set; }

        public float? SpacingBefore { get; set; }

        public float? SpacingAfter { get; set; }

        public float? LineSpacing { get; set; }
    }
}
