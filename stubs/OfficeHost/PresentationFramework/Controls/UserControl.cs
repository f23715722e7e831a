// Stand-in for System.Windows.Controls.UserControl (WPF, not in Mono): the base of a window's or panel's own control,
// holding its content.
namespace System.Windows.Controls
{
    public class UserControl : ContentControl
    {
    }
}
