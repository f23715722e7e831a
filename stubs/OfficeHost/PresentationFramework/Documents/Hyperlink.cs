// Stand-in for System.Windows.Documents.Hyperlink (WPF, not in Mono): the type of a named element of a window,
// so the window's class loads.
namespace System.Windows.Documents
{
    public class Hyperlink
    {
    }
}
