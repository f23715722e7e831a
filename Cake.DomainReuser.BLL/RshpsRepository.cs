using System.Linq;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The relationships (RSHPs) of the engine's artifacts as the relationship lists show them.
    /// </summary>
    public partial class RshpsRepository
    {
        private readonly CAKEEngine engine;

        public RshpsRepository(CAKEEngine engine)
        {
            this.engine = engine;
        }

        /// <summary>
        /// The artifact's relationships the term takes part in (of that type, when one is given): one row for each
        /// other member, with the relationship type's name.
        /// </summary>
        public RshpDataSet.RSHPDataTable GetRSHPsForRelationshipsView(Term term, Artifact artifact, SemanticItem relationshipType)
        {
            RshpDataSet.RSHPDataTable table = new RshpDataSet.RSHPDataTable();
            if (term == null || artifact == null)
            {
                return table;
            }
            foreach (RSHP rshp in artifact.RSHPs.Where(r => (relationshipType == null || r.Kind == relationshipType) && r.KEs.Any(ke => ke.Term == term)))
            {
                foreach (KE other in rshp.KEs.Where(ke => ke.Term != term))
                {
                    table.AddRSHPRow(rshp, rshp.Kind?.Name, other);
                }
            }
            return table;
        }
    }
}
