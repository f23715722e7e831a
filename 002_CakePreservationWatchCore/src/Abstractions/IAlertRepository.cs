#region usings

using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Filters;

#endregion

namespace Cake.PreservationWatch.Core.Abstractions;

/// <summary>
///   Defines operations for managing Preservation Alert entities within a repository.
/// </summary>
public interface IAlertRepository
{
  /// <summary>
  ///   Saves the specified PreservationAlert asynchronously.
  /// </summary>
  /// <param name="alert">The alert entity to save.</param>
  /// <param name="save">Whether to immediately persist changes to storage.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>The saved alert entity.</returns>
  Task<PreservationAlert> SaveAsync(PreservationAlert alert, bool save = true, CancellationToken cancellationToken = default);

  /// <summary>
  ///   Saves multiple alerts asynchronously.
  /// </summary>
  /// <param name="alerts">The collection of alerts to save.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>A read-only list of saved alerts.</returns>
  Task<IReadOnlyList<PreservationAlert>> SaveBatchAsync(IEnumerable<PreservationAlert> alerts, CancellationToken cancellationToken = default);

  /// <summary>
  ///   Gets all registered alerts.
  /// </summary>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>A list of all non discarded alerts.</returns>
  Task<List<PreservationAlert>> GetAllAlertsAsync(CancellationToken cancellationToken = default);

  /// <summary>
  ///   Gets the total count of all registered alerts.
  /// </summary>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>The total number of alerts.</returns>
  Task<int> GetTotalCountAsync(CancellationToken cancellationToken = default);

  /// <summary>
  /// Gets the count of pending alerts.
  /// </summary>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>The number of pending alerts.</returns>
  Task<int> GetPendingAlertsCountAsync(CancellationToken cancellationToken = default);

  /// <summary>
  /// Gets the count of acknowledged alerts.
  /// </summary>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>The number of acknowledged alerts.</returns>
  Task<int> GetAcknowledgedAlertsCountAsync(CancellationToken cancellationToken = default);

  /// <summary>
  /// Gets the count of discarded alerts.
  /// </summary>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>The number of discarded alerts.</returns>
  Task<int> GetDiscardedAlertsCountAsync(CancellationToken cancellationToken = default);

  /// <summary>
  ///   Gets a paginated list of alerts.
  /// </summary>
  /// <param name="criteria">The query criteria for pagination and sorting.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>A list of alerts matching the criteria.</returns>
  Task<List<PreservationAlert>> GetPagedAlertsAsync(AlertQueryCriteria criteria, CancellationToken cancellationToken = default);

  /// <summary>
  /// Discards an alert by its identifier.
  /// </summary>
  /// <param name="id">The alert identifier.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>The discarded alert.</returns>
  Task<PreservationAlert?> DiscardAlert(string id, CancellationToken cancellationToken = default);

  /// <summary>
  /// Resolves an alert by its identifier with an action plan.
  /// </summary>
  /// <param name="id">The alert identifier.</param>
  /// <param name="actionPlan">The action plan to resolve the alert.</param>
  /// <param name="cancellationToken">Cancellation token for async operations.</param>
  /// <returns>The resolved alert.</returns>
  Task<PreservationAlert?> ResolveAlert(string id, string actionPlan, CancellationToken cancellationToken = default);
}
