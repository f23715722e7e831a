/*
 * Offers one authenticated POST that takes the caller's session from the HTTP context and logs its
 * id. It then asks the shared SesNextSession engine connection manager to update the base engine
 * for that session and returns the manager's result as the 200 body.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Quasator.Next.Infrastructure.Session;
using Quasator.Next.Services.Authentication;

namespace Quasator.Next.Services.Controllers.Cake;

[ApiController]
[Route("engine")]
[Authorize]
public class EngineController: ControllerBase
{
    private readonly ILogger<EngineController> _logger;

    public EngineController(ILogger<EngineController> logger)
    {
        _logger = logger;
    }
    
    /// <summary>
    /// Refreshes base engine (up-to-date data from database).
    /// </summary>
    [HttpPost("refresh")]
    [ProducesResponseType(typeof(bool), 200)]
    [ProducesResponseType(401)]
    [ProducesResponseType(500)]
    public IActionResult Refresh()
    {

        var session = HttpContext.GetSession();
        
        _logger.LogInformation("Refreshing base engine for session {SessionId}", session.Id);
                
        var updated = SesNextSession.EngineConnectionManager.UpdateBaseEngine(session);
        return Ok(updated);
    }
}
