// Stand-in for DevExpress.Xpf.Grid.TableView: the rows-and-columns view of a grid. The items of
// RowCellMenuCustomizations make up the rows' context menu.
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Grid
{
    public partial class TableView : DataViewBase
    {
        public static readonly DependencyProperty SearchStringProperty = DependencyProperty.Register(
            "SearchString", typeof(string), typeof(TableView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        private readonly BarItemCollection rowCellMenuCustomizations = new BarItemCollection();

        public TableView()
        {
            rowCellMenuCustomizations.CollectionChanged += OnRowCellMenuCustomizationsChanged;
        }

        public BarItemCollection RowCellMenuCustomizations
        {
            get { return rowCellMenuCustomizations; }
        }

        public bool ShowSearchPanelCloseButton { get; set; } = true;

        /// <summary>
        /// Selects the rows from the first handle to the last (the cells of the columns in between are those rows').
        /// </summary>
        public void SelectCells(int startRowHandle, GridColumn startColumn, int endRowHandle, GridColumn endColumn)
        {
            if (DataControl == null)
                return;
            for (int handle = System.Math.Min(startRowHandle, endRowHandle); handle <= System.Math.Max(startRowHandle, endRowHandle); handle++)
                DataControl.SelectItem(handle);
        }

        /// <summary>
        /// Makes the search box; with focus true it gets the keyboard focus.
        /// </summary>
        public void ShowSearchPanel(bool focus)
        {
            if (SearchControl == null)
            {
                TextBox box = new TextBox();
                box.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("SearchString") { Source = this, Mode = System.Windows.Data.BindingMode.TwoWay });
                SearchControl = box;
            }
            if (focus)
                SearchControl.Focus();
        }

        /// <summary>
        /// SearchString is registered with no change callback, so setting it filters nothing here,
        /// while DevExpress filters the rows by the search text.
        /// </summary>
        public string SearchString
        {
            get { return (string)GetValue(SearchStringProperty); }
            set { SetValue(SearchStringProperty, value); }
        }

        public bool AutoWidth { get; set; }

        public bool ShowGroupPanel { get; set; } = true;

        public bool ShowGroupedColumns { get; set; }

        public bool ShowAutoFilterRow { get; set; }

        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

        public NewItemRowPosition NewItemRowPosition { get; set; }

        public SearchColorMode SearchColorMode { get; set; }

        public Color SearchFadingColor { get; set; }

        public bool AllowCascadeUpdate { get; set; }

        public bool AllowColumnFiltering { get; set; } = true;

        public bool AllowConditionalFormattingMenu { get; set; }

        public bool AllowConditionalFormattingSharing { get; set; }

        public object AllowConditionalFormattingSharingFilter { get; set; }

        public bool AllowGroupSummaryCascadeUpdate { get; set; }

        public bool AllowGroupSummaryEditing { get; set; }

        public bool UseAlphaNumericSortForColumnSmartSort { get; set; }

        public bool UseLegacyConditionalFormattingMode { get; set; }

        private void OnRowCellMenuCustomizationsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (ContextMenu == null)
                ContextMenu = new ContextMenu();
            if (e.NewItems != null)
                foreach (FrameworkElement item in e.NewItems)
                    ContextMenu.Items.Add(item);
            if (e.OldItems != null)
                foreach (FrameworkElement item in e.OldItems)
                    ContextMenu.Items.Remove(item);
        }
    }
}
