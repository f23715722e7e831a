using Cake.PreservationWatch.Core.Entities.Notifications;
using Cake.PreservationWatch.Core.Enums;
using System.Text.Json.Serialization;

namespace Cake.PreservationWatch.Core.Abstractions;

/// <summary>
/// Defines the contract for configuring notification channel options.
/// </summary>
[JsonPolymorphic(TypeDiscriminatorPropertyName = "$type")]
[JsonDerivedType(typeof(SmtpConfig), "smtp")]
public interface IChannelOptions
{
  /// <summary>
  /// Gets the notification channel associated with these options.
  /// </summary>
  NotificationChannel Channel { get; }
}
