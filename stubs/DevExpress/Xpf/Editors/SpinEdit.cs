// Stand-in for DevExpress.Xpf.Editors.SpinEdit: a number box whose EditValue and Value hold the number typed,
// kept within MinValue and MaxValue and, unless IsFloatValue, whole.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    /// <summary>
    /// Unlike the DevExpress SpinEdit, this stub is a plain text box with no spin buttons, so its
    /// value changes only by typing or by setting it.
    /// </summary>
    public class SpinEdit : TextBox
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(
            "EditValue", typeof(object), typeof(SpinEdit),
            new FrameworkPropertyMetadata(0m, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnEditValueChanged));

        private bool updatingText;

        public SpinEdit()
        {
            Text = "0";
            TextChanged += OnTextChanged;
        }

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        public decimal Value
        {
            get { return ToDecimal(EditValue); }
            set { EditValue = value; }
        }

        /// <summary>
        /// MinValue and MaxValue are plain properties here, so unlike DevExpress they cannot be
        /// binding targets.
        /// </summary>
        public decimal? MinValue { get; set; }

        public decimal? MaxValue { get; set; }

        public bool IsFloatValue { get; set; } = true;

        public event EditValueChangedEventHandler EditValueChanged;

        private static decimal ToDecimal(object value)
        {
            if (value == null)
                return 0m;
            try
            {
                return Convert.ToDecimal(value, CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                return 0m;
            }
        }

        private decimal Limit(decimal value)
        {
            if (!IsFloatValue)
                value = Math.Round(value);
            if (MinValue.HasValue && value < MinValue.Value)
                value = MinValue.Value;
            if (MaxValue.HasValue && value > MaxValue.Value)
                value = MaxValue.Value;
            return value;
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            decimal typed;
            if (!updatingText && decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out typed))
                EditValue = Limit(typed);
        }

        private static void OnEditValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SpinEdit edit = (SpinEdit)d;
            decimal value = edit.Limit(ToDecimal(e.NewValue));
            string text = value.ToString(CultureInfo.CurrentCulture);
            if (edit.Text != text && ToDecimal(edit.Text) != value)
            {
                edit.updatingText = true;
                edit.Text = text;
                edit.updatingText = false;
            }
            EditValueChangedEventHandler handler = edit.EditValueChanged;
            if (handler != null)
                handler(edit, new EditValueChangedEventArgs(e.OldValue, e.NewValue) { Source = edit });
        }
    }
}
