// Cake.Utilities: puts a WinForms form's controls in read-only mode.
using System.Linq;
using System.Windows.Forms;

namespace Cake.Utilities
{
    public static class ControlCollectionReadOnlyExtensions
    {
        /// <summary>
        /// Disables every control of the collection except the exceptions (and the containers that hold them, whose
        /// other controls are disabled one by one). An exception that is no control (such as the screen's kind)
        /// spares nothing.
        /// </summary>
        public static void DisableAllComponents(this Control.ControlCollection controls, params object[] exceptions)
        {
            foreach (Control control in controls)
            {
                if (exceptions.Contains(control))
                {
                    continue;
                }
                if (exceptions.OfType<Control>().Any(exception => control.Contains(exception)))
                {
                    control.Controls.DisableAllComponents(exceptions);
                }
                else
                {
                    control.Enabled = false;
                }
            }
        }
    }
}
