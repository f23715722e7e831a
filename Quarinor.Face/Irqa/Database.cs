using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Quarinor.Face.Enums;
using Quarinor.Face.Integrity;

namespace Quarinor.Face.Irqa
{
    /// <summary>
    /// An IRQA repository (its data source name in Dsn) on the IRQA server, and its projects with their user groups.
    /// </summary>
    public class Database : IDatabase
    {
        internal const string Tool = "irqa";
        private string connectionSource;
        private Dictionary<string, string> connectionParams = Face.ConnectionParams.Parse(null);

        public Database(string connectionSource)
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
            get { return Environment.GetEnvironmentVariable(Session.ServerSetting); }
        }

        public string Name
        {
            get { return GetParameter(Face.ConnectionParams.Dsn); }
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

        /// <summary>
        /// The connection string to store: without the password, with the quality database choice.
        /// </summary>
        public string RmsConnectionSource
        {
            get
            {
                return IntegrityServer.StoredConnectionSource(this, Face.ConnectionParams.ProjectPassword);
            }
        }

        public ReadOnlyCollection<IProject> Projects { get; private set; }

        public bool UseActiveQualityDatabase { get; set; } = true;

        public string CustomQualityDatabase { get; set; }

        /// <summary>
        /// Logs in and reads the repository's projects (data source name, code, name and user groups "id:name,..."
        /// a row). False when the server is unreachable or refuses the login.
        /// </summary>
        public bool Connect()
        {
            Projects = null;
            string host;
            string port;
            if (Session.GetServer(out host, out port))
            {
                List<string[]> rows = RmsServerClient.Get(host, port, Tool, "projects", User, GetParameter(Face.ConnectionParams.ProjectPassword));
                Projects = rows?.Where(r => r.Length > 2 && string.Compare(r[0], Name, true) == 0)
                    .Select(r => (IProject)new Project(this, r[1], r[2], r.Length > 3 ? r[3] : null)).ToList().AsReadOnly();
            }

            return Projects != null;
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
