using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using OSLC4Net.Core.Model;

namespace Quarinor.Face.Dng
{
    public partial class Project : IRefreshableProject
    {
        /// <summary>
        /// The global configuration chosen for the component (null: its own configurations).
        /// </summary>
        public DNGConfiguration CurrentGlobalConfiguration { get; set; }

        /// <summary>
        /// The component's artifact types, as LoadArtifactTypeNames last read them.
        /// </summary>
        public List<ResourceShape> ArtifactTypesInformation { get; private set; }

        /// <summary>
        /// Reads the component's artifact types ("{component}/artifactTypes": the title of each).
        /// </summary>
        public void LoadArtifactTypeNames(bool includeSystemTypes)
        {
            ArtifactTypesInformation = (((_database.Read(ComponentUri + "/artifactTypes") as JArray) ?? new JArray())
                .Select(t => new ResourceShape((string)t["title"]))).ToList();
        }

        /// <summary>
        /// The project areas whose configurations a global configuration may hold: the server's areas.
        /// </summary>
        public List<ProjectArea> LoadProjectAreasForGlobalConfig()
        {
            return _database.ProjectAreas.ToList();
        }

        /// <summary>
        /// The component's own configurations (streams and baselines).
        /// </summary>
        public List<DNGConfiguration> GetLocalConfigurations()
        {
            return Configurations.ToList();
        }
    
        /// <summary>
        /// The global configurations of a project area ("{area}/globalConfigurations": uri and name of each),
        /// each naming itself as its global configuration.
        /// </summary>
        public List<DNGConfiguration> GetGlobalConfigurations(ProjectArea projectArea, string filter)
        {
            return (((_database.Read(projectArea.Url + "/globalConfigurations") as JArray) ?? new JArray())
                .Select(c => new DNGConfiguration((string)c["uri"], (string)c["name"], false) { GlobalCOnfigurationUri = (string)c["uri"] })
                .Where(c => string.IsNullOrEmpty(filter) || c.Name.Contains(filter))).ToList();
        }

        /// <summary>
        /// Replaces a global configuration by the component's own configuration that it holds
        /// ("{global configuration}/contributions": component and configuration of each); false when it
        /// holds none of this component.
        /// </summary>
        public bool GetTheRightConfigurationForThisGC(ref DNGConfiguration globalConfiguration)
        {
            string globalUri = globalConfiguration.ConfigurationUri;
            JToken contribution = (((_database.Read(globalUri + "/contributions") as JArray) ?? new JArray()))
                .FirstOrDefault(c => string.Compare((string)c["component"], ComponentUri, true) == 0);
            DNGConfiguration local = contribution == null ? null
                : Configurations.FirstOrDefault(c => string.Compare(c.ConfigurationUri, (string)contribution["configuration"], true) == 0);
            if (local == null)
            {
                return false;
            }
            globalConfiguration = new DNGConfiguration(local.ConfigurationUri, local.Name, local.IsStreamBased) { GlobalCOnfigurationUri = globalUri };
            return true;
        }
    }
}
