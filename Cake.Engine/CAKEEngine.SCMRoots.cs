using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The term's KE in the hierarchy of that relationship type: for a root of it, where it stands as a
        /// source; else where it stands as a destination; else its first KE. Null when the term is not in the model.
        /// </summary>
        public KE SCM_FirstKEinSCMForASemantic(Term Term, SemanticItem RSHP_Type)
        {
            if (Term == null)
            {
                return null;
            }
            List<KE> kes = Term.MyKEsInSCM();
            byte order = SCM_TermIsRoot(RSHP_Type, Term) ? (byte)1 : (byte)2;
            return kes.FirstOrDefault(ke => ke.Concept_order == order) ?? kes.FirstOrDefault();
        }

        /// <summary>
        /// Loads the contents of the sub-artifacts of the elements in the semantic model, so their metaproperties
        /// are at hand.
        /// </summary>
        public void LoadTermsInSCMIncludingMetas()
        {
            CakeIntegerDictionary<Artifact> loadedArtifacts = null;
            foreach (Artifact artifact in DomainArtifact.KEs.Concat(DomainArtifact.RSHPs.SelectMany(rshp => rshp.KEs))
                .Select(ke => ke.ArtifactAsReference).Where(artifact => artifact != null).Distinct().ToList())
            {
                artifact.LoadContents(false, false, ref loadedArtifacts);
            }
        }

        /// <summary>
        /// The root elements above the term in every relationship type it stands in: the sources (side 1) of
        /// the topmost relationships reached going up from the term.
        /// </summary>
        public HashSet<KE> SCM_GetRoot(Term Term)
        {
            HashSet<KE> roots = new HashSet<KE>();
            HashSet<Term> visited = new HashSet<Term>();
            Stack<Term> pending = new Stack<Term>();
            pending.Push(Term);
            while (pending.Count > 0)
            {
                Term current = pending.Pop();
                if (current == null || !visited.Add(current))
                {
                    continue;
                }
                List<KE> asChild = current.MyKEsInSCM().Where(ke => ke.Concept_order == 2 && ke.RSHP != null).ToList();
                if (asChild.Count == 0)
                {
                    if (current != Term)
                    {
                        roots.UnionWith(current.MyKEsInSCM().Where(ke => ke.Concept_order == 1));
                    }
                    continue;
                }
                foreach (KE ke in asChild)
                {
                    foreach (KE parent in ke.RSHP.KEs.Where(k => k.Concept_order == 1))
                    {
                        pending.Push(parent.Term);
                    }
                }
            }
            return roots;
        }

        /// <summary>
        /// BuildOrUpdateTranslation without replacing in the language.
        /// </summary>
        public bool BuildOrUpdateTranslation(Term original, Term translation, bool notify)
        {
            return BuildOrUpdateTranslation(original, translation, notify, false);
        }
    }
}
