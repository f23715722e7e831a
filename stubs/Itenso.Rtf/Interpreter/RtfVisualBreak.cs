// Stand-in for Itenso RTF's break visual (\par and \line).
namespace Itenso.Rtf.Interpreter
{
    public class RtfVisualBreak : IRtfVisual
    {
        public RtfVisualBreak(bool isParagraph)
        {
            IsParagraph = isParagraph;
        }

        /// <summary>True for the end of a paragraph, false for a line break inside one.</summary>
        public bool IsParagraph { get; private set; }
    }
}
