using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Enums;

namespace Cake.PreservationWatch.Core.Entities.Notifications;

/// <summary>
/// Represents SMTP configuration options for email notifications.
/// </summary>
public sealed class SmtpConfig : IChannelOptions
{
  /// <summary>
  /// Gets the notification channel associated with these options.
  /// </summary>
  public NotificationChannel Channel => NotificationChannel.Email;

  /// <summary>
  /// Gets the SMTP server hostname.
  /// </summary>
  public string Host { get; init; } = "localhost";

  /// <summary>
  /// Gets the SMTP server port.
  /// </summary>
  public int Port { get; init; } = 587;

  /// <summary>
  /// Gets whether to use SSL/TLS for SMTP connection.
  /// </summary>
  public bool UseSsl { get; init; } = true;

  /// <summary>
  /// Gets the SMTP authentication username (optional).
  /// </summary>
  public string? Username { get; init; }

  /// <summary>
  /// Gets the SMTP authentication password (optional).
  /// </summary>
  public string? Password { get; init; }

  /// <summary>
  /// Gets the sender email address.
  /// </summary>
  public required string FromAddress { get; init; }

  /// <summary>
  /// Gets the sender display name.
  /// </summary>
  public string FromName { get; init; } = "Preservation Watch System";

  /// <summary>
  /// Gets the connection timeout in seconds.
  /// </summary>
  public int TimeoutSeconds { get; init; } = 30;
}
