using Cake.ConnectionFactory.Enums;
using Cake.IConnectionFactory;
using Quarinor.Licensing.Server;

namespace Quarinor.Licensing
{
    /// <summary>
    /// Opening the quality database that the SES server's parameters describe.
    /// </summary>
    public static class RqsParametersExtensions
    {
        extension(RqsParameters rqsParameters)
        {
            /// <summary>
            /// The server gives no database user (and no Windows authentication): the client must
            /// ask the user for the quality database's user and password.
            /// </summary>
            public bool NeedsQuarinorClientToAskForQualityDatabaseUserAndPassword
            {
                get { return !rqsParameters.RqsDbUseWindowsAuthentication && string.IsNullOrWhiteSpace(rqsParameters.RqsDbUser); }
            }
        }

        /// <summary>
        /// A connection factory on the quality database; null when it cannot be reached.
        /// </summary>
        public static ICakeConnections CreateFactoryFromRqsParameters(this RqsParameters rqsParameters)
        {
            string error = string.Empty;
            return Cake.ConnectionFactory.Factory.Factory.CreateFactory(rqsParameters.RqsDbType.GetCAKEDBConnectionType(), rqsParameters.RqsDbServer, rqsParameters.RqsDbName,
                rqsParameters.RqsDbUser, rqsParameters.RqsDbPassword, rqsParameters.RqsDbUseWindowsAuthentication, null, ref error, true);
        }

        public static CAKEDBConnectionType GetCAKEDBConnectionType(this QuarinorDbType dbType)
        {
            switch (dbType)
            {
                case QuarinorDbType.MySql:
                    return CAKEDBConnectionType.MySQL;
                case QuarinorDbType.Access:
                    return CAKEDBConnectionType.Access;
                default:
                    return CAKEDBConnectionType.SqlServer;
            }
        }
    }
}
