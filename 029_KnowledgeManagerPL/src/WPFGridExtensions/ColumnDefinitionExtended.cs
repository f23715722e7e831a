/*
 * Hides a grid column through property coercion rather than by overwriting its size. While Visible
 * is false, Width is coerced to 0 and MinWidth to 0, but the values set on the column stay as base
 * values. Turning Visible back on therefore restores them.
 */
using System.Windows;
using System.Windows.Controls;

namespace KnowledgeManager.PL.WPFGridExtensions
{
    /// <summary>
    /// A grid column that can be hidden (Visible), giving its width back to the other columns.
    /// </summary>
    public class ColumnDefinitionExtended : ColumnDefinition
    {
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register(
            "Visible", typeof(bool), typeof(ColumnDefinitionExtended),
            new PropertyMetadata(true, OnVisibleChanged));

        static ColumnDefinitionExtended()
        {
            // Registering coerce callbacks on this type makes every Width and MinWidth value pass
            // through CoerceWidth and CoerceMinWidth.
            WidthProperty.OverrideMetadata(typeof(ColumnDefinitionExtended),
                new FrameworkPropertyMetadata(new GridLength(1, GridUnitType.Star), null, CoerceWidth));
            MinWidthProperty.OverrideMetadata(typeof(ColumnDefinitionExtended),
                new FrameworkPropertyMetadata(0d, null, CoerceMinWidth));
        }

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        private static void OnVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Changing Visible does not itself re-run Width's coercion, so both are forced here.
            // For example, with Width 2* and MinWidth 50: false gives 0 and 0, and true gives back
            // 2* and 50. Without coercing MinWidth, a hidden column would stay 50 wide.
            d.CoerceValue(WidthProperty);
            d.CoerceValue(MinWidthProperty);
        }

        private static object CoerceWidth(DependencyObject d, object baseValue)
        {
            return ((ColumnDefinitionExtended)d).Visible ? baseValue : new GridLength(0);
        }

        private static object CoerceMinWidth(DependencyObject d, object baseValue)
        {
            return ((ColumnDefinitionExtended)d).Visible ? baseValue : 0d;
        }
    }
}
