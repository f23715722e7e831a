// Stand-in for System.Windows.Controls.DataGridColumn (WPF, not in Mono): a grid column's header and the item property
// its rows sort by.
namespace System.Windows.Controls
{
    public abstract class DataGridColumn : DependencyObject
    {
        public object Header { get; set; }

        public string SortMemberPath { get; set; }
    }
}
