namespace Cake.EngineManagement
{
    /// <summary>
    /// The retrieval configurations an engine can be opened with.
    /// </summary>
    public enum RetrievalDefinition : byte
    {
        Advanced = 1
    }
}
