// Stand-in for DevExpress Field (DevExpress.XtraRichEdit.API.Native): a field of the document. The PDF export
// gives PAGE the page number and TOC the headings with their pages, so Update has nothing left to do.
namespace DevExpress.XtraRichEdit.API.Native
{
    public class Field
    {
        internal Field(string code)
        {
            Code = code ?? string.Empty;
        }

        internal string Code { get; }

        public DocumentRange Range { get; internal set; }

        public void Update()
        {
        }
    }
}
