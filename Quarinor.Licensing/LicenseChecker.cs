/*
 * Asks a server over a line-based TCP exchange whether it is up, for a repository database's
 * parameters and for a repository connection, and opens a connection factory on the quality
 * database those parameters describe. Each request opens its own client, waits at most
 * ConnectTimeoutMilliseconds to connect, writes one command line with an id and reads a fixed
 * sequence of lines after an "OK". The three network methods turn a timeout, a refusal, a
 * malformed answer or an exception into false instead of throwing.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace Quarinor.Licensing
{
    /// <summary>
    /// Talks to the SES (Quarinor) server.
    /// </summary>
    public static partial class LicenseChecker
    {
        /// <summary>
        /// Bounds every connect attempt, so an unreachable host makes a method return false after
        /// about 3 seconds.
        /// </summary>
        private const int ConnectTimeoutMilliseconds = 3000;

        /// <summary>
        /// True when the server accepts a connection on its port.
        /// </summary>
        public static bool IsQuarinorServerRunning(string server, int port)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    // Wait returns false on timeout, and rethrows a refused connection as an
                    // AggregateException that the catch turns into false; Connected is checked
                    // too, so only a completed, live connection counts.
                    return client.ConnectAsync(server, port).Wait(ConnectTimeoutMilliseconds) && client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Asks the server for the parameters of the repository database with the given id. The
        /// server answers "OK" and one parameter per line, or refuses; false when it refuses or
        /// can't be reached.
        /// </summary>
        public static bool GetRqsParametersById(string server, int port, ref RqsParameters rqsParameters, int databaseId)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    if (!client.ConnectAsync(server, port).Wait(ConnectTimeoutMilliseconds))
                    {
                        return false;
                    }

                    // Reader and writer share one stream; AutoFlush sends the command at once,
                    // otherwise ReadLine would wait for an answer to a request still buffered on
                    // this side.
                    using (NetworkStream stream = client.GetStream())
                    using (StreamWriter writer = new StreamWriter(stream) { AutoFlush = true })
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        // For example, databaseId 5 sends the line "RQSPARAMETERS 5"; 0 asks for
                        // the active database.
                        writer.WriteLine("RQSPARAMETERS " + databaseId);
                        // Any first line other than exactly "OK", including null when the server
                        // closes the connection, is a refusal, and rqsParameters keeps the
                        // caller's value.
                        if (reader.ReadLine() != "OK")
                        {
                            return false;
                        }

                        // Each ReadLine takes the next line, so the order is fixed: OK, a source,
                        // "1", a server, a name, a user, a password, "True", "3", "4" fill these
                        // fields in turn. A missing or non-numeric line makes int.Parse or
                        // bool.Parse throw, which ends in false.
                        RqsParameters parameters = new RqsParameters
                        {
                            FlexLmLicenseSource = reader.ReadLine(),
                            RqsDbType = (Server.QuarinorDbType)int.Parse(reader.ReadLine()),
                            RqsDbServer = reader.ReadLine(),
                            RqsDbName = reader.ReadLine(),
                            RqsDbUser = reader.ReadLine(),
                            RqsDbPassword = reader.ReadLine(),
                            RqsDbUseWindowsAuthentication = bool.Parse(reader.ReadLine()),
                            IndexingConfigurationId = int.Parse(reader.ReadLine()),
                            RetrievalConfigurationId = int.Parse(reader.ReadLine())
                        };
                        parameters.RqsDbConnectionId = databaseId;
                        // The caller's reference is replaced only after every line has parsed, so
                        // a failure part-way never leaves half-filled parameters.
                        rqsParameters = parameters;
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    
        /// <summary>
        /// The parameters of the active repository database (the one the server names without an id).
        /// </summary>
        public static bool GetRqsParameters(string server, int port, ref RqsParameters rqsParameters)
        {
            return GetRqsParametersById(server, port, ref rqsParameters, 0);
        }

        /// <summary>
        /// Asks the server for a repository connection: "OK", then its database type, server, database,
        /// user, password, Windows authentication, security information, indexer and retrieval configuration ids.
        /// </summary>
        public static bool GetConnectionById(string server, int port, ref Server.RqsConnectionsDataSet.RqsConnectionsRow connection, int connectionId)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    if (!client.ConnectAsync(server, port).Wait(ConnectTimeoutMilliseconds))
                    {
                        return false;
                    }
                    using (NetworkStream stream = client.GetStream())
                    using (StreamWriter writer = new StreamWriter(stream) { AutoFlush = true })
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        // The same exchange with the CONNECTION command; e.g. connectionId 12
                        // sends "CONNECTION 12".
                        writer.WriteLine("CONNECTION " + connectionId);
                        if (reader.ReadLine() != "OK")
                        {
                            return false;
                        }
                        // The row is created from and added to a fresh table of its own, so the
                        // caller gets an attached row whose Table has just that one row.
                        Server.RqsConnectionsDataSet.RqsConnectionsDataTable table = new Server.RqsConnectionsDataSet.RqsConnectionsDataTable();
                        Server.RqsConnectionsDataSet.RqsConnectionsRow row = (Server.RqsConnectionsDataSet.RqsConnectionsRow)table.NewRow();
                        row.Id = connectionId;
                        // The database type arrives as its integer value; an enum cast doesn't
                        // check range, so an unknown number is kept as is.
                        row.DbType = (Cake.ConnectionFactory.Enums.CAKEDBConnectionType)int.Parse(reader.ReadLine());
                        row.DbServer = reader.ReadLine();
                        row.DbName = reader.ReadLine();
                        row.DbUser = reader.ReadLine();
                        row.DbPassword = reader.ReadLine();
                        row.UseWindowsAuthentication = bool.Parse(reader.ReadLine());
                        row.SecurityInformation = reader.ReadLine();
                        row.IndexerConfigurationId = int.Parse(reader.ReadLine());
                        row.RetrievalConfigurationId = int.Parse(reader.ReadLine());
                        table.Rows.Add(row);
                        connection = row;
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the quality database's parameters from the server and opens a connection factory on them;
        /// true when the database answers.
        /// </summary>
        public static bool IsQualityDbAccesible(string server, int port, string user, string password, bool windowsAuthentication, int? qualityDatabaseId, ref bool isLicenseServerUsed, ref RqsParameters rqsParameters, ref Cake.IConnectionFactory.ICakeConnections connectionFactory, ref string errorMessage)
        {
            // Set first, so it is true even when this method returns false.
            isLicenseServerUsed = true;
            // A null id falls back to 0, the active database; on this failure errorMessage keeps
            // the caller's value.
            if (!GetRqsParametersById(server, port, ref rqsParameters, qualityDatabaseId ?? 0))
            {
                return false;
            }
            // Only MySql maps to MySQL; every other reported type is opened as SqlServer.
            Cake.ConnectionFactory.Enums.CAKEDBConnectionType type = rqsParameters.RqsDbType == Server.QuarinorDbType.MySql
                ? Cake.ConnectionFactory.Enums.CAKEDBConnectionType.MySQL : Cake.ConnectionFactory.Enums.CAKEDBConnectionType.SqlServer;
            string error = string.Empty;
            // The caller's user and password win unless null, empty or whitespace; e.g. user ""
            // and password "x" take the server's user with password "x". Windows authentication is
            // used when either side asks for it.
            connectionFactory = Cake.ConnectionFactory.Factory.Factory.CreateFactory(type, rqsParameters.RqsDbServer, rqsParameters.RqsDbName,
                string.IsNullOrWhiteSpace(user) ? rqsParameters.RqsDbUser : user, string.IsNullOrWhiteSpace(password) ? rqsParameters.RqsDbPassword : password,
                windowsAuthentication || rqsParameters.RqsDbUseWindowsAuthentication, null, ref error, true);
            // The factory's error text is passed on only when no factory came back; on success
            // errorMessage becomes null.
            errorMessage = connectionFactory == null ? error : null;
            return connectionFactory != null;
        }
}
}
