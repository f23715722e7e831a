using System.Linq;

namespace Cake.Engine
{
    /// <summary>
    /// Checks on the text of term names.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Whether a term name carries capitals the user wrote on purpose (the engine keeps names in lower case
        /// otherwise): any upper-case letter in it.
        /// </summary>
        public static bool IsTermNameCapitalizedOnPurpose(this string termName)
        {
            return !string.IsNullOrEmpty(termName) && termName.Any(char.IsUpper);
        }
    }
}
