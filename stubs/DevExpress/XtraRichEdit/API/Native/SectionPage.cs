// Stand-in for DevExpress SectionPage (DevExpress.XtraRichEdit.API.Native): a Letter page in document units.
namespace DevExpress.XtraRichEdit.API.Native
{
    public class SectionPage
    {
        public float Width { get; set; } = 2550;

        public float Height { get; set; } = 3300;
    }
}
