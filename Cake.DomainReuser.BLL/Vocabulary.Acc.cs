using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class Vocabulary
    {
        /// <summary>
        /// The relationships of the metadata instances type from the instance (side 1) to the metadata (side 2),
        /// one made when there is none (persistInDatabase: the new relationship is marked to be saved with the
        /// domain; else it is kept only in memory, as a loaded one).
        /// </summary>
        public List<RSHP> ACC_GetOrCreateMetadataRshp(Term instance, Term metadata, bool persistInDatabase)
        {
            List<RSHP> rshps = MetadataRshps(instance, metadata).ToList();
            if (rshps.Count == 0 && instance != null && metadata != null)
            {
                RSHP rshp = engine.AddRSHP(engine.DomainArtifact, engine.Semantics_Acc_MetadataInstances, instance, metadata);
                rshp.State = persistInDatabase ? CAKEElementState.NEW : CAKEElementState.Loaded;
                rshps.Add(rshp);
            }
            return rshps;
        }

        /// <summary>
        /// The term stands in the relationship as one of its values (the elements after side 2).
        /// </summary>
        public bool ACC_RshpAlreadyContainsTermAsValue(RSHP rshp, Term value)
        {
            return rshp != null && rshp.KEs.Any(ke => ke.Concept_order > 2 && ke.Term == value);
        }

        /// <summary>
        /// Adds the term to the relationship as its next value; its new element.
        /// </summary>
        public KE ACC_AppendTermAsValue(RSHP rshp, Term value)
        {
            byte order = (byte)(rshp.KEs.Count == 0 ? 3 : System.Math.Max(2, rshp.KEs.Max(ke => (int)ke.Concept_order)) + 1);
            KE ke = engine.AddKE(rshp, value, order);
            MarkModified(rshp);
            return ke;
        }

        /// <summary>
        /// Deletes the relationships of the metadata instances type from the instance to the metadata; false when
        /// there was none.
        /// </summary>
        public bool ACC_DeleteMetadataRshp(Term instance, Term metadata)
        {
            List<RSHP> rshps = MetadataRshps(instance, metadata).ToList();
            foreach (RSHP rshp in rshps)
            {
                ThesaurusRepository.RSHP_Delete(rshp, false);
            }
            return rshps.Count > 0;
        }

        /// <summary>
        /// Takes the term out of the values of the instance's metadata relationships whose metadata is a root of the
        /// term in the view's type; false when it was in none.
        /// </summary>
        public bool ACC_DeleteValueFromRshp(Term instance, Term value, SemanticItem thesaurusSemantic)
        {
            HashSet<Term> metadatas = engine.SCM_RootTermsForTermAndRelationship_Type(value, thesaurusSemantic) ?? new HashSet<Term>();
            bool deleted = false;
            foreach (Term metadata in metadatas)
            {
                foreach (RSHP rshp in MetadataRshps(instance, metadata).ToList())
                {
                    int removed = rshp.KEs.RemoveAll(ke => ke.Concept_order > 2 && ke.Term == value);
                    if (removed > 0)
                    {
                        deleted = true;
                        MarkModified(rshp);
                    }
                }
            }
            return deleted;
        }

        private IEnumerable<RSHP> MetadataRshps(Term instance, Term metadata)
        {
            return engine.DomainArtifact.RSHPs.Where(r => r.State != CAKEElementState.Deleted && r.State != CAKEElementState.REMOVED
                && r.Kind == engine.Semantics_Acc_MetadataInstances
                && r.KEs.Any(ke => ke.Concept_order == 1 && ke.Term == instance)
                && r.KEs.Any(ke => ke.Concept_order == 2 && ke.Term == metadata));
        }

        private static void MarkModified(RSHP rshp)
        {
            if (rshp.State != CAKEElementState.NEW)
            {
                rshp.State = CAKEElementState.Modified;
            }
        }
    }
}
