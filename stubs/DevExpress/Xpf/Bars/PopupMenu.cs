// Stand-in for DevExpress.Xpf.Bars.PopupMenu: a context menu of bar items; Opening may cancel it.
using System.ComponentModel;
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    public class PopupMenu : ContextMenu
    {
        public event CancelEventHandler Opening;

        /// <summary>
        /// Asks the Opening handlers; true when the menu may open.
        /// </summary>
        internal bool RaiseOpening()
        {
            CancelEventArgs args = new CancelEventArgs();
            CancelEventHandler handler = Opening;
            if (handler != null)
                handler(this, args);
            return !args.Cancel;
        }
    }
}
