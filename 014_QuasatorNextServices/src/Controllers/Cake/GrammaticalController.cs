/*
 * Serves the traceability grammaticals from the injected repository to authenticated callers, with
 * no input beyond the request itself.
 */
using System.Security.Claims;
using Domain.Dto.Cake;
using Domain.Repository.Cake;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Quasator.Next.Services.Authentication;

namespace Quasator.Next.Services.Controllers.Cake;

[Route("grammatical")]
[Authorize]
public class GrammaticalController : ControllerBase
{
    private readonly IGrammaticalRepository _grammaticalRepository;
    private readonly ILogger<GrammaticalController> _logger;

    public GrammaticalController(IGrammaticalRepository grammaticalRepository, ILogger<GrammaticalController> logger)
    {
        _grammaticalRepository = grammaticalRepository;
        _logger = logger;
    }
      
    /// <summary>
    /// Gets all grammaticals of traceability.
    /// </summary>
    [HttpGet("get/traceability")]
    public IActionResult GetTraceabilityGrammaticals()
    {
        _logger.LogDebug("Received request to get traceability grammaticals.");
        
        // The repository's answer is checked through its Result member: on success the value is
        // returned with 200, and any failure returns a 404 with the repository's error as body,
        // whatever the cause.
        var result = _grammaticalRepository.GetTraceabilityGrammaticals();
        
        if (result.Result.IsSuccess)
        {
            return Ok(result.Result.Value);
        }
        
        return NotFound(result.Result.Error);
    }
}
