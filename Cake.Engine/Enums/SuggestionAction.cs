namespace Cake.Engine.Enums
{
    /// <summary>
    /// What a suggestion asks for its term: include it, rename it (the new name in the suggestion's role) or
    /// delete it.
    /// </summary>
    public enum SuggestionAction
    {
        Include = 0,
        Rename = 1,
        ChangeTermName = Rename,
        Delete = 2
    }
}
