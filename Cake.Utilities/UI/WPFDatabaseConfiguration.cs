using System.Windows;

namespace Cake.Utilities
{
    /// <summary>
    /// Opens WPF dialogs of the database configuration over the WinForms form that asks for them.
    /// </summary>
    public static class WPFDatabaseConfiguration
    {
        public static void SetOwner(System.Windows.Forms.IWin32Window owner, Window window)
        {
            window.SetOwner(owner);
        }
    }
}
