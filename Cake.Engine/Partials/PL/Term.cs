using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class Term
    {
        /// <summary>
        /// The term's KEs in the domain's semantic model: those of the domain artifact, alone or in its relationships.
        /// </summary>
        public List<KE> MyKEsInSCM()
        {
            Artifact domain = Engine.DomainArtifact;
            return domain.KEs.Concat(domain.RSHPs.SelectMany(rshp => rshp.KEs))
                .Where(ke => ke.Term == this)
                .ToList();
        }

        /// <summary>
        /// Puts the term in the cluster (once).
        /// </summary>
        public void Add_Cluster_To_List(SemanticItem Cluster)
        {
            AddCluster(Cluster);
        }
    }
}
