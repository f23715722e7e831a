using System.Collections.Generic;

namespace Cake.Engine
{
    public partial class ChangesOnCMElements
    {
        /// <summary>
        /// The differences against a baseline (null when comparing with another repository).
        /// </summary>
        public ChangesOnCMElements(Ontology_Baseline Baseline)
        {
            this.Baseline = Baseline;
        }

        public Ontology_Baseline Baseline { get; private set; }

        /// <summary>
        /// The terms both sides hold that changed (word type or clusters), by the engine's term.
        /// </summary>
        public Dictionary<Term, ModifiedCMElement> ModifiedTerms { get; } = new Dictionary<Term, ModifiedCMElement>();

        /// <summary>
        /// The domain's relationships between terms that the engine has and the compared side has not.
        /// </summary>
        public HashSet<RSHP> SCM_AddedRSHPs { get; } = new HashSet<RSHP>();

        /// <summary>
        /// The relationships between the same terms whose type changed (the engine's, the compared side's).
        /// </summary>
        public List<ModifiedCMElement> SCM_ModifiedRSHPs { get; } = new List<ModifiedCMElement>();

        /// <summary>
        /// The compared side's relationships between terms that the engine no longer has.
        /// </summary>
        public HashSet<RSHP> SCM_RemovedRSHPs { get; } = new HashSet<RSHP>();
    }
}
