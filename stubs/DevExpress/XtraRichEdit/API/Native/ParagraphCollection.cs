// Stand-in for DevExpress ParagraphCollection (DevExpress.XtraRichEdit.API.Native): the paragraphs of a document.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.XtraRichEdit.API.Native
{
    public class ParagraphCollection
    {
        private readonly SubDocument document;

        internal ParagraphCollection(SubDocument document)
        {
            this.document = document;
        }

        /// <summary>The paragraphs that the range touches.</summary>
        public ReadOnlyParagraphCollection Get(DocumentRange range)
        {
            var paragraphs = new List<Paragraph>();
            var elements = document.Elements;
            for (int i = range.Start.Offset; i < elements.Count; i++)
            {
                if (elements[i].IsParagraphEnd)
                {
                    paragraphs.Add(new Paragraph(document, elements[i]));
                    if (i >= range.End.Offset - 1)
                    {
                        break;
                    }
                }
            }
            return new ReadOnlyParagraphCollection(paragraphs);
        }

        /// <summary>Ends the last paragraph and gives the new, empty last paragraph.</summary>
        public Paragraph Append()
        {
            var last = document.Elements[document.Elements.Count - 1];
            var mark = DocumentElement.ParagraphEnd();
            mark.Format = last.Format.Clone();
            document.Elements.Insert(document.Elements.Count - 1, mark);
            return new Paragraph(document, last);
        }
    }
}
