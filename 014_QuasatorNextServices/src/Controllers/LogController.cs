/*
 * Exposes two authorized, read-only endpoints under the "log" route. Each passes straight through
 * to the log service and wraps the result in a 200 response.
 */
using Quasator.Next.Domain.Configuration;
using Quasator.Next.Domain.Dtos.Search;
using Quasator.Next.Domain.Services.Logger;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace Quasator.Next.Services.Controllers;

[Route("log")]
[Authorize]
public class LogController : ControllerBase
{
    private readonly ILogService _logService;
    private readonly ElasticSettings _elasticSettings;

    private readonly ILogger<LogController> _logger;

    public LogController(ILogService logService, ElasticSettings elasticSettings, ILogger<LogController> logger)
    {
        _logService = logService;
        _elasticSettings = elasticSettings;
        _logger = logger;
    }

    [HttpGet("getElasticLogs")]
    public async Task<IActionResult> GetElasticLogs()
    {
        // The log name comes from the configured Elastic settings rather than from the request, so
        // this endpoint takes no caller input.
        return Ok(await _logService.GetElasticLogs(_elasticSettings.LogName));
    }

    /// <summary>
    /// Both bounds are optional query values and are forwarded as given, including null.
    /// </summary>
    [HttpGet("getLogsByDateRange")]
    public IActionResult GetLogsByDateRange(DateTime? startDate = null, DateTime? endDate = null)
        => Ok(_logService.GetLogsByDateRange(startDate, endDate));
}
