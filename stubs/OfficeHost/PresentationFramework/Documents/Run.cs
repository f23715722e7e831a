// Stand-in for System.Windows.Documents.Run (WPF, not in Mono): the type of a named element of a
// window, so the window's class loads.
namespace System.Windows.Documents
{
    public class Run
    {
    }
}
