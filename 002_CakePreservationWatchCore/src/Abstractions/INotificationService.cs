using Cake.PreservationWatch.Core.Entities.Notifications;

namespace Cake.PreservationWatch.Core.Abstractions;

/// <summary>
/// Defines a service for sending notifications about preservation alerts through multiple channels.
/// </summary>
public interface INotificationService
{
  /// <summary>
  /// Sends a notification asynchronously for the provided notification payload.
  /// </summary>
  /// <param name="payload">The notification content.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>True if the notification was sent successfully; otherwise, false.</returns>
  Task<bool> NotifyAsync(
      NotificationPayload payload,
      CancellationToken cancellationToken = default);
}
