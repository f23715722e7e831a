using System;
using System.Collections.Generic;
using System.Linq;

namespace Cake.PreservationWatch.Core.Entities.Notifications;
/// <summary>
/// One notification batch for a profile; the alerts are expected to be already filtered for
/// sending.
/// </summary>
public sealed class NotificationPayload
{
  /// <summary>
  /// Gets the profile that generated these alerts.
  /// </summary>
  public required WatchProfile Profile { get; init; }

  /// <summary>
  /// Gets the alerts to notify about.
  /// </summary>
  public required IReadOnlyList<PreservationAlert> Alerts { get; init; }

  /// <summary>
  /// Gets the timestamp when the notification was generated.
  /// </summary>
  public DateTimeOffset CompletedAt { get; init; } = DateTimeOffset.UtcNow;

  /// <summary>
  /// Gets the total number of alerts.
  /// </summary>
  public int AlertCount => Alerts.Count;

  /// <summary>
  /// Gets the count of alerts by priority level.
  /// </summary>
  public IReadOnlyDictionary<string, int> AlertsByPriority =>
      Alerts.GroupBy(a => a.Priority.ToString())
            .ToDictionary(g => g.Key, g => g.Count());

  /// <summary>
  /// Returns a string representation of the notification payload.
  /// </summary>
  public override string ToString()
  {
    // A null Profile throws here; it is required at construction.
    return $"Notification for '{Profile.Name}': {AlertCount} alerts";
  }
}
