using System.Windows;

namespace Cake.Utilities
{
    public static class VisibilityExtensions
    {
        /// <summary>
        /// Visible for true, Collapsed for false.
        /// </summary>
        public static Visibility ToVisibility(this bool visible)
        {
            return visible ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
