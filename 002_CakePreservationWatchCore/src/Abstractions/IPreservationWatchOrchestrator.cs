using Cake.PreservationWatch.Core.Entities;

namespace Cake.PreservationWatch.Core.Abstractions;

/// <summary>
/// Orchestrates the complete preservation watch workflow.
/// Coordinates ScraperManager, AI analysis, alert prioritization, and notification services.
/// Contains the use case logic for preservation monitoring.
/// </summary>
public interface IPreservationWatchOrchestrator
{
  /// <summary>
  /// Initializes the orchestrator and loads all scraper plugins.
  /// </summary>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  Task InitializeAsync(CancellationToken cancellationToken = default);

  /// <summary>
  /// Executes a complete watch cycle: collect data, analyze, prioritize, and notify.
  /// </summary>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>The result of the watch cycle including generated alerts.</returns>
  Task<WatchCycleResult> ExecuteWatchCycleAsync(CancellationToken cancellationToken = default);

  /// <summary>
  /// Shuts down the orchestrator and releases resources.
  /// </summary>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  Task ShutdownAsync(CancellationToken cancellationToken = default);
}
