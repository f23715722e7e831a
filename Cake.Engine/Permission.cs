namespace Cake.Engine
{
    /// <summary>
    /// What a user may do in a repository, in the order the users form lists the roles.
    /// </summary>
    public enum Permission
    {
        None,
        Read,
        Write,
        RequestToAdmin,
        Administrator
    }
}
