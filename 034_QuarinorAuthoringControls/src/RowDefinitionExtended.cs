// Quarinor.Authoring.Controls: a grid row that can be hidden, giving its height back to the other rows.
using System.Windows;
using System.Windows.Controls;

namespace Quarinor.Authoring.Controls
{
    /// <summary>
    /// Hiding works by coercion: while Visible is false, Height and MinHeight are coerced to 0. The
    /// values set on the row are kept as base values and return when Visible becomes true.
    /// </summary>
    public class RowDefinitionExtended : RowDefinition
    {
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register(
            "Visible", typeof(bool), typeof(RowDefinitionExtended),
            new PropertyMetadata(true, OnVisibleChanged));

        static RowDefinitionExtended()
        {
            // The default height is one star share. Every Height and MinHeight value now passes
            // through the coerce callbacks below.
            HeightProperty.OverrideMetadata(typeof(RowDefinitionExtended),
                new FrameworkPropertyMetadata(new GridLength(1, GridUnitType.Star), null, CoerceHeight));
            MinHeightProperty.OverrideMetadata(typeof(RowDefinitionExtended),
                new FrameworkPropertyMetadata(0d, null, CoerceMinHeight));
        }

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        private static void OnVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A Visible change does not re-run Height's coercion by itself, so both are forced
            // here. With Height 3* and MinHeight 40, hiding gives 0 and 0, and showing gives back
            // 3* and 40.
            d.CoerceValue(HeightProperty);
            d.CoerceValue(MinHeightProperty);
        }

        private static object CoerceHeight(DependencyObject d, object baseValue)
        {
            // The base value is returned untouched while visible, so the row's own setting is
            // never overwritten.
            return ((RowDefinitionExtended)d).Visible ? baseValue : new GridLength(0);
        }

        private static object CoerceMinHeight(DependencyObject d, object baseValue)
        {
            return ((RowDefinitionExtended)d).Visible ? baseValue : 0d;
        }
    }
}
