namespace Cake.PreservationWatch.Core.Abstractions;

/// <summary>
/// Represents the result of evaluating a single prioritization strategy.
/// </summary>
public sealed class StrategyResult
{
  /// <summary>
  /// Gets the name of the strategy that produced this result.
  /// </summary>
  public required string StrategyName { get; init; }

  /// <summary>
  /// Gets the score assigned by this strategy (normalized 0.0-1.0).
  /// </summary>
  public double Score { get; init; }

  /// <summary>
  /// Gets the explanation for the score assigned.
  /// </summary>
  public string Reasoning { get; init; }

  /// <summary>
  /// Gets additional factors or considerations that influenced the strategy's evaluation.
  /// </summary>
  public IReadOnlyDictionary<string, double> ContributingFactors { get; init; } =
      new Dictionary<string, double>();

  /// <summary>
  /// Gets recommended actions identified by this strategy.
  /// </summary>
  public IReadOnlyList<string> RecommendedActions { get; init; } = Array.Empty<string>();

  /// <summary>
  /// Indicates whether this strategy determined the alert was applicable.
  /// </summary>
  public bool IsApplicable { get; init; } = true;
}
