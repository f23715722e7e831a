using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cake.Engine;
using Oslc.Km.Parsers;
using OslcKmType = Oslc.Km.Parsers.OslcKmType;

namespace Quarinor.Face.OslcKm
{
    /// <summary>
    /// The file a knowledge interface reads, read by the parser of the interface's type (plain text when it names
    /// none) with the interface's additional parameters: each artifact the parser reads from it is a block.
    /// </summary>
    public class Project : IProject
    {
        private readonly OslcKmConfigurationOptionsBase options;

        public Project(IDatabase database, OslcKmConfigurationOptionsBase options)
        {
            Database = database;
            this.options = options;
        }

        public IDatabase Database { get; }

        public string Location => options.UriString;

        public string Name => Path.GetFileNameWithoutExtension(Location);

        public string Code => Location;

        public string ApplicationName => "OslcKm";

        public IEnumerable<IBlock> Blocks
        {
            get
            {
                return Artifacts().Select(a => (IBlock)new Block(this, a.Name)).ToList();
            }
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
        }

        /// <summary>
        /// The artifacts the parser reads from the file now (none when the file is gone).
        /// </summary>
        internal List<SRL.Artifact> Artifacts()
        {
            OslcKmType type = options.SelectedOslcKmTypeV1?.AdaptOslcKmTypeForParsers() ?? OslcKmType.PLAIN_TEXT;
            return OslcKmGenericParser.Parse(type, Location, options.AdditionalParameters, null) ?? new List<SRL.Artifact>();
        }
    }
}
