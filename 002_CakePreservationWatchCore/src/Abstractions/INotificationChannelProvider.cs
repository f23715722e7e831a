using Cake.PreservationWatch.Core.Entities.Notifications;
using Cake.PreservationWatch.Core.Enums;

namespace Cake.PreservationWatch.Core.Abstractions;

/// <summary>
/// One delivery channel. A sender can match a provider to recipients by Channel, as
/// GetRecipientsForChannel does.
/// </summary>
public interface INotificationChannelProvider
{
  /// <summary>
  /// Gets the notification channel identifier.
  /// </summary>
  NotificationChannel Channel { get; }

  /// <summary>
  /// Gets the provider name.
  /// </summary>
  string ProviderName { get; }
  /// <summary>
  /// Sends a notification payload to the specified recipients for this channel.
  /// </summary>
  /// <param name="payload">The notification payload.</param>
  /// <param name="recipients">The recipients to notify.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>True if the notification was sent successfully; otherwise, false.</returns>
  Task<bool> SendAsync(
      NotificationPayload payload,
      IEnumerable<NotificationRecipient> recipients,
      CancellationToken cancellationToken = default);
}
