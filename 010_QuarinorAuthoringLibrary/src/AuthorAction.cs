using System.Runtime.InteropServices;

namespace Quarinor.Authoring.Library
{
    /// <summary>
    /// Defines the author action informed
    /// </summary>
    [ComVisible(false)]
    public enum AuthorAction
    {
        /// <summary>
        /// New action
        /// </summary>
        New = 1,
        /// <summary>
        /// Edit action
        /// </summary>
        Edit = 2,
        /// <summary>
        /// Delete action
        /// </summary>
        Delete = 3
    }
}
