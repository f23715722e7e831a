namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// As CopyEntities(ref Target, Mode, Things, ref Correspondence), with the copy's options given as arguments,
        /// in the order ThingsToCopy holds them: they are written into Things before the copy.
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
                Things.IncludedAssociationBetweenPatternsAndPatternsGroups = IncludedAssociationBetweenPatternsAndPatternsGroups;
                Things.IncludedTermsFromTermTags = IncludedTermsFromTermTags;
                Things.IncludedTermsFromClusters = IncludedTermsFromClusters;
                Things.IncludedTermsFromRelationshipTypes = IncludedTermsFromRelationshipTypes;
                Things.IncludedSynonymAndAssociationRelationships = Things.IncludedSynonymAndAssociationRelationships || IncludedSynonymAndAssociationRelationships;
                Things.CopyComplexPatterns = CopyComplexPatterns;
                Things.CopyRBSRules = CopyRBSRules;
                Things.CheckPatternNamesInTargetDatabaseWhenCopyPatterns = CheckPatternNamesInTargetDatabaseWhenCopyPatterns;
                Things.NotOntology = NotOntology;
                Things.DatabaseClearedParam = DatabaseClearedParam;
                Things.IndexerConfigurationActive = IndexerConfigurationActive;
                Things.UseReflectionForNotOntologyCopy = UseReflectionForNotOntologyCopy;
            }
            return CopyEntities(ref Target, Mode, Things, ref Correspondence);
        }
    }
}
