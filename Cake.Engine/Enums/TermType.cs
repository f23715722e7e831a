namespace Cake.Engine.Enums
{
    /// <summary>
    /// How a term stands in the semantic model.
    /// </summary>
    public enum TermType
    {
        NONE,
        KNOWLEDGE_ELEMENT
    }
}
