// Cake.Utilities: the wait indicator shown while a window loads.
using System.Windows.Input;

namespace Cake.Utilities
{
    public class WaitIndicatorSplashScreen
    {
        /// <summary>
        /// Shows the wait cursor over the program's windows until CloseSplash.
        /// </summary>
        public void ShowSplash()
        {
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void CloseSplash()
        {
            Mouse.OverrideCursor = null;
        }
    }
}
