using Cake.ConnectionFactory.Enums;
using Cake.IConnectionFactory;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace Cake.ConnectionFactory.Access
{
    /// <summary>
    /// The connections of one Access database file. Jet does not run here: the file is an SQLite
    /// database, opened through System.Data.SQLite, which takes the same SQL and "?" parameters.
    /// </summary>
    public class AccessCakeConnections : ICakeConnections
    {
        private readonly List<IDbConnection> aditionalConnections = new List<IDbConnection>();
        private readonly object mtx = new object();

        public CAKEDBConnectionType ConnectionType { get; }

        public string Server { get; }

        public string DataBase { get; }

        public string User { get; }

        public string SecurityInformation { get; }

        public AccessCakeConnections(CAKEDBConnectionType connectionType, string server, string dataBase, string user, string securityInformation)
        {
            ConnectionType = connectionType;
            Server = server;
            DataBase = dataBase;
            User = user;
            SecurityInformation = securityInformation;
        }

        public IDbConnection CreateConnection()
        {
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder
            {
                DataSource = DataBase,
                FailIfMissing = true
            };
            IDbConnection connection = new SQLiteConnection(builder.ConnectionString);

            lock (mtx)
            {
                aditionalConnections.Add(connection);
            }

            return connection;
        }

        public bool CheckConnection(ref string error)
        {
            try
            {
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
                foreach (IDbConnection connection in aditionalConnections)
                {
                    connection.Dispose();
                }

                aditionalConnections.Clear();
            }
        }
    }
}
