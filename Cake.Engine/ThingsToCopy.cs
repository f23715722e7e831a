/*
 * Carries the selected entities for a partial copy into another engine, together with the options
 * that steer that copy. The constructor replaces every null list with an empty one, so code can
 * enumerate each list without a null check. The list properties are get-only, but the lists
 * themselves stay mutable. The boolean options and IndexerConfigurationActive are plain settable
 * properties that nothing here reads.
 */
using System.Collections.Generic;

namespace Cake.Engine
{
    /// <summary>
    /// The entities picked for a partial copy into another engine, and how far the copy reaches from them.
    /// </summary>
    public partial class ThingsToCopy
    {
        /// <summary>
        /// The lists are kept by reference, not copied, so later changes a caller makes to a passed
        /// list show up here too. IndexingConfigurations and RetrievalConfigurations share the same
        /// list type, as do PatternGroups and DisambiguationRules and the three RSHP view lists.
        /// Only argument order tells them apart, and swapped arguments still compile.
        /// </summary>
        public ThingsToCopy(List<Term> Terms, List<Term_Tag> Term_Tags, List<SemanticItem> Clusters, List<SemanticItem> RelationshipTypes,
            List<Pattern> Patterns, List<Pattern_Group> PatternGroups, List<Abc> TokenizationRules, List<Affix> Affixes,
            List<ClarifierRule> NormalizationRules, List<Pattern_Group> DisambiguationRules, List<BigramStatistics> Bigrams,
            List<AI> IndexingConfigurations, List<AI> RetrievalConfigurations, List<Suggestion> TermSuggestions,
            List<Suggestion> RSHPSuggestions, List<Suggestion> PatternSuggestions, List<SemanticItem> ClassificationClusters,
            List<RSHP> OrganizationalViewRSHPs, List<RSHP> PBSViewRSHPs, List<RSHP> HumanAssymetricalSemanticViewRSHPs,
            List<ArtifactType> ArtifactTypes)
        {
            this.Terms = Terms ?? new List<Term>();
            this.Term_Tags = Term_Tags ?? new List<Term_Tag>();
            this.Clusters = Clusters ?? new List<SemanticItem>();
            this.RelationshipTypes = RelationshipTypes ?? new List<SemanticItem>();
            this.Patterns = Patterns ?? new List<Pattern>();
            this.PatternGroups = PatternGroups ?? new List<Pattern_Group>();
            this.TokenizationRules = TokenizationRules ?? new List<Abc>();
            this.Affixes = Affixes ?? new List<Affix>();
            this.NormalizationRules = NormalizationRules ?? new List<ClarifierRule>();
            this.DisambiguationRules = DisambiguationRules ?? new List<Pattern_Group>();
            this.Bigrams = Bigrams ?? new List<BigramStatistics>();
            this.IndexingConfigurations = IndexingConfigurations ?? new List<AI>();
            this.RetrievalConfigurations = RetrievalConfigurations ?? new List<AI>();
            this.TermSuggestions = TermSuggestions ?? new List<Suggestion>();
            this.RSHPSuggestions = RSHPSuggestions ?? new List<Suggestion>();
            this.PatternSuggestions = PatternSuggestions ?? new List<Suggestion>();
            this.ClassificationClusters = ClassificationClusters ?? new List<SemanticItem>();
            this.OrganizationalViewRSHPs = OrganizationalViewRSHPs ?? new List<RSHP>();
            this.PBSViewRSHPs = PBSViewRSHPs ?? new List<RSHP>();
            this.HumanAssymetricalSemanticViewRSHPs = HumanAssymetricalSemanticViewRSHPs ?? new List<RSHP>();
            this.ArtifactTypes = ArtifactTypes ?? new List<ArtifactType>();
        }

        /// <summary>
        /// Get-only: a list cannot be replaced after construction, only its contents changed.
        /// </summary>
        public List<Term> Terms { get; }
        public List<Term_Tag> Term_Tags { get; }
        public List<SemanticItem> Clusters { get; }
        public List<SemanticItem> RelationshipTypes { get; }
        public List<Pattern> Patterns { get; }
        public List<Pattern_Group> PatternGroups { get; }
        public List<Abc> TokenizationRules { get; }
        public List<Affix> Affixes { get; }
        public List<ClarifierRule> NormalizationRules { get; }
        public List<Pattern_Group> DisambiguationRules { get; }
        public List<BigramStatistics> Bigrams { get; }
        public List<AI> IndexingConfigurations { get; }
        public List<AI> RetrievalConfigurations { get; }
        public List<Suggestion> TermSuggestions { get; }
        public List<Suggestion> RSHPSuggestions { get; }
        public List<Suggestion> PatternSuggestions { get; }
        public List<SemanticItem> ClassificationClusters { get; }
        public List<RSHP> OrganizationalViewRSHPs { get; }
        public List<RSHP> PBSViewRSHPs { get; }
        public List<RSHP> HumanAssymetricalSemanticViewRSHPs { get; }
        public List<ArtifactType> ArtifactTypes { get; }

        /// <summary>
        /// The constructor sets none of the options, so every flag starts false until the caller
        /// sets it.
        /// </summary>
        public bool IncludedAssociationBetweenPatternsAndPatternsGroups { get; set; }
        /// <summary>The terms of the selected word types are copied too.</summary>
        public bool IncludedTermsFromTermTags { get; set; }
        /// <summary>The terms in the selected clusters are copied too.</summary>
        public bool IncludedTermsFromClusters { get; set; }
        /// <summary>The terms the selected relationship types relate are copied too.</summary>
        public bool IncludedTermsFromRelationshipTypes { get; set; }
        /// <summary>The relations between the copied terms are copied too.</summary>
        public bool IncludedSynonymAndAssociationRelationships { get; set; }
        /// <summary>
        /// These flags sit beside the selection lists and only carry the caller's choice; each
        /// defaults to false.
        /// </summary>
        public bool CopyComplexPatterns { get; set; }
        public bool CopyRBSRules { get; set; }
        public bool CheckPatternNamesInTargetDatabaseWhenCopyPatterns { get; set; }
        public bool NotOntology { get; set; }
        public bool DatabaseClearedParam { get; set; }
        /// <summary>
        /// This is an int, not a flag, and it starts at 0.
        /// </summary>
        public int IndexerConfigurationActive { get; set; }
        public bool UseReflectionForNotOntologyCopy { get; set; }
        public bool SynchronizeSemanticClustersInTarget { get; set; }
    }
}
