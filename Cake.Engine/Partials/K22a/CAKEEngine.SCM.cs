namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// Makes the artifact the one the engine calculates its hierarchies from (while an artifact's viewer is open).
        /// </summary>
        public void SCM_SwitchSCMToArtifact(Artifact Artifact)
        {
            ArtifactForCalculatingHierarchies = Artifact;
        }

        /// <summary>
        /// The engine calculates its hierarchies from its domain artifact again.
        /// </summary>
        public void SCM_SwitchSCMToDomain()
        {
            ArtifactForCalculatingHierarchies = null;
        }
    }
}
