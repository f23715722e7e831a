namespace Cake.PreservationWatch.Core.Entities.Notifications;
/// <summary>
/// A single destination; Address is interpreted according to Channel.
/// </summary>
public sealed class NotificationRecipient
{
  /// <summary>
  /// Gets the display name of the recipient.
  /// </summary>
  public required string Name { get; init; }

  /// <summary>
  /// Gets the email address for sending notifications.
  /// </summary>
  public required string Address { get; init; }

  /// <summary>
  /// Defaults to the enum's zero value when it is not set.
  /// </summary>
  public Enums.NotificationChannel Channel { get; init; }

  /// <summary>
  /// Returns a string representation of the recipient.
  /// </summary>
  public override string ToString()
  {
    return $"{Name} ({Channel}: {Address})";
  }
}
