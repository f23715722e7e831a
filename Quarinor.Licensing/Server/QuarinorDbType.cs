namespace Quarinor.Licensing.Server
{
    /// <summary>
    /// Kind of database the SES server names for a repository.
    /// </summary>
    public enum QuarinorDbType
    {
        MSSql = 0,
        SqlAzure = 1,
        MySql = 2,
        SqlServer = MSSql,
        SQLServer = MSSql,
        Oracle = 3,
        PostgreSql = 4,
        Access = 5,
        NONE = -1
    }
}
