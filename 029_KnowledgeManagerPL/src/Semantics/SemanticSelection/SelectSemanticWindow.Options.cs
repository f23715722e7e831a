using Cake.DomainReuser.BLL;

namespace KnowledgeManager.PL.Semantics.SemanticSelection
{
    public partial class SelectSemanticWindow
    {
        /// <summary>
        /// Overload of the semantic editor's pickers: relationship types when the hierarchy or relationships
        /// may be picked, clusters otherwise; new items may be added when edition is allowed, traceability
        /// types when asked. Holding the element, duplicating and picking clusters in the hierarchy change
        /// nothing in the list.
        /// </summary>
        public bool Init(DataStore dataStore, bool allowSelectHierarchy, bool allowSelectCluster, bool allowSelectRelationships, bool allowEdition,
            bool holdElement, bool allowSelectTraceability = false, bool showDuplicate = false)
        {
            bool relationshipTypes = allowSelectHierarchy || allowSelectRelationships;
            return Init(dataStore, isFromThesaurus: relationshipTypes, showNewSemanticOption: allowEdition, showNewTermOption: false,
                isFromFormalizations: relationshipTypes, usedForTraceability: allowSelectTraceability);
        }
    }
}
