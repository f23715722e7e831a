namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// As CopyEntities(ref Target, Mode, Things, ref Correspondence), with the copy's options given as arguments,
        /// in the order ThingsToCopy holds them: an option given is added to the ones Things asks for (what Things
        /// already asks for is kept), and the active indexer configuration is written into Things before the copy.
        /// </summary>
        public bool CopyEntities(ref CAKEEngine Target, CopyEntitiesMode Mode, ThingsToCopy Things,
            bool IncludedAssociationBetweenPatternsAndPatternsGroups, bool IncludedTermsFromTermTags, bool IncludedTermsFromClusters,
            bool IncludedTermsFromRelationshipTypes, bool IncludedSynonymAndAssociationRelationships, bool CopyComplexPatterns, bool CopyRBSRules,
            bool CheckPatternNamesInTargetDatabaseWhenCopyPatterns, bool NotOntology, bool DatabaseClearedParam, int IndexerConfigurationActive,
            out NotOntologySourceAndTargetCorrespondence Correspondence, bool UseReflectionForNotOntologyCopy)
        {
            Correspondence = null;
            if (Things != null)
            {
                Things.IncludedAssociationBetweenPatternsAndPatternsGroups = Things.IncludedAssociationBetweenPatternsAndPatternsGroups || IncludedAssociationBetweenPatternsAndPatternsGroups;
                Things.IncludedTermsFromTermTags = Things.IncludedTermsFromTermTags || IncludedTermsFromTermTags;
                Things.IncludedTermsFromClusters = Things.IncludedTermsFromClusters || IncludedTermsFromClusters;
                Things.IncludedTermsFromRelationshipTypes = Things.IncludedTermsFromRelationshipTypes || IncludedTermsFromRelationshipTypes;
                Things.IncludedSynonymAndAssociationRelationships = Things.IncludedSynonymAndAssociationRelationships || IncludedSynonymAndAssociationRelationships;
                Things.CopyComplexPatterns = Things.CopyComplexPatterns || CopyComplexPatterns;
                Things.CopyRBSRules = Things.CopyRBSRules || CopyRBSRules;
                Things.CheckPatternNamesInTargetDatabaseWhenCopyPatterns = Things.CheckPatternNamesInTargetDatabaseWhenCopyPatterns || CheckPatternNamesInTargetDatabaseWhenCopyPatterns;
                Things.NotOntology = Things.NotOntology || NotOntology;
                Things.DatabaseClearedParam = Things.DatabaseClearedParam || DatabaseClearedParam;
                Things.IndexerConfigurationActive = IndexerConfigurationActive;
                Things.UseReflectionForNotOntologyCopy = Things.UseReflectionForNotOntologyCopy || UseReflectionForNotOntologyCopy;
            }
            return CopyEntities(ref Target, Mode, Things, ref Correspondence);
        }
    }
}
