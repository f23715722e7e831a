using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The artifacts of the engine that hold content of the semantic model.
    /// </summary>
    public partial class ArtifactsRepository
    {
        /// <summary>
        /// Deletes the artifact: its contents go, and no KE refers to it any more. False without an artifact.
        /// </summary>
        public bool DeleteArtifact(Artifact artifact)
        {
            if (artifact == null)
            {
                return false;
            }
            foreach (KE ke in artifact.KEsAsReference.ToArray())
            {
                ke.ArtifactAsReference = null;
            }
            artifact.DeleteContents();
            artifact.State = CAKEElementState.Deleted;
            return true;
        }
    }
}
