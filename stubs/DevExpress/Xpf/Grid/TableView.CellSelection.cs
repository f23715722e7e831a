// Stand-in for DevExpress.Xpf.Grid.TableView's cell selection: the stand-in selects the cells' rows, as SelectCells does.
namespace DevExpress.Xpf.Grid
{
    public partial class TableView
    {
        /// <summary>
        /// The grid the view shows.
        /// </summary>
        public GridControl Grid
        {
            get { return DataControl; }
        }

        /// <summary>
        /// Starts a batch of selection changes (the stand-in applies each change at once).
        /// </summary>
        public void BeginSelection()
        {
        }

        public void EndSelection()
        {
        }

        public void SelectCell(int rowHandle, GridColumn column)
        {
            DataControl?.SelectItem(rowHandle);
        }

        public void UnselectCell(int rowHandle, GridColumn column)
        {
            DataControl?.UnselectItem(rowHandle);
        }

        /// <summary>
        /// Called for a click on a column header, with the Shift and Ctrl keys' state.
        /// </summary>
        protected virtual void OnColumnHeaderClick(ColumnBase column, bool isShift, bool isCtrl)
        {
        }
    }
}
