using Cake.ConnectionFactory.Enums;
using System.Data;
using System.Data.SQLite;

namespace Cake.ConnectionFactory.Access
{
    /// <summary>
    /// The connections of one Access database file. Jet does not run here: the file is an SQLite
    /// database, opened through System.Data.SQLite, which takes the same SQL and "?" parameters.
    /// </summary>
    public class AccessCakeConnections : CakeConnections
    {
        public AccessCakeConnections(CAKEDBConnectionType connectionType, string server, string dataBase, string user, string securityInformation)
            : base(connectionType, server, dataBase, user, null, false, securityInformation)
        {
        }

        protected override IDbConnection NewConnection()
        {
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder
            {
                DataSource = DataBase,
                FailIfMissing = true
            };
            return new SQLiteConnection(builder.ConnectionString);
        }
    }
}
