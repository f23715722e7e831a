/*
 * Notification channel numbering starts at one, so default zero names no channel.
 */
namespace Cake.PreservationWatch.Core.Enums
{
    public enum NotificationChannel
    {
        Email = 1,
        Slack = 2,
        Webhook = 3,
        Teams = 4,

    }
}
