/*
 * Sends one HTML email per recipient over a single SMTP connection, using SMTP settings read from
 * the payload's profile. SendAsync builds the subject and body once, connects, authenticates when
 * credentials are present, and then sends to each recipient in turn. A failed recipient is logged
 * and turns the result false, but the remaining recipients are still tried. BuildBody writes a
 * summary, a priority breakdown and an alert table whose optional columns appear only when at
 * least one alert has data for them. Small helpers handle encoding, priority colours and
 * description formatting.
 */
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities.Notifications;
using Cake.PreservationWatch.Core.Enums;
using Microsoft.Extensions.Logging;
using MailKit.Net.Smtp;
using MimeKit;
using System.Net;

namespace Cake.PreservationWatch.Infrastructure.Notifications.Providers;

/// <summary>
/// Notification provider that sends rich HTML email notifications via SMTP.
/// </summary>
public sealed class EmailNotificationProvider : INotificationChannelProvider
{
    private readonly ILogger<EmailNotificationProvider> _logger;

    public EmailNotificationProvider(ILogger<EmailNotificationProvider> logger)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <inheritdoc/>
    public NotificationChannel Channel => NotificationChannel.Email;

    /// <inheritdoc/>
    public string ProviderName => "Email (SMTP)";

    /// <inheritdoc/>
    public async Task<bool> SendAsync(
        NotificationPayload payload,
        IEnumerable<NotificationRecipient> recipients,
        CancellationToken cancellationToken = default)
    {
        var smtpConfig = payload.Profile.NotificationConfig?
            .GetOptionsForChannel<SmtpConfig>();

        // A missing SmtpConfig, including when NotificationConfig itself is null, throws instead
        // of returning false, so callers can tell a configuration error apart from a delivery
        // failure.
        if (smtpConfig is null)
        {
            _logger.LogError(
                "No SmtpConfig found in NotificationConfig for profile '{Profile}'. Email notification aborted.",
                payload.Profile.Name);

            throw new InvalidOperationException(
                $"Profile '{payload.Profile.Name}' does not have an SmtpConfig defined in its NotificationConfig.ChannelOptions.");
        }

        // Subject and body are built once and reused for every recipient, so each recipient gets
        // identical content.
        var subject = BuildSubject(payload);
        var body = BuildBody(payload);
        // Stays true only if every recipient send succeeds; one failure makes the whole result
        // false.
        var allSuccess = true;

        // One client and one connection serve all recipients. Its Timeout is in milliseconds, so a
        // TimeoutSeconds of 30 becomes 30000.
        using var client = new SmtpClient();
        // Configure timeout
        client.Timeout = smtpConfig.TimeoutSeconds * 1000;

        try
        {
            // UseSsl selects StartTls, which upgrades a plain connection after connecting rather
            // than using implicit TLS; false sends without encryption.
            var secureSocketOptions = smtpConfig.UseSsl
                ? MailKit.Security.SecureSocketOptions.StartTls
                : MailKit.Security.SecureSocketOptions.None;

            await client.ConnectAsync(smtpConfig.Host, smtpConfig.Port, secureSocketOptions, cancellationToken);

            // Authentication happens only when both username and password are non-empty; otherwise
            // mail is sent without authenticating.
            if (!string.IsNullOrEmpty(smtpConfig.Username) && !string.IsNullOrEmpty(smtpConfig.Password))
            {
                await client.AuthenticateAsync(smtpConfig.Username, smtpConfig.Password, cancellationToken);
            }

            foreach (var recipient in recipients)
            {
                // Each recipient has its own try, so a bad address or rejected message does not
                // stop the loop.
                try
                {
                    using var message = new MimeMessage();
                    message.From.Add(new MailboxAddress(smtpConfig.FromName, smtpConfig.FromAddress));
                    message.To.Add(new MailboxAddress(recipient.Name, recipient.Address));
                    message.Subject = subject;

                    var builder = new BodyBuilder { HtmlBody = body };
                    message.Body = builder.ToMessageBody();

                    await client.SendAsync(message, cancellationToken);
                    _logger.LogDebug("Email sent to {Recipient}", recipient.Address);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Failed to send email to {Recipient}", recipient.Address);
                    allSuccess = false;
                }
            }

            // Disconnecting with true sends QUIT before closing. If this step throws, the outer
            // catch returns false even though every message may already have been sent.
            await client.DisconnectAsync(true, cancellationToken);
        }
        catch (Exception ex)
        {
            // Catches failures from connect, authentication and disconnect; per-recipient send
            // errors never reach here because the inner catch handles them.
            _logger.LogError(ex, "Failed to connect or authenticate with SMTP server {Host}:{Port}", smtpConfig.Host, smtpConfig.Port);
            return false;
        }

        return allSuccess;
    }

    /// <summary>
    /// For example, an AlertCount of 3 and a profile named Archive give "[Preservation Watch] 3
    /// alert(s) - Archive".
    /// </summary>
    private static string BuildSubject(NotificationPayload payload)
        => $"[Preservation Watch] {payload.AlertCount} alert(s) - {payload.Profile.Name}";

    private static string BuildBody(NotificationPayload payload)
    {
        var sb = new System.Text.StringBuilder();
        sb.AppendLine("<html><body>");
        sb.AppendLine("<h2>Preservation Watch Alert Summary</h2>");
        // Profile text is HTML-encoded before insertion; a null Profile, name or description
        // renders as empty text.
        sb.AppendLine($"<p><strong>Profile:</strong> {System.Net.WebUtility.HtmlEncode(payload.Profile?.Name ?? string.Empty)}</p>");
        sb.AppendLine($"<p><strong>Description:</strong> {System.Net.WebUtility.HtmlEncode(payload.Profile?.Description ?? string.Empty)}</p>");
        sb.AppendLine($"<p><strong>Alerts Generated:</strong> {payload.AlertCount}</p>");
        sb.AppendLine($"<p><strong>Completed At:</strong> {payload.CompletedAt:u}</p>");
        sb.AppendLine("<h3>Priority Breakdown</h3><ul>");
        // Priority keys are encoded as text, while the counts are inserted as they are.
        foreach (var (key, value) in payload.AlertsByPriority)
        {
            sb.AppendLine($"<li>{System.Net.WebUtility.HtmlEncode(key.ToString())}: {value}</li>");
        }
        sb.AppendLine("</ul>");

        // A null Alerts sequence becomes an empty list. Materialising it once lets the column
        // checks and the row loop scan it repeatedly without enumerating the source again.
        var alerts = payload.Alerts?.ToList() ?? [];

        // Check which columns have data
        var hasDescriptions = alerts.Any(a => !string.IsNullOrWhiteSpace(a.Description));
        // Each flag turns on a column when at least one alert has a non-blank value for it. Header
        // and row cells are gated by the same flags, so every row has as many cells as there are
        // headers.
        var hasCurrentVersion = alerts.Any(a => !string.IsNullOrWhiteSpace(a.CurrentVersion));
        var hasRecommendedVersion = alerts.Any(a => !string.IsNullOrWhiteSpace(a.RecommendedVersion));
        var hasAppliedStrategies = alerts.Any(a => a.AppliedStrategies is not null && a.AppliedStrategies.Count > 0);
        var hasStrategyScores = alerts.Any(a => a.StrategyScores is not null && a.StrategyScores.Count > 0);
        var hasRecommendedActions = alerts.Any(a => a.RecommendedActions is not null && a.RecommendedActions.Count > 0);
        var hasSourceUrl = alerts.Any(a => !string.IsNullOrWhiteSpace(a.SourceUrl));

        sb.AppendLine("<h3>Alert Details</h3>");
        sb.AppendLine("<table style='border-collapse:collapse;width:100%;font-family:Segoe UI,Arial,sans-serif;'>");
        sb.AppendLine("<thead style='background:#f2f4f7;color:#111111;'><tr>");
        sb.AppendLine("<th style='border:1px solid #d1d5db;padding:6px;text-align:left;'>Title</th>");
        sb.AppendLine("<th style='border:1px solid #d1d5db;padding:6px;text-align:left;'>Priority</th>");
        sb.AppendLine("<th style='border:1px solid #d1d5db;padding:6px;text-align:left;'>Affected Format</th>");
        sb.AppendLine("<th style='border:1px solid #d1d5db;padding:6px;text-align:right;'>Items</th>");

        // Optional headers must be written in the same order as the optional row cells below, or
        // values would appear under the wrong headings.
        if (hasDescriptions)
        {
            sb.AppendLine("<th style='border:1px solid #d1d5db;padding:6px;text-align:left;'>Description</th>");
        }

        if (hasCurrentVersion)
        {
            sb.AppendLine("<th style='border:1px solid #d1d5db;padding:6px;text-align:left;'>Current Version</th>");
        }

        if (hasRecommendedVersion)
        {
            sb.AppendLine("<th style='border:1px solid #d1d5db;padding:6px;text-align:left;'>Recommended Version</th>");
        }

        if (hasAppliedStrategies)
        {
            sb.AppendLine("<th style='border:1px solid #d1d5db;padding:6px;text-align:left;'>Applied Strategies</th>");
        }

        if (hasStrategyScores)
        {
            sb.AppendLine("<th style='border:1px solid #d1d5db;padding:6px;text-align:left;'>Strategy Scores</th>");
        }

        if (hasRecommendedActions)
        {
            sb.AppendLine("<th style='border:1px solid #d1d5db;padding:6px;text-align:left;'>Recommended Actions</th>");
        }

        if (hasSourceUrl)
        {
            sb.AppendLine("<th style='border:1px solid #d1d5db;padding:6px;text-align:left;'>Source URL</th>");
        }

        sb.AppendLine("</tr></thead><tbody>");

        foreach (var alert in alerts)
        {
            // The colour comes from the enum name. For example, High becomes "high" and gets
            // #ffe6cc, and any name not listed gets white.
            var priorityText = alert.Priority.ToString();
            var priorityColor = GetPriorityColor(priorityText);

            sb.AppendLine("<tr>");
            sb.AppendLine($"<td style='border:1px solid #e5e7eb;padding:6px;vertical-align:top;'>{HtmlEncode(alert.Title)}</td>");
            sb.AppendLine($"<td style='border:1px solid #e5e7eb;padding:6px;vertical-align:top;background:{priorityColor};font-weight:600;'>{HtmlEncode(priorityText)}</td>");
            sb.AppendLine($"<td style='border:1px solid #e5e7eb;padding:6px;vertical-align:top;'>{HtmlEncode(alert.AffectedFormat)}</td>");
            // The count is an int, so it needs no encoding.
            sb.AppendLine($"<td style='border:1px solid #e5e7eb;padding:6px;vertical-align:top;text-align:right;'>{alert.AffectedItemsCount}</td>");

            if (hasDescriptions)
            {
                sb.AppendLine($"<td style='border:1px solid #e5e7eb;padding:6px;vertical-align:top;'>{FormatDescription(alert.Description)}</td>");
            }

            if (hasCurrentVersion)
            {
                sb.AppendLine($"<td style='border:1px solid #e5e7eb;padding:6px;vertical-align:top;'>{HtmlEncode(alert.CurrentVersion)}</td>");
            }

            if (hasRecommendedVersion)
            {
                sb.AppendLine($"<td style='border:1px solid #e5e7eb;padding:6px;vertical-align:top;'>{HtmlEncode(alert.RecommendedVersion)}</td>");
            }

            if (hasAppliedStrategies)
            {
                // Joining with "<br/>" and then encoding turns the separator into "&lt;br/&gt;",
                // which Replace restores. This keeps each item escaped but line-broken, so
                // ["a<b","c"] becomes "a&lt;b<br/>c".
                var appliedStrategies = alert.AppliedStrategies is not null
                    ? WebUtility.HtmlEncode(string.Join("<br/>", alert.AppliedStrategies)).Replace("&lt;br/&gt;", "<br/>")
                    : string.Empty;
                sb.AppendLine($"<td style='border:1px solid #e5e7eb;padding:6px;vertical-align:top;'>{appliedStrategies}</td>");
            }

            if (hasStrategyScores)
            {
                // Each key is encoded separately, and each value is shown with at most two
                // decimals, so 0.756 becomes 0.76 and 2.0 becomes 2.
                var scores = alert.StrategyScores is not null
                    ? string.Join("<br/>", alert.StrategyScores.Select(kvp => $"{HtmlEncode(kvp.Key)}: {kvp.Value:0.##}"))
                    : string.Empty;
                sb.AppendLine($"<td style='border:1px solid #e5e7eb;padding:6px;vertical-align:top;'>{scores}</td>");
            }

            if (hasRecommendedActions)
            {
                var actions = alert.RecommendedActions is not null
                    ? WebUtility.HtmlEncode(string.Join("<br/>", alert.RecommendedActions)).Replace("&lt;br/&gt;", "<br/>")
                    : string.Empty;
                sb.AppendLine($"<td style='border:1px solid #e5e7eb;padding:6px;vertical-align:top;'>{actions}</td>");
            }

            if (hasSourceUrl)
            {
                // The URL is encoded both in the href attribute and as the link text. A null URL
                // still produces an empty link cell, because the column is shown once any alert
                // has a URL.
                var url = alert.SourceUrl ?? string.Empty;
                sb.AppendLine($"<td style='border:1px solid #e5e7eb;padding:6px;vertical-align:top;'><a href='{HtmlEncode(url)}' target='_blank' rel='noopener noreferrer'>{HtmlEncode(url)}</a></td>");
            }

            sb.AppendLine("</tr>");
        }

        sb.AppendLine("</tbody></table>");
        sb.AppendLine("</body></html>");
        return sb.ToString();
    }

    /// <summary>
    /// Matching trims and lowercases first, so " HIGH " gets the same colour as "high".
    /// </summary>
    private static string GetPriorityColor(string priority)
    {
        var normalized = (priority ?? string.Empty).Trim().ToLowerInvariant();

        return normalized switch
        {
            "critical" => "#ffcccc",
            "high" => "#ffe6cc",
            "medium" => "#fff5cc",
            "low" => "#e6ffed",
            _ => "#ffffff"
        };
    }

    private static string FormatDescription(string value)
    {
        // A null or empty description gives an empty cell.
        if (string.IsNullOrEmpty(value))
        {
            return string.Empty;
        }

        // Si ya parece contener HTML, no se escapa para evitar perder el formato; solo se filtran las etiquetas y atributos activos.
        var looksLikeHtml = value.TrimStart().StartsWith('<') && value.Contains('>');
        // Text counts as HTML when it starts with '<' after leading whitespace and contains '>'
        // anywhere. "<p>ok</p>" goes through the filtering converter, while "a < b > c" is escaped
        // and its line breaks become "<br/>".
        if (looksLikeHtml)
        {
            var converter = new MimeKit.Text.HtmlToHtml { FilterHtml = true };
            return converter.Convert(value);
        }

        // Texto plano -> escapado + conversión a saltos de línea.
        return WebUtility.HtmlEncode(value)
                         .Replace("\r\n", "<br/>")
                         .Replace("\n", "<br/>");
    }

    /// <summary>
    /// Null or empty values become empty strings, so optional fields such as CurrentVersion render
    /// as blank cells instead of failing.
    /// </summary>
    private static string HtmlEncode(string value)
    {
        return string.IsNullOrEmpty(value)
            ? string.Empty
            : WebUtility.HtmlEncode(value);
    }
}
