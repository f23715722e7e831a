using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class ArtifactType
    {
        /// <summary>
        /// The engine's artifacts of this type, in their codes' order.
        /// </summary>
        public List<Artifact> Artifacts()
        {
            return Engine == null ? new List<Artifact>() : Engine.Artifacts.Values.Where(artifact => artifact.ArtifactType == this).OrderBy(artifact => artifact.InternalCode).ToList();
        }
    }
}
