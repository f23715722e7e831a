namespace Cake.ConnectionFactory.Enums
{
    /// <summary>
    /// Kind of database a connection factory opens. The names are the ones the programs write
    /// (settings parse them with Enum.Parse and the server mode writes MSSQL/MySQL with ToString),
    /// so each name keeps its own value.
    /// </summary>
    public enum CAKEDBConnectionType
    {
        SQL_SERVER = 0,
        MSSQL = 1,
        SqlServer = 2,
        MySQL = 3,
        MSAccess = 4,
        Access = 5,
        OLEDB = 6,
        SQLite = 7,
        SQLITE = 8,
        Cake_Lib = 9
    }
}
