// Stand-in for DevExpress.Xpf.Grid.DataControlBase: the handle no row has.
namespace DevExpress.Xpf.Grid
{
    public abstract class DataControlBase
    {
        public const int InvalidRowHandle = GridControl.InvalidRowHandle;
    }
}
