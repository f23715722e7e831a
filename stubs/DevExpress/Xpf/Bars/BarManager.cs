// Stand-in for DevExpress.Xpf.Bars.BarManager: the attached DXContextMenu, a PopupMenu shown on an element's right click.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    public class BarManager : Decorator
    {
        public static readonly DependencyProperty DXContextMenuProperty = DependencyProperty.RegisterAttached(
            "DXContextMenu", typeof(PopupMenu), typeof(BarManager), new PropertyMetadata(null, OnDXContextMenuChanged));

        public static PopupMenu GetDXContextMenu(DependencyObject obj)
        {
            return (PopupMenu)obj.GetValue(DXContextMenuProperty);
        }

        public static void SetDXContextMenu(DependencyObject obj, PopupMenu value)
        {
            obj.SetValue(DXContextMenuProperty, value);
        }

        private static void OnDXContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement element = d as FrameworkElement;
            if (element == null)
                return;
            element.ContextMenuOpening -= OnContextMenuOpening;
            // This stub makes the menu the element's ordinary WPF ContextMenu, whereas DevExpress
            // shows a DXContextMenu through its own popup.
            element.ContextMenu = (PopupMenu)e.NewValue;
            if (e.NewValue != null)
                element.ContextMenuOpening += OnContextMenuOpening;
        }

        private static void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            PopupMenu menu = GetDXContextMenu((DependencyObject)sender);
            if (menu != null && !menu.RaiseOpening())
                e.Handled = true;
        }
    }
}
