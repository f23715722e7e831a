// Part of the DevExpress rich-edit document stand-in: the character formatting kept on each character.
using System.Drawing;

namespace DevExpress.XtraRichEdit.API.Native
{
    internal class CharacterFormat
    {
        public string FontName = "Calibri";
        public float FontSize = 11;
        public bool Bold;
        public Color ForeColor = Color.Black;

        public CharacterFormat Clone() => (CharacterFormat)MemberwiseClone();
    }
}
