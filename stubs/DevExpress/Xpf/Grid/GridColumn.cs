// Stand-in for DevExpress.Xpf.Grid.GridColumn: a grid column showing one field of each row
// (as text, as an image with ImageEditSettings, or through its CellTemplate).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid
{
    public partial class GridColumn : ColumnBase
    {
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register(
            "Visible", typeof(bool), typeof(GridColumn), new PropertyMetadata(true, OnVisibleChanged));

        private string fieldName;
        private DefaultBoolean allowEditing;
        private DefaultBoolean allowResizing;
        private DefaultBoolean allowSorting;
        private bool readOnly;
        private bool fixedWidth;
        private ColumnSortOrder sortOrder;

        public string FieldName
        {
            get { return fieldName; }
            set
            {
                fieldName = value;
                if (Binding == null && !string.IsNullOrEmpty(value))
                    Binding = new Binding(value);
                SortMemberPath = value;
            }
        }

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        public DefaultBoolean AllowEditing
        {
            get { return allowEditing; }
            set { allowEditing = value; IsReadOnly = readOnly || value == DefaultBoolean.False; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; IsReadOnly = value || allowEditing == DefaultBoolean.False; }
        }

        public DefaultBoolean AllowResizing
        {
            get { return allowResizing; }
            set { allowResizing = value; CanUserResize = value != DefaultBoolean.False && !fixedWidth; }
        }

        public bool FixedWidth
        {
            get { return fixedWidth; }
            set { fixedWidth = value; CanUserResize = !value && allowResizing != DefaultBoolean.False; }
        }

        public DefaultBoolean AllowSorting
        {
            get { return allowSorting; }
            set { allowSorting = value; CanUserSort = value != DefaultBoolean.False; }
        }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                sortOrder = value;
                SortDirection = value == ColumnSortOrder.Ascending ? System.ComponentModel.ListSortDirection.Ascending
                              : value == ColumnSortOrder.Descending ? System.ComponentModel.ListSortDirection.Descending
                              : (System.ComponentModel.ListSortDirection?)null;
            }
        }

        public int SortIndex { get; set; }

        public bool IsSmart { get; set; }

        public UnboundColumnType UnboundType { get; set; }

        public BaseEditSettings EditSettings { get; set; }

        public DataTemplate CellTemplate { get; set; }

        private static void OnVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GridColumn)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            if (CellTemplate != null)
            {
                object value = null;
                if (!string.IsNullOrEmpty(fieldName) && dataItem != null)
                {
                    System.Reflection.PropertyInfo property = dataItem.GetType().GetProperty(fieldName);
                    if (property != null)
                        value = property.GetValue(dataItem, null);
                }
                return new ContentPresenter { ContentTemplate = CellTemplate, Content = new GridCellData(dataItem, value) };
            }
            // EditSettings other than ImageEditSettings are ignored and the cell falls back to the
            // DataGrid's text cell, whereas DevExpress builds the cell's editor from any
            // EditSettings.
            if (EditSettings is ImageEditSettings && Binding != null)
            {
                Image image = new Image { Width = 16, Height = 16 };
                BindingOperations.SetBinding(image, Image.SourceProperty, Binding);
                return image;
            }
            return base.GenerateElement(cell, dataItem);
        }
    }
}
