// Stand-in for DevExpress Paragraph (DevExpress.XtraRichEdit.API.Native): a paragraph, found by its mark.
using System.Linq;

namespace DevExpress.XtraRichEdit.API.Native
{
    public class Paragraph
    {
        private readonly SubDocument document;
        private readonly DocumentElement mark;

        internal Paragraph(SubDocument document, DocumentElement mark)
        {
            this.document = document;
            this.mark = mark;
        }

        public DocumentRange Range
        {
            get
            {
                int end = document.Elements.IndexOf(mark);
                int start = end;
                while (start > 0 && !document.Elements[start - 1].IsParagraphEnd)
                {
                    start--;
                }
                return new DocumentRange(document, start, end + 1);
            }
        }

        public ParagraphStyle Style
        {
            get => mark.Paragraph.Style;
            set => mark.Paragraph.Style = value;
        }

        public ParagraphAlignment Alignment
        {
            get => mark.Paragraph.Alignment;
            set => mark.Paragraph.Alignment = value;
        }
    }
}
