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
        /// The knowledge element that stands for the term in the thesaurus' relationships; null when the term
        /// is in none.
        /// </summary>
        public KE KEOfTerm(Term term)
        {
            return LiveRshps().SelectMany(rshp => rshp.KEs).FirstOrDefault(ke => ke.Term == term);
        }

        /// <summary>
        /// Merges the synonym's term into the main term: the synonym's relationships become the main term's (new knowledge elements: the synonym's own keep its term) (one
        /// that would relate the main term to itself, or that the main term has already, goes), and so do its
        /// parents, head terms and clusters. With createSynonym the merged term stays as a synonym of the main
        /// one; otherwise it leaves the thesaurus (the caller deletes it when it wants). Refused (errorMessage)
        /// for a missing term and for a term merged into itself.
        /// </summary>
        public bool MergeTerms(KE synonymKE, KE mainKE, bool createSynonym, out string errorMessage)
        {
            errorMessage = string.Empty;
            Term source = synonymKE?.Term;
            Term destination = mainKE?.Term;
            if (source == null || destination == null)
            {
                errorMessage = "Both terms of the merge must be given";
                return false;
            }
            if (source == destination)
            {
                errorMessage = string.Format("{0} cannot be merged into itself", source.NormalizedNameFormat);
                return false;
            }
            foreach (RSHP rshp in LiveRshps().Where(r => r.KEs.Any(ke => ke.Term == source)).ToList())
            {
                foreach (KE ke in rshp.KEs.Where(ke => ke.Term == source).ToList())
                {
                    rshp.KEs.Remove(ke);
                    Engine.AddKE(rshp, destination, ke.Concept_order);
                }
                bool toItself = rshp.KEs.Select(ke => ke.Term).Distinct().Count() < 2;
                bool repeated = LiveRshps().Any(r => r != rshp && r.Kind == rshp.Kind && Side(r, 1) == Side(rshp, 1) && Side(r, 2) == Side(rshp, 2));
                if (toItself || repeated)
                {
                    Artifact.RSHPs.Remove(rshp);
                }
            }
            for (int i = 0; i < Engine.TermRelations.Count; i++)
            {
                var link = Engine.TermRelations[i];
                if (link.Item1 == source || link.Item2 == source)
                {
                    Engine.TermRelations[i] = System.Tuple.Create(link.Item1 == source ? destination : link.Item1, link.Item2 == source ? destination : link.Item2, link.Item3);
                }
            }
            Engine.TermRelations.RemoveAll(link => link.Item1 == link.Item2);
            foreach (Term other in Engine.Terms.Values.Where(t => t != source && t != destination))
            {
                Replace(other.Parents, source, destination);
                Replace(other.HeadTerms, source, destination);
            }
            foreach (Term parent in source.Parents.Where(t => t != destination && !destination.Parents.Contains(t)))
            {
                destination.Parents.Add(parent);
            }
            destination.Parents.Remove(source);
            destination.HeadTerms.Remove(source);
            foreach (SemanticItem cluster in (source.Clusters ?? new HashSet<SemanticItem>()).ToList())
            {
                destination.AddCluster(cluster);
            }
            source.Parents.Clear();
            source.HeadTerms.Clear();
            if (createSynonym)
            {
                Engine.AddRSHP(Artifact, Engine.Semantics_EquivalenceType, destination, source);
                source.HeadTerms.Add(destination);
            }
            SubstitutesRepository.MarkModified(source);
            SubstitutesRepository.MarkModified(destination);
            Refresh();
            return true;
        }

        private static void Replace(List<Term> terms, Term source, Term destination)
        {
            if (terms.Remove(source) && !terms.Contains(destination))
            {
                terms.Add(destination);
            }
        }
    }
}
