namespace Cake.Engine.Enums
{
    /// <summary>
    /// The kind of value a meta holds: a text (its ValueAsString), a number (ValueAsInteger) or a rule of the RBS
    /// (ValueAsRBSRule).
    /// </summary>
    public enum CAKEValueType
    {
        STRING,
        INTEGER,
        Rule
    }
}
