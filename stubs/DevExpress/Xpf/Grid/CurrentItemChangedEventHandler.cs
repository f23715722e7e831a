// Stand-in for DevExpress.Xpf.Grid.CurrentItemChangedEventHandler.
namespace DevExpress.Xpf.Grid
{
    public delegate void CurrentItemChangedEventHandler(object sender, CurrentItemChangedEventArgs e);
}
