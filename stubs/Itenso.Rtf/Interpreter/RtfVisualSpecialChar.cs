// Stand-in for Itenso RTF's special character visual.
namespace Itenso.Rtf.Interpreter
{
    public class RtfVisualSpecialChar : IRtfVisual
    {
        public RtfVisualSpecialChar(RtfVisualSpecialCharKind charKind, string text)
        {
            CharKind = charKind;
            Text = text;
        }

        public RtfVisualSpecialCharKind CharKind { get; private set; }

        /// <summary>The character itself, for converters that have no other representation of the kind.</summary>
        public string Text { get; private set; }
    }
}
