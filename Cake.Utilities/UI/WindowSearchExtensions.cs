// Cake.Utilities: finding the window that holds a WPF element.
using System.Windows;

namespace Cake.Utilities
{
    public static class WindowSearchExtensions
    {
        /// <summary>
        /// The window the element is in; null while it is in none.
        /// </summary>
        public static Window FindParentWindow(this DependencyObject element)
        {
            return element == null ? null : Window.GetWindow(element);
        }
    }
}
