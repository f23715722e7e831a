// Stand-in for System.Windows.Window (WPF, not in Mono): lets the classes of an add-in's windows
// load, so the code around them runs; a window itself cannot be shown here.
namespace System.Windows
{
    public class Window
    {
        public WindowStartupLocation WindowStartupLocation { get; set; }

        public void Hide()
        {
        }

        public Nullable<bool> ShowDialog()
        {
            throw new NotSupportedException("WPF windows cannot be shown under Mono: " + GetType().FullName);
        }
    }
}
