// Stand-in for DevExpress DocumentRange (DevExpress.XtraRichEdit.API.Native): a stretch of a document's content.
namespace DevExpress.XtraRichEdit.API.Native
{
    public class DocumentRange
    {
        internal DocumentRange(SubDocument document, int start, int end)
        {
            Start = new DocumentPosition(document, start);
            End = new DocumentPosition(document, end);
        }

        public DocumentPosition Start { get; }

        public DocumentPosition End { get; }

        public int Length => End.Offset - Start.Offset;
    }
}
