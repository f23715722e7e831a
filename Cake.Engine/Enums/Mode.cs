namespace Cake.Engine.Enums
{
    /// <summary>
    /// What the knowledge manager edits: a domain's knowledge (its rules are inference rules) or a system's
    /// (its rules are boilerplates).
    /// </summary>
    public enum Mode
    {
        Domain = 0,
        System = 1
    }
}
