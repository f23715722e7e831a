// Stand-in for System.Windows.MessageBoxImage (WPF, not in Mono).
namespace System.Windows
{
    public enum MessageBoxImage
    {
        None = 0,
        Hand = 16,
        Question = 32,
        Warning = 48,
        Information = 64
    }
}
