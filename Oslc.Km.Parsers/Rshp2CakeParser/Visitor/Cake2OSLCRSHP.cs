using System.Linq;
using Cake.Engine;

namespace Oslc.Km.Rshp2CakeParser.Visitor
{
    /// <summary>
    /// Visits an engine's artifact into an SRL artifact (the reverse of OSLCRSHP2Cake): its terms (each with its
    /// first cluster) and its relationships (the terms of their two sides and their type).
    /// </summary>
    public class Cake2OSLCRSHP
    {
        private readonly CAKEEngine engine;

        public Cake2OSLCRSHP(CAKEEngine engine, bool log)
        {
            this.engine = engine;
        }

        /// <summary>
        /// The artifact as an SRL artifact, named by its term when it stands for one (by its own name otherwise).
        /// </summary>
        public SRL.Artifact Visit(Artifact artifact)
        {
            SRL.Artifact result = new SRL.Artifact(artifact.Term != null ? artifact.Term.Name : artifact.Name);
            result.Type = artifact.ArtifactType != null ? artifact.ArtifactType.Name : null;
            foreach (Term term in artifact.KEs.Select(ke => ke.Term).Where(term => term != null).Distinct())
            {
                result.Terms.Add(new SRL.Term(term.Name, ClusterName(term)));
            }
            foreach (RSHP rshp in artifact.RSHPs)
            {
                Term source = rshp.KEs.Where(ke => ke.Concept_order == 1).Select(ke => ke.Term).FirstOrDefault();
                Term target = rshp.KEs.Where(ke => ke.Concept_order == 2).Select(ke => ke.Term).FirstOrDefault();
                if (source != null && target != null)
                {
                    result.Relationships.Add(new SRL.Relationship(source.Name, rshp.Kind != null ? rshp.Kind.Name : null, target.Name));
                }
            }
            return result;
        }

        private static string ClusterName(Term term)
        {
            SemanticItem cluster = term.Clusters != null ? term.Clusters.FirstOrDefault() : null;
            return cluster != null ? cluster.Name : null;
        }
    }
}
