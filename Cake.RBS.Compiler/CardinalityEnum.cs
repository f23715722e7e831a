namespace Cake.RBS.Compiler
{
    /// <summary>
    /// Whether a rule's caller must pass a parameter.
    /// </summary>
    public enum CardinalityEnum
    {
        Required,
        Optional
    }
}
