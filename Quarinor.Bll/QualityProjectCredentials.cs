using System.Collections.Generic;
using System.Linq;
using Quarinor.Dal;

namespace Quarinor.Bll
{
    /// <summary>
    /// The credentials remembered for the connections of one quality project.
    /// </summary>
    public class QualityProjectCredentials
    {
        public int QualityProjectId { get; set; }

        public List<QualityProjectConnectionCredentials> ConnectionCredentials { get; set; } = new List<QualityProjectConnectionCredentials>();

        /// <summary>
        /// The credentials of a connection, added empty the first time it is asked for.
        /// </summary>
        public QualityProjectConnectionCredentials GetCredentials(QualityProjectDataSet.QualityProjectConnectionRow connection)
        {
            QualityProjectConnectionCredentials credentials = ConnectionCredentials.FirstOrDefault(c => c.ConnectionId == connection.Id);
            if (credentials == null)
            {
                credentials = new QualityProjectConnectionCredentials { ConnectionId = connection.Id };
                ConnectionCredentials.Add(credentials);
            }
            credentials.Connection = connection;
            return credentials;
        }
    }
}
