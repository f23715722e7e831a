// Stand-in for DevExpress Section (DevExpress.XtraRichEdit.API.Native): a part of the document with its own page,
// margins and footer (document units: 1/300 inch).
namespace DevExpress.XtraRichEdit.API.Native
{
    public class Section
    {
        public SectionMargins Margins { get; } = new SectionMargins();

        public SectionPage Page { get; } = new SectionPage();

        internal SubDocument Footer { get; } = new SubDocument();

        public SubDocument BeginUpdateFooter() => Footer;

        public void EndUpdateFooter(SubDocument footer)
        {
        }
    }
}
