// Stand-in for DevExpress.Xpf.Grid.DataViewBase's scrolling to a row, as 017's artifact grid asks its view for it.
namespace DevExpress.Xpf.Grid
{
    public abstract partial class DataViewBase
    {
        /// <summary>
        /// Brings the row of that handle into sight (none when the grid has no such row).
        /// </summary>
        public void ScrollIntoView(int rowHandle)
        {
            (DataControl?.GetRowElement(rowHandle))?.BringIntoView();
        }
    }
}
