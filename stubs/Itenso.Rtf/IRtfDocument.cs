// Stand-in for Itenso RTF's IRtfDocument: the interpreted document, as the visuals of its content.
using System.Collections.Generic;

namespace Itenso.Rtf
{
    public interface IRtfDocument
    {
        IList<IRtfVisual> VisualContent { get; }
    }
}
