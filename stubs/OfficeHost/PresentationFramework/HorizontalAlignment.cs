// Stand-in for System.Windows.HorizontalAlignment (WPF, not in Mono): how an element is placed across its space.
namespace System.Windows
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,
        Stretch
    }
}
