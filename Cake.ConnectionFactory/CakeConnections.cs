/*
 * Makes provider connections for one database, chosen by ConnectionType, and remembers every
 * connection it hands out. CreateConnection builds a connection through the virtual NewConnection
 * and records it in a list. DisconnectAditionalConnections disposes everything recorded and
 * empties the list. CheckConnection opens one connection and closes it again to test reachability,
 * turning any error into a message and a false result. The password is held privately and used
 * only when building connection strings.
 */
using Cake.ConnectionFactory.Enums;
using Cake.IConnectionFactory;
using Microsoft.Data.SqlClient;
using MySqlConnector;
using System;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Data;

namespace Cake.ConnectionFactory
{
    /// <summary>
    /// The connections of one database. MySQL (MariaDB) connections are made with MySqlConnector; SQLite
    /// files (SQLite, SQLITE, and the knowledge libraries' Cake_Lib files) with System.Data.SQLite, the file made
    /// when missing; SQL Server (SQL_SERVER, MSSQL, SqlServer) with Microsoft.Data.SqlClient; the other kinds have
    /// no provider on this build.
    /// </summary>
    public class CakeConnections : ICakeConnections
    {
        private readonly string password;
        private readonly bool useWindowsAuthentication;
        /// <summary>
        /// Every connection from CreateConnection is recorded here until
        /// DisconnectAditionalConnections disposes it, including the test connections made by
        /// CheckConnection.
        /// </summary>
        private readonly List<IDbConnection> aditionalConnections = new List<IDbConnection>();
        /// <summary>
        /// Guards the list, so connections may be created and disconnected from different threads.
        /// </summary>
        private readonly object mtx = new object();

        public CAKEDBConnectionType ConnectionType { get; }

        public string Server { get; }

        public string DataBase { get; }

        public string User { get; }

        public string SecurityInformation { get; }

        public CakeConnections(CAKEDBConnectionType connectionType, string server, string dataBase, string user, string password, bool useWindowsAuthentication, string securityInformation)
        {
            ConnectionType = connectionType;
            Server = server;
            DataBase = dataBase;
            User = user;
            this.password = password;
            this.useWindowsAuthentication = useWindowsAuthentication;
            SecurityInformation = securityInformation;
        }

        public IDbConnection CreateConnection()
        {
            // Built outside the lock. If NewConnection throws, for example for an unsupported
            // type, nothing is recorded.
            IDbConnection connection = NewConnection();

            lock (mtx)
            {
                aditionalConnections.Add(connection);
            }

            return connection;
        }

        /// <summary>
        /// A new, unopened connection of the provider of ConnectionType.
        /// </summary>
        protected virtual IDbConnection NewConnection()
        {
            IDbConnection connection;

            switch (ConnectionType)
            {
                case CAKEDBConnectionType.MySQL:
                    // MySQL always uses the user name and password. No Windows sign-in is applied
                    // for this provider.
                    MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder
                    {
                        Server = Server,
                        Database = DataBase,
                        UserID = User,
                        Password = password
                    };
                    connection = new MySqlConnection(builder.ConnectionString);
                    break;

                case CAKEDBConnectionType.SQL_SERVER:
                case CAKEDBConnectionType.MSSQL:
                case CAKEDBConnectionType.SqlServer:
                    SqlConnectionStringBuilder sqlServerBuilder = new SqlConnectionStringBuilder
                    {
                        DataSource = Server,
                        InitialCatalog = DataBase,
                        IntegratedSecurity = useWindowsAuthentication,
                        TrustServerCertificate = false
                    };
                    // With Windows authentication, IntegratedSecurity carries the sign-in, and the
                    // user name and password are left out of the string.
                    if (!useWindowsAuthentication)
                    {
                        sqlServerBuilder.UserID = User;
                        sqlServerBuilder.Password = password;
                    }
                    connection = new SqlConnection(sqlServerBuilder.ConnectionString);
                    break;

                case CAKEDBConnectionType.SQLite:
                case CAKEDBConnectionType.SQLITE:
                case CAKEDBConnectionType.Cake_Lib:
                    // Only DataBase is used, as the file path, so Server has no effect for SQLite.
                    connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = DataBase }.ConnectionString);
                    break;

                default:
                    // The message names the unsupported type. CheckConnection turns this into a
                    // false result with that text.
                    throw new NotSupportedException(string.Format("Database type {0} is not supported.", ConnectionType));
            }

            return connection;
        }

        public bool CheckConnection(ref string error)
        {
            try
            {
                // The using block closes and disposes the test connection as soon as it opens. Any
                // error from building or opening it lands in the catch block.
                using (IDbConnection connection = CreateConnection())
                {
                    connection.Open();
                }

                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        public void DisconnectAditionalConnections()
        {
            lock (mtx)
            {
                // Disposes every connection recorded so far and clears the list, so a second call
                // disposes nothing.
                foreach (IDbConnection connection in aditionalConnections)
                {
                    connection.Dispose();
                }

                aditionalConnections.Clear();
            }
        }
    }
}
