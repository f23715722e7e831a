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
        LibraryDefinition = 3,
        /// <summary>The AI that fills the metadata (the main window's ACC_AiForMetadata).</summary>
        AiForMetadata = 4,
        // The configurations 017's transformation editor offers for the source ontology.
        TBX_EXPORT_OPTIONS = 5,
        /// <summary>The ACC metadata snapshots the main window's metadata commits store and compare against.</summary>
        Acc = 6
    }
}
