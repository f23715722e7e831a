namespace Cake.Engine.Enums
{
    /// <summary>
    /// What a knowledge library holds, as its definition says: a plain library, queries, definitions or context.
    /// </summary>
    public enum LibType
    {
        Normal = 0,
        Queries = 1,
        Definitions = 2,
        Context = 3
    }
}
