/*
 * Exposes the alert endpoints under the alerts route. Each one needs an authenticated caller and
 * hands the work to the injected alert service. The paged listing checks its query values before
 * calling the service, then copies the page figures from the service's result into response
 * headers as well as the body. The discard and resolve actions turn a false result from the
 * service into a 404 carrying the alert id. The count and statistics actions return the service's
 * value unchanged.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Quasator.Next.Domain.Dtos;
using Quasator.Next.Domain.Dtos.Preservation;
using Quasator.Next.Domain.Services.Preservation;
using Cake.PreservationWatch.Core.Filters;

namespace Quasator.Next.Services.Controllers.Alerts;

[ApiController]
[Route("alerts")]
[Authorize]
public class AlertController : ControllerBase
{
    private readonly IAlertService _alertService;
    /// <summary>
    /// Upper bound checked by GetAlerts: a pageSize of 101 or more, or below 1, gets a 400 before
    /// the service is called.
    /// </summary>
    private const int MaxPageSize = 100;
    private const int DefaultPageSize = 50;

    public AlertController(IAlertService alertService)
    {
        _alertService = alertService;
    }
    
    /// <summary>
    /// Returns every alert in one response with no paging, and the Obsolete attribute points
    /// callers to the paged GET instead.
    /// </summary>
    [Obsolete("Too slow, use pagination instead")]
    [HttpGet("getAllAlerts")]
    [ProducesResponseType(200)]
    [ProducesResponseType(401)]
    public async Task<IActionResult> GetAllAlerts()
    {
        return Ok(await _alertService.GetAllAlerts());
    }
    
    [HttpGet]
    [ProducesResponseType(typeof(PagedResult<AlertDto>), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    public async Task<ActionResult<PagedResult<AlertDto>>> GetAlerts(
        [FromQuery] int pageNumber = 1,
        [FromQuery] int pageSize = DefaultPageSize,
        [FromQuery] string sortBy = "CreatedAt",
        [FromQuery] string status = "All",
        [FromQuery] bool sortDescending = true)
    {
        // The checks run in order and stop at the first failure, so a request with pageNumber 0
        // and pageSize 500 reports only the page number error.
        if (pageNumber < 1)
        {
            return BadRequest(new { error = "Page number must be greater than 0." });
        }

        if (pageSize < 1 || pageSize > MaxPageSize)
        {
            return BadRequest(new { error = $"Page size must be between 1 and {MaxPageSize}." });
        }

        // Status is parsed into AlertStatus ignoring case, so 'pending' and 'Pending' both pass,
        // and Enum.TryParse also accepts numeric text; sortBy is passed on without any check.
        if (string.IsNullOrEmpty(status) || !Enum.TryParse<AlertStatus>(status, true, out var statusEnum))
        {
            return BadRequest(new { error = "Invalid status value. Allowed values are: All, Pending, Discarded or Acknowledged." });
        }

        var alerts = await _alertService.GetPagedAlerts(
            statusEnum,
            pageNumber,
            pageSize,
            sortBy,
            sortDescending);

        // The header values come from the returned result, not from the query, so they show
        // whatever page number and size the service reports.
        Response.Headers.Append("X-Pagination-PageNumber", alerts.PageNumber.ToString());
        Response.Headers.Append("X-Pagination-PageSize", alerts.PageSize.ToString());
        Response.Headers.Append("X-Pagination-TotalCount", alerts.TotalCount.ToString());
        Response.Headers.Append("X-Pagination-TotalPages", alerts.TotalPages.ToString());

        return Ok(alerts);
    }

    [HttpGet("alertsStatistics")]
    [ProducesResponseType(typeof(AlertStatistics), 200)]
    [ProducesResponseType(401)]
    public async Task<ActionResult<AlertStatistics>> GetAlertsStatistics()
    {
        return Ok(await _alertService.GetAlertsStatistics());
    }
    
    [HttpPatch("{alertId}/discard")]
    [ProducesResponseType(typeof(bool), 200)]
    [ProducesResponseType(401)]
    public async Task<ActionResult<bool>> DiscardAlert(string alertId) 
    {
        // True from the service becomes the 200 body, and false becomes a 404 with the id as its
        // body.
        bool success = await _alertService.DiscardAlert(alertId);
        
        if (success)
        {
            return Ok(success);
        }

        return NotFound(alertId);
    }

    [HttpPatch("{alertId}/resolve")]
    [ProducesResponseType(typeof(bool), 200)]
    [ProducesResponseType(401)]
    public async Task<ActionResult<bool>> DiscardAlert(string alertId, [FromBody] string actionPlan)
    {
        // Resolving needs an action plan in the request body: null or empty text gets a 400
        // without calling the service, and a false result from ResolveAlert becomes a 404.
        if (string.IsNullOrEmpty(actionPlan))
        {
            return BadRequest(new { error = "Invalid action plan." });
        }
        bool success = await _alertService.ResolveAlert(alertId, actionPlan);

        if (success)
        {
            return Ok(success);
        }

        return NotFound(alertId);
    }
    
    [HttpGet("pending/count")]
    [ProducesResponseType(typeof(int), 200)]
    [ProducesResponseType(401)]
    public async Task<ActionResult<int>> GetPendingAlertsCount() 
    {
        return Ok(await _alertService.GetAllPendingAlertsCount());
    }
    
    [HttpGet("resolved/count")]
    [ProducesResponseType(typeof(int), 200)]
    [ProducesResponseType(401)]
    public async Task<ActionResult<int>> GetResolvedAlertsCount() 
    {
        return Ok(await _alertService.GetAllResolvedAlertsCount());
    }
    
    [HttpGet("discarded/count")]
    [ProducesResponseType(typeof(int), 200)]
    [ProducesResponseType(401)]
    public async Task<ActionResult<int>> GetDiscardedAlertsCount() 
    {
        return Ok(await _alertService.GetAllDiscardedAlertsCount());
    }

    [HttpGet("all/count")]
    [ProducesResponseType(typeof(int), 200)]
    [ProducesResponseType(401)]
    public async Task<ActionResult<int>> GetAllAlertsCount()
    {
        return Ok(await _alertService.GetAllAlertsCount());
    }
}
