using System.Text.RegularExpressions;

namespace Cake.Engine
{
    /// <summary>
    /// The lists' filter texts.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// A term tag's name as the screens show it: in capitals (blank names as they are).
        /// </summary>
        public static string GetFormattedTermTag(string tag)
        {
            return string.IsNullOrWhiteSpace(tag) ? tag : tag.ToUpper();
        }

        /// <summary>
        /// Whether the text holds the filter: a blank filter matches everything; '*' in the filter stands for any
        /// run of characters and '?' for one. The compiled filter is kept in filterRegex and built again only when
        /// the filter changes. The language flag is taken as given by the lists and does not change the match. With
        /// contains (the default) the text only has to hold the filter; otherwise the whole text must match it.
        /// Without a case flag the match ignores case.
        /// </summary>
        public static bool Matches(this string filter, string text, ref Regex filterRegex, bool ignoreCase = true, bool languageFlag = false, bool contains = true)
        {
            if (string.IsNullOrWhiteSpace(filter))
            {
                return true;
            }
            string pattern = Regex.Escape(filter.Trim()).Replace("\\*", ".*").Replace("\\?", ".");
            if (!contains)
            {
                pattern = "^" + pattern + "$";
            }
            RegexOptions options = ignoreCase ? RegexOptions.IgnoreCase | RegexOptions.CultureInvariant : RegexOptions.None;
            if (filterRegex == null || filterRegex.ToString() != pattern || filterRegex.Options != options)
            {
                filterRegex = new Regex(pattern, options);
            }
            return filterRegex.IsMatch(text ?? string.Empty);
        }
    }
}
