// Stand-in for DevExpress SectionMargins (DevExpress.XtraRichEdit.API.Native), in document units (1/300 inch).
namespace DevExpress.XtraRichEdit.API.Native
{
    public class SectionMargins
    {
        public float Top { get; set; } = 300;

        public float Bottom { get; set; } = 300;

        public float Left { get; set; } = 300;

        public float Right { get; set; } = 300;
    }
}
