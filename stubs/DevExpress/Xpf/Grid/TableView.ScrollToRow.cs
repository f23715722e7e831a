// Stand-in for DevExpress.Xpf.Grid.TableView's scrolling to a row given by itself (rather than by its handle).
namespace DevExpress.Xpf.Grid
{
    public partial class TableView
    {
        public void ScrollIntoView(object row)
        {
            if (DataControl != null)
                ScrollIntoView(DataControl.GetRowHandle(row));
        }
    }
}
