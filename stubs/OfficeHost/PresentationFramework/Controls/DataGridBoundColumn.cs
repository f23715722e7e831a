// Stand-in for System.Windows.Controls.DataGridBoundColumn (WPF, not in Mono): a grid column showing the item value its
// binding names.
namespace System.Windows.Controls
{
    using System.Windows.Data;

    public abstract class DataGridBoundColumn : DataGridColumn
    {
        public BindingBase Binding { get; set; }
    }
}
