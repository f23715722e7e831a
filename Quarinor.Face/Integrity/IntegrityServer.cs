using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Quarinor.Face.Enums;

namespace Quarinor.Face.Integrity
{
    /// <summary>
    /// An Integrity server ("http://host:port" in DatabaseServer) and its projects; a solution prefix narrows
    /// the projects to the ones whose name starts with it.
    /// </summary>
    public class IntegrityServer : IDatabase
    {
        public const string SolutionPrefixConnectionParam = "SolutionPrefix";
        private const string Tool = "integrity";
        private string connectionSource;
        private Dictionary<string, string> connectionParams = Face.ConnectionParams.Parse(null);

        public IntegrityServer(string connectionSource)
        {
            Capabilities = new DatabaseCapabilities();
            ConnectionSource = connectionSource;
        }

        public IntegrityServer(string serverUri, string login, string password, string solutionPrefix)
            : this(Face.ConnectionParams.Format(new[]
            {
                new KeyValuePair<string, string>(Face.ConnectionParams.Provider, "integrity"),
                new KeyValuePair<string, string>(Face.ConnectionParams.DatabaseServer, serverUri),
                new KeyValuePair<string, string>(Face.ConnectionParams.DatabaseLogin, login),
                new KeyValuePair<string, string>(Face.ConnectionParams.DatabasePassword, password),
                new KeyValuePair<string, string>(SolutionPrefixConnectionParam, solutionPrefix),
            }))
        {
        }

        public DatabaseType Type
        {
            get { return DatabaseType.Integrity; }
        }

        public string Server
        {
            get
            {
                string server;
                connectionParams.TryGetValue(Face.ConnectionParams.DatabaseServer, out server);
                return server;
            }
        }

        public string Name
        {
            get { return Server; }
        }

        public string User
        {
            get { return GetParameter(Face.ConnectionParams.DatabaseLogin, Face.ConnectionParams.ProjectLogin); }
        }

        public DatabaseCapabilities Capabilities { get; }

        public string ConnectionSource
        {
            get { return connectionSource; }
            set
            {
                connectionSource = value;
                connectionParams = Face.ConnectionParams.Parse(value);
                ReadQualityDatabaseChoice(this);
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
                return StoredConnectionSource(this, Face.ConnectionParams.DatabasePassword, Face.ConnectionParams.ProjectPassword, Face.ConnectionParams.ProjectLogin);
            }
        }

        public ReadOnlyCollection<IProject> Projects { get; private set; }

        public bool UseActiveQualityDatabase { get; set; } = true;

        public string CustomQualityDatabase { get; set; }

        /// <summary>
        /// Logs in and reads the projects (code and name a row). False when the server is unreachable, refuses
        /// the login, or DatabaseServer is no http address.
        /// </summary>
        public bool Connect()
        {
            Projects = null;
            Uri server;
            if (Uri.TryCreate(Server, UriKind.Absolute, out server))
            {
                string prefix = GetParameter(SolutionPrefixConnectionParam) ?? string.Empty;
                List<string[]> rows = RmsServerClient.Get(server.Host, server.Port.ToString(), Tool, "projects", User, GetParameter(Face.ConnectionParams.DatabasePassword, Face.ConnectionParams.ProjectPassword));
                Projects = rows?.Where(r => r.Length > 1 && r[1].StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).Select(r => (IProject)new IntegrityProject(this, r[0], r[1])).ToList().AsReadOnly();
            }

            return Projects != null;
        }

        public void Disconnect()
        {
            Projects = null;
        }

        public IProject GetProjectByCode(string code)
        {
            return ProjectByCode(this, code);
        }

        /// <summary>
        /// The database's project of that code (exact case), connecting first when its projects are not read yet.
        /// </summary>
        internal static IProject ProjectByCode(IDatabase database, string code)
        {
            if (database.Projects == null)
            {
                database.Connect();
            }

            return database.Projects?.FirstOrDefault(p => string.Compare(p.Code, code, false) == 0);
        }

        /// <summary>
        /// The quality database choice of the database's connection parameters: the active one unless
        /// UseActiveQualityDatabase says false; the custom one when one is named.
        /// </summary>
        internal static void ReadQualityDatabaseChoice(IDatabase database)
        {
            string useActive;
            bool active;
            database.UseActiveQualityDatabase = !database.ConnectionParams.TryGetValue(Face.ConnectionParams.UseActiveQualityDatabase, out useActive) || !bool.TryParse(useActive, out active) || active;
            string custom;
            database.CustomQualityDatabase = database.ConnectionParams.TryGetValue(Face.ConnectionParams.CustomQualityDatabase, out custom) && !string.IsNullOrWhiteSpace(custom) ? custom : null;
        }

        /// <summary>
        /// The database's connection parameters without the withheld ones (passwords...), with its quality database choice.
        /// </summary>
        internal static string StoredConnectionSource(IDatabase database, params string[] withheld)
        {
            var stored = withheld.Concat(new[] { Face.ConnectionParams.UseActiveQualityDatabase, Face.ConnectionParams.CustomQualityDatabase }).ToList();
            var parameters = database.ConnectionParams.Where(p => !stored.Contains(p.Key, StringComparer.OrdinalIgnoreCase)).ToList();
            parameters.Add(new KeyValuePair<string, string>(Face.ConnectionParams.UseActiveQualityDatabase, database.UseActiveQualityDatabase.ToString()));
            parameters.Add(new KeyValuePair<string, string>(Face.ConnectionParams.CustomQualityDatabase, database.CustomQualityDatabase ?? string.Empty));
            return Face.ConnectionParams.Format(parameters);
        }

        private string GetParameter(params string[] keys)
        {
            string value = null;
            foreach (string key in keys)
            {
                if (connectionParams.TryGetValue(key, out value) && !string.IsNullOrEmpty(value))
                {
                    break;
                }
            }

            return value;
        }
    }
}
