// Stand-in for DevExpress.Xpf.Grid.EditorShowMode: when a cell opens its editor.
namespace DevExpress.Xpf.Grid
{
    public enum EditorShowMode
    {
        Default,
        MouseDown,
        MouseUp,
        MouseUpFocused
    }
}
