using System.Windows.Forms;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// Base of the requirements-tool connection dialogs (WinForms).
    /// </summary>
    public class QuarinorBaseForm : Form
    {
    }
}
