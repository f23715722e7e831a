// Stand-in for System.Windows.UIElement (WPF's PresentationCore, not in Mono): the base of the controls below, kept in
// this assembly so that they load where it is the only WPF stand-in beside the program; PresentationCore's stand-in
// forwards the type here.
namespace System.Windows
{
    public class UIElement : DependencyObject
    {
    }
}
