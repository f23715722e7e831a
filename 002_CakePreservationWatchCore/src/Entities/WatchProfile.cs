using Cake.PreservationWatch.Core.Entities.Notifications;

namespace Cake.PreservationWatch.Core.Entities;

/// <summary>
/// Represents a configured monitoring profile within the system.
/// This aggregate root encapsulates all configuration for a particular monitoring routine.
/// </summary>
public sealed class WatchProfile
{
  /// <summary>
  /// Gets the unique identifier for this profile.
  /// </summary>
  public string Id { get; init; }

  /// <summary>
  /// Gets the display name of the profile.
  /// </summary>
  public required string Name { get; init; }

  /// <summary>
  /// Gets a description of what this profile monitors.
  /// </summary>
  public required string Description { get; init; }

  /// <summary>
  /// Gets the list of technological formats to monitor.
  /// </summary>
  public required IReadOnlyList<TechnologicalArtifact> TechnologicalArtifacts { get; init; }

  /// <summary>
  /// Gets the scraper plugin IDs to execute in this profile.
  /// </summary>
  public required IReadOnlyList<string> ScraperPluginIds { get; init; }

  /// <summary>
  /// Gets the notification configuration for this profile.
  /// If null, notifications are disabled for this profile.
  /// </summary>
  public NotificationConfig? NotificationConfig { get; set; }

  /// <summary>
  /// Gets the strategy configurations that can be applied or re-calculated for this profile.
  /// </summary>
  public List<StrategyConfig> StrategyConfigs { get; set; } = new();

  /// <summary>
  /// Returns a string representation of the watch profile.
  /// </summary>
  public override string ToString()
  {
    // Both lists are required, so the counts are never null here.
    return $"{Name} ({ScraperPluginIds.Count} scrapers, {TechnologicalArtifacts.Count} artifacts)";
  }
}
