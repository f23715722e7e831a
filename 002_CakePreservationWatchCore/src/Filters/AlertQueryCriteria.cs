/*
 * Paging, sorting and status filter for the alert repository's paged query; by default it asks for
 * page 1 of 20 alerts, newest CreatedAt first.
 */
using Cake.PreservationWatch.Core.Entities;

namespace Cake.PreservationWatch.Core.Filters;

public class AlertQueryCriteria
{
  public int PageNumber { get; set; } = 1;
  public int PageSize { get; set; } = 20;
  public string SortBy { get; set; } = nameof(PreservationAlert.CreatedAt);
  public bool SortDescending { get; set; } = true;
  public AlertStatus Status { get; set; } = AlertStatus.All;
}
