namespace Cake.Engine
{
    /// <summary>
    /// The role a term plays (as the side of a linguistic relationship); a term may have none.
    /// </summary>
    public class Role : CAKEElement
    {
    }
}
