namespace Cake.Utilities
{
    /// <summary>
    /// A located string of a text (a misspelled word as the authoring outputs list it).
    /// </summary>
    public class ExtendedLocatedString
    {
    }
}
