// Stand-in for System.Windows.Data.Binding (WPF, not in Mono): a binding to the item property its path names; nothing
// is bound here.
namespace System.Windows.Data
{
    public class Binding : BindingBase
    {
        private readonly string path;

        public Binding(string path)
        {
            this.path = path;
        }
    }
}
