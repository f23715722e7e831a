// Stand-in for DevExpress.Xpf.Grid.RowDoubleClickEventArgs' view the double-clicked row belongs to.
namespace DevExpress.Xpf.Grid
{
    public partial class RowDoubleClickEventArgs
    {
        public new DataViewBase Source
        {
            get { return base.Source as DataViewBase; }
        }
    }
}
