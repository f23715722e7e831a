namespace Cake.Enums
{
    /// <summary>
    /// Access a user has to a module. Owner holds the module's edit lock; Locked bars the module.
    /// </summary>
    public enum AccessLevelType
    {
        None = 0,
        Read = 1,
        Write = 2,
        Owner = 3,
        Locked = 4
    }
}
