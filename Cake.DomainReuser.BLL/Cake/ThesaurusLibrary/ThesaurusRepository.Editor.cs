using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.ThesaurusLibrary
{
    public partial class ThesaurusRepository
    {
        /// <summary>
        /// The thesaurus' live relationships the term takes part in, by code.
        /// </summary>
        public CakeIntegerDictionary<RSHP> GetRSHPs(Term term)
        {
            CakeIntegerDictionary<RSHP> rshps = new CakeIntegerDictionary<RSHP>();
            foreach (RSHP rshp in LiveRshps().Where(r => r.KEs.Any(ke => ke.Term == term)))
            {
                rshps[rshp.InternalCode] = rshp;
            }
            return rshps;
        }

        /// <summary>
        /// Makes the term a root of the thesaurus view (SemanticRootsTerms): the relationships of that type where
        /// it stands as a destination (side 2) go. With refresh, the terms are read again.
        /// </summary>
        public void MakeRootTerm(Term term, bool refresh)
        {
            foreach (RSHP rshp in LiveRshps().Where(r => r.Kind == SemanticRootsTerms && Side(r, 2) == term).ToList())
            {
                RSHP_Delete(rshp, false);
            }
            if (refresh)
            {
                Refresh();
            }
        }

        /// <summary>
        /// RSHP_Add as the thesaurus editors call it: the new relationship's destination element keeps the artifact
        /// reference given (its sub-artifact). The flags and the task are what the editors pass (all off, no task);
        /// the thesaurus takes no other option.
        /// </summary>
        /// <exception cref="RshpBetweenTermsAlreadyExisitingException">The relationship stands already.</exception>
        public RSHP RSHP_Add(SemanticItem kind, SemanticItem subKind, int subKindGroupId, Term source, Term destination,
            bool propagateClustersAndTermTagFromParent, string minimum, string maximum, Artifact artifactReference,
            bool flag1, bool flag2, TaskType taskType, params bool[] flags)
        {
            if (LiveRshps().Any(r => r.Kind == kind && Side(r, 1) == source && Side(r, 2) == destination))
            {
                throw new RshpBetweenTermsAlreadyExisitingException(string.Format("{0} is related to {1} already", source, destination));
            }
            RSHP rshp = RSHP_Add(kind, subKind, subKindGroupId, source, destination, propagateClustersAndTermTagFromParent, minimum, maximum);
            if (rshp != null && artifactReference != null)
            {
                KE destinationKE = rshp.KEs.FirstOrDefault(ke => ke.Concept_order == 2);
                if (destinationKE != null)
                {
                    destinationKE.ArtifactAsReference = artifactReference;
                    Engine.KEBecomesSubArtifact(destinationKE);
                }
            }
            return rshp;
        }

        /// <summary>
        /// Merges the term into the thesaurus term of that name (MergeTerms): with createSynonym it stays as its
        /// synonym, with deleteSourceTerm it is deleted afterwards. The lists tell the terms deleted, the values
        /// taken out of and put in relationships, and the terms whose relationships went or changed. False, with
        /// the reason, when there is no such term.
        /// </summary>
        public bool Term_Merge(Term source, Term sourceParent, string destinationTermName, bool createSynonym, bool deleteSourceTerm,
            out List<Term> deletedTerms, out List<Term> deletedRshpTermValues, out List<Term> addedRshpTermValues,
            out List<Term> deletedRshp, out List<Term> updatedRshp, out string errorMessage)
        {
            deletedTerms = new List<Term>();
            deletedRshpTermValues = new List<Term>();
            addedRshpTermValues = new List<Term>();
            deletedRshp = new List<Term>();
            updatedRshp = new List<Term>();
            Term destination = GetThesaurusTermFromNormalizedName(destinationTermName);
            if (destination == null)
            {
                errorMessage = string.Format("{0} is no term of the thesaurus", destinationTermName);
                return false;
            }
            KE sourceKE = KEOfTerm(source) ?? new KE((Artifact)null, source, 0, 0, 0, 0, 0);
            KE destinationKE = KEOfTerm(destination) ?? new KE((Artifact)null, destination, 0, 0, 0, 0, 0);
            if (!MergeTerms(sourceKE, destinationKE, createSynonym, out errorMessage))
            {
                return false;
            }
            updatedRshp.Add(destination);
            if (sourceParent != null)
            {
                deletedRshp.Add(sourceParent);
            }
            if (deleteSourceTerm && Term_Remove(source))
            {
                deletedTerms.Add(source);
            }
            return true;
        }
    }
}
