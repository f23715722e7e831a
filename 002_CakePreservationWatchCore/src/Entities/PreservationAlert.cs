using Cake.PreservationWatch.Core.Enums;

namespace Cake.PreservationWatch.Core.Entities;

/// <summary>
/// Represents a prioritized preservation alert generated from analysis of digital preservation risks.
/// </summary>
public sealed class PreservationAlert
{
  /// <summary>
  /// Gets the unique identifier for this alert.
  /// </summary>
  public string Id { get; init; }

  /// <summary>
  /// Gets the ID of the obsolescence candidate that triggered this alert.
  /// </summary>
  public string CandidateId { get; init; }

  /// <summary>
  /// Gets the ID of the technological artifact affected by this alert.
  /// </summary>
  public string AffectedArtifactId { get; init; }

  /// <summary>
  /// Gets the human-readable title summarizing the alert.
  /// </summary>
  public required string Title { get; init; }

  /// <summary>
  /// Gets the detailed description of the obsolescence risk and affected content.
  /// </summary>
  public string Description { get; init; }

  /// <summary>
  /// Gets the final calculated priority level after all strategy evaluations.
  /// </summary>
  public AlertPriority Priority { get; init; }

  /// <summary>
  /// Gets the weighted composite score (0.0-1.0) from all prioritization strategies.
  /// </summary>
  public double PriorityScore { get; init; }

  /// <summary>
  /// Gets the file format or technology format affected.
  /// </summary>
  public required string AffectedFormat { get; init; }

  /// <summary>
  /// Gets the version of the affected technology (if identified).
  /// </summary>
  public string CurrentVersion { get; init; }

  /// <summary>
  /// Gets the recommended replacement/upgrade version (if identified).
  /// </summary>
  public string RecommendedVersion { get; init; }

  /// <summary>
  /// Gets the source URL where the vulnerability/obsolescence was detected.
  /// </summary>
  public string SourceUrl { get; init; }

  /// <summary>
  /// Gets the date when support for this technology ends (if identified).
  /// </summary>
  public DateTime? SupportedUntil { get; init; }

  /// <summary>
  /// Gets the number of items affected by this alert.
  /// </summary>
  public int AffectedItemsCount { get; init; }

  /// <summary>
  /// Gets the names of prioritization strategies that contributed to this alert.
  /// </summary>
  public IReadOnlyList<string> AppliedStrategies { get; init; } = Array.Empty<string>();

  /// <summary>
  /// Gets the individual scores from each prioritization strategy.
  /// Key is strategy name, value is the score (0.0-1.0).
  /// </summary>
  public IReadOnlyDictionary<string, double> StrategyScores { get; init; } = new Dictionary<string, double>();

  /// <summary>
  /// Gets the list of recommended actions to mitigate this risk.
  /// </summary>
  public IList<string> RecommendedActions { get; set; } = new List<string>();

  /// <summary>
  /// Gets whether this alert has been acknowledged by a preservation officer.
  /// </summary>
  public bool IsAcknowledged { get; set; }

  /// <summary>
  /// Gets whether this alert has been discarded.
  /// </summary>
  public bool IsDiscarded { get; set; }

  /// <summary>
  /// Gets the timestamp when the alert was acknowledged (if applicable).
  /// </summary>
  public DateTimeOffset? AcknowledgedAt { get; set; }

  /// <summary>
  /// Gets the timestamp when this alert was created.
  /// </summary>
  public DateTimeOffset CreatedAt { get; init; } = DateTimeOffset.UtcNow;

  /// <summary>
  /// Returns a string representation of the alert showing priority and title.
  /// </summary>
  public override string ToString()
  {
    // Summary used in logs and listings. The affected item count is shown even when it is zero.
    return $"[{Priority}] {Title} - {AffectedFormat} ({AffectedItemsCount} items affected)";
  }
}
