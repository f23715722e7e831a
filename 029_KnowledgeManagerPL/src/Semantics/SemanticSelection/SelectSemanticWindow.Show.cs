using Cake.DomainReuser.BLL;

namespace KnowledgeManager.PL.Semantics.SemanticSelection
{
    public partial class SelectSemanticWindow
    {
        /// <summary>
        /// The picker as the thesaurus editor opens it to pick clusters: the clusters are listed when ShowClusters;
        /// the other kinds of semantic it names (KM, RBS, quality, OIM, Ralsaren) are not in this list, so their
        /// flags, like the wait cursor's, change nothing in it.
        /// </summary>
        public bool Init(DataStore dataStore, bool ShowKM, bool ShowRBS, bool ShowQuality, bool ShowClusters, bool ShowUnSelectableClusters,
            bool ShowRelatedOnly, bool ShowOIM, bool useWAIT, bool ShowRalsaren)
        {
            return Init(dataStore, allowSelectHierarchy: false, allowSelectCluster: ShowClusters, allowSelectRelationships: false, allowEdition: false, holdElement: false);
        }
    }
}
