// Stand-in for System.Windows.GridLength (WPF, not in Mono): the height of a grid row; Auto sizes the row to its content.
namespace System.Windows
{
    public struct GridLength
    {
        public static GridLength Auto => new GridLength { IsAuto = true };

        public bool IsAuto { get; private set; }
    }
}
