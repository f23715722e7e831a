using System.Collections.Generic;
using System.Collections.ObjectModel;
using Quarinor.Face.Enums;
using Quarinor.Face.Integrity;

namespace Quarinor.Face
{
    /// <summary>
    /// A repository face opened from its connection source alone (a folder or file of a file-based tool, or a
    /// service address): the tools behind them are hosts not rebuilt here, so the face keeps its connection
    /// parameters and quality database choice and lists no projects.
    /// </summary>
    public abstract class SourceDatabase : IDatabase
    {
        private string connectionSource;
        private Dictionary<string, string> connectionParams = Face.ConnectionParams.Parse(null);

        protected SourceDatabase(string connectionSource)
        {
            Capabilities = new DatabaseCapabilities();
            ConnectionSource = connectionSource;
        }

        public DatabaseType Type
        {
            get { return DatabaseType.Unknown; }
        }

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

        public bool Connect()
        {
            Projects = new List<IProject>().AsReadOnly();
            return true;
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
