// Privara.Windows: helpers that set the first keyboard focus of the program's WPF windows and controls.
using System;
using System.Windows;

namespace Privara.Windows
{
    public static class UIElementExtensions
    {
        /// <summary>
        /// Gives the keyboard focus to target once element is loaded (at once if it already is).
        /// </summary>
        public static void SetFocusOnUIElement(this FrameworkElement element, UIElement target)
        {
            SetFocusOnUIElement(element, () => target.Focus());
        }

        /// <summary>
        /// Runs setFocus once element is loaded (at once if it already is).
        /// </summary>
        public static void SetFocusOnUIElement(this UIElement element, Action setFocus)
        {
            FrameworkElement frameworkElement = element as FrameworkElement;
            if (frameworkElement == null || frameworkElement.IsLoaded)
            {
                setFocus();
                return;
            }

            RoutedEventHandler handler = null;
            handler = (sender, e) =>
            {
                frameworkElement.Loaded -= handler;
                setFocus();
            };
            frameworkElement.Loaded += handler;
        }
    }
}
