#region Using Directives

#endregion

namespace Cake.Indexer.PatternsTree {
    /// <summary>
    /// Shows the tycandidate filter that has been done
    /// </summary>
    public enum CandidateTypeFilter {
        /// <summary>
        /// All is 0 and therefore the default, so an unset filter means no filtering.
        /// </summary>
        All,
        Valid,
        Discarded
    }
}
