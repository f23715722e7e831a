/*
 * Exposes watcher profile management over HTTP, along with a read-only list of technological
 * artifacts and profile statistics. Each action checks its input, calls the injected watcher
 * profile service and turns a null or false result into a 400, 404 or 500 response with an error
 * object. Saving is the only path with two service calls: the profile is validated first and saved
 * only if validation passes. Only the single fetch passes the session's access level to the
 * service. The class-level Authorize attribute requires an authenticated caller for every action.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Quasator.Next.Domain.Dtos.Preservation;
using Quasator.Next.Domain.Services.Preservation;
using Quasator.Next.Services.Authentication;

namespace Quasator.Next.Services.Controllers.Alerts;

[ApiController]
[Route("[controller]")]
[Authorize]
public class WatcherProfileController : ControllerBase
{
    private readonly IWatcherProfileService _watcherProfileService;

    public WatcherProfileController(IWatcherProfileService watcherProfileService)
    {
        _watcherProfileService = watcherProfileService;
    }

    [HttpGet]
    [ProducesResponseType(typeof(List<WatcherProfileDto>), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    public async Task<ActionResult<List<WatcherProfileDto>>> GetAllWatcherProfiles()
    {
        return Ok(await _watcherProfileService.GetAllWatcherProfiles());
    }

    /// <summary>
    /// This literal route segment is matched before the {watcherProfileId} template, so GET
    /// technologicalArtifacts is not taken as a profile ID.
    /// </summary>
    [HttpGet("technologicalArtifacts")]
    [ProducesResponseType(typeof(List<TechnologicalArtifactDto>), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    public async Task<ActionResult<List<TechnologicalArtifactDto>>> GetAllTechnologicalArtifacts()
    {
        return Ok(await _watcherProfileService.GetTechnologicalArtifacts());
    }

    [HttpGet("{watcherProfileId}")]
    [ProducesResponseType(typeof(WatcherProfileDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [ProducesResponseType(StatusCodes.Status500InternalServerError)]
    public async Task<ActionResult<WatcherProfileDto>> GetWatcherProfileById(string watcherProfileId)
    {
        // The session's access level is passed to the service along with the ID.
        var session = HttpContext.GetSession();

        if (string.IsNullOrWhiteSpace(watcherProfileId))
        {
            return BadRequest(new { error = "Watcher profile ID is required." });
        }

        var watcherProfile =
            await _watcherProfileService.GetWatcherProfileById(watcherProfileId, session.AccessLevelForCurrentUser);
        // A null result is reported as 404, whatever the service's reason for returning it.
        if (watcherProfile == null)
        {
            return NotFound(new { error = "Watcher profile not found." });
        }

        return Ok(watcherProfile);
    }

    [HttpPost]
    [ProducesResponseType(typeof(WatcherProfileDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status500InternalServerError)]
    public async Task<ActionResult<WatcherProfileDto>> SaveWatcherProfile([FromBody] WatcherProfileDto request)
    {
        if (request == null)
        {
            return BadRequest(new { error = "Watcher profile data is required." });
        }

        // Validation runs before saving, so an invalid configuration is rejected with 400 and
        // never stored. The service decides what counts as valid.
        var isProfileValid = await _watcherProfileService.ValidateWatcherProfile(request);
        if (!isProfileValid)
        {
            return BadRequest(new { error = "Invalid watcher profile configuration." });
        }

        var watcherProfile = await _watcherProfileService.SaveWatcherProfile(request);

        // A null result after validation has passed is treated as a server failure, not as bad
        // input.
        if (watcherProfile == null)
            return StatusCode(StatusCodes.Status500InternalServerError, new { error = "Cannot save the watcher profile." });

        return Ok(watcherProfile);
    }

    [HttpDelete("{watcherProfileId}")]
    [ProducesResponseType(StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [ProducesResponseType(StatusCodes.Status500InternalServerError)]
    public async Task<IActionResult> DeleteWatcherProfile(string watcherProfileId)
    {
        if (string.IsNullOrWhiteSpace(watcherProfileId))
        {
            return BadRequest(new { error = "Watcher profile ID is required." });
        }

        // False is read as not found, so any failed delete is reported as 404.
        var result = await _watcherProfileService.DeleteWatcherProfile(watcherProfileId);

        if (!result)
        {
            return NotFound(new { error = "Watcher profile not found." });
        }

        return Ok(new { message = "Watcher profile deleted successfully." });
    }

    /// <summary>
    /// The batch segment is literal, so it wins over {watcherProfileId} for DELETE.
    /// </summary>
    [HttpDelete("batch")]
    [ProducesResponseType(StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status500InternalServerError)]
    public async Task<IActionResult> DeleteWatcherProfiles([FromBody] List<string> watcherProfileIds)
    {
        // Null or empty lists are refused before the service is called.
        if (watcherProfileIds == null || watcherProfileIds.Count == 0)
        {
            return BadRequest(new { error = "No watcher profile IDs provided. Please provide a list of watcher profile IDs to delete." });
        }

        var result = await _watcherProfileService.DeleteWatcherProfiles(watcherProfileIds);

        // One false answer covers the whole batch, so the response does not say which IDs were not
        // deleted.
        if (!result)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, new { error = "Cannot delete all watcher profiles." });
        }

        return Ok(new { message = "Watcher profiles deleted successfully." });
    }

    /// <summary>
    /// The literal statistics segment is matched ahead of the ID template.
    /// </summary>
    [HttpGet("statistics")]
    [ProducesResponseType(typeof(WatcherProfileStatistics), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    public async Task<ActionResult<WatcherProfileStatistics>> GetWatcherProfilesStatistics()
    {
        return Ok(await _watcherProfileService.GetWatcherProfilesStatistics());
    }
}
