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

        /// <summary>
        /// The domain artifact or the engine's artifact with that code; null when none has it.
        /// </summary>
        public Artifact ArtifactFromCode(int InternalCode)
        {
            Artifact artifact;
            if (DomainArtifact != null && DomainArtifact.InternalCode == InternalCode)
            {
                return DomainArtifact;
            }
            return Artifacts.TryGetValue(InternalCode, out artifact) ? artifact : null;
        }

        /// <summary>
        /// The semantics the engine holds itself (read where a screen works apart from the repository, as on a
        /// version loaded disconnected from the engine): the engine's semantic items.
        /// </summary>
        public CakeIntegerDictionary<SemanticItem> DisconnectedSemantics
        {
            get { return Semantics; }
        }
    }
}
