using System.Collections.Generic;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.ThesaurusLibrary
{
    public partial class ThesaurusRepository
    {
        /// <summary>
        /// The terms that head the thesaurus: sources of its relationships that are no relationship's destination.
        /// </summary>
        public List<Term> RootTerms
        {
            get
            {
                List<RSHP> rshps = LiveRshps().ToList();
                HashSet<Term> destinations = new HashSet<Term>(rshps.Select(r => Side(r, 2)).Where(t => t != null));
                return rshps.Select(r => Side(r, 1)).Where(t => t != null && !destinations.Contains(t)).Distinct().ToList();
            }
        }

        /// <summary>
        /// Relates source (side 1) to destination (side 2) with the type and subtype; with propagate, the
        /// destination takes the source's word type and clusters. The destination's multiplicity is taken from
        /// the texts. Null when a side or the type is missing or the relationship exists already.
        /// </summary>
        /// <exception cref="InvalidRshpException">The terms are the same, or the destination is an ascendant of the source.</exception>
        /// <exception cref="AlreadyExistingTermException">A synonym is asked for a term that stands in the thesaurus already.</exception>
        public RSHP RSHP_Add(SemanticItem kind, SemanticItem subKind, int subKindGroupId, Term source, Term destination,
            bool propagateClustersAndTermTagFromParent, string minimum, string maximum)
        {
            if (kind == null || source == null || destination == null)
            {
                return null;
            }
            if (source == destination || Engine.SCM_AreTermsParentAndChildAtAnyLevel(destination, source))
            {
                throw new InvalidRshpException(string.Format("{0} cannot be related to {1}", destination, source));
            }
            if (LiveRshps().Any(r => r.Kind == kind && Side(r, 1) == source && Side(r, 2) == destination))
            {
                return null;
            }
            bool isSynonym = kind == Engine.Semantics_EquivalenceType;
            if (isSynonym && LiveRshps().Any(r => Side(r, 1) == destination || Side(r, 2) == destination))
            {
                throw new AlreadyExistingTermException(string.Format("{0} is in the thesaurus already", destination));
            }

            RSHP rshp = Engine.AddRSHP(Artifact, kind, source, destination);
            rshp.SubKind = subKind;
            rshp.SubKindGroupId = subKindGroupId;
            Engine.SCM_AddMultiplicityToDestinationKE(rshp, source, destination, minimum, maximum);

            if (propagateClustersAndTermTagFromParent)
            {
                destination.Kind = source.Kind;
                foreach (SemanticItem cluster in (source.Clusters ?? new HashSet<SemanticItem>()).ToList())
                {
                    destination.AddCluster(cluster);
                }
            }
            if (isSynonym)
            {
                destination.HeadTerms.Add(source);
            }
            else
            {
                destination.Parents.Add(source);
                Engine.AddTermRelation(source, destination, kind);
            }
            SubstitutesRepository.MarkModified(destination);
            Refresh();
            return rshp;
        }

        /// <summary>
        /// Takes the term out of the thesaurus and deletes it: its relationships go, and it is no other term's
        /// parent or head term. False for no term.
        /// </summary>
        public bool Term_Remove(Term term)
        {
            if (term == null)
            {
                return false;
            }
            Artifact.RSHPs.RemoveAll(r => r.KEs.Any(ke => ke.Term == term));
            Engine.TermRelations.RemoveAll(link => link.Item1 == term || link.Item2 == term);
            foreach (Term other in Engine.Terms.Values)
            {
                other.Parents.Remove(term);
                other.HeadTerms.Remove(term);
            }
            term.State = CAKEElementState.Deleted;
            Refresh();
            return true;
        }

        private IEnumerable<RSHP> LiveRshps()
        {
            return Artifact.RSHPs.Where(r => r.State != CAKEElementState.Deleted && r.State != CAKEElementState.REMOVED);
        }

        private static Term Side(RSHP rshp, byte conceptOrder)
        {
            return rshp.KEs.Where(ke => ke.Concept_order == conceptOrder).Select(ke => ke.Term).FirstOrDefault();
        }
    }
}
