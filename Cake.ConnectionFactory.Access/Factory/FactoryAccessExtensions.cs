/*
 * Creates both the connection set of a database and one connection to it, reporting failure
 * through a false result instead of an exception. Access-family types (OLEDB, MSAccess, Access)
 * get an AccessCakeConnections whose connection is tested first. Every other type goes to
 * Factory.CreateFactory. The connection is then created, and opened if asked.
 */
using Cake.ConnectionFactory.Access;
using Cake.ConnectionFactory.Enums;
using Cake.IConnectionFactory;
using System;
using System.Data;

namespace Cake.ConnectionFactory.Factory
{
    /// <summary>
    /// Factory.CreateConnectionFromFactory, declared beside Factory (Cake.ConnectionFactory) as a
    /// static extension member, with the Access path that file has not.
    /// </summary>
    public static class FactoryAccessExtensions
    {
        /// <summary>
        /// This is a C# extension block on the Factory type, so the method is called as
        /// Factory.CreateConnectionFromFactory.
        /// </summary>
        extension(Factory)
        {
            /// <summary>
            /// Makes the connections of a database and one connection to it (opened with
            /// keepConnectionOpen). False with the reason in message when the database can't be reached.
            /// </summary>
            public static bool CreateConnectionFromFactory(CAKEDBConnectionType connectionType, string server, string dataBase, string user, string password,
                bool useWindowsAuthentication, string securityInformation, out string message, out ICakeConnections connectionFactory,
                out IDbConnection connection, out string query, bool keepConnectionOpen)
            {
                // These out values are assigned before any exit, so every path leaves them
                // defined.
                message = string.Empty;
                query = string.Empty;
                connection = null;

                switch (connectionType)
                {
                    case CAKEDBConnectionType.OLEDB:
                    case CAKEDBConnectionType.MSAccess:
                    case CAKEDBConnectionType.Access:
                        connectionFactory = new AccessCakeConnections(connectionType, server, dataBase, user, securityInformation);
                        // A failed test returns false, with CheckConnection's error already placed
                        // in message.
                        if (!connectionFactory.CheckConnection(ref message))
                        {
                            connectionFactory = null;
                        }
                        break;

                    default:
                        // A null result from CreateFactory also ends in a false return below.
                        // Whatever message CreateFactory reports is passed back as is.
                        connectionFactory = Factory.CreateFactory(connectionType, server, dataBase, user, password, useWindowsAuthentication, securityInformation, ref message, true);
                        break;
                }

                if (connectionFactory == null)
                {
                    return false;
                }

                try
                {
                    // Without keepConnectionOpen the caller gets an unopened connection.
                    connection = connectionFactory.CreateConnection();

                    if (keepConnectionOpen)
                    {
                        connection.Open();
                    }
                }
                catch (Exception ex)
                {
                    // On failure, the exception's text replaces message, and both out objects are
                    // cleared, so a false result never comes with a usable factory.
                    message = ex.Message;
                    connection = null;
                    connectionFactory = null;
                    return false;
                }

                return true;
            }
        }
    }
}
