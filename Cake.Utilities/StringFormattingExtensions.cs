namespace Cake.Utilities
{
    /// <summary>
    /// How the knowledge manager shows element names.
    /// </summary>
    public static partial class StringFormattingExtensions
    {
        /// <summary>
        /// A term tag's name as the screens show it: in capitals (blank names as they are).
        /// </summary>
        public static string GetFormattedTermTag(this string tag)
        {
            return string.IsNullOrWhiteSpace(tag) ? tag : tag.ToUpper();
        }

        /// <summary>
        /// An inference rule's (pattern's) description as the screens show it: as it is written.
        /// </summary>
        public static string GetFormattedPattern(this string patternDescription)
        {
            return patternDescription;
        }

        /// <summary>
        /// A semantic item's name as the screens show it: as it is written.
        /// </summary>
        public static string GetFormattedSemantic(this string semanticName)
        {
            return semanticName;
        }
    }
}
