using System.Collections.Generic;
using System.Linq;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private KnowledgeElementRepository knowledgeElement;

        /// <summary>
        /// The data store's work on knowledge elements as the ACC metadata commits show them.
        /// </summary>
        public KnowledgeElementRepository KnowledgeElement
        {
            get { return knowledgeElement ?? (knowledgeElement = new KnowledgeElementRepository(Engine)); }
        }
    }

    /// <summary>
    /// Knowledge elements as the ACC metadata commits show them: the values of the metadata relationships (catalogue,
    /// view 1; instances, view 2), each shown with the path of its relationship (its breadcrumb).
    /// </summary>
    public class KnowledgeElementRepository
    {
        public KnowledgeElementRepository(CAKEEngine engine)
        {
            Engine = engine;
        }

        public CAKEEngine Engine { get; private set; }

        /// <summary>
        /// Files the differences found against the previous snapshot (previousEngine) by ACC view: the values of the
        /// metadata relationships added (new terms, or terms the snapshot already had), of those removed (terms the
        /// engine still has, or terms deleted) and the modified terms that are values of a metadata relationship.
        /// </summary>
        public void IncludeBreadcrumbInAccElements(ChangesOnCMElements changes, CAKEEngine previousEngine)
        {
            if (changes == null)
            {
                return;
            }
            foreach (RSHP rshp in changes.SCM_AddedRSHPs)
            {
                foreach (KE value in Values(rshp))
                {
                    bool existed = previousEngine != null && previousEngine.Term(value.Term.Name, false, false).Count > 0;
                    if (IsCatalog(rshp))
                    {
                        (existed ? changes.ACC_View1_ExistingTermsAddedInRshp : changes.ACC_View1_NewTermsAddedInRshp).Add(value);
                    }
                    else if (IsInstances(rshp))
                    {
                        (existed ? changes.ACC_View2_ExistingTermsAddedInRshp : changes.ACC_View2_NewTermsAddedInRshp).Add(value);
                    }
                }
            }
            foreach (RSHP rshp in changes.SCM_RemovedRSHPs)
            {
                foreach (KE value in Values(rshp))
                {
                    bool stillThere = Engine != null && Engine.Term(value.Term.Name, false, false).Count > 0;
                    if (IsCatalog(rshp))
                    {
                        (stillThere ? changes.ACC_View1_ExistingTermsDeletedFromRshp : changes.ACC_View1_DeletedTerms).Add(value);
                    }
                    else if (IsInstances(rshp))
                    {
                        (stillThere ? changes.ACC_View2_ExistingTermsDeletedFromRshp : changes.ACC_View2_DeletedTerms).Add(value);
                    }
                }
            }
            if (Engine != null && Engine.DomainArtifact != null)
            {
                foreach (KeyValuePair<Term, ModifiedCMElement> modified in changes.ModifiedTerms)
                {
                    List<RSHP> metadata = Engine.DomainArtifact.RSHPs.Where(rshp => Values(rshp).Any(value => value.Term == modified.Key)).ToList();
                    if (metadata.Any(IsCatalog))
                    {
                        changes.ACC_View1_ModifiedTerms[modified.Key] = modified.Value;
                    }
                    if (metadata.Any(IsInstances))
                    {
                        changes.ACC_View2_ModifiedTerms[modified.Key] = modified.Value;
                    }
                }
            }
        }

        /// <summary>
        /// The relationship's values: its KEs with a term after its two sides (the instance and the metadata).
        /// </summary>
        private static IEnumerable<KE> Values(RSHP rshp)
        {
            return rshp.KEs.Where(ke => ke.Term != null && ke.Concept_order > 2).OrderBy(ke => ke.Concept_order);
        }

        private static bool IsCatalog(RSHP rshp)
        {
            return rshp.Kind != null && rshp.Kind.IsAcc_MetadataCatalog;
        }

        private static bool IsInstances(RSHP rshp)
        {
            return rshp.Kind != null && rshp.Kind.IsAcc_MetadataInstances;
        }
    }
}
