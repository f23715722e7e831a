// Stand-in for DevExpress CharacterProperties (DevExpress.XtraRichEdit.API.Native): the formatting that
// EndUpdateCharacters gives the characters of a range (the properties left null stay as they are).
using System.Drawing;

namespace DevExpress.XtraRichEdit.API.Native
{
    public class CharacterProperties
    {
        internal CharacterProperties(DocumentRange range)
        {
            Range = range;
        }

        internal DocumentRange Range { get; }

        public string FontName { get; set; }

        public float? FontSize { get; set; }

        public bool? Bold { get; set; }

        public Color? ForeColor { get; set; }
    }
}
