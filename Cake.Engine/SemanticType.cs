namespace Cake.Engine
{
    /// <summary>
    /// The two kinds of semantic item: relationship types (with their roles) and semantic clusters, each also by
    /// its shorter names.
    /// </summary>
    public enum SemanticType
    {
        RELATIONSHIP_TYPE_SEMANTIC_TYPE_ID = 1,
        SEMANTIC_CLUSTER_SEMANTIC_TYPE_ID = 2,
        RelationshipType = RELATIONSHIP_TYPE_SEMANTIC_TYPE_ID,
        /// <summary>
        /// The relationship types, which order terms in a hierarchy.
        /// </summary>
        Hierarchical = RELATIONSHIP_TYPE_SEMANTIC_TYPE_ID,
        /// <summary>
        /// The relationship types that are not symmetrical.
        /// </summary>
        Horizontal = RELATIONSHIP_TYPE_SEMANTIC_TYPE_ID,
        Cluster = SEMANTIC_CLUSTER_SEMANTIC_TYPE_ID,
        /// <summary>
        /// Other names for the relationship types (no cluster) and the semantic clusters.
        /// </summary>
        None = RELATIONSHIP_TYPE_SEMANTIC_TYPE_ID,
        SemanticCluster = SEMANTIC_CLUSTER_SEMANTIC_TYPE_ID,
        /// <summary>
        /// Another name for the relationship types.
        /// </summary>
        RELATIONSHIP = RELATIONSHIP_TYPE_SEMANTIC_TYPE_ID,
        /// <summary>
        /// Another name for the semantic clusters.
        /// </summary>
        TOPIC = SEMANTIC_CLUSTER_SEMANTIC_TYPE_ID,
        /// <summary>
        /// Other names for the relationship types (between terms) and the semantic clusters (metadata).
        /// </summary>
        SEMANTIC_RELATION = RELATIONSHIP_TYPE_SEMANTIC_TYPE_ID,
        SEMANTIC_RELATIONSHIP_TYPE = RELATIONSHIP_TYPE_SEMANTIC_TYPE_ID,
        Term = RELATIONSHIP_TYPE_SEMANTIC_TYPE_ID,
        METADATA = SEMANTIC_CLUSTER_SEMANTIC_TYPE_ID,
        SEMANTIC_CLUSTER = SEMANTIC_CLUSTER_SEMANTIC_TYPE_ID
    }
}
