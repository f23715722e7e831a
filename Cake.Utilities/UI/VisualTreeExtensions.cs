// Cake.Utilities: finds the controls of a type inside a WPF element.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Cake.Utilities
{
    public static class VisualTreeExtensions
    {
        /// <summary>
        /// Every element of that type below the element in its visual tree (depth first); none before it is shown.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject element) where T : DependencyObject
        {
            if (element == null)
            {
                yield break;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(element, i);
                if (child is T found)
                {
                    yield return found;
                }
                foreach (T descendant in child.FindVisualChildren<T>())
                {
                    yield return descendant;
                }
            }
        }
    }
}
