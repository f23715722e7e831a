/*
 * Delivers a payload's alerts to every enabled channel of its profile. NotifyAsync checks the
 * profile's notification config, drops alerts below the minimum priority and builds a new payload
 * holding only the rest. SendNotificationsToChannels then finds, for each enabled channel, the
 * first injected provider whose Channel matches, and hands it the filtered payload and that
 * channel's recipients. A failure on one channel is logged and does not stop the others, and the
 * result is true only when at least one provider reports success.
 */
namespace Cake.PreservationWatch.Infrastructure.Notifications;

using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities.Notifications;
using Cake.PreservationWatch.Core.Enums;
using Microsoft.Extensions.Logging;

/// <summary>
/// Routes notifications to all enabled channels based on the profile's NotificationConfig.
/// New channels are added by registering an INotificationChannelProvider — this class needs no changes.
/// </summary>
public sealed class NotificationService : INotificationService
{
    /// <summary>
    /// All channel providers supplied by the container; enumerated once at construction for the
    /// log, and again for each channel when a provider is looked up.
    /// </summary>
    private readonly IEnumerable<INotificationChannelProvider> _providers;
    private readonly ILogger<NotificationService> _logger;

    public NotificationService(
        IEnumerable<INotificationChannelProvider> providers,
        ILogger<NotificationService> logger)
    {
        _providers = providers ?? throw new ArgumentNullException(nameof(providers));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));

        _logger.LogInformation(
            "NotificationService initialized with {Count} channel provider(s): {Names}",
            _providers.Count(),
            string.Join(", ", _providers.Select(p => p.ProviderName)));
    }

    public async Task<bool> NotifyAsync(
        NotificationPayload payload,
        CancellationToken cancellationToken = default)
    {
        var config = payload.Profile.NotificationConfig;

        // A profile with no config, or with a config turned off, returns false before any alert is
        // examined, which is the same result as when nothing could be sent.
        if (config is null || !config.IsEnabled)
        {
            _logger.LogDebug("Notifications disabled for profile {Profile}", payload.Profile.Name);
            return false;
        }

        // Keeps alerts at or above the minimum; with a minimum of 2 and alerts of priority 1, 2
        // and 3, two remain.
        var filteredAlerts = payload.Alerts
            .Where(a => a.Priority >= config.MinimumPriority)
            .ToList();

        if (filteredAlerts.Count == 0)
        {
            _logger.LogDebug(
                "No alerts meet minimum priority {Priority} for profile {Profile}",
                config.MinimumPriority,
                payload.Profile.Name);
            return false;
        }

        // Providers get this copy, so they never see the dropped alerts; the original payload is
        // still used for the profile name in log messages.
        var filteredPayload = new NotificationPayload
        {
            Profile = payload.Profile,
            Alerts = filteredAlerts.AsReadOnly(),
            CompletedAt = payload.CompletedAt
        };

        bool anySuccess = false;

        anySuccess = await SendNotificationsToChannels(payload, config, filteredPayload, anySuccess, cancellationToken);

        return anySuccess;
    }

    private async Task<bool> SendNotificationsToChannels(NotificationPayload payload, NotificationConfig config, NotificationPayload filteredPayload, bool anySuccess, CancellationToken cancellationToken)
    {
        foreach (NotificationChannel channel in config.EnabledChannels)
        {
            cancellationToken.ThrowIfCancellationRequested();

            // If several providers share a channel, only the first one found is used.
            var provider = _providers.FirstOrDefault(p => p.Channel == channel);
            if (provider is null)
            {
                _logger.LogWarning(
                    "No provider registered for channel {Channel}. Skipping.",
                    channel);
                continue;
            }

            var recipients = config.GetRecipientsForChannel(channel).ToList();
            if (recipients.Count == 0)
            {
                _logger.LogWarning(
                    "No recipients configured for channel {Channel} in profile {Profile}. Skipping.",
                    channel,
                    payload.Profile.Name);
                continue;
            }

            try
            {
                _logger.LogInformation(
                    "Sending {Channel} notification to {Count} recipient(s) for profile {Profile}",
                    channel,
                    recipients.Count,
                    payload.Profile.Name);

                // A thrown exception is logged by the catch below and counts as no success; an
                // OperationCanceledException raised here is caught the same way, and the check at
                // the top of the next iteration then stops the loop.
                bool result = await provider.SendAsync(filteredPayload, recipients, cancellationToken);
                anySuccess |= result;

                _logger.LogInformation(
                    "{Channel} notification {Result} for profile {Profile}",
                    channel,
                    result ? "sent successfully" : "failed",
                    payload.Profile.Name);
            }
            catch (Exception ex)
            {
                _logger.LogError(
                    ex,
                    "Error sending {Channel} notification for profile {Profile}",
                    channel,
                    payload.Profile.Name);
            }
        }

        return anySuccess;
    }
}
