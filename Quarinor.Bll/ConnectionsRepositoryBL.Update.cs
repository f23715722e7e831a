/*
 * Overwrites the editable fields of one saved connection in a freshly read copy of the connections
 * file and writes the whole table back, leaving its id and dates untouched.
 */
using System.Linq;
using Cake.Engine;
using Cake.Engine.RmsConnections;

namespace Quarinor.Bll
{
    public partial class ConnectionsRepositoryBL
    {
        /// <summary>
        /// Saves the edited connection. False when there is no such connection or another one bears the name.
        /// </summary>
        public bool UpdateConnection(int connectionId, string connectionName, string connectionDescription, RequirementManagementSystem rms, string serverName, string projectName, string projectInternalCode, string connectionString)
        {
            RmsConnectionsDataTable connections = GetConnections();
            RmsConnectionsRow row = connections.Rows.Cast<RmsConnectionsRow>().FirstOrDefault(r => r.Id == connectionId);
            // Fails without writing when the id is unknown, the name is blank, or another row
            // already has the name ignoring case. Keeping the row's own name is allowed because
            // its id is excluded.
            if (row == null || string.IsNullOrWhiteSpace(connectionName) || ExistsConnectionName(connectionName, connectionId))
            {
                return false;
            }
            row.ConnectionName = connectionName;
            row.ConnectionDescription = connectionDescription;
            // The connection type is stored as its integer value, through the column name.
            row["ConnectionTypeAsInteger"] = (int)rms;
            row.ConnectionServer = serverName;
            row.ConnectionProjectName = projectName;
            row.ConnectionProjectInternalCode = projectInternalCode;
            row.ConnectionString = connectionString;
            return Save(connections);
        }
    }
}
