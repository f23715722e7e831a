// Stand-in for DevExpress.Xpf.Grid.GridColumn's place in the column chooser.
namespace DevExpress.Xpf.Grid
{
    public partial class GridColumn
    {
        public bool ShowInColumnChooser { get; set; } = true;
    }
}
