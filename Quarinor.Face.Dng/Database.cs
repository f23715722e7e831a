using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using OSLC4Net.Client;
using Quarinor.Face.Enums;

namespace Quarinor.Face.Dng
{
    /// <summary>
    /// A DOORS Next requirements server. Its projects are the components of the current project
    /// area; in folder mode their blocks are folders, otherwise modules.
    /// </summary>
    public partial class Database : IDatabase
    {
        private readonly string _serverRM;
        private readonly string _serverJts;
        private readonly string _serverGC;
        private readonly string _password;
        private readonly string _consumerKey;
        private readonly string _consumerSecret;
        private string _additionalParameters;
        private OslcClient _client;

        public Database(string serverRM, string serverJts, string serverGC, string user, string password, string consumerKey, string consumerSecret, string additionalParameters, bool isClearPassword)
        {
            _serverRM = (serverRM ?? string.Empty).TrimEnd('/');
            _serverJts = serverJts;
            _serverGC = serverGC;
            User = user;
            _password = password;
            _consumerKey = consumerKey;
            _consumerSecret = consumerSecret;
            _additionalParameters = additionalParameters;
            IsClearPassword = isClearPassword;
            Capabilities = new DatabaseCapabilities { BlockInternalCodesAreUniqueAtRepositoryLevel = true, CanCreateNewRequirements = false, CanSaveCredentials = false };
        }

        public DatabaseType Type
        {
            get { return DatabaseType.DoorsNextGeneration; }
        }

        public string Server
        {
            get { return _serverRM; }
        }

        public string Name
        {
            get { return CurrentProjectArea?.Name ?? _serverRM; }
        }

        public string Login
        {
            get { return User; }
        }

        public string User { get; }

        public bool IsClearPassword { get; }

        public DatabaseCapabilities Capabilities { get; }

        /// <summary>
        /// Blocks are folders rather than modules.
        /// </summary>
        public bool IsFolderMode { get; set; }

        /// <summary>
        /// Names of the attributes that hold the quality in the server, as the widget sends them.
        /// </summary>
        public string QualityAttributeNames
        {
            get { return _additionalParameters; }
        }

        public OslcRpFacade OslcApi { get; private set; }

        public List<ProjectArea> ProjectAreas { get; } = new List<ProjectArea>();

        public ProjectArea CurrentProjectArea { get; set; }

        public List<IProject> Projects { get; } = new List<IProject>();

        public bool IsConnected()
        {
            return OslcApi != null;
        }

        /// <summary>
        /// Logs in to the server and reads its project areas. False when the server can't be
        /// reached or refuses the user.
        /// </summary>
        public bool Connect()
        {
            Disconnect();
            try
            {
                _client = new OslcClient(User, _password);
                if (_client.GetResource(_serverRM + "/rootservices") == null)
                {
                    Disconnect();
                    return false;
                }
                OslcApi = new OslcRpFacade(this);
                Refresh();
                return true;
            }
            catch (Exception)
            {
                Disconnect();
                return false;
            }
        }

        public void Disconnect()
        {
            OslcApi = null;
            Projects.Clear();
            if (_client != null)
            {
                _client.Dispose();
                _client = null;
            }
        }

        /// <summary>
        /// Reads the project areas again, and the projects of the current area.
        /// </summary>
        public void Refresh()
        {
            ProjectAreas.Clear();
            Projects.Clear();
            if (!IsConnected())
            {
                return;
            }

            foreach (JToken area in (Read(_serverRM + "/projects") as JArray) ?? new JArray())
            {
                ProjectAreas.Add(new ProjectArea((string)area["id"], (string)area["uri"], (string)area["name"]));
            }

            if (CurrentProjectArea != null)
            {
                CurrentProjectArea = GetProjectAreaByUri(CurrentProjectArea.Uri);
            }
            if (CurrentProjectArea != null)
            {
                foreach (JToken component in (Read(CurrentProjectArea.Url + "/components") as JArray) ?? new JArray())
                {
                    List<DNGConfiguration> configurations = (((JArray)component["configurations"]) ?? new JArray())
                        .Select(c => new DNGConfiguration((string)c["uri"], (string)c["name"], (bool?)c["isStream"] ?? false)).ToList();
                    Projects.Add(new Project(this, (string)component["uri"], (string)component["name"], configurations));
                }
            }
        }

        /// <summary>
        /// The project area with this id (case ignored), or null.
        /// </summary>
        public ProjectArea GetProjectAreaByUri(string projectAreaUri)
        {
            return ProjectAreas.FirstOrDefault(p => string.Compare(p.Uri, projectAreaUri, true) == 0);
        }

        /// <summary>
        /// Keeps the names of the quality attributes; true when they changed.
        /// </summary>
        public bool SetQualityAttributeNames(string additionalParameters)
        {
            bool changed = string.Compare(_additionalParameters ?? string.Empty, additionalParameters ?? string.Empty) != 0;
            _additionalParameters = additionalParameters;
            return changed;
        }

        /// <summary>
        /// The document at the URL, in a configuration when one is given, or null when the server doesn't hold it.
        /// </summary>
        internal JToken Read(string url, string configurationUri = null)
        {
            string document = _client?.GetResource(string.IsNullOrWhiteSpace(configurationUri) ? url : url + "?oslc_config.context=" + Uri.EscapeDataString(configurationUri));
            return document == null ? null : JToken.Parse(document);
        }
    }
}
