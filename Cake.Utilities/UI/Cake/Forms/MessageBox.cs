using System.Windows;

namespace Cake.Forms
{
    /// <summary>
    /// The product's message box over a WPF element: shown on the element's window.
    /// </summary>
    public static class MessageBox
    {
        public static MessageBoxResult Show(DependencyObject owner, string text, string caption, MessageBoxButton button, MessageBoxIcon icon)
        {
            Window window = owner != null ? Window.GetWindow(owner) : null;
            System.Windows.MessageBoxButton buttons = System.Windows.MessageBoxButton.OK;
            MessageBoxImage image = icon == MessageBoxIcon.Information ? MessageBoxImage.Information : MessageBoxImage.None;
            return window != null
                ? System.Windows.MessageBox.Show(window, text, caption, buttons, image)
                : System.Windows.MessageBox.Show(text, caption, buttons, image);
        }
    }

    /// <summary>
    /// The buttons of the product's message box.
    /// </summary>
    public enum MessageBoxButton
    {
        OK
    }

    /// <summary>
    /// The icons of the product's message box.
    /// </summary>
    public enum MessageBoxIcon
    {
        None,
        Information
    }
}
