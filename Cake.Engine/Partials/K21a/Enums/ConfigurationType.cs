namespace Cake.Engine.Enums
{
    /// <summary>
    /// What an engine's stored configuration (AI) configures: the indexer or the retrieval.
    /// </summary>
    public enum ConfigurationType
    {
        Indexer = 1,
        /// <summary>The indexer's configuration (with its tree base), as the transformation run screen names it.</summary>
        WithTreeBase = Indexer,
        Retrieval = 2,
        LibraryDefinition = 3
    }
}
