namespace Cake.Engine.Enums
{
    /// <summary>
    /// What an engine's stored configuration (AI) configures: the indexer or the retrieval.
    /// </summary>
    public enum ConfigurationType
    {
        Indexer = 1,
        /// <summary>Another name for Indexer: the indexer's configuration (with its tree base).</summary>
        WithTreeBase = Indexer,
        Retrieval = 2,
        LibraryDefinition = 3,
        /// <summary>The AI that fills the metadata.</summary>
        AiForMetadata = 4,
        // The indexing configurations offered for a transformation's source ontology.
        TBX_EXPORT_OPTIONS = 5,
        /// <summary>The ACC metadata snapshots that metadata commits store and compare against.</summary>
        Acc = 6
    }
}
