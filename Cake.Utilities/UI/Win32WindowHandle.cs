using System;
using System.Windows;
using System.Windows.Interop;

namespace Cake.Utilities
{
    /// <summary>
    /// A WPF window's native handle as a WinForms owner (for WinForms dialogs shown over WPF windows).
    /// </summary>
    public class Win32WindowHandle : System.Windows.Forms.IWin32Window
    {
        public Win32WindowHandle(IntPtr handle)
        {
            this.Handle = handle;
        }

        public IntPtr Handle { get; private set; }

        /// <summary>
        /// The owner for a dialog shown over the window; null without a window.
        /// </summary>
        public static System.Windows.Forms.IWin32Window GetHandler(Window window)
        {
            return window == null ? null : new Win32WindowHandle(new WindowInteropHelper(window).Handle);
        }
    }
}
