using System.Text.RegularExpressions;

namespace KnowledgeManager.PL.Stemming.Affixes
{
    /// <summary>
    /// The filter of the affixes grids: by the affix's text and type.
    /// </summary>
    public static class AffixesFilter
    {
        /// <summary>
        /// The affix's text matches the text (case ignored) and its type is the type (case ignored; any type when it is
        /// empty).
        /// </summary>
        public static bool Shows(Cake.Engine.Affix affix, string affixesText, string type, ref Regex textRegex, bool languageFlag)
        {
            return affix != null && Cake.Engine.StringExtensions.Matches(affixesText, affix.Item, ref textRegex, true, languageFlag, true)
                && (string.IsNullOrEmpty(type) || string.Compare(affix.Type, type, true) == 0);
        }
    }
}
