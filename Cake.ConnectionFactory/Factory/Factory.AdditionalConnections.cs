using Cake.ConnectionFactory.Enums;
using Cake.IConnectionFactory;

namespace Cake.ConnectionFactory.Factory
{
    public static partial class Factory
    {
        /// <summary>
        /// True when a database can be reached (error says why not). With openAditionalConnections the connections
        /// made for it are handed back in aditionalConnections for the session to work on (and to disconnect).
        /// </summary>
        public static bool CheckConnection(CAKEDBConnectionType connectionType, string server, string dataBase, string user, string password,
            bool useWindowsAuthentication, bool openAditionalConnections, bool keepConnectionOpen, string securityInformation, ref string error,
            ref ICakeConnections aditionalConnections)
        {
            ICakeConnections connections = CreateFactory(connectionType, server, dataBase, user, password, useWindowsAuthentication, securityInformation, ref error);
            if (!CheckConnection(connections, openAditionalConnections, keepConnectionOpen, ref error))
            {
                return false;
            }
            if (openAditionalConnections)
            {
                aditionalConnections = connections;
            }
            return true;
        }
    }
}
