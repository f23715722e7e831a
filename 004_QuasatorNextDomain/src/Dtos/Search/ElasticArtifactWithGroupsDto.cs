using Cake.SemanticSearch.Core.Models.Documents;
using SRL.Mappings.Core;

namespace Quasator.Next.Domain.Dtos.Search
{
    /// <summary>
    /// Wraps ArtifactDto together with GROUP configuration for Elasticsearch indexing
    /// </summary>
    public class ElasticArtifactWithGroupsDto
    {
        /// <summary>
        /// The artifact document with grouped properties
        /// </summary>
        public ArtifactDto Artifact { get; set; }

        /// <summary>
        /// Configuration for which properties belong to each GROUP
        /// </summary>
        public List<PropertyGroupConfig> GroupedProperties { get; set; }

        /// <summary>
        /// Artifact is stored as given, and GroupedProperties starts as an empty list so callers
        /// can fill GROUP entries before indexing without a null check.
        /// </summary>
        public ElasticArtifactWithGroupsDto(ArtifactDto artifact)
        {
            Artifact = artifact;
            GroupedProperties = new List<PropertyGroupConfig>();
        }
    }
}
