// Cake.Utilities: a WPF window owned by a WinForms form.
using System.Windows;
using System.Windows.Interop;

namespace Cake.Utilities
{
    public static partial class WindowExtension
    {
        /// <summary>
        /// Makes the form (or other WinForms window) the owner of the WPF window, so a dialog opens over it;
        /// no owner leaves the window on its own.
        /// </summary>
        public static void SetOwner(this Window window, System.Windows.Forms.IWin32Window owner)
        {
            if (owner != null)
            {
                new WindowInteropHelper(window).Owner = owner.Handle;
            }
        }
    }
}
