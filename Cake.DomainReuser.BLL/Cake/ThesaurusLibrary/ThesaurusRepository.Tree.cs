using System.Collections.Generic;
using System.Linq;
using Cake.Engine;

namespace Cake.ThesaurusLibrary
{
    public partial class ThesaurusRepository
    {
        /// <summary>
        /// Every term below the term in the thesaurus (its narrower terms, theirs and so on), by code.
        /// </summary>
        public CakeIntegerDictionary<Term> GetAllChildren(Term term)
        {
            var children = new CakeIntegerDictionary<Term>();
            var pending = new Queue<Term>(new[] { term });
            while (pending.Count > 0)
            {
                Term parent = pending.Dequeue();
                foreach (Term child in AllTerms().Values.Where(t => t.Parents.Contains(parent) && !children.ContainsKey(t.InternalCode)))
                {
                    children.Add(child.InternalCode, child);
                    pending.Enqueue(child);
                }
            }
            return children;
        }

        /// <summary>
        /// The live synonymy relationships the term heads (it on side 1 of the engine's equivalence type), by code.
        /// </summary>
        public CakeIntegerDictionary<RSHP> GetSynonymyRelationships(Term term)
        {
            var relationships = new CakeIntegerDictionary<RSHP>();
            foreach (RSHP rshp in LiveRshps().Where(r => r.Kind == Engine.Semantics_EquivalenceType && Side(r, 1) == term))
            {
                relationships.Add(rshp.InternalCode, rshp);
            }
            return relationships;
        }

        /// <summary>
        /// The thesaurus term of that name: a term with the name that stands in a live thesaurus relationship; null when none.
        /// </summary>
        public Term GetThesaurusTermFromNormalizedName(string name)
        {
            string normalizedName = CAKEEngine.NormalizeName(name);
            return LiveRshps().SelectMany(r => r.KEs).Select(ke => ke.Term).FirstOrDefault(t => t != null && t.NormalizedName == normalizedName);
        }

        /// <summary>
        /// The paths from the tree's roots down to the element, in the tree of the element's relationship type: each
        /// path runs root first and ends with the element itself (a parent met again on the way ends that path).
        /// </summary>
        public List<List<KE>> GetBreadCrumb(KE ke)
        {
            var paths = new List<List<KE>>();
            if (ke != null)
            {
                AddBreadCrumbs(ke, ke.RSHP?.Kind, new List<KE> { ke }, paths);
            }
            return paths;
        }

        private void AddBreadCrumbs(KE node, SemanticItem kind, List<KE> path, List<List<KE>> paths)
        {
            List<RSHP> parentRshps = LiveRshps().Where(r => r.Kind == kind && Side(r, 2) == node.Term).ToList();
            if (parentRshps.Count == 0)
            {
                paths.Add(path);
                return;
            }
            foreach (RSHP rshp in parentRshps)
            {
                Term parent = Side(rshp, 1);
                if (path.Any(k => k.Term == parent))
                {
                    paths.Add(path);
                    continue;
                }
                List<KE> parentNodes = LiveRshps().Where(r => r.Kind == kind && Side(r, 2) == parent)
                    .SelectMany(r => r.KEs.Where(k => k.Concept_order == 2)).ToList();
                if (parentNodes.Count == 0)
                {
                    parentNodes = rshp.KEs.Where(k => k.Concept_order == 1).ToList();
                }
                foreach (KE parentNode in parentNodes)
                {
                    AddBreadCrumbs(parentNode, kind, new List<KE> { parentNode }.Concat(path).ToList(), paths);
                }
            }
        }

        /// <summary>
        /// The thesaurus tree's drag and drop: the term of source goes under target's term by the type, keeping its
        /// multiplicity; with a former parent (a move) the relationship from it goes. The new relationship; null when
        /// it stands already.
        /// </summary>
        public RSHP MoveTerm(SemanticItem kind, KE sourceParent, KE source, KE target)
        {
            RSHP moved = RSHP_Add(kind, null, 0, target.Term, source.Term, false, source.Value1.ToString(), source.Value2.ToString());
            if (moved != null && sourceParent != null)
            {
                foreach (RSHP old in LiveRshps().Where(r => r.Kind == kind && Side(r, 1) == sourceParent.Term && Side(r, 2) == source.Term).ToList())
                {
                    RSHP_Delete(old, false);
                }
                Refresh();
            }
            return moved;
        }
    }
}
