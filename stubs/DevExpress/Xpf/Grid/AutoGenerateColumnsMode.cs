// Stand-in for DevExpress.Xpf.Grid.AutoGenerateColumnsMode: whether a grid makes columns from its rows' properties.
namespace DevExpress.Xpf.Grid
{
    public enum AutoGenerateColumnsMode
    {
        None,
        AddNew,
        KeepOld,
        RemoveOld
    }
}
