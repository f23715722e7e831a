namespace Cake.Engine.Enums
{
    /// <summary>
    /// The kind of a metaproperty's value: none, or a token class; a metaproperty of one value (simple) or of a
    /// group of values (complex: single when the group holds one value, multi when several).
    /// </summary>
    public enum MetadataType
    {
        None,
        TokenClass,
        Simple,
        ComplexSingle,
        ComplexMulti,
        // A term transformation's link: a source term written as a target term.
        Link,
        // Another name for None.
        MT_NONE = None,
        // Another name for Simple.
        SIMPLE = Simple,
        // Another name for ComplexMulti: a meta of a group of several values.
        COMPLEX_METADATA = ComplexMulti
    }
}
