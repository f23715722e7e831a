using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Quarinor.Face.Enums;
using Quarinor.Face.Integrity;

namespace Quarinor.Face
{
    /// <summary>
    /// A repository face opened from its connection source alone (a folder or file of a file-based tool, or a
    /// service address): it keeps its connection parameters and quality database choice, and connecting lists
    /// the projects its tool reads from the source.
    /// </summary>
    public abstract class SourceDatabase : IDatabase
    {
        private string connectionSource;
        private Dictionary<string, string> connectionParams = Face.ConnectionParams.Parse(null);

        protected SourceDatabase(string connectionSource, DatabaseType type)
        {
            Capabilities = new DatabaseCapabilities();
            ConnectionSource = connectionSource;
            Type = type;
        }

        public DatabaseType Type { get; }

        public string Server
        {
            get { return GetParameter(Face.ConnectionParams.DatabaseServer); }
        }

        public string Name
        {
            get { return connectionSource; }
        }

        public string User
        {
            get { return GetParameter(Face.ConnectionParams.ProjectLogin); }
        }

        public DatabaseCapabilities Capabilities { get; }

        public string ConnectionSource
        {
            get { return connectionSource; }
            set
            {
                connectionSource = value;
                connectionParams = Face.ConnectionParams.Parse(value);
                IntegrityServer.ReadQualityDatabaseChoice(this);
            }
        }

        public Dictionary<string, string> ConnectionParams
        {
            get { return connectionParams; }
        }

        public string RmsConnectionSource
        {
            get { return IntegrityServer.StoredConnectionSource(this, Face.ConnectionParams.ProjectPassword, Face.ConnectionParams.DatabasePassword); }
        }

        public ReadOnlyCollection<IProject> Projects { get; private set; }

        public bool UseActiveQualityDatabase { get; set; } = true;

        public string CustomQualityDatabase { get; set; }

        /// <summary>
        /// Lists the source's projects; false when the source is not there to read.
        /// </summary>
        public bool Connect()
        {
            Projects = ReadProjects()?.ToList().AsReadOnly();
            return Projects != null;
        }

        /// <summary>
        /// The projects the source holds, or null when it cannot be read (a tool whose source is not read here).
        /// </summary>
        protected virtual IEnumerable<IProject> ReadProjects()
        {
            return null;
        }

        public void Disconnect()
        {
            Projects = null;
        }

        public IProject GetProjectByCode(string code)
        {
            return IntegrityServer.ProjectByCode(this, code);
        }

        private string GetParameter(string key)
        {
            string value;
            return connectionParams.TryGetValue(key, out value) ? value : null;
        }
    }
}
