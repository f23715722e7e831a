// Stand-in for DevExpress.Xpf.Grid.DataViewBase: the view of a grid; it holds the grid's rows on screen, so its
// context menu, key bindings and drop handling apply to them.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public abstract partial class DataViewBase : ContentControl
    {
        public GridControl DataControl { get; internal set; }

        /// <summary>
        /// The element showing the row with the handle; null while that row is not on screen.
        /// </summary>
        public FrameworkElement GetRowElementByRowHandle(int rowHandle)
        {
            return DataControl == null ? null : DataControl.GetRowElement(rowHandle);
        }

        /// <summary>
        /// The handle of the focused row; setting it focuses (selects) that row.
        /// </summary>
        public int FocusedRowHandle
        {
            get { return DataControl == null ? GridControl.InvalidRowHandle : DataControl.GetRowHandle(DataControl.CurrentItem); }
            set
            {
                object row = DataControl == null ? null : DataControl.GetRow(value);
                if (row != null)
                    DataControl.CurrentItem = row;
            }
        }

        public bool AllowEditing { get; set; } = true;

        public GridViewNavigationStyle NavigationStyle { get; set; }

        public bool ShowTotalSummary { get; set; }

        public bool ShowFixedTotalSummary { get; set; }

        public bool ShowColumnHeaders { get; set; } = true;

        public ShowSearchPanelMode ShowSearchPanelMode { get; set; }

        /// <summary>
        /// The search box, once the view has shown its search panel (TableView.ShowSearchPanel); null before.
        /// </summary>
        public Control SearchControl { get; protected set; }

        public bool FadeSelectionOnLostFocus { get; set; } = true;

        public bool ShowSelectionOnFocus { get; set; } = true;

        public EditorShowMode EditorShowMode { get; set; }

        public bool EnableImmediatePosting { get; set; }

        public event GridSelectionChangedEventHandler SelectionChanged;

        internal void RaiseSelectionChanged(GridSelectionChangedEventArgs e)
        {
            GridSelectionChangedEventHandler handler = SelectionChanged;
            if (handler != null)
                handler(this, e);
        }
    }
}
