using System.Collections.Generic;
using Cake.Engine;

namespace Cake.DomainReuser.Configuration.Configuration.CopyDatabase
{
    /// <summary>
    /// The entities picked in the selective step 2 of the copy wizard, and how far the copy reaches from them.
    /// </summary>
    public class CopyPartialEntities
    {
        public List<Term> SelectedTerms { get; set; } = new List<Term>();
        public List<Term_Tag> SelectedTerm_Tags { get; set; } = new List<Term_Tag>();
        public List<SemanticItem> SelectedClusters { get; set; } = new List<SemanticItem>();
        public List<SemanticItem> SelectedRelationshipTypes { get; set; } = new List<SemanticItem>();
        public List<Pattern> SelectedPatterns { get; set; } = new List<Pattern>();
        public List<Pattern_Group> SelectedPatternGroups { get; set; } = new List<Pattern_Group>();
        public List<Abc> SelectedTokenizationRules { get; set; } = new List<Abc>();
        public List<Affix> SelectedAffixes { get; set; } = new List<Affix>();
        public List<ClarifierRule> SelectedNormalizationRules { get; set; } = new List<ClarifierRule>();
        public List<Pattern_Group> SelectedDisambiguationRules { get; set; } = new List<Pattern_Group>();
        public List<BigramStatistics> SelectedBigrams { get; set; } = new List<BigramStatistics>();
        public List<AI> SelectedIndexingConfigurations { get; set; } = new List<AI>();
        public List<AI> SelectedRetrievalConfigurations { get; set; } = new List<AI>();
        public List<Suggestion> SelectedTermSuggestions { get; set; } = new List<Suggestion>();
        public List<Suggestion> SelectedRSHPSuggestions { get; set; } = new List<Suggestion>();
        public List<Suggestion> SelectedPatternSuggestions { get; set; } = new List<Suggestion>();
        public List<SemanticItem> SelectedClassificationClusters { get; set; } = new List<SemanticItem>();
        public List<RSHP> SelectedOrganizationalViewRSHPs { get; set; } = new List<RSHP>();
        public List<RSHP> SelectedPBSViewRSHPs { get; set; } = new List<RSHP>();
        public List<RSHP> SelectedHumanAssymetricalSemanticViewRSHPs { get; set; } = new List<RSHP>();
        public List<ArtifactType> SelectedArtifactTypes { get; set; } = new List<ArtifactType>();

        public bool IncludedAssociationBetweenPatternsAndPatternsGroups { get; set; }
        public bool IncludedTermsFromTermTags { get; set; }
        public bool IncludedTermsFromClusters { get; set; }
        public bool IncludedTermsFromRelationshipTypes { get; set; }
        public bool IncludedSynonymAndAssociationRelationships { get; set; }
        public bool CopyComplexPatterns { get; set; }
        public bool CopyRBSRules { get; set; }
        public bool CheckPatternNamesInTargetDatabase { get; set; }
        public bool NotOntology { get; set; }
        public bool SyncClusters { get; set; }
    }
}
