// Stand-in for System.Windows.Data.BindingBase (WPF, not in Mono): the base of a binding that a grid column takes.
namespace System.Windows.Data
{
    public abstract class BindingBase
    {
    }
}
