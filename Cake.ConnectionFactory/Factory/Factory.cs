using Cake.ConnectionFactory.Enums;
using Cake.IConnectionFactory;

namespace Cake.ConnectionFactory.Factory
{
    /// <summary>
    /// Makes the connections of a database from its type, server, name and credentials.
    /// </summary>
    public static partial class Factory
    {
        /// <summary>
        /// Makes the connections of a database. With checkConnection the database is reached once,
        /// and null comes back with the reason in error when it can't be.
        /// </summary>
        public static ICakeConnections CreateFactory(CAKEDBConnectionType connectionType, string server, string dataBase, string user, string password,
            bool useWindowsAuthentication, string securityInformation, ref string error, bool checkConnection = false, bool keepConnectionOpen = false)
        {
            CakeConnections connections = new CakeConnections(connectionType, server, dataBase, user, password, useWindowsAuthentication, securityInformation);

            if (checkConnection && !connections.CheckConnection(ref error))
            {
                return null;
            }

            return connections;
        }

        /// <summary>
        /// True when the database of these connections can be reached.
        /// </summary>
        public static bool CheckConnection(ICakeConnections connections, bool openAditionalConnections, bool keepConnectionOpen, ref string error)
        {
            if (connections == null)
            {
                error = "No connection.";
                return false;
            }

            return connections.CheckConnection(ref error);
        }
    }
}
