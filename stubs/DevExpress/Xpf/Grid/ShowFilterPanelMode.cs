// Stand-in for DevExpress.Xpf.Grid.ShowFilterPanelMode: when a view shows its filter panel.
namespace DevExpress.Xpf.Grid
{
    public enum ShowFilterPanelMode
    {
        Default,
        ShowAlways,
        Never
    }
}
