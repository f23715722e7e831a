namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The artifact the KE refers to (its image, model...) becomes a sub-artifact of the KE's own artifact (its
        /// relationship's): it is made under it and joins the engine's artifacts. Nothing for a KE with no artifact.
        /// </summary>
        public void KEBecomesSubArtifact(KE KE)
        {
            Artifact subArtifact = KE?.ArtifactAsReference;
            if (subArtifact == null)
            {
                return;
            }
            subArtifact.FatherArtifact = KE.RSHP != null ? KE.RSHP.Artifact : KE.Artifact;
            if (!Artifacts.ContainsKey(subArtifact.InternalCode))
            {
                Artifacts.Add(subArtifact.InternalCode, subArtifact);
            }
        }

        /// <summary>
        /// The element's artifact is no sub-artifact of the element's artifact any more (its father is cleared); the
        /// engine keeps holding it until it is deleted.
        /// </summary>
        public void KERemovesSubArtifact(KE KE)
        {
            Artifact subArtifact = KE?.ArtifactAsReference;
            if (subArtifact != null)
            {
                subArtifact.FatherArtifact = null;
            }
        }
    }
}
