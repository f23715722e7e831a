/*
 * Reads preservation alerts from the alert repository and turns them into dashboard statistics,
 * DTO lists and paged results. It also passes count, discard and resolve calls straight through.
 * The statistics and the plain list work on the full alert list in memory. A paged result makes
 * two repository calls: one count picked by status, then a page query built from the same status
 * and the paging and sort arguments.
 */
using Quasator.Next.Domain.Dtos;
using Quasator.Next.Domain.Dtos.Preservation;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Filters;
using Quasator.Next.Domain.Services.Preservation;
using Microsoft.Extensions.Logging;

namespace Quasator.Next.Infrastructure.Services
{
    public class AlertService : IAlertService
    {
        private readonly IAlertRepository _alertRepository;
        private readonly ILogger<AlertService> _logger;

        public AlertService(IAlertRepository alertRepository, ILogger<AlertService> logger)
        {
            _alertRepository = alertRepository;
            _logger = logger;
        }

        /// <summary>
        /// A null list is treated as empty. An alert counts as pending only when it is neither
        /// acknowledged nor discarded. Discarded alerts are left out of the priority and format
        /// breakdowns and out of the average. Resolution time is AcknowledgedAt minus CreatedAt in
        /// milliseconds, so alerts acknowledged 1000 and 3000 ms after creation average 2000.
        /// DefaultIfEmpty(0) makes Average return 0 instead of throwing when no acknowledged alert
        /// has a timestamp.
        /// </summary>
        public async Task<AlertStatistics> GetAlertsStatistics()
        {
            var data = await _alertRepository.GetAllAlertsAsync();
            data = data ?? new List<PreservationAlert>();
            return new AlertStatistics
            {
                TotalAlerts = data.Count,
                PendingAlerts = data.Count(alert => !alert.IsAcknowledged && !alert.IsDiscarded),
                AcknowledgedAlerts = data.Count(alert => alert.IsAcknowledged && !alert.IsDiscarded),
                DiscardedAlerts = data.Count(alert => alert.IsDiscarded),
                AlertsByPriority = data
                    .Where(alert => !alert.IsDiscarded)
                    .GroupBy(alert => alert.Priority)
                    .ToDictionary(group => group.Key.ToString(), group => group.Count()),
                AlertsByFormat = data
                    .Where(alert => !alert.IsDiscarded)
                    .GroupBy(alert => alert.AffectedFormat)
                    .ToDictionary(group => group.Key, group => group.Count()),
                AverageResolutionTimeMs = data.Count > 0 
                    ? data
                        .Where(alert => alert.IsAcknowledged && alert.AcknowledgedAt.HasValue  && !alert.IsDiscarded)
                        .Select(alert => (alert.AcknowledgedAt.Value - alert.CreatedAt).TotalMilliseconds)
                        .DefaultIfEmpty(0)
                        .Average() 
                    : 0
            };
        }

        /// <summary>
        /// A null or empty repository result gives a new empty list. This mapping leaves Priority
        /// and ActionPlan unset, unlike the paged mapping.
        /// </summary>
        public async Task<List<AlertDto>> GetAllAlerts()
        {
            var alerts = await _alertRepository.GetAllAlertsAsync();

            if (alerts == null)
                return new List<AlertDto>();

            if (alerts.Count == 0)
                return new List<AlertDto>();

            // Map domain entities to DTOs
             return alerts.Select(alert => new AlertDto
            {
                Id = alert.Id,
                Name = alert.Title,
                Description = alert.Description,
                AffectedFormat = alert.AffectedFormat,
                AffectedItemsCount = alert.AffectedItemsCount,
                CurrentVersion = alert.CurrentVersion,
                RecommendedVersion = alert.RecommendedVersion,
                SourceUrl = alert.SourceUrl,
                PriorityScore = alert.PriorityScore,
                CreatedAt = alert.CreatedAt,
                IsAcknowledged = alert.IsAcknowledged,
                AcknowledgedAt = alert.AcknowledgedAt
            }).ToList();
        }

        /// <summary>
        /// The total count comes from a separate call chosen by status. A status not matched by any
        /// arm falls back to the overall total.
        /// </summary>
        public async Task<PagedResult<AlertDto>> GetPagedAlerts(AlertStatus status, int pageNumber = 1, int pageSize = 50, string sortBy = "CreatedAt", bool sortDescending = true)
        {
            int totalCount = status switch
            {
                AlertStatus.All => await _alertRepository.GetTotalCountAsync(),
                AlertStatus.Discarded => await _alertRepository.GetDiscardedAlertsCountAsync(),
                AlertStatus.Pending => await _alertRepository.GetPendingAlertsCountAsync(),
                AlertStatus.Acknowledged => await _alertRepository.GetAcknowledgedAlertsCountAsync(),
                _ => await _alertRepository.GetTotalCountAsync()
            };
            var criteria = new AlertQueryCriteria
            {
                PageNumber = pageNumber,
                PageSize = pageSize,
                SortBy = sortBy,
                SortDescending = sortDescending,
                Status = status
            };

            // The page itself is fetched with the same status filter and the paging and sort
            // settings carried in the criteria.
            var alerts = await _alertRepository.GetPagedAlertsAsync(criteria);

            // Map domain entities to DTOs
            var alertDtos = (alerts ?? new List<PreservationAlert>()).Select(alert => new AlertDto
            {
                Id = alert.Id,
                Name = alert.Title,
                Description = alert.Description,
                AffectedFormat = alert.AffectedFormat,
                AffectedItemsCount = alert.AffectedItemsCount,
                CurrentVersion = alert.CurrentVersion,
                RecommendedVersion = alert.RecommendedVersion,
                SourceUrl = alert.SourceUrl,
                PriorityScore = alert.PriorityScore,
                CreatedAt = alert.CreatedAt,
                IsAcknowledged = alert.IsAcknowledged,
                AcknowledgedAt = alert.AcknowledgedAt,
                Priority = alert.Priority.ToString(),
                ActionPlan = string.Join("\n",alert.RecommendedActions),
            }).ToList();

            // The result carries the status total rather than the page size, so callers can work
            // out how many pages exist.
            return new PagedResult<AlertDto>(
                alertDtos,
                totalCount,
                pageNumber,
                pageSize
            );
        }

        public async Task<int> GetAllAlertsCount()
        {
            return await _alertRepository.GetTotalCountAsync();
        }

        public async Task<int> GetAllDiscardedAlertsCount()
        {
            return await _alertRepository.GetDiscardedAlertsCountAsync();
        }

        public async Task<int> GetAllPendingAlertsCount()
        {
            return await _alertRepository.GetPendingAlertsCountAsync();
        }

        /// <summary>
        /// "Resolved" here is the repository's acknowledged count.
        /// </summary>
        public async Task<int> GetAllResolvedAlertsCount()
        {
            return await _alertRepository.GetAcknowledgedAlertsCountAsync();
        }

        /// <summary>
        /// Success means the repository returned a non-null alert for this id; ResolveAlert below
        /// follows the same rule.
        /// </summary>
        public async Task<bool> DiscardAlert(string alertId)
        {
            return await _alertRepository.DiscardAlert(alertId) is not null;
        }

        public async Task<bool> ResolveAlert(string alertId, string actionPlan)
        {
            return await _alertRepository.ResolveAlert(alertId, actionPlan) is not null;
        }
    }
}
