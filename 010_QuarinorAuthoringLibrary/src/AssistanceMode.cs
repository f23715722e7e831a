using System.Runtime.InteropServices;

namespace Quarinor.Authoring.Library
{
    /// <summary>
    /// Defines the available assistance modes
    /// </summary>
    [ComVisible(false)]
    public enum AssistanceMode {
        /// <summary>
        /// Defines the full authoring mode
        /// </summary>
        FullAuthoringMode = 1,
        /// <summary>
        /// Defines the light assistance mode (only terms are checked)
        /// </summary>
        LightAssistanceMode = 2,
        /// <summary>
        /// Defines the heavy assistance mode (All the text is checked)
        /// </summary>
        HeavyAssistanceMode = 3
    }
}
