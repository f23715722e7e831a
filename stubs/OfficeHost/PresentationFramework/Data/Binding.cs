// Stand-in for System.Windows.Data.Binding (WPF, not in Mono): a binding to the item property its path names; nothing
// is bound here, so the path is not kept.
namespace System.Windows.Data
{
    public class Binding : BindingBase
    {
        public Binding(string path)
        {
        }
    }
}
