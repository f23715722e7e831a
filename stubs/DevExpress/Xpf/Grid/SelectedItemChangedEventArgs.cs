// Stand-in for DevExpress.Xpf.Grid.SelectedItemChangedEventArgs: the grid's selected row before and after a change
// (a kind of CurrentItemChangedEventArgs, as handlers written for the current row are hooked to the selected row).
namespace DevExpress.Xpf.Grid
{
    public class SelectedItemChangedEventArgs : CurrentItemChangedEventArgs
    {
        public SelectedItemChangedEventArgs(object oldItem, object newItem)
            : base(oldItem, newItem)
        {
        }
    }
}
