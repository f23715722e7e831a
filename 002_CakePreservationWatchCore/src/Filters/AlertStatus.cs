/*
 * Alert statuses used for filtering; Pending is zero, so it is the default.
 */
namespace Cake.PreservationWatch.Core.Filters
{
    public enum AlertStatus
    {
        Pending = 0,
        Acknowledged = 1,
        Discarded = 2,
        All = 3
    }
}
