namespace Cake.Engine.Enums
{
    /// <summary>
    /// What an engine's stored configuration (AI) configures: the indexer or the retrieval.
    /// </summary>
    public enum ConfigurationType
    {
        Indexer = 1,
        Retrieval = 2,
        LibraryDefinition = 3
    }
}
