namespace Cake.Engine.Enums
{
    /// <summary>
    /// The kinds of the engine's elements whose changes are told apart when checking for unsaved changes.
    /// </summary>
    public enum EntityName
    {
        Terms,
        Term_Tags,
        Semantics,
        Patterns,
        Pattern_Groups,
        Abcs,
        ClarifierRules
    }
}
