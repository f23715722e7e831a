// Stand-in for Itenso RTF's IRtfVisual: one visible piece of the document (text, break, special char, image).
namespace Itenso.Rtf
{
    public interface IRtfVisual
    {
    }
}
