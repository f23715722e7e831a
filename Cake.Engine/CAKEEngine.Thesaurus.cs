using System.Collections.Generic;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The relationship type that links a whole to its parts; null when the engine has none.
        /// </summary>
        public SemanticItem Semantics_Composition { get; set; }

        /// <summary>
        /// The knowledge elements (both sides) of the live relationships of the type in the domain artifact, by
        /// internal code: what the thesaurus tree of that type is built from.
        /// </summary>
        public CakeIntegerDictionary<KE> SCM_GetKEsForRelationship_Type(SemanticItem RSHP_Type)
        {
            var kes = new CakeIntegerDictionary<KE>();
            foreach (KE ke in SCM_LiveRshps(RSHP_Type).SelectMany(rshp => rshp.KEs))
            {
                if (!kes.ContainsKey(ke.InternalCode))
                {
                    kes.Add(ke.InternalCode, ke);
                }
            }
            return kes;
        }

        /// <summary>
        /// A root of the type's hierarchy: the source (side 1) of a live relationship of the type and the
        /// destination (side 2) of none.
        /// </summary>
        public bool SCM_TermIsRoot(SemanticItem RSHP_Type, Term Term)
        {
            bool isSource = false;
            foreach (RSHP rshp in SCM_LiveRshps(RSHP_Type))
            {
                if (rshp.KEs.Any(ke => ke.Concept_order == 2 && ke.Term == Term))
                {
                    return false;
                }
                isSource |= rshp.KEs.Any(ke => ke.Concept_order == 1 && ke.Term == Term);
            }
            return isSource;
        }

        /// <summary>
        /// The destinations (side 2) of the live relationships of the type whose source (side 1) is the term.
        /// </summary>
        internal List<KE> SCM_ChildrenKEs(SemanticItem RSHP_Type, Term Term)
        {
            return SCM_LiveRshps(RSHP_Type)
                .Where(rshp => rshp.KEs.Any(ke => ke.Concept_order == 1 && ke.Term == Term))
                .SelectMany(rshp => rshp.KEs.Where(ke => ke.Concept_order == 2))
                .ToList();
        }

        private IEnumerable<RSHP> SCM_LiveRshps(SemanticItem RSHP_Type)
        {
            if (RSHP_Type == null || DomainArtifact == null)
            {
                return Enumerable.Empty<RSHP>();
            }
            return DomainArtifact.RSHPs.Where(rshp => rshp.Kind == RSHP_Type &&
                rshp.State != CAKEElementState.Deleted && rshp.State != CAKEElementState.REMOVED);
        }
    }
}
