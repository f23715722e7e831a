// Cake.Utilities: puts a WPF window or control in read-only mode.
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cake.Utilities
{
    public static class ReadOnlyExtensions
    {
        /// <summary>
        /// Disables every control inside the element except the exceptions (and the panels that hold them, whose
        /// other controls are disabled one by one).
        /// </summary>
        public static void DisableAllComponents(this FrameworkElement element, params FrameworkElement[] exceptions)
        {
            foreach (FrameworkElement child in LogicalTreeHelper.GetChildren(element).OfType<FrameworkElement>())
            {
                if (exceptions.Contains(child))
                {
                    continue;
                }
                if (child is Control && !exceptions.Any(exception => exception.IsDescendantOf(child)))
                {
                    child.IsEnabled = false;
                }
                else
                {
                    child.DisableAllComponents(exceptions);
                }
            }
        }
    }
}
