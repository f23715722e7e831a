namespace Quasator.Next.Domain.Configuration
{
    /// <summary>
    /// Tunable knobs for the 3.10.5 perf optimisations: ACS-hive access-level snapshot TTL/debounce
    /// and relationship-type projection filtering. Defaults are intentionally conservative
    /// so production deployments only need to override what they want.
    /// </summary>
    public class SecurityOptions
    {
        /// <summary>
        /// Name of the configuration section these options bind from.
        /// </summary>
        public const string SectionName = "Security";

        /// <summary>
        /// Time-to-live for the in-process snapshot of active access-level filters and scopes
        /// (ACS-hive access control). A change of access level in the control plane propagates to
        /// running workers within this window (or immediately when
        /// <see cref="AccessLevelAutoRefreshEnabled"/> is true).
        /// </summary>
        public int AccessLevelSnapshotTtlSeconds { get; set; } = 60;

        /// <summary>
        /// Minimum interval between forced access-level snapshot refreshes triggered by the side
        /// channel (Engine's <c>CustomVocabularyDefinitionsLastMDate</c> /
        /// <c>CakeGraphModelDefinitionsLastMDate</c> change, polled once per
        /// <see cref="AccessLevelSnapshotTtlSeconds"/>). Bounds the cost of a refresh storm.
        /// </summary>
        public int AccessLevelMinRefreshIntervalSeconds { get; set; } = 5;

        /// <summary>
        /// Whether the worker auto-detects ACS-managed vocabulary / graph-model definition
        /// changes and refreshes the access-level snapshot without a process restart. When true,
        /// editing a vocabulary or a graph model in the ACS desktop IDE propagates to the
        /// running application within <see cref="AccessLevelMinRefreshIntervalSeconds"/> of the
        /// definition's <c>LastMDate</c> changing. Set false to revert to TTL-only behaviour.
        /// </summary>
        public bool AccessLevelAutoRefreshEnabled { get; set; } = true;
    }
}
