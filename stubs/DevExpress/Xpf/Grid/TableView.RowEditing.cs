// Stand-in for DevExpress.Xpf.Grid.TableView's row editing (the term grid's new-item row): the events of a row
// being added, validated, refused and focused, the focused row and the open cell editor. The grid raises them from
// its rows' edits (GridControl.RowEditing.cs).
using System.ComponentModel;
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    public delegate void GridRowValidationEventHandler(object sender, GridRowValidationEventArgs e);

    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public partial class TableView
    {
        private AddingNewEventHandler addingNewRow;
        private GridRowValidationEventHandler validateRow;
        private InvalidRowExceptionEventHandler invalidRowException;
        private FocusedRowChangedEventHandler focusedRowChanged;

        public event AddingNewEventHandler AddingNewRow
        {
            add { DataControl?.HookRowEditing(); addingNewRow += value; }
            remove { addingNewRow -= value; }
        }

        public event GridRowValidationEventHandler ValidateRow
        {
            add { DataControl?.HookRowEditing(); validateRow += value; }
            remove { validateRow -= value; }
        }

        public event InvalidRowExceptionEventHandler InvalidRowException
        {
            add { DataControl?.HookRowEditing(); invalidRowException += value; }
            remove { invalidRowException -= value; }
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged
        {
            add { DataControl?.HookRowEditing(); focusedRowChanged += value; }
            remove { focusedRowChanged -= value; }
        }

        /// <summary>
        /// The row the focus is on.
        /// </summary>
        public object FocusedRow
        {
            get { return DataControl == null ? null : DataControl.CurrentItem; }
        }

        /// <summary>
        /// The editor open in the focused cell; null when none is.
        /// </summary>
        public FrameworkElement ActiveEditor { get; internal set; }

        public void ShowEditor()
        {
            DataControl?.BeginEditCurrentCell();
        }

        public void CloseEditor()
        {
            DataControl?.CommitEditCurrentCell();
        }

        internal object RaiseAddingNewRow()
        {
            AddingNewEventArgs e = new AddingNewEventArgs();
            addingNewRow?.Invoke(this, e);
            return e.NewObject;
        }

        /// <summary>
        /// Validates the row; a refused row raises InvalidRowException with the error and stays in edition.
        /// </summary>
        internal bool RaiseValidateRow(int rowHandle, object row)
        {
            GridRowValidationEventArgs e = new GridRowValidationEventArgs(rowHandle, row);
            validateRow?.Invoke(this, e);
            if (!e.IsValid)
                invalidRowException?.Invoke(this, new InvalidRowExceptionEventArgs(rowHandle, e.ErrorContent as string));
            return e.IsValid;
        }

        internal void RaiseFocusedRowChanged(object oldRow, object newRow)
        {
            focusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(oldRow, newRow));
        }
    }
}
