using System.Runtime.InteropServices;

namespace Quarinor.Authoring.Library
{
    /// <summary>
    /// Defines the available editor modes
    /// </summary>
    [ComVisible(false)]
    public enum EditorMode
    {
        /// <summary>
        /// The editor continues working with rtf keys
        /// </summary>
        Rtf = 1,
        /// <summary>
        /// The editor changes to html rendering
        /// </summary>
        Html = 2
    }
}
