// Stand-in for Itenso RTF's font of a text format (only its name is read).
namespace Itenso.Rtf
{
    public class RtfFont
    {
        public RtfFont(string name)
        {
            Name = name ?? string.Empty;
        }

        public string Name { get; private set; }
    }
}
