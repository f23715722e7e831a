using System;
using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// Copies the whole knowledge of the engine (word types, clusters, relationship types, terms with their
        /// relations, patterns) into the other engine. False, with the reason in issueToReport, when it cannot.
        /// </summary>
        public bool CM_Copy_NO_USAR(CAKEEngine target, ref string issueToReport)
        {
            return CopyEverythingInto(target, ref issueToReport);
        }

        /// <summary>
        /// Merges the engine's knowledge into the target engine: what the target holds is kept and the engine's word
        /// types, clusters, relationship types, terms with their relations and patterns are added to it. False, with
        /// the reason in issueToReport, when it cannot.
        /// </summary>
        public bool CM_Merge(CAKEEngine target, ref string issueToReport)
        {
            return CopyEverythingInto(target, ref issueToReport);
        }

        /// <summary>
        /// The terms above the term through the relationship type, nearest first (each ascendant once).
        /// </summary>
        public List<Term> SCM_GetAllAscendantsForTermAndRelationshipType(Term term, SemanticItem relationshipType)
        {
            List<Term> ascendants = new List<Term>();
            Queue<Term> pending = new Queue<Term>();
            pending.Enqueue(term);
            while (pending.Count > 0)
            {
                Term current = pending.Dequeue();
                foreach (Term ascendant in TermRelations.Where(r => r.Item2 == current && r.Item3 == relationshipType).Select(r => r.Item1))
                {
                    if (ascendant != term && !ascendants.Contains(ascendant))
                    {
                        ascendants.Add(ascendant);
                        pending.Enqueue(ascendant);
                    }
                }
            }
            return ascendants;
        }

        private bool CopyEverythingInto(CAKEEngine target, ref string issueToReport)
        {
            if (target == null)
            {
                issueToReport = "No target engine.";
                return false;
            }
            try
            {
                ThingsToCopy things = new ThingsToCopy();
                things.FulfillForImola(this);
                NotOntologySourceAndTargetCorrespondence correspondence = null;
                bool copied = CopyEntities(ref target, CopyEntitiesMode.copyCompleteDontDeleteOtherDatabase, things, ref correspondence);
                if (!copied)
                {
                    issueToReport = "The knowledge could not be copied.";
                }
                return copied;
            }
            catch (Exception ex)
            {
                issueToReport = ex.Message;
                return false;
            }
        }
    }
}
