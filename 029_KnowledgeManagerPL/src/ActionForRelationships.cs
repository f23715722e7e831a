/// <summary>
/// Especifica el tipo de modificación que se realizará sobre las relaciones de un KE
/// </summary>
public enum ActionForRelationships
{
    /// <summary>
    /// Se agregarán nuevas relaciones al KE
    /// </summary>
    Add = 0,
    /// <summary>
    /// Se eliminará una o varias relaciones del KE
    /// </summary>
    Remove = 1,
    /// <summary>
    /// Se editarán las metapropiedades de una o varias relaciones del KE
    /// </summary>
    Edit = 2,
    // The names the thesaurus editor gives a relationship added (Create, Insert, NEW_RELATIONSHIP) and removed
    // (Delete, DELETE_RELATIONSHIP_LINK).
    Create = Add,
    Insert = Add,
    NEW_RELATIONSHIP = Add,
    Delete = Remove,
    DELETE_RELATIONSHIP_LINK = Remove
}
