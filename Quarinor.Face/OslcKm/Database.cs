using System.Collections.Generic;
using System.IO;
using Cake.Engine;

namespace Quarinor.Face.OslcKm
{
    /// <summary>
    /// A knowledge source (OslcKm) opened from its connection source (a knowledge interface's connection string),
    /// kept with the engine it is opened for: the file the interface reads is its one project.
    /// </summary>
    public class Database : SourceDatabase
    {
        public Database(string connectionSource, ref CAKEEngine engine)
            : base(connectionSource, Enums.DatabaseType.Km)
        {
            Engine = engine;
        }

        public CAKEEngine Engine { get; }

        protected override IEnumerable<IProject> ReadProjects()
        {
            OslcKmConfigurationOptionsBase options = OslcKmConfigurationOptionsBase.GetOslcKmConfigurationOptionsFromConnectionString(Name, () => Engine);
            return File.Exists(options.UriString) ? new IProject[] { new Project(this, options) } : null;
        }
    }
}
