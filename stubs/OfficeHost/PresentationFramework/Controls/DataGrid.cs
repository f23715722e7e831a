// Stand-in for System.Windows.Controls.DataGrid (WPF, not in Mono): a grid with its columns and settings over the items
// of its source; no row is drawn.
namespace System.Windows.Controls
{
    using System.Collections.ObjectModel;

    public class DataGrid : ItemsControl
    {
        public DataGrid()
        {
            Columns = new ObservableCollection<DataGridColumn>();
            AutoGenerateColumns = true;
        }

        public ObservableCollection<DataGridColumn> Columns { get; private set; }

        public bool AutoGenerateColumns { get; set; }

        public bool IsReadOnly { get; set; }
    }
}
