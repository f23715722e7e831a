using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cake.Utilities
{
    public static class EnableAllComponentsExtensions
    {
        /// <summary>
        /// Enables every control inside the element again except the exceptions (none when null): the way back from
        /// DisableAllComponents.
        /// </summary>
        public static void EnableAllComponents(this FrameworkElement element, params FrameworkElement[] exceptions)
        {
            foreach (FrameworkElement child in LogicalTreeHelper.GetChildren(element).OfType<FrameworkElement>())
            {
                if (exceptions != null && exceptions.Contains(child))
                {
                    continue;
                }
                if (child is Control)
                {
                    child.IsEnabled = true;
                }
                child.EnableAllComponents(exceptions);
            }
        }
    }
}
