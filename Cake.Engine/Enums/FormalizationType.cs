namespace Cake.Engine.Enums
{
    /// <summary>
    /// What a formalization writes: a relationship (one side of it), or the container of a rule's metaproperties.
    /// </summary>
    public enum FormalizationType
    {
        Rshp,
        PatternsMetapropertiesContainer
    }
}
