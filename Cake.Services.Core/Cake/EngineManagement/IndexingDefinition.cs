namespace Cake.EngineManagement
{
    /// <summary>
    /// The indexing configurations an engine can be opened with.
    /// </summary>
    public enum IndexingDefinition : byte
    {
        CAKE = 1
    }
}
