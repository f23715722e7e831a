namespace Cake.Engine.Enums
{
    /// <summary>
    /// The kind of a metaproperty's value: none, or a token class.
    /// </summary>
    public enum MetadataType
    {
        None,
        TokenClass
    }
}
