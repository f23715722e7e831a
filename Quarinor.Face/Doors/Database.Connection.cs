using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Quarinor.Face.Doors
{
    /// <summary>
    /// A DOORS database reached through its server ("port@server" in DatabaseServer): its projects are
    /// loaded a few folder levels at a time (MaxRmsLevelsByOperation); the deeper folders stay as not loaded
    /// paths until they are opened.
    /// </summary>
    public partial class Database
    {
        private const string Tool = "doors";
        private const int DefaultLevelsByOperation = 2;
        private string connectionSource;
        private Dictionary<string, string> connectionParams = Face.ConnectionParams.Parse(null);
        private List<IProject> projects;
        private List<string> notLoadedPaths;
        private List<string[]> catalog;
        // The database that names the server, handed to the projects: this one, or the one Connect made.
        private Database owner;
        private bool autoCloseErrorWindow = true;
        private bool loadAllLevelsWhenOpeningProject;

        public Database(string connectionSource)
            : this(GetHost(connectionSource), GetDatabaseServer(connectionSource))
        {
            ConnectionSource = connectionSource;
        }

        public Database(string version, string additionalParameters, bool isClient, int loadingLogVerboseLevel)
            : this(null, null)
        {
            Version = version;
            AdditionalParameters = additionalParameters;
            IsLoadingLogVerboseLevelEnabled = loadingLogVerboseLevel > 0;
        }

        public string Version { get; private set; }

        public string AdditionalParameters { get; private set; }

        public string ConnectionSource
        {
            get { return connectionSource; }
            set
            {
                connectionSource = value;
                connectionParams = Face.ConnectionParams.Parse(value);
                string useActive;
                UseActiveQualityDatabase = !connectionParams.TryGetValue(Face.ConnectionParams.UseActiveQualityDatabase, out useActive) || !bool.TryParse(useActive, out bool active) || active;
                string custom;
                CustomQualityDatabase = connectionParams.TryGetValue(Face.ConnectionParams.CustomQualityDatabase, out custom) && !string.IsNullOrWhiteSpace(custom) ? custom : null;
                catalog = null;
            }
        }

        public Dictionary<string, string> ConnectionParams
        {
            get { return connectionParams; }
        }

        /// <summary>
        /// The connection string to store: without the login and password (they are stored apart), with the
        /// quality database choice.
        /// </summary>
        public string RmsConnectionSource
        {
            get
            {
                var parameters = connectionParams.Where(p => !IsCredential(p.Key) && string.Compare(p.Key, Face.ConnectionParams.UseActiveQualityDatabase, true) != 0 && string.Compare(p.Key, Face.ConnectionParams.CustomQualityDatabase, true) != 0).ToList();
                parameters.Add(new KeyValuePair<string, string>(Face.ConnectionParams.UseActiveQualityDatabase, UseActiveQualityDatabase.ToString()));
                parameters.Add(new KeyValuePair<string, string>(Face.ConnectionParams.CustomQualityDatabase, CustomQualityDatabase ?? string.Empty));
                return Face.ConnectionParams.Format(parameters);
            }
        }

        public bool UseActiveQualityDatabase { get; set; } = true;

        public string CustomQualityDatabase { get; set; }

        public List<IProject> Projects
        {
            get { return projects; }
        }

        ReadOnlyCollection<IProject> IDatabase.Projects
        {
            get { return projects?.AsReadOnly(); }
        }

        public List<string> NotLoadedPaths
        {
            get { return notLoadedPaths; }
        }

        public bool Connect()
        {
            return Connect(autoCloseErrorWindow);
        }

        /// <summary>
        /// Logs in and loads the first levels of the folder tree. A database made without its server (made from
        /// the client's version) hands the projects a database that names the server.
        /// </summary>
        public bool Connect(bool autoCloseErrorWindowOnLoginError)
        {
            autoCloseErrorWindow = autoCloseErrorWindowOnLoginError;
            owner = Server == null ? new Database(ConnectionSource) : this;
            owner.IsLoadingLogVerboseLevelEnabled = IsLoadingLogVerboseLevelEnabled;
            bool connected = owner.LoadCatalog();
            if (connected)
            {
                var loaded = new List<IProject>();
                var notLoaded = new List<string>();
                owner.LoadProjectsFromPath("/", ref loaded, ref notLoaded);
                // The projects loaded below the first levels since an earlier connection stay.
                owner.projects = projects = loaded.Concat((projects ?? loaded).Where(p => !loaded.Any(l => string.Compare(l.Code, p.Code, false) == 0))).ToList();
                owner.notLoadedPaths = notLoadedPaths = notLoaded;
                catalog = owner.catalog;
            }

            return connected;
        }

        /// <summary>
        /// Connects and loads the folders down to the project at the given location (as a saved connection names it).
        /// </summary>
        public bool ConnectProject(string projectLocation)
        {
            bool connected = Connect();
            if (connected && !string.IsNullOrWhiteSpace(projectLocation))
            {
                LoadAllProjectUpToPath(projectLocation);
            }

            return connected;
        }

        public IProject GetProjectByCode(string code)
        {
            IProject project = null;
            if (LoadCatalog())
            {
                string[] row = catalog.FirstOrDefault(r => string.Compare(r[1], code, false) == 0);
                if (row != null)
                {
                    project = FindOrAdd(row);
                }
            }

            return project;
        }

        public IProject GetProjectByLocation(string location)
        {
            IProject project = null;
            if (LoadCatalog())
            {
                string[] row = catalog.FirstOrDefault(r => string.Compare(r[0].TrimEnd('/'), (location ?? string.Empty).TrimEnd('/'), true) == 0);
                if (row != null)
                {
                    project = FindOrAdd(row);
                }
            }

            return project;
        }

        /// <summary>
        /// Loads the projects in every folder on the way to the location, so that its node can be shown.
        /// </summary>
        public void LoadAllProjectUpToPath(string location)
        {
            if (!string.IsNullOrEmpty(location) && LoadCatalog())
            {
                foreach (string[] row in catalog.Where(r => location.StartsWith(FolderOf(r[0]), StringComparison.OrdinalIgnoreCase)))
                {
                    FindOrAdd(row);
                }

                if (notLoadedPaths != null)
                {
                    notLoadedPaths.RemoveAll(path => location.StartsWith(path, StringComparison.OrdinalIgnoreCase));
                }
            }
        }

        /// <summary>
        /// The projects under the path down to MaxRmsLevelsByOperation levels (kept in Projects too), and the
        /// folders below them (with a trailing '/') as not loaded.
        /// </summary>
        public void LoadProjectsFromPath(string path, ref List<IProject> projectsFound, ref List<string> notLoadedPathsFound)
        {
            if (LoadCatalog())
            {
                string parent = path.EndsWith("/") ? path : path + "/";
                int levels = GetLevelsByOperation();
                foreach (string[] row in catalog.Where(r => r[0].StartsWith(parent, StringComparison.OrdinalIgnoreCase)))
                {
                    string[] steps = row[0].Substring(parent.Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                    if (steps.Length <= levels)
                    {
                        projectsFound.Add(FindOrAdd(row));
                    }
                    else
                    {
                        string folder = parent + string.Join("/", steps.Take(levels)) + "/";
                        if (!notLoadedPathsFound.Contains(folder))
                        {
                            notLoadedPathsFound.Add(folder);
                        }
                    }
                }
            }
        }

        public void SetAutoCloseErrorWindow(bool autoClose)
        {
            autoCloseErrorWindow = autoClose;
        }

        public void SetLoadOneLevelOrAllLevelsWhenOpeningProject(bool allLevels)
        {
            loadAllLevelsWhenOpeningProject = allLevels;
        }

        private static bool IsCredential(string key)
        {
            return string.Compare(key, Face.ConnectionParams.ProjectLogin, true) == 0 || string.Compare(key, Face.ConnectionParams.ProjectPassword, true) == 0;
        }

        private static string GetDatabaseServer(string connectionSource)
        {
            string databaseServer;
            Face.ConnectionParams.Parse(connectionSource).TryGetValue(Face.ConnectionParams.DatabaseServer, out databaseServer);
            return databaseServer;
        }

        private static string GetHost(string connectionSource)
        {
            string databaseServer = GetDatabaseServer(connectionSource);
            return databaseServer == null ? null : databaseServer.Substring(databaseServer.IndexOf('@') + 1);
        }

        private static string FolderOf(string location)
        {
            return location.Substring(0, location.TrimEnd('/').LastIndexOf('/') + 1);
        }

        private int GetLevelsByOperation()
        {
            string levels;
            int value;
            return connectionParams.TryGetValue(Face.ConnectionParams.MaxRmsLevelsByOperation, out levels) && int.TryParse(levels, out value) && value > 0 ? value : DefaultLevelsByOperation;
        }

        private IProject FindOrAdd(string[] row)
        {
            if (projects == null)
            {
                projects = new List<IProject>();
            }

            IProject project = projects.FirstOrDefault(p => string.Compare(p.Code, row[1], false) == 0);
            if (project == null)
            {
                project = new Project(owner ?? this, row[0], row[1]);
                projects.Add(project);
            }

            return project;
        }

        /// <summary>
        /// Reads the server's project list once per connection string (location and code a row); the password
        /// carries '=' and ';' as 'ª' and '¬'.
        /// </summary>
        private bool LoadCatalog()
        {
            if (catalog == null)
            {
                string databaseServer = GetDatabaseServer(ConnectionSource) ?? string.Empty;
                int at = databaseServer.IndexOf('@');
                if (at > 0)
                {
                    string login;
                    string password;
                    connectionParams.TryGetValue(Face.ConnectionParams.ProjectLogin, out login);
                    connectionParams.TryGetValue(Face.ConnectionParams.ProjectPassword, out password);
                    password = password?.Replace("ª", "=").Replace("¬", ";");
                    catalog = RmsServerClient.Get(databaseServer.Substring(at + 1), databaseServer.Substring(0, at), Tool, "projects", login, password)?.Where(r => r.Length > 1).ToList();
                }
            }

            return catalog != null;
        }
    }
}
