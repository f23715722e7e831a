// Stand-in for Itenso RTF's IRtfVisualText: a run of text in one format.
namespace Itenso.Rtf
{
    public interface IRtfVisualText : IRtfVisual
    {
        string Text { get; }

        IRtfTextFormat Format { get; }
    }
}
