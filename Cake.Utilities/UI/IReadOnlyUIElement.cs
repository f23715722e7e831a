// Cake.Utilities: a WPF window or control that can be shown read-only.
using System.Windows;

namespace Cake.Utilities
{
    /// <summary>
    /// A window or control that can be put in read-only mode: once ready, every control in it but the exceptions
    /// is disabled.
    /// </summary>
    public interface IReadOnlyUIElement
    {
        bool IsReadonlyReady { get; }

        DependencyObject ElementAsDependencyObject { get; }

        FrameworkElement[] Exceptions { get; }
    }
}
