namespace Cake.Utilities
{
    public static partial class StringFormattingExtensions
    {
        /// <summary>
        /// A term's name as the screens show it: as it is written.
        /// </summary>
        public static string GetFormattedTerm(this string termName)
        {
            return termName;
        }
    }
}
