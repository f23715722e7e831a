namespace Cake.Enums
{
    /// <summary>
    /// What the name of a security rule stands for.
    /// </summary>
    public enum ActiveDirectoryRules
    {
        User = 0,
        Group = 1
    }
}
