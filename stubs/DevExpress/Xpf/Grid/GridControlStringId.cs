// Stand-in for DevExpress.Xpf.Grid.GridControlStringId: the ids of the grid's own texts (those the program's grids
// give their own words for).
namespace DevExpress.Xpf.Grid
{
    public enum GridControlStringId
    {
        GridNewRowText,
        ColumnChooserCaption,
        MenuColumnShowColumnChooser,
        MenuColumnHideColumnChooser,
        MenuColumnSortAscending,
        MenuColumnSortDescending,
        MenuColumnClearSorting,
        MenuColumnGroup,
        MenuColumnUnGroup,
        MenuColumnBestFit,
        FilterPanelClearFilter,
        SearchPanelNullText
    }
}
