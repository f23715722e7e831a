using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The name of the engine's database without its folder (a file database's path gives its file name);
        /// empty when the engine has no connection.
        /// </summary>
        public string GetSimpleDbName()
        {
            string source = DBSource ?? string.Empty;
            int slash = source.LastIndexOfAny(new[] { '\\', '/' });
            return slash >= 0 ? source.Substring(slash + 1) : source;
        }

        private const string AdditionalInformationPatternSLOTArtifactTypeName = "Additional information of pattern slots";

        /// <summary>
        /// The type of the artifacts that hold a pattern slot's additional information (see Pattern_SLOT.Artifact);
        /// added the first time it is asked for.
        /// </summary>
        public ArtifactType AdditionalInformationPatternSLOTArtifactType
        {
            get { return ArtifactTypeFromName(AdditionalInformationPatternSLOTArtifactTypeName); }
        }

        private const string SymbolTypeDescription = "Symbol";

        /// <summary>
        /// The term tag of the symbols (punctuation) in a text; added the first time it is asked for.
        /// </summary>
        public Term_Tag SymbolType
        {
            get
            {
                return Term_Tags.Values.FirstOrDefault(tag => tag.Description == SymbolTypeDescription)
                    ?? AddTerm_Tag(SymbolTypeDescription, null, 0);
            }
        }

        /// <summary>
        /// The metadata with that tag of all the engine's artifacts (see Artifact.get_MetaDatasByTag); empty when
        /// none has it.
        /// </summary>
        public List<Meta> get_MetasFromTag(string Tag)
        {
            return Artifacts.Values.SelectMany(artifact => artifact.get_MetaDatasByTag(Tag)).ToList();
        }
    }
}
