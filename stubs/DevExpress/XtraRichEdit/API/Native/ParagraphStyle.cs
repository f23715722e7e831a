// Stand-in for DevExpress ParagraphStyle (DevExpress.XtraRichEdit.API.Native): a named paragraph style; an
// outline level of 1 to 9 makes its paragraphs headings that a TOC field lists.
namespace DevExpress.XtraRichEdit.API.Native
{
    public class ParagraphStyle
    {
        public string Name { get; set; }

        public bool Primary { get; set; }

        public int OutlineLevel { get; set; }
    }
}
