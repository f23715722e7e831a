// Part of the DevExpress rich-edit document stand-in: the paragraph formatting kept on each paragraph mark.
namespace DevExpress.XtraRichEdit.API.Native
{
    internal class ParagraphFormat
    {
        public ParagraphAlignment Alignment;
        public float SpacingBefore;
        public float SpacingAfter;
        public float LineSpacing = 1;
        public ParagraphStyle Style;
    }
}
