// Cake.Utilities: the program's active WPF window.
using System.Linq;
using System.Windows;

namespace Cake.Utilities
{
    public static partial class WindowExtension
    {
        /// <summary>
        /// The program's window that has the focus; null when none has (or no WPF application runs).
        /// </summary>
        public static Window GetActiveWindow()
        {
            return Application.Current?.Windows.OfType<Window>().FirstOrDefault(window => window.IsActive);
        }
    }
}
