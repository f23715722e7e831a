// Stand-in for DevExpress.Xpf.Grid's row events the term grid handles: a row being validated (ValidateRow), a row
// refused by its validation (InvalidRowException) and the focused row changed (FocusedRowChanged).
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    public class GridRowValidationEventArgs : RoutedEventArgs
    {
        public GridRowValidationEventArgs(int rowHandle, object row)
        {
            RowHandle = rowHandle;
            Row = row;
            IsValid = true;
        }

        public int RowHandle { get; private set; }

        public object Row { get; private set; }

        public bool IsValid { get; set; }

        public object ErrorContent { get; set; }
    }

    public class InvalidRowExceptionEventArgs : RoutedEventArgs
    {
        public InvalidRowExceptionEventArgs(int rowHandle, string errorText)
        {
            RowHandle = rowHandle;
            ErrorText = errorText;
        }

        public int RowHandle { get; private set; }

        public string ErrorText { get; set; }

        public string WindowCaption { get; set; }
    }

    public class FocusedRowChangedEventArgs : RoutedEventArgs
    {
        public FocusedRowChangedEventArgs(object oldRow, object newRow)
        {
            OldRow = oldRow;
            NewRow = newRow;
        }

        public object OldRow { get; private set; }

        public object NewRow { get; private set; }
    }
}
