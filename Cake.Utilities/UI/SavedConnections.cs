using System;
using System.Data;
using System.IO;
using System.Linq;
using Quarinor.Licensing.Server;

namespace Cake.Utilities
{
    /// <summary>
    /// The repository connections the connection window keeps for the user: an XML file of connection rows (the
    /// database, its user, its password only when remembered, the indexer and retrieval configurations, the last use),
    /// offered again by last use.
    /// </summary>
    public class SavedConnections
    {
        private readonly string file;

        public SavedConnections()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "KnowledgeManager", "Connections.xml"))
        {
        }

        public SavedConnections(string file)
        {
            this.file = file;
            Connections = new RqsConnectionsDataSet();
            // The last use is a column the rows add when first set: here before the file's rows are read into it.
            Connections.RqsConnections.Columns.Add("LastUsageDate", typeof(DateTime));
            if (File.Exists(file))
            {
                Connections.ReadXml(file, XmlReadMode.ReadSchema);
            }
        }

        public RqsConnectionsDataSet Connections { get; private set; }

        /// <summary>
        /// The saved connections, the last used first.
        /// </summary>
        public RqsConnectionsDataSet.RqsConnectionsRow[] ByLastUse()
        {
            return Connections.RqsConnections.Rows.Cast<RqsConnectionsDataSet.RqsConnectionsRow>().OrderByDescending(row => row.LastUsageDate).ToArray();
        }

        /// <summary>
        /// The saved connection to the same database (type, server, name and user); null when there is none.
        /// </summary>
        public RqsConnectionsDataSet.RqsConnectionsRow Find(RqsConnectionsDataSet.RqsConnectionsRow connection)
        {
            return ByLastUse().FirstOrDefault(row => row.DbType == connection.DbType && string.Equals(row.DbServer, connection.DbServer, StringComparison.OrdinalIgnoreCase)
                && string.Equals(row.DbName, connection.DbName, StringComparison.OrdinalIgnoreCase) && row.DbUser == connection.DbUser);
        }

        /// <summary>
        /// Keeps the connection (a new one only when allowed): its password when remembered, its configurations, and now
        /// as its last use when asked; false when a new one is not allowed.
        /// </summary>
        public bool Save(RqsConnectionsDataSet.RqsConnectionsRow connection, bool rememberPassword, bool allowNewConnection, bool updateLastConnectedItem)
        {
            RqsConnectionsDataSet.RqsConnectionsRow saved = Find(connection);
            if (saved == null)
            {
                if (!allowNewConnection)
                {
                    return false;
                }
                saved = Connections.RqsConnections.NewRqsConnectionsRow();
                saved.Id = Connections.RqsConnections.Rows.Count == 0 ? 1 : ByLastUse().Max(row => row.Id) + 1;
                saved.DbType = connection.DbType;
                saved.DbServer = connection.DbServer;
                saved.DbName = connection.DbName;
                saved.DbUser = connection.DbUser;
                saved.UseWindowsAuthentication = connection.UseWindowsAuthentication;
                Connections.RqsConnections.Rows.Add(saved);
            }
            saved.DbPassword = rememberPassword ? connection.DbPassword : string.Empty;
            saved.IndexerConfigurationId = connection.IndexerConfigurationId;
            saved.RetrievalConfigurationId = connection.RetrievalConfigurationId;
            if (updateLastConnectedItem)
            {
                saved.LastUsageDate = DateTime.Now;
            }
            Write();
            return true;
        }

        public void Delete(RqsConnectionsDataSet.RqsConnectionsRow connection)
        {
            Connections.RqsConnections.Rows.Remove(connection);
            Write();
        }

        private void Write()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            Connections.WriteXml(file, XmlWriteMode.WriteSchema);
        }
    }
}
