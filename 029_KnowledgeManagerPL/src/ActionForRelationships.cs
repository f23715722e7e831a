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
    Edit = 2
}
