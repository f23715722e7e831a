using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Quarinor.Face.Dng
{
    /// <summary>
    /// A component of a project area, read in its current configuration.
    /// </summary>
    public partial class Project : IProject
    {
        private readonly Database _database;

        public Project(Database database, string componentUri, string name, List<DNGConfiguration> configurations)
        {
            _database = database;
            ComponentUri = componentUri;
            Name = name;
            Configurations = configurations ?? new List<DNGConfiguration>();
        }

        public IDatabase Database
        {
            get { return _database; }
        }

        public string ComponentUri { get; }

        public string Location
        {
            get { return ComponentUri; }
        }

        public string Name { get; }

        public string ComponentName
        {
            get { return Name; }
        }

        public string Code
        {
            get { return ComponentUri; }
        }

        public string ApplicationName
        {
            get { return "DOORS Next"; }
        }

        public List<DNGConfiguration> Configurations { get; }

        public DNGConfiguration CurrentConfiguration { get; set; }

        public bool IsOpen { get; private set; }

        /// <summary>
        /// The modules, or the folders in folder mode, as last read.
        /// </summary>
        public List<IBlock> Blocks { get; } = new List<IBlock>();

        IEnumerable<IBlock> IProject.Blocks
        {
            get { return Blocks; }
        }

        /// <summary>
        /// The configuration with this URI, else the one with this name, else null; isStreamBased
        /// tells whether it is a stream.
        /// </summary>
        public DNGConfiguration GetSelectedConfigurationContext(string configurationUri, string configurationName, ref bool isStreamBased)
        {
            DNGConfiguration result = Configurations.FirstOrDefault(c => string.Compare(c.ConfigurationUri, configurationUri, true) == 0)
                ?? (string.IsNullOrWhiteSpace(configurationName) ? null : Configurations.FirstOrDefault(c => c.Name == configurationName));
            isStreamBased = result != null && result.IsStreamBased;
            return result;
        }

        public void Open(string password)
        {
            IsOpen = _database.IsConnected();
            if (IsOpen)
            {
                Refresh();
            }
        }

        /// <summary>
        /// Reads the modules (or folders) and their artifacts again.
        /// </summary>
        public void Refresh()
        {
            Blocks.Clear();
            foreach (JToken block in ReadBlocks())
            {
                Module module = new Module(this, (string)block["uri"], (string)block["name"]);
                module.Load((JArray)block["artifacts"]);
                Blocks.Add(module);
            }
        }

        /// <summary>
        /// The listing of the blocks of this component in the current mode and configuration.
        /// </summary>
        internal JArray ReadBlocks()
        {
            if (!_database.IsConnected())
            {
                return new JArray();
            }
            return (_database.Read(ComponentUri + (_database.IsFolderMode ? "/folders" : "/modules"), CurrentConfiguration?.ConfigurationUri) as JArray) ?? new JArray();
        }

        public HashSet<string> GetBlockCodes()
        {
            return new HashSet<string>(Blocks.Select(b => b.Code));
        }

        public bool IsLoadingLogVerboseLevelEnabled()
        {
            return false;
        }

        public void Close()
        {
            IsOpen = false;
            Blocks.Clear();
        }
    }
}
