// Stand-in for DevExpress DocumentPosition (DevExpress.XtraRichEdit.API.Native): a place in a document's content.
namespace DevExpress.XtraRichEdit.API.Native
{
    public class DocumentPosition
    {
        internal DocumentPosition(SubDocument document, int offset)
        {
            Document = document;
            Offset = offset;
        }

        internal SubDocument Document { get; }

        internal int Offset { get; }

        public int ToInt() => Offset;
    }
}
