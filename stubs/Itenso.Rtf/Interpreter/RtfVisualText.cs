// Stand-in for Itenso RTF's text visual.
namespace Itenso.Rtf.Interpreter
{
    public class RtfVisualText : IRtfVisualText
    {
        public RtfVisualText(string text, IRtfTextFormat format)
        {
            Text = text;
            Format = format;
        }

        public string Text { get; private set; }

        public IRtfTextFormat Format { get; private set; }
    }
}
