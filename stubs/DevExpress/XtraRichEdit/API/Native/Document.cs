// Stand-in for DevExpress Document (DevExpress.XtraRichEdit.API.Native): the main content of a rich-edit document
// with its sections, paragraph styles, tables and images.
namespace DevExpress.XtraRichEdit.API.Native
{
    public class Document : SubDocument
    {
        public Document()
        {
            Sections = new SectionCollection();
            Sections.Add(new Section());
            Tables = new TableCollection(this);
            Images = new DocumentImageCollection(this);
        }

        public SectionCollection Sections { get; }

        public ParagraphStyleCollection ParagraphStyles { get; } = new ParagraphStyleCollection();

        public TableCollection Tables { get; }

        public DocumentImageCollection Images { get; }

        /// <summary>Starts a new section (on a new page) at the position, with the page and margins of the last one.</summary>
        public Section InsertSection(DocumentPosition position)
        {
            var mark = DocumentElement.ParagraphEnd();
            mark.IsSectionBreak = true;
            InsertElement(position, mark);
            var last = Sections[Sections.Count - 1];
            var section = new Section();
            section.Margins.Top = last.Margins.Top;
            section.Margins.Bottom = last.Margins.Bottom;
            section.Margins.Left = last.Margins.Left;
            section.Margins.Right = last.Margins.Right;
            Sections.Add(section);
            return section;
        }
    }
}
