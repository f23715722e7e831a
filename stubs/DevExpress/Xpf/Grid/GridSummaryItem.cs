// Stand-in for DevExpress.Xpf.Grid.GridSummaryItem: a total the grid shows under its rows.
using DevExpress.Data;

namespace DevExpress.Xpf.Grid
{
    public class GridSummaryItem
    {
        public string FieldName { get; set; }

        public SummaryItemType SummaryType { get; set; }

        public string DisplayFormat { get; set; }

        public GridSummaryItemAlignment Alignment { get; set; }

        public string ShowInColumn { get; set; }
    }
}
