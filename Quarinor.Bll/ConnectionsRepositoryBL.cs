/*
 * Stores the saved connections in one XML file whose path is fixed in the constructor. Each public
 * method reads the whole file into a new table through GetConnections, changes that table in
 * memory and, on success, writes all of it back through Save, so nothing but the path is kept
 * between calls. Names are unique without regard to case, ids are one more than the highest
 * present, and imports rename a clashing name rather than fail.
 */
using System;
using System.IO;
using System.Linq;
using Cake.Engine;
using Cake.Engine.RmsConnections;

namespace Quarinor.Bll
{
    /// <summary>
    /// The saved connections to the requirements tools: kept in the user's file, or in this
    /// machine's shared file when the user's is not used (QUARINOR_CONNECTIONS_FILE points elsewhere).
    /// </summary>
    public partial class ConnectionsRepositoryBL
    {
        private readonly string filePath;

        public ConnectionsRepositoryBL(bool useLocalUserFile)
        {
            filePath = Environment.GetEnvironmentVariable("QUARINOR_CONNECTIONS_FILE");
            // A non-blank QUARINOR_CONNECTIONS_FILE wins over useLocalUserFile. Otherwise true
            // selects the ApplicationData folder and false the machine-wide CommonApplicationData
            // folder, each with Quarinor and RmsConnections.xml beneath it.
            if (string.IsNullOrWhiteSpace(filePath))
            {
                Environment.SpecialFolder folder = useLocalUserFile ? Environment.SpecialFolder.ApplicationData : Environment.SpecialFolder.CommonApplicationData;
                filePath = Path.Combine(Environment.GetFolderPath(folder), "Quarinor", "RmsConnections.xml");
            }
        }

        /// <summary>
        /// The saved connections, the last used first.
        /// </summary>
        public RmsConnectionsDataTable GetConnections()
        {
            RmsConnectionsDataTable connections = new RmsConnectionsDataTable().EnsureSavedConnectionColumns();
            // A missing file leaves the table empty, so callers see no connections rather than an
            // error.
            if (File.Exists(filePath))
            {
                connections.ReadXml(filePath);
            }
            // Only DefaultView is sorted, by last use; Rows keep file order, and the methods below
            // search all of Rows.
            connections.DefaultView.Sort = "LastUsageDate DESC";
            return connections;
        }

        /// <summary>
        /// Whether a saved connection other than connectionId has that name (names are compared without case).
        /// </summary>
        public bool ExistsConnectionName(string connectionName, int? connectionId)
        {
            return IsNameUsed(GetConnections(), connectionName, connectionId);
        }

        /// <summary>
        /// newConnectionId is written only once the name checks pass; on failure the caller's value
        /// is left as it was.
        /// </summary>
        public bool AddConnection(string connectionName, string connectionDescription, RequirementManagementSystem rms, string serverName, string projectName, string projectInternalCode, string connectionString, ref int newConnectionId)
        {
            RmsConnectionsDataTable connections = GetConnections();
            if (string.IsNullOrWhiteSpace(connectionName) || IsNameUsed(connections, connectionName, null))
            {
                return false;
            }
            newConnectionId = NextId(connections);
            // The arguments here run connection string, internal code, null, project name, id,
            // which is not this method's parameter order, so keep that order when editing.
            RmsConnectionsRow row = connections.AddRmsConnectionsRow(connectionName, connectionDescription, (int)rms, serverName, connectionString, projectInternalCode, null, projectName, newConnectionId);
            row["CreationDate"] = DateTime.Now;
            return Save(connections);
        }

        /// <summary>
        /// Adds a copy of a connection under a name not yet used ("name (2)", "name (3)", ...).
        /// </summary>
        public bool ImportNewConnection(RmsConnectionsRow connection)
        {
            RmsConnectionsDataTable connections = GetConnections();
            return Import(connections, connection) && Save(connections);
        }

        public bool ImportNewConnections(RmsConnectionsDataTable importedConnections)
        {
            RmsConnectionsDataTable connections = GetConnections();
            bool imported = true;
            // Each import checks names against rows added earlier in this loop, so two imported
            // rows named A become A and A (2) when A is not yet saved.
            foreach (RmsConnectionsRow connection in importedConnections.EnsureSavedConnectionColumns().Rows.Cast<RmsConnectionsRow>().ToList())
            {
                // One row with a blank name makes the result false. Then nothing is saved, not
                // even the valid rows already added in memory.
                imported &= Import(connections, connection);
            }
            return imported && Save(connections);
        }

        public bool DeleteConnectionById(int connectionId)
        {
            RmsConnectionsDataTable connections = GetConnections();
            RmsConnectionsRow row = connections.Rows.Cast<RmsConnectionsRow>().FirstOrDefault(r => r.Id == connectionId);
            if (row == null)
            {
                return false;
            }
            // Removing the row with the highest id lets NextId hand that id out again: with ids 1,
            // 2 and 3, deleting 3 makes the next new id 3.
            connections.Rows.Remove(row);
            return Save(connections);
        }

        public bool DeleteAllConnections()
        {
            RmsConnectionsDataTable connections = GetConnections();
            connections.Rows.Clear();
            return Save(connections);
        }

        public bool UpdateLastUsageDateById(int connectionId)
        {
            RmsConnectionsDataTable connections = GetConnections();
            RmsConnectionsRow row = connections.Rows.Cast<RmsConnectionsRow>().FirstOrDefault(r => r.Id == connectionId);
            if (row == null)
            {
                return false;
            }
            row.NullableLastUsageDate = DateTime.Now;
            return Save(connections);
        }

        private static bool Import(RmsConnectionsDataTable connections, RmsConnectionsRow connection)
        {
            if (string.IsNullOrWhiteSpace(connection.ConnectionName))
            {
                return false;
            }
            string name = connection.ConnectionName;
            // With "Alpha" and "alpha (2)" saved, importing "Alpha" tries "Alpha (2)", finds it
            // used without regard to case, and settles on "Alpha (3)".
            for (int copy = 2; IsNameUsed(connections, name, null); copy++)
            {
                name = string.Format("{0} ({1})", connection.ConnectionName, copy);
            }
            // Only the fields passed here are copied; the copy gets a new id and its own creation
            // date.
            RmsConnectionsRow row = connections.AddRmsConnectionsRow(name, connection.ConnectionDescription, (int)connection.ConnectionType, connection.ConnectionServer, connection.ConnectionString,
                connection.ConnectionProjectInternalCode, null, connection.ConnectionProjectName, NextId(connections));
            row["CreationDate"] = DateTime.Now;
            return true;
        }

        private static bool IsNameUsed(RmsConnectionsDataTable connections, string connectionName, int? connectionId)
        {
            // A null connectionId counts every row, because an int never equals null. A given id
            // excludes that row, so a connection can keep its own name.
            return connections.Rows.Cast<RmsConnectionsRow>().Any(row => string.Equals(row.ConnectionName, connectionName, StringComparison.OrdinalIgnoreCase) && row.Id != connectionId);
        }

        private static int NextId(RmsConnectionsDataTable connections)
        {
            // Ids 1 and 4 give 5; an empty table gives 1.
            return connections.Rows.Count == 0 ? 1 : connections.Rows.Cast<RmsConnectionsRow>().Max(row => row.Id) + 1;
        }

        private bool Save(RmsConnectionsDataTable connections)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            // WriteSchema stores the schema with the data so ReadXml restores the column types.
            // Any IO failure throws instead of returning false, so the result is true whenever the
            // method returns.
            connections.WriteXml(filePath, System.Data.XmlWriteMode.WriteSchema);
            return true;
        }
    }
}
