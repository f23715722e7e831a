using System;
using System.Globalization;
using System.Linq;

namespace Cake.Engine
{
    public partial class Language
    {
        /// <summary>
        /// The language's IETF tag: its two-letter code, found from the language's English name ("en" for English).
        /// </summary>
        public IETFLanguageTag IETFLanguageTag
        {
            get
            {
                CultureInfo culture = CultureInfo.GetCultures(CultureTypes.NeutralCultures)
                    .FirstOrDefault(c => string.Equals(c.EnglishName, Name, StringComparison.OrdinalIgnoreCase));
                return new IETFLanguageTag(culture != null ? culture.TwoLetterISOLanguageName : string.Empty);
            }
        }
    }

    /// <summary>
    /// A language's IETF tag; LanguageCode is its primary language subtag.
    /// </summary>
    public class IETFLanguageTag
    {
        public IETFLanguageTag(string languageCode)
        {
            LanguageCode = languageCode;
        }

        public string LanguageCode { get; private set; }
    }
}
