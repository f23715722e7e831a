// Stand-in for DevExpress.Xpf.Grid.GridControl's row edits as its TableView reports them (the term grid's new-item
// row): a row added through the grid asks the view for the new item, a row committed is validated by the view, the
// current row's change is the view's focused-row change.
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public partial class GridControl
    {
        private bool rowEditingHooked;

        /// <summary>
        /// Hooks the rows' edits to the view (the grid calls it when its view is set).
        /// </summary>
        internal void HookRowEditing()
        {
            if (rowEditingHooked)
                return;
            rowEditingHooked = true;
            grid.AddingNewItem += (s, e) =>
            {
                TableView tableView = View as TableView;
                if (tableView != null)
                    e.NewItem = tableView.RaiseAddingNewRow();
            };
            grid.RowEditEnding += (s, e) =>
            {
                TableView tableView = View as TableView;
                if (tableView != null && e.EditAction == DataGridEditAction.Commit
                    && !tableView.RaiseValidateRow(e.Row.IsNewItem ? NewItemRowHandle : GetRowHandle(e.Row.Item), e.Row.Item))
                    e.Cancel = true;
            };
            grid.PreparingCellForEdit += (s, e) => { if (View is TableView) ((TableView)View).ActiveEditor = e.EditingElement; };
            grid.CellEditEnding += (s, e) => { if (View is TableView) ((TableView)View).ActiveEditor = null; };
            grid.CurrentCellChanged += (s, e) =>
            {
                TableView tableView = View as TableView;
                if (tableView != null && !ReferenceEquals(lastFocusedRow, grid.CurrentItem))
                {
                    object old = lastFocusedRow;
                    lastFocusedRow = grid.CurrentItem;
                    tableView.RaiseFocusedRowChanged(old, lastFocusedRow);
                }
            };
        }

        private object lastFocusedRow;

        internal void BeginEditCurrentCell()
        {
            grid.BeginEdit();
        }

        internal void CommitEditCurrentCell()
        {
            grid.CommitEdit();
        }
    }
}
