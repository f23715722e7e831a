// Stand-in for System.Windows.Controls.Primitives.ToggleButton (WPF, not in Mono): the base of a ribbon button
// type that a window keeps in fields, so the window's class loads.
namespace System.Windows.Controls.Primitives
{
    public class ToggleButton
    {
    }
}
