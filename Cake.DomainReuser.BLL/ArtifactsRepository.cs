using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class ArtifactsRepository
    {
        public ArtifactsRepository()
        {
        }

        public ArtifactsRepository(CAKEEngine engine)
        {
            Engine = engine;
        }

        /// <summary>
        /// The engine whose artifacts the repository reads (the data store's).
        /// </summary>
        public CAKEEngine Engine { get; private set; }

        /// <summary>
        /// The engine's artifacts the artifact grid lists, in their codes' order: all of them, or those of the type
        /// given; deleted ones (hidden ones too, not yet saved) are left out. The engine's artifacts keep no subdomain, so a subdomain narrows nothing.
        /// </summary>
        public ArtifactDataSet.ArtifactsDataTable GetArtifactsForDataGridView(ArtifactType artifactType, SubDomain subDomain)
        {
            ArtifactDataSet.ArtifactsDataTable table = new ArtifactDataSet().Artifacts;
            foreach (Artifact artifact in Engine.Artifacts.Values.Where(a => a.State != CAKEElementState.Deleted && a.State != CAKEElementState.Hidden && (artifactType == null || a.ArtifactType == artifactType)).OrderBy(a => a.InternalCode))
            {
                table.AddArtifactsRow(artifact);
            }
            return table;
        }
    }
}
