using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Enums;

namespace Cake.PreservationWatch.Core.Entities.Notifications;

/// <summary>
/// Represents the notification configuration for a watch profile.
/// </summary>
public sealed class NotificationConfig
{
  /// <summary>
  /// Gets the minimum priority level required to trigger a notification.
  /// </summary>
  public AlertPriority MinimumPriority { get; init; } = AlertPriority.Low;

  /// <summary>
  /// Channels that may be used for sending. Recipients are filtered per channel separately by
  /// GetRecipientsForChannel.
  /// </summary>
  public IReadOnlyList<NotificationChannel> EnabledChannels { get; init; } = Array.Empty<NotificationChannel>();

  /// <summary>
  /// Gets the list of notification recipients.
  /// </summary>
  public IReadOnlyList<NotificationRecipient> Recipients { get; init; } = Array.Empty<NotificationRecipient>();

  /// <summary>
  /// Get channel-specific options (e.g., SMTP configuration).
  /// </summary>
  public IReadOnlyList<IChannelOptions> ChannelOptions { get; init; } = Array.Empty<IChannelOptions>();
  /// <summary>
  /// Defaults to true, so a config deserialized without this field sends notifications.
  /// </summary>
  public bool IsEnabled { get; init; } = true;

  /// <summary>
  /// Filters lazily; an empty sequence means that channel has no one to notify.
  /// </summary>
  public IEnumerable<NotificationRecipient> GetRecipientsForChannel(NotificationChannel channel)
  {
    return Recipients.Where(r => r.Channel == channel);
  }

  /// <summary>
  /// Returns the first options object of type T, or null when none is configured. Any further
  /// entries of the same type are ignored.
  /// </summary>
  public T? GetOptionsForChannel<T>() where T : class, IChannelOptions
  {
    return ChannelOptions.OfType<T>().FirstOrDefault();
  }

  public override string ToString()
  {
    // Counts reflect configuration only and say nothing about whether anything was sent.
    return $"Notifications: {(IsEnabled ? "Enabled" : "Disabled")} " +
           $"({EnabledChannels.Count} channels, {Recipients.Count} recipients)";
  }
}
