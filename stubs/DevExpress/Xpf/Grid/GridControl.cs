// Stand-in for DevExpress.Xpf.Grid.GridControl: a data grid over ItemsSource with its columns, view, totals and
// detail rows. It shows the rows in a WPF DataGrid, keeps SelectedItem, SelectedItems and CurrentItem in step with
// it, and raises CurrentItemChanged, SelectedItemChanged, SelectionChanged and CustomRowFilter.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DevExpress.Xpf.Grid
{
    public partial class GridControl : ContentControl
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(GridControl), new PropertyMetadata(null, OnItemsSourceChanged));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            "SelectedItem", typeof(object), typeof(GridControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemChanged));

        public static readonly DependencyProperty CurrentItemProperty = DependencyProperty.Register(
            "CurrentItem", typeof(object), typeof(GridControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnCurrentItemChanged));

        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register(
            "SelectedItems", typeof(IList), typeof(GridControl), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register(
            "SelectionMode", typeof(MultiSelectMode), typeof(GridControl), new PropertyMetadata(MultiSelectMode.None, OnSelectionModeChanged));

        public const int InvalidRowHandle = int.MinValue;

        private readonly DataGrid grid;
        private readonly GridColumnCollection columns = new GridColumnCollection();
        private readonly GridSummaryItemCollection totalSummary = new GridSummaryItemCollection();
        private DataViewBase view;
        private DetailDescriptorBase detailDescriptor;
        private AutoGenerateColumnsMode autoGenerateColumns = AutoGenerateColumnsMode.AddNew;
        private ICollectionView rows;
        private bool syncing;

        public GridControl()
        {
            grid = new DataGrid
            {
                AutoGenerateColumns = true,
                CanUserAddRows = false,
                CanUserDeleteRows = false,
                HeadersVisibility = DataGridHeadersVisibility.Column,
                SelectionMode = DataGridSelectionMode.Single
            };
            grid.SelectionChanged += OnGridSelectionChanged;
            grid.LoadingRowDetails += OnLoadingRowDetails;
            columns.CollectionChanged += OnColumnsChanged;
            SetCurrentValue(SelectedItemsProperty, new ObservableCollection<object>());
            Content = grid;
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public object CurrentItem
        {
            get { return GetValue(CurrentItemProperty); }
            set { SetValue(CurrentItemProperty, value); }
        }

        /// <summary>
        /// The selected rows. A list bound here is filled with the grid's selection.
        /// </summary>
        public IList SelectedItems
        {
            get { return (IList)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        public MultiSelectMode SelectionMode
        {
            get { return (MultiSelectMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        public AutoGenerateColumnsMode AutoGenerateColumns
        {
            get { return autoGenerateColumns; }
            set
            {
                autoGenerateColumns = value;
                grid.AutoGenerateColumns = value != AutoGenerateColumnsMode.None;
            }
        }

        public GridColumnCollection Columns
        {
            get { return columns; }
        }

        public GridSummaryItemCollection TotalSummary
        {
            get { return totalSummary; }
        }

        public DataViewBase View
        {
            get { return view; }
            set
            {
                if (view != null)
                {
                    view.Content = null;
                    view.DataControl = null;
                }
                view = value;
                if (view == null)
                {
                    Content = grid;
                    return;
                }
                view.DataControl = this;
                grid.IsReadOnly = !view.AllowEditing;
                grid.HeadersVisibility = view.ShowColumnHeaders ? DataGridHeadersVisibility.Column : DataGridHeadersVisibility.None;
                grid.SelectionUnit = view.NavigationStyle == GridViewNavigationStyle.Cell ? DataGridSelectionUnit.CellOrRowHeader : DataGridSelectionUnit.FullRow;
                TableView table = view as TableView;
                if (table != null && table.AutoWidth)
                    grid.ColumnWidth = new DataGridLength(1, DataGridLengthUnitType.Star);
                Content = null;
                view.Content = grid;
                Content = view;
            }
        }

        public DetailDescriptorBase DetailDescriptor
        {
            get { return detailDescriptor; }
            set
            {
                detailDescriptor = value;
                grid.RowDetailsTemplate = value == null ? null : new DataTemplate { VisualTree = new FrameworkElementFactory(typeof(ContentControl)) };
            }
        }

        public event CurrentItemChangedEventHandler CurrentItemChanged;

        public event SelectedItemChangedEventHandler SelectedItemChanged;

        public event GridSelectionChangedEventHandler SelectionChanged;

        /// <summary>
        /// Asked for each row of the source when the rows are (re)filtered; see RefreshData.
        /// </summary>
        public event RowFilterEventHandler CustomRowFilter;

        public void SelectAll()
        {
            if (grid.SelectionMode == DataGridSelectionMode.Extended)
                grid.SelectAll();
        }

        public void UnselectAll()
        {
            grid.UnselectAll();
        }

        /// <summary>
        /// Filters the rows again (through CustomRowFilter) and redraws them.
        /// </summary>
        public void RefreshData()
        {
            if (rows != null)
                rows.Refresh();
        }

        /// <summary>
        /// The column the focused cell is in.
        /// </summary>
        public GridColumn CurrentColumn
        {
            get { return grid.CurrentColumn as GridColumn; }
            set
            {
                if (value == null || grid.Columns.Contains(value))
                    grid.CurrentColumn = value;
            }
        }

        /// <summary>
        /// Shows the view's search box.
        /// </summary>
        public void ShowSearchPanel()
        {
            TableView table = view as TableView;
            if (table != null)
                table.ShowSearchPanel(false);
        }

        /// <summary>
        /// Puts the selected rows on the clipboard as text: a line per row, its values separated by tabs.
        /// </summary>
        public void CopySelectedItemsToClipboard()
        {
            IEnumerable<object> selected = grid.SelectedItems.Cast<object>();
            string text = string.Join(System.Environment.NewLine, selected.Select(item =>
            {
                System.Data.DataRowView rowView = item as System.Data.DataRowView;
                // This copies every field of a DataRowView, and for other rows their ToString
                // text, rather than the values of the grid's columns that DevExpress copies.
                return rowView != null ? string.Join("\t", rowView.Row.ItemArray) : System.Convert.ToString(item);
            }));
            if (text.Length > 0)
                Clipboard.SetText(text);
        }

        /// <summary>
        /// The handle (position among the shown rows) of the row at the given index of the source; a negative handle
        /// when there is no such row.
        /// </summary>
        public int GetRowHandleByListIndex(int listIndex)
        {
            IList list = ItemsSource as IList;
            if (list == null || rows == null || listIndex < 0 || listIndex >= list.Count)
                return InvalidRowHandle;
            int handle = rows.Cast<object>().ToList().IndexOf(list[listIndex]);
            return handle < 0 ? InvalidRowHandle : handle;
        }

        /// <summary>
        /// The handle of the first shown row whose field holds the value; a negative handle when none does.
        /// </summary>
        public int FindRowByValue(string fieldName, object value)
        {
            if (rows == null)
                return InvalidRowHandle;
            int handle = 0;
            foreach (object row in rows)
            {
                if (Equals(GetFieldValue(row, fieldName), value))
                    return handle;
                handle++;
            }
            return InvalidRowHandle;
        }

        /// <summary>
        /// Adds the row with the handle to the selection (makes it the selection when one row only can be selected).
        /// </summary>
        public void SelectItem(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null)
                return;
            if (grid.SelectionMode == DataGridSelectionMode.Extended)
                grid.SelectedItems.Add(row);
            else
                grid.SelectedItem = row;
        }

        /// <summary>
        /// The handles of the selected rows.
        /// </summary>
        public int[] GetSelectedRowHandles()
        {
            return grid.SelectedItems.Cast<object>().Select(GetRowHandle).Where(handle => handle >= 0).ToArray();
        }

        /// <summary>
        /// Takes the row with the handle out of the selection.
        /// </summary>
        public void UnselectItem(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null)
                return;
            if (grid.SelectionMode == DataGridSelectionMode.Extended)
                grid.SelectedItems.Remove(row);
            else if (grid.SelectedItem == row)
                grid.SelectedItem = null;
        }

        /// <summary>
        /// Clears the selection.
        /// </summary>
        public void SelectNone()
        {
            UnselectAll();
        }

        /// <summary>
        /// The handle of the row showing the item; a negative handle when it is not shown.
        /// </summary>
        public int FindRow(object item)
        {
            return GetRowHandle(item);
        }

        /// <summary>
        /// Sorts the rows by the column's field, ascending.
        /// </summary>
        public void SortBy(GridColumn column)
        {
            if (rows == null || column == null || string.IsNullOrEmpty(column.FieldName))
                return;
            rows.SortDescriptions.Clear();
            rows.SortDescriptions.Add(new SortDescription(column.FieldName, ListSortDirection.Ascending));
        }

        /// <summary>
        /// Writes the shown rows to the file, one line per row with its columns' values separated by tabs (the
        /// stand-in writes text, not the Excel format); no file, no export.
        /// </summary>
        public void ExportXLS(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || rows == null)
                return;
            List<string> lines = new List<string> { string.Join("\t", Columns.Select(c => c.FieldName)) };
            foreach (object row in rows)
                lines.Add(string.Join("\t", Columns.Select(c => System.Convert.ToString(GetFieldValue(row, c.FieldName)))));
            System.IO.File.WriteAllLines(filePath, lines);
        }

        public object GetRow(int rowHandle)
        {
            if (rows == null || rowHandle < 0)
                return null;
            return rows.Cast<object>().Skip(rowHandle).FirstOrDefault();
        }

        internal int GetRowHandle(object row)
        {
            int handle = rows == null || row == null ? -1 : rows.Cast<object>().ToList().IndexOf(row);
            return handle < 0 ? InvalidRowHandle : handle;
        }

        internal FrameworkElement GetRowElement(int rowHandle)
        {
            object row = GetRow(rowHandle);
            return row == null ? null : grid.ItemContainerGenerator.ContainerFromItem(row) as FrameworkElement;
        }

        private static object GetFieldValue(object row, string fieldName)
        {
            System.Data.DataRowView rowView = row as System.Data.DataRowView;
            if (rowView != null)
                return rowView.Row.Table.Columns.Contains(fieldName) ? rowView.Row[fieldName] : null;
            PropertyDescriptor property = row == null ? null : TypeDescriptor.GetProperties(row)[fieldName];
            return property == null ? null : property.GetValue(row);
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GridControl control = (GridControl)d;
            IEnumerable source = (IEnumerable)e.NewValue;
            control.rows = source == null ? null : new CollectionViewSource { Source = source }.View;
            if (control.rows != null)
                control.rows.Filter = control.FilterRow;
            control.grid.ItemsSource = control.rows;
        }

        private bool FilterRow(object row)
        {
            RowFilterEventHandler handler = CustomRowFilter;
            if (handler == null)
                return true;
            IList list = ItemsSource as IList;
            // The index comes from IndexOf, so a row that occurs twice in the source gets the
            // index of its first occurrence, where DevExpress passes each row's own list index.
            int index = list != null ? list.IndexOf(row) : ItemsSource.Cast<object>().ToList().IndexOf(row);
            RowFilterEventArgs args = new RowFilterEventArgs(index, row) { Source = this };
            handler(this, args);
            return !args.Handled || args.Visible;
        }

        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GridControl control = (GridControl)d;
            if (!control.syncing)
                control.grid.SelectedItem = e.NewValue;
            SelectedItemChangedEventHandler handler = control.SelectedItemChanged;
            if (handler != null)
                handler(control, new SelectedItemChangedEventArgs(e.OldValue, e.NewValue) { Source = control });
        }

        private static void OnCurrentItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GridControl control = (GridControl)d;
            if (!control.syncing && e.NewValue != null && !control.grid.SelectedItems.Contains(e.NewValue))
                control.grid.SelectedItem = e.NewValue;
            CurrentItemChangedEventHandler handler = control.CurrentItemChanged;
            if (handler != null)
                handler(control, new CurrentItemChangedEventArgs(e.OldValue, e.NewValue) { Source = control });
        }

        private static void OnSelectionModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Every mode other than None maps to the DataGrid's Extended row selection; unlike
            // DevExpress, MultiSelectMode.Cell does not by itself switch this stub to selecting
            // cells.
            MultiSelectMode mode = (MultiSelectMode)e.NewValue;
            ((GridControl)d).grid.SelectionMode = mode == MultiSelectMode.None ? DataGridSelectionMode.Single : DataGridSelectionMode.Extended;
        }

        private void OnGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            syncing = true;
            try
            {
                IList selected = SelectedItems;
                if (selected != null && !selected.IsReadOnly && !selected.IsFixedSize)
                {
                    foreach (object item in e.RemovedItems)
                        selected.Remove(item);
                    foreach (object item in e.AddedItems)
                        if (!selected.Contains(item))
                            selected.Add(item);
                }
                SelectedItem = grid.SelectedItem;
                CurrentItem = grid.SelectedItem;
            }
            finally
            {
                syncing = false;
            }
            GridSelectionChangedEventArgs args = new GridSelectionChangedEventArgs(e.AddedItems, e.RemovedItems) { Source = this };
            GridSelectionChangedEventHandler handler = SelectionChanged;
            if (handler != null)
                handler(this, args);
            if (view != null)
                view.RaiseSelectionChanged(args);
        }

        private void OnColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
                grid.Columns.Clear();
            if (e.OldItems != null)
                foreach (GridColumn column in e.OldItems)
                    grid.Columns.Remove(column);
            if (e.NewItems != null)
                foreach (GridColumn column in e.NewItems)
                    grid.Columns.Add(column);
            if (autoGenerateColumns == AutoGenerateColumnsMode.AddNew && Columns.Count > 0)
                grid.AutoGenerateColumns = false;
        }

        private void OnLoadingRowDetails(object sender, DataGridRowDetailsEventArgs e)
        {
            ContentControl host = e.DetailsElement as ContentControl;
            if (host == null || detailDescriptor == null)
                return;
            FrameworkElement detail = detailDescriptor.CreateDetail(e.Row.Item);
            ContentControl oldHost = detail == null ? null : detail.Parent as ContentControl;
            if (oldHost != null)
                oldHost.Content = null;
            host.Content = detail;
        }
    }
}
