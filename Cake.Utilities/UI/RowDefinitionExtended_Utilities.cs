// Cake.Utilities: a grid row that can be hidden, giving its height back to the other rows.
using System.Windows;
using System.Windows.Controls;

namespace Cake.Utilities
{
    public partial class RowDefinitionExtended_Utilities : RowDefinition
    {
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register(
            "Visible", typeof(bool), typeof(RowDefinitionExtended_Utilities),
            new PropertyMetadata(true, OnVisibleChanged));

        static RowDefinitionExtended_Utilities()
        {
            HeightProperty.OverrideMetadata(typeof(RowDefinitionExtended_Utilities),
                new FrameworkPropertyMetadata(new GridLength(1, GridUnitType.Star), null, CoerceHeight));
            MinHeightProperty.OverrideMetadata(typeof(RowDefinitionExtended_Utilities),
                new FrameworkPropertyMetadata(0d, null, CoerceMinHeight));
        }

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        /// <summary>
        /// Visibility form of <see cref="Visible"/>, as some XAML sets it: anything but Visible hides the row.
        /// </summary>
        public Visibility Visibility
        {
            get { return Visible ? Visibility.Visible : Visibility.Collapsed; }
            set { Visible = value == Visibility.Visible; }
        }

        private static void OnVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(HeightProperty);
            d.CoerceValue(MinHeightProperty);
        }

        private static object CoerceHeight(DependencyObject d, object baseValue)
        {
            return ((RowDefinitionExtended_Utilities)d).Visible ? baseValue : new GridLength(0);
        }

        private static object CoerceMinHeight(DependencyObject d, object baseValue)
        {
            return ((RowDefinitionExtended_Utilities)d).Visible ? baseValue : 0d;
        }
    }
}
