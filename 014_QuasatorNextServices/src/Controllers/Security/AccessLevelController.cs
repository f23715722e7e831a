/*
 * HTTP endpoints under "accesslevel" let the signed-in session claim or release owner access on a
 * module, and read or reload the per-module access map held in the session. The two exclusive-mode
 * actions pass the session user and its cached access map to the access-level repository, with
 * Owner to claim and null to release, and wait for the result synchronously. Current and Refresh
 * both shape their reply through BuildAccessLevelPayload. Refresh first has the session
 * initializer reload the map, so its payload reflects the replaced cache.
 */
using Quasator.Next.Services.Authentication;
using Quasator.Next.Infrastructure.Session;
using Quasator.Next.Services.Session;
using Domain.Repository.Mappeable.Document;
using Domain.Repository.Security;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace Quasator.Next.Services.Controllers.Security;

[ApiController]
[Route("accesslevel")]
[Authorize]
public class AccessLevelController : ControllerBase
{
    private readonly IWorkproductRepository _workproductRepository;
    private readonly IAccessLevelRepository _accessLevelRepository;
    /// <summary>
    /// Used only by Refresh to reload the session's access map.
    /// </summary>
    private readonly SesNextSessionInitializer _sessionInitializer;
    private readonly ILogger<AccessLevelController> _logger;

    public AccessLevelController(
        IWorkproductRepository workproductRepository,
        IAccessLevelRepository accessLevelRepository,
        SesNextSessionInitializer sessionInitializer,
        ILogger<AccessLevelController> logger)
    {
        _workproductRepository = workproductRepository ?? throw new ArgumentNullException(nameof(workproductRepository));
        _accessLevelRepository = accessLevelRepository ?? throw new ArgumentNullException(nameof(accessLevelRepository));
        _sessionInitializer = sessionInitializer ?? throw new ArgumentNullException(nameof(sessionInitializer));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    [HttpGet("tryGetExclusiveMode")]
    [Authorize(Policy = "Open connection")]
    public IActionResult TryGetExclusiveMode(int moduleId)
    {
        var session = HttpContext.GetSession();
        // Result waits synchronously on the repository task. The false flag and the session's
        // access map are passed through unchanged.
        var result = _accessLevelRepository.TrySetUserAndAccessLevelInModule(
            moduleId,
            session.SesUser,
            global::Cake.Enums.AccessLevelType.Owner,
            false,
            session.AccessLevelForCurrentUser
        ).Result;
        
        if (result.IsSuccess)
        {
            return Ok(result.Value);
        }
        
        // Every failure, whatever its cause, is reported as 404 with the error object as the body.
        return NotFound(result.Error!);
    }

    [HttpGet("tryReleaseExclusiveMode")]
    [Authorize(Policy = "Open connection")]
    public IActionResult TryReleaseExclusiveMode(int moduleId)
    {
        var session = HttpContext.GetSession();
        // Passing null instead of Owner as the access level is what makes this a release. All
        // other arguments match TryGetExclusiveMode.
        var result = _accessLevelRepository.TrySetUserAndAccessLevelInModule(
            moduleId,
            session.SesUser,
            null,
            false,
            session.AccessLevelForCurrentUser
        ).Result;
        
        if (result.IsSuccess)
        {
            return Ok(result.Value);
        }
        
        return NotFound(result.Error!);
    }

    /// <summary>
    /// GET accesslevel/current — returns the session access level (module id → access level).
    /// Uses the session loaded at login; never calls the database.
    /// </summary>
    [HttpGet("current")]
    [ProducesResponseType(StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    public IActionResult GetCurrent()
    {
        var session = HttpContext.GetSession();
        // Covers GetSession returning nothing. The reply is a 401 with a JSON error body.
        if (session == null)
        {
            return StatusCode(StatusCodes.Status401Unauthorized, new { error = "No active session found." });
        }

        // Reloaded is false because this only reads the cached map. The timestamp is when that map
        // was loaded, not the current time.
        return Ok(BuildAccessLevelPayload(session, reloaded: false, session.AccessLevelLoadedAtUtc));
    }

    /// <summary>
    /// POST accesslevel/refresh — forces a reload of the session access levels
    /// and replaces the session cache.
    /// </summary>
    [HttpPost("refresh")]
    [ProducesResponseType(StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    public async Task<IActionResult> Refresh()
    {
        var session = HttpContext.GetSession();
        if (session == null)
        {
            return StatusCode(StatusCodes.Status401Unauthorized, new { error = "No active session found." });
        }

        // The reload runs before logging and building the payload, so both read the replaced map
        // from the session.
        var result = await _sessionInitializer.ForceRefreshAccessLevelAsync(session, session.SesUser);

        _logger.LogInformation(
            "Access level refreshed for {User} (reloaded: {Reloaded}, modules: {Count})",
            session.SesUser, result.Reloaded, session.AccessLevelForCurrentUser?.Count ?? 0);

        // Unlike GetCurrent, refreshedAt is the current UTC time. A reload error is returned
        // inside a 200 response rather than as an error status.
        return Ok(BuildAccessLevelPayload(session, result.Reloaded, DateTime.UtcNow, result.Error));
    }

    private static object BuildAccessLevelPayload(SesNextSession session, bool reloaded, DateTime refreshedAt, string? error = null)
    {
        // Keys and values go through ToString, so the JSON object has string keys; for example,
        // module id 12 becomes "12".
        var map = session.AccessLevelForCurrentUser?
            .ToDictionary(kvp => kvp.Key.ToString(), kvp => kvp.Value.ToString());

        // A null map still yields moduleCount 0 and an empty accessLevels object rather than null.
        return new
        {
            refreshedAt,
            reloaded,
            loaded = session.AccessLevelLoaded,
            error,
            moduleCount = map?.Count ?? 0,
            accessLevels = map ?? new Dictionary<string, string>()
        };
    }
}
