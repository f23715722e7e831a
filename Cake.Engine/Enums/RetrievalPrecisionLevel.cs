namespace Cake.Engine.Enums
{
    /// <summary>
    /// How strictly the retrieval compares artifacts.
    /// </summary>
    public enum RetrievalPrecisionLevel
    {
        Low = 0,
        Medium = 1,
        High = 2
    }
}
