using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// Base of the requirements-tool connection dialogs (WinForms): holds the error provider the designers
    /// fill with each control's localized error text, and keeps those texts aside so that the dialog shows
    /// them only when a check fails.
    /// </summary>
    public class QuarinorBaseForm : Form
    {
        protected ErrorProvider ErrorProvider1 = new ErrorProvider();

        protected Dictionary<Control, string> localizedErrorMessages = new Dictionary<Control, string>();

        /// <summary>
        /// Walks a snapshot of the controls: reading an error may add the provider's icon to the parent.
        /// </summary>
        protected void LoadLocalizedErrorMessagesForControlCollection(Control.ControlCollection controls)
        {
            foreach (Control control in controls.Cast<Control>().ToList())
            {
                string errorMessage = ErrorProvider1.GetError(control);
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    localizedErrorMessages[control] = errorMessage;
                }
                LoadLocalizedErrorMessagesForControlCollection(control.Controls);
            }
        }

        protected void ClearErrorMessagesForControlCollection(Control.ControlCollection controls)
        {
            foreach (Control control in controls.Cast<Control>().ToList())
            {
                ErrorProvider1.SetError(control, string.Empty);
                ClearErrorMessagesForControlCollection(control.Controls);
            }
        }
    }
}
