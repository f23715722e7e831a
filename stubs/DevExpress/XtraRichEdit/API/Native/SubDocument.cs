// Stand-in for DevExpress SubDocument (DevExpress.XtraRichEdit.API.Native): the content of a document or of a
// header or footer. Content is a list of elements; it always ends with a paragraph mark, which Range leaves out.
using System.Collections.Generic;

namespace DevExpress.XtraRichEdit.API.Native
{
    public class SubDocument
    {
        internal readonly List<DocumentElement> Elements = new List<DocumentElement> { DocumentElement.ParagraphEnd() };

        public SubDocument()
        {
            Paragraphs = new ParagraphCollection(this);
            Fields = new FieldCollection(this);
        }

        public DocumentRange Range => new DocumentRange(this, 0, Elements.Count - 1);

        public ParagraphCollection Paragraphs { get; }

        public FieldCollection Fields { get; }

        /// <summary>Inserts the text; each "\n" ends a paragraph. Characters take the formatting of the place.</summary>
        public DocumentRange InsertText(DocumentPosition position, string text)
        {
            int offset = position.Offset;
            var format = Elements[offset].Format;
            int start = offset;
            foreach (char c in text ?? string.Empty)
            {
                if (c == '\r')
                {
                    continue;
                }
                var element = c == '\n' ? DocumentElement.ParagraphEnd() : new DocumentElement { Character = c };
                element.Format = format.Clone();
                Elements.Insert(offset++, element);
            }
            return new DocumentRange(this, start, offset);
        }

        internal DocumentRange InsertElement(DocumentPosition position, DocumentElement element)
        {
            element.Format = Elements[position.Offset].Format.Clone();
            Elements.Insert(position.Offset, element);
            return new DocumentRange(this, position.Offset, position.Offset + 1);
        }

        public CharacterProperties BeginUpdateCharacters(DocumentRange range) => new CharacterProperties(range);

        public void EndUpdateCharacters(CharacterProperties properties)
        {
            for (int i = properties.Range.Start.Offset; i < properties.Range.End.Offset; i++)
            {
                var format = Elements[i].Format;
                format.FontName = properties.FontName ?? format.FontName;
                format.FontSize = properties.FontSize ?? format.FontSize;
                format.Bold = properties.Bold ?? format.Bold;
                format.ForeColor = properties.ForeColor ?? format.ForeColor;
            }
        }

        public ParagraphProperties BeginUpdateParagraphs(DocumentRange range) => new ParagraphProperties(range);

        public void EndUpdateParagraphs(ParagraphProperties properties)
        {
            foreach (var paragraph in Paragraphs.Get(properties.Range))
            {
                var mark = Elements[paragraph.Range.End.Offset - 1].Paragraph;
                mark.Alignment = properties.Alignment ?? mark.Alignment;
                mark.SpacingBefore = properties.SpacingBefore ?? mark.SpacingBefore;
                mark.SpacingAfter = properties.SpacingAfter ?? mark.SpacingAfter;
                mark.LineSpacing = properties.LineSpacing ?? mark.LineSpacing;
            }
        }
    }
}
