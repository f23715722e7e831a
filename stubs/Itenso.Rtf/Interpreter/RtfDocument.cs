// Stand-in for Itenso RTF's interpreted document.
using System.Collections.Generic;

namespace Itenso.Rtf.Interpreter
{
    public class RtfDocument : IRtfDocument
    {
        public RtfDocument()
        {
            VisualContent = new List<IRtfVisual>();
        }

        public IList<IRtfVisual> VisualContent { get; private set; }
    }
}
