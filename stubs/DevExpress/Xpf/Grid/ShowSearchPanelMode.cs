// Stand-in for DevExpress.Xpf.Grid.ShowSearchPanelMode: when a view shows its search panel.
namespace DevExpress.Xpf.Grid
{
    public enum ShowSearchPanelMode
    {
        Default,
        Always,
        Never
    }
}
