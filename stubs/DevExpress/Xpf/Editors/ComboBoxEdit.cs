// Stand-in for DevExpress.Xpf.Editors.ComboBoxEdit: a combo box whose EditValue is the picked item
// (or, with token style settings, the list of picked items).
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public class ComboBoxEdit : ComboBox
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(
            "EditValue", typeof(object), typeof(ComboBoxEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnEditValueChanged));

        public ComboBoxEdit()
        {
            SelectionChanged += (s, e) => EditValue = SelectedItem;
        }

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        public bool IsTextEditable
        {
            get { return IsEditable; }
            set { IsEditable = value; }
        }

        public bool AutoComplete
        {
            get { return IsTextSearchEnabled; }
            set { IsTextSearchEnabled = value; }
        }

        /// <summary>
        /// StyleSettings is only stored in this stub. EditValue only ever takes SelectedItem. In
        /// DevExpress, token and checked style settings make EditValue the list of picked items.
        /// </summary>
        public BaseEditStyleSettings StyleSettings { get; set; }

        public event EditValueChangedEventHandler EditValueChanged;

        private static void OnEditValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ComboBoxEdit edit = (ComboBoxEdit)d;
            if (!Equals(edit.SelectedItem, e.NewValue))
                edit.SelectedItem = e.NewValue;
            EditValueChangedEventHandler handler = edit.EditValueChanged;
            if (handler != null)
                handler(edit, new EditValueChangedEventArgs(e.OldValue, e.NewValue) { Source = edit });
        }
    }
}
