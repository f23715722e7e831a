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
        // The name 017's slot-restriction tooltip converter gives None.
        MT_NONE = None,
        // The name 017's Excel term import gives Simple.
        SIMPLE = Simple,
        // The name 017's transformation editor gives a meta of a group of several (a slot link's four metas).
        COMPLEX_METADATA = ComplexMulti
    }
}
