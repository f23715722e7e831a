using System;
using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The engine's language that the screens name so (its word language); null when none is.
        /// </summary>
        public Language LanguageFromWordLanguage(string wordLanguage, bool ignoreCase)
        {
            return Languages.Values.FirstOrDefault(language => string.Equals(language.WordLanguage, wordLanguage, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
        }

        /// <summary>
        /// The engine's language of that name; null when none is.
        /// </summary>
        public Language LanguageFromName(string name, bool ignoreCase)
        {
            return Languages.Values.FirstOrDefault(language => string.Equals(language.Name, name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
        }
    }
}
