using Cake.PreservationWatch.Core.Entities;

namespace Cake.PreservationWatch.Core.Abstractions;

/// <summary>
/// Defines the contract for a strategy that evaluates and prioritizes alert candidates.
/// Implementations apply specific criteria (such as time-to-deletion, impact extent, or service criticality) 
/// to contribute to the final alert priority assessment.
/// </summary>
public interface IAlertPrioritizationStrategy
{
  /// <summary>
  /// Gets the name of the strategy.
  /// </summary>
  string StrategyName { get; }

  /// <summary>
  /// Gets the weight that this strategy contributes to the final aggregated priority calculation.
  /// Allows strategies to have different levels of influence.
  /// </summary>
  double Weight { get; }

  /// <summary>
  /// Gets a description of what this strategy evaluates.
  /// </summary>
  string Description { get; }

  /// <summary>
  /// Evaluates an alert candidate and produces a priority assessment based on this strategy's criteria.
  /// </summary>
  /// <param name="candidate">The candidate alert to evaluate.</param>
  /// <param name="artifacts">The technological artifacts associated with the candidate's profile.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>A strategy result containing the score and contributing factors.</returns>
  Task<StrategyResult> EvaluateAsync(
      ObsolescenceAlertCandidate candidate,
      IEnumerable<TechnologicalArtifact> artifacts,
      CancellationToken cancellationToken = default);
}
