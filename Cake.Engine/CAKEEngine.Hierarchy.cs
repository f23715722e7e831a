using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// Whether the term is the source (side 1) of a live relationship of the type: it has children in that tree.
        /// </summary>
        public bool TermIsParentBySemantic(Term Term, SemanticItem RSHP_Type)
        {
            return SCM_LiveRshps(RSHP_Type).Any(rshp => rshp.KEs.Any(ke => ke.Concept_order == 1 && ke.Term == Term));
        }

        /// <summary>
        /// Whether the term is the destination (side 2) of a live relationship of the type: it has a parent in that tree.
        /// </summary>
        public bool TermIsChildBySemantic(Term Term, SemanticItem RSHP_Type)
        {
            return SCM_LiveRshps(RSHP_Type).Any(rshp => rshp.KEs.Any(ke => ke.Concept_order == 2 && ke.Term == Term));
        }

        /// <summary>
        /// The term's children in the type's tree (the elements one level below it).
        /// </summary>
        public HashSet<KE> SCM_GetDescendantsForTermAndRelationship_Type(Term Term, SemanticItem RSHP_Type)
        {
            return new HashSet<KE>(SCM_ChildrenKEs(RSHP_Type, Term));
        }

        /// <summary>
        /// Every element below the term in the type's tree, each term's branch walked once (a loop ends there).
        /// </summary>
        public HashSet<KE> SCM_GetAllDescendantsForTermAndRelationshipType(Term Term, SemanticItem RSHP_Type)
        {
            return SCM_Walk(Term, term => SCM_ChildrenKEs(RSHP_Type, term));
        }

        /// <summary>
        /// Every element above the term in the type's tree (its parents, theirs and so on), each term walked once.
        /// </summary>
        public HashSet<KE> SCM_GetAscendantsForTermAndRelationshipType(Term Term, SemanticItem RSHP_Type)
        {
            return SCM_Walk(Term, term => SCM_LiveRshps(RSHP_Type)
                .Where(rshp => rshp.KEs.Any(ke => ke.Concept_order == 2 && ke.Term == term))
                .SelectMany(rshp => rshp.KEs.Where(ke => ke.Concept_order == 1)));
        }

        /// <summary>
        /// The roots of the type's tree the term hangs from (the term itself when it is one).
        /// </summary>
        public HashSet<Term> SCM_RootTermsForTermAndRelationship_Type(Term Term, SemanticItem RSHP_Type)
        {
            var terms = new HashSet<Term>(SCM_GetAscendantsForTermAndRelationshipType(Term, RSHP_Type).Select(ke => ke.Term)) { Term };
            return new HashSet<Term>(terms.Where(term => SCM_TermIsRoot(RSHP_Type, term)));
        }

        /// <summary>
        /// The children of the term by every live relationship of the domain artifact.
        /// </summary>
        public List<KE> SCM_ChildrenTerms(Term Term)
        {
            if (DomainArtifact == null)
            {
                return new List<KE>();
            }
            return DomainArtifact.RSHPs
                .Where(rshp => rshp.State != Enums.CAKEElementState.Deleted && rshp.State != Enums.CAKEElementState.REMOVED
                    && rshp.KEs.Any(ke => ke.Concept_order == 1 && ke.Term == Term))
                .SelectMany(rshp => rshp.KEs.Where(ke => ke.Concept_order == 2))
                .ToList();
        }

        /// <summary>
        /// The term's elements in the type's live relationships (both sides); keWhereThatTermIsChild is the first one
        /// on the child side (null when it is a child in none).
        /// </summary>
        public List<KE> SCM_GetKEsForATermInRSHPType(Term Term, SemanticItem RSHP_Type, out KE keWhereThatTermIsChild)
        {
            List<KE> kes = SCM_LiveRshps(RSHP_Type).SelectMany(rshp => rshp.KEs).Where(ke => ke.Term == Term).ToList();
            keWhereThatTermIsChild = kes.FirstOrDefault(ke => ke.Concept_order == 2);
            return kes;
        }

        /// <summary>
        /// How many terms the type's tree holds.
        /// </summary>
        public int SCM_TermsCount(SemanticItem RSHP_Type)
        {
            return SCM_LiveRshps(RSHP_Type).SelectMany(rshp => rshp.KEs).Select(ke => ke.Term).Distinct().Count();
        }

        /// <summary>
        /// The type's tree elements (as SCM_GetKEsForRelationship_Type) with the number of terms they hold.
        /// </summary>
        public CakeIntegerDictionary<KE> SCM_GetKEsForRelationship_Type_WithTermsCount(SemanticItem RSHP_Type, ref int TermsCount)
        {
            CakeIntegerDictionary<KE> kes = SCM_GetKEsForRelationship_Type(RSHP_Type);
            TermsCount = kes.Values.Select(ke => ke.Term).Distinct().Count();
            return kes;
        }

        private static HashSet<KE> SCM_Walk(Term Term, System.Func<Term, IEnumerable<KE>> next)
        {
            var found = new HashSet<KE>();
            var walked = new HashSet<Term> { Term };
            var pending = new Queue<Term>(walked);
            while (pending.Count > 0)
            {
                foreach (KE ke in next(pending.Dequeue()))
                {
                    found.Add(ke);
                    if (walked.Add(ke.Term))
                    {
                        pending.Enqueue(ke.Term);
                    }
                }
            }
            return found;
        }
    }
}
