using System.Collections.Generic;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Artifact
    {
        /// <summary>
        /// Loads the artifact's own contents (its metadata among them), not those of the artifacts it refers to;
        /// one loaded before is not loaded again. False when nothing was loaded.
        /// </summary>
        public bool LoadContentsForSimpleArtifacts()
        {
            CakeIntegerDictionary<Artifact> loadedArtifacts = null;
            return LoadContents(false, false, ref loadedArtifacts);
        }

        /// <summary>
        /// The artifact's own metadata whose attribute (string, or term name) is that tag, in their order;
        /// deleted ones are left out. Empty when none has it.
        /// </summary>
        public List<Meta> get_MetaDatasByTag(string Tag)
        {
            return MetaDatas.Where(meta => meta.State != CAKEElementState.Deleted &&
                string.Equals(meta.TagAsTerm != null ? meta.TagAsTerm.Name : meta.TagAsString, Tag)).ToList();
        }
    }
}
