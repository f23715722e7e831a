using Cake.Engine;

namespace Oslc.Km.Rshp2CakeParser.Visitor
{
    public partial class OSLCRSHP2Cake
    {
        public OSLCRSHP2Cake(CAKEEngine engine)
            : this(engine, false)
        {
        }

        /// <summary>
        /// Adds the source's terms and relationships to the engine's domain artifact, and returns that artifact.
        /// </summary>
        public Artifact VisitDomainArtifact(SRL.Artifact artifact)
        {
            VisitDomainArtifact(artifact, 0, true, true, null);
            return engine.DomainArtifact;
        }

        /// <summary>
        /// The source's terms and relationships as a new artifact of the engine.
        /// </summary>
        public Artifact Visit(SRL.Artifact artifact, object progress)
        {
            return Visit(artifact, 0, true, true, progress, false);
        }
    }
}
