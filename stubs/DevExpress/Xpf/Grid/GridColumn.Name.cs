// Stand-in for DevExpress.Xpf.Grid.GridColumn's name (a column made in code is named so).
namespace DevExpress.Xpf.Grid
{
    public partial class GridColumn
    {
        public string Name { get; set; }
    }
}
