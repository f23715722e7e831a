namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The sections of the result of trying to add a term.
    /// </summary>
    public static class TryToAddTermResultHelper
    {
        /// <summary>
        /// The header of the similar terms' section.
        /// </summary>
        public const string TAB_SIMILAR_TERMS = "Similar terms: ";
    }
}
