using Quarinor.Bll;
using Quarinor.Licensing;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// Opening the quality database that this client's SES server serves (Quarinor.Bll does not
    /// reach the licence server, so DataBaseManager gets this from here).
    /// </summary>
    internal static class DataBaseManagerRqsClientExtensions
    {
        extension(DataBaseManager)
        {
            /// <summary>
            /// A database manager on the quality database of the client's SES server; null when
            /// the server is not configured, does not answer or its database cannot be reached.
            /// </summary>
            public static DataBaseManager GetNewDbManagerFromRqsClient()
            {
                string server = null;
                int port = -1;
                GetIndexerFromSesServer.GetSesServerConfigurationParameters(ref server, ref port);
                RqsParameters rqsParameters = null;
                if (string.IsNullOrWhiteSpace(server) || port <= 0 || !LicenseChecker.GetRqsParameters(server, port, ref rqsParameters) || rqsParameters == null)
                {
                    return null;
                }
                Cake.IConnectionFactory.ICakeConnections factory = rqsParameters.CreateFactoryFromRqsParameters();
                return factory == null ? null : new DataBaseManager(factory, (byte)rqsParameters.IndexingConfigurationId, (byte)rqsParameters.RetrievalConfigurationId);
            }
        }
    }
}
