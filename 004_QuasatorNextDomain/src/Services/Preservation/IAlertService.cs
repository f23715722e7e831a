/*
 * Declares alert reads, counts by status and the two status changes, discard and resolve, which
 * take the alert's string id.
 */
using Cake.PreservationWatch.Core.Filters;
using Quasator.Next.Domain.Dtos;
using Quasator.Next.Domain.Dtos.Preservation;

namespace Quasator.Next.Domain.Services.Preservation;

public interface IAlertService
{
    Task<AlertStatistics> GetAlertsStatistics();
    Task<List<AlertDto>> GetAllAlerts();
    /// <summary>
    /// Defaults to page 1 of 50 alerts, sorted by "CreatedAt" newest first and filtered by one
    /// AlertStatus.
    /// </summary>
    Task<PagedResult<AlertDto>> GetPagedAlerts(AlertStatus status, int pageNumber = 1, int pageSize = 50, string sortBy = "CreatedAt", bool sortDescending = true);
    Task<int> GetAllAlertsCount();
    Task<int> GetAllDiscardedAlertsCount();
    Task<int> GetAllPendingAlertsCount();
    Task<int> GetAllResolvedAlertsCount();
    Task<bool> DiscardAlert(string alertId);
    Task<bool> ResolveAlert(string alertId, string actionPlan);
}
