// Part of the DevExpress rich-edit document stand-in: one unit of a document's content (a character, a paragraph
// mark, an image, a field, a table or a section break) with its formatting.
namespace DevExpress.XtraRichEdit.API.Native
{
    internal class DocumentElement
    {
        public char Character;
        public bool IsParagraphEnd;
        public bool IsSectionBreak;
        public CharacterFormat Format = new CharacterFormat();
        public ParagraphFormat Paragraph;
        public DocumentImage Image;
        public Field Field;
        public Table Table;

        public static DocumentElement ParagraphEnd() => new DocumentElement { IsParagraphEnd = true, Paragraph = new ParagraphFormat() };
    }
}
