/*
 * Serves the "versions" HTTP endpoints for listing, reading, creating, reverting and diffing the
 * saved versions of workproducts. Every action first rejects non-positive ids with 400. It then
 * reads the session from HttpContext and builds WorkproductQueryOptions holding the caller's
 * per-module access level before calling IVersionService. Results map the same way in each action:
 * a null result becomes a bare 500, a failed result is logged and returned as a 500 with its error
 * details, and success becomes 200. The version list instead returns 204 when empty, and a revert
 * that changed something also publishes a WorkproductChangedEvent through MediatR.
 */
using Domain.Dto.Versions;
using Domain.Dto.Workproduct;
using Domain.Filter.Workproduct;
using Quasator.Next.Domain.Dtos.Workproduct;
using Quasator.Next.Domain.Events;
using Quasator.Next.Domain.Services.Versions;
using Quasator.Next.Infrastructure.Session;
using Quasator.Next.Services.Authentication;
using Quasator.Next.Services.Controllers;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Quasator.Next.Services.Controllers.Versions;

/// <summary>
/// Controller for managing version operations.
/// </summary>
[ApiController]
[Route("versions")]
[Authorize]
public class VersionController : ControllerBase
{
    /// <summary>
    /// The domain service that does all version work; the controller only validates input, supplies
    /// session data and maps results to HTTP responses.
    /// </summary>
    private readonly IVersionService _versionService;
    private readonly ILogger<VersionController> _logger;
    /// <summary>
    /// Used only by the revert action, to announce that a workproduct's content changed.
    /// </summary>
    private readonly IMediator _mediator;
    
    /// <summary>
    /// Initializes a new instance of the <see cref="VersionController"/> class.
    /// </summary>
    /// <param name="versionService">Version service.</param>
    /// <param name="mediator">Mediator.</param>
    /// <param name="logger">Logger.</param>
    public VersionController(IVersionService versionService, IMediator mediator, ILogger<VersionController> logger)
    {
        // Each dependency is checked here, so a missing registration fails when the controller is
        // constructed instead of on the first request that uses it.
        _versionService = versionService ?? throw new ArgumentNullException(nameof(versionService));
        _mediator = mediator ?? throw new ArgumentNullException(nameof(mediator));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Gets all versions associated with a specific workproduct (element).
    /// </summary>
    /// <param name="workproductId">Workproduct ID to retrieve versions for.</param>
    /// <returns>Collection of version information.</returns>
    [HttpGet("{workproductId}")]
    [Authorize(Policy = "Open connection")]
    [ProducesResponseType(typeof(IReadOnlyCollection<VersionDto>), 200)]
    [ProducesResponseType(204)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    public async Task<IActionResult> GetAllVersionsFromElement([FromRoute] int workproductId)
    {
        // Zero and negative ids are rejected before the session is read or the service is called;
        // for example, GET versions/0 returns 400 with this message.
        if (workproductId <= 0)
        {
            return BadRequest(new { message = "Workproduct ID must be greater than 0." });
        }
        var sesSession = HttpContext.GetSession();
        // The access level travels in the options object, so the service receives the caller's
        // module rights alongside the id.
        var queryOptions = new WorkproductQueryOptions()
        {
            ModuleAccessLevel = sesSession.AccessLevelForCurrentUser
        };

        var result = await _versionService.GetAllVersionsFromElement(workproductId, queryOptions);

        // A null result is checked before IsSuccess so that reading IsSuccess cannot throw; the
        // 500 sent here has no body.
        if (result is null)
        {
            return StatusCode(StatusCodes.Status500InternalServerError);
        }

        if (!result.IsSuccess)
        {
            // The same Error.Details text that is logged here is also sent to the client in the
            // 500 body.
            _logger.LogError("Error retrieving versions for workproduct with ID {WorkproductId}: {ErrorMessage}", 
                workproductId, result.Error.Details);
            return StatusCode(StatusCodes.Status500InternalServerError, 
                new { message = result.Error.Details });
        }

        // An empty but successful list gives 204 instead of 200 with an empty array, so callers
        // must handle a response with no body.
        if (result.Value.Count == 0)
        {
            return NoContent();
        }

        return Ok(result.Value);
    }

    /// <summary>
    /// Gets the content of a specific version for a workproduct (element).
    /// </summary>
    /// <param name="workproductId">Workproduct ID to retrieve the version content for.</param>
    /// <param name="versionId">Version ID to retrieve.</param>
    /// <returns>Workproduct content for the specified version.</returns>
    [HttpGet("{workproductId}/{versionId}")]
    [Authorize(Policy = "Open connection")]
    [ProducesResponseType(typeof(WorkproductFullDtoWithGroupsDto), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    public async Task<IActionResult> GetVersionContentFromElement([FromRoute] int workproductId, [FromRoute] int versionId)
    {
        // The workproduct id is checked before the version id, so a request with both ids at 0
        // gets the workproduct message.
        if (workproductId <= 0)
        {
            return BadRequest(new { message = "Workproduct ID must be greater than 0." });
        }

        if (versionId <= 0)
        {
            return BadRequest(new { message = "Version ID must be greater than 0." });
        }
        var sesSession = HttpContext.GetSession();
        var queryOptions = new WorkproductQueryOptions()
        {
            ModuleAccessLevel = sesSession.AccessLevelForCurrentUser
        };

        // Unlike the list action, an empty result is not special-cased; any successful value is
        // returned as 200.
        var result = await _versionService.GetVersionContentFromElement(workproductId, versionId, queryOptions);

        if (result is null)
        {
            return StatusCode(StatusCodes.Status500InternalServerError);
        }

        if (!result.IsSuccess)
        {
            _logger.LogError("Error retrieving version {VersionId} for workproduct with ID {WorkproductId}: {ErrorMessage}", 
                versionId, workproductId, result.Error.Details);
            return StatusCode(StatusCodes.Status500InternalServerError, 
                new { message = result.Error.Details });
        }

        return Ok(result.Value);
    }

    /// <summary>
    /// Reverts the content of a specific version for a workproduct (element).
    /// </summary>
    /// <param name="workproductId">Workproduct ID to revert the version content for.</param>
    /// <param name="versionId">Version ID to revert.</param>
    [HttpPut("{workproductId}/revert/{versionId}")]
    [Authorize(Policy = "Open connection")]
    [ProducesResponseType(typeof(bool), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    public async Task<IActionResult> RevertElementContentToVersion([FromRoute] int workproductId,
        [FromRoute] int versionId)
    {
        if (workproductId <= 0)
        {
            return BadRequest(new { message = "Workproduct ID must be greater than 0." });
        }

        if (versionId <= 0)
        {
            return BadRequest(new { message = "Version ID must be greater than 0." });
        }
        var sesSession = HttpContext.GetSession();
        // The acting user is the session's SesUser, or the AdUser name when SesUser is null.
        var userName = sesSession.SesUser ?? sesSession.AdUser;
        var queryOptions = new WorkproductQueryOptions()
        {
            ModuleAccessLevel = sesSession.AccessLevelForCurrentUser
        };
        // The service takes the user name between the two ids, which is not the order of the route
        // segments; keep this order if the call is edited.
        var result = await _versionService.RevertElementToVersion(workproductId,userName, versionId, queryOptions);

        if (result is null)
        {
            return StatusCode(StatusCodes.Status500InternalServerError);
        }

        if (!result.IsSuccess)
        {
            _logger.LogError("Error reverting for workproduct with ID {WorkproductId} to version {VersionId}: {ErrorMessage}",
                workproductId, versionId, result.Error.Details);
            return StatusCode(StatusCodes.Status500InternalServerError,
                new { message = result.Error.Details });
        }
        // The service returns a tuple whose IsChanged flag decides whether an event is published;
        // the 200 response below is sent either way. Item2 is the workproduct, which supplies the
        // name and the module id.
        if (result.Value.IsChanged)
        {
            // Notify about workproduct change
            await _mediator.Publish(new WorkproductChangedEvent
            {
                Action = ChangeAction.Updated,
                WorkproductId = workproductId,
                Name = result.Value.Item2.Name ?? $"Workproduct {workproductId}",
                ModuleId = result.Value.Item2.RootId,
                SessionId = sesSession.Id,
                ChangedBy = sesSession.SesUser ?? "Unknown",
                ChangedAt = DateTime.UtcNow
            });
        }

        // The whole tuple, including the IsChanged flag, is serialized as the response body.
        return Ok(result.Value);
    }

    /// <summary>
    /// Creates a new version for a workproduct (element).
    /// </summary>
    /// <param name="workproductId">Workproduct ID to create a version for.</param>
    /// <param name="versionName">Optional name for the version.</param>
    /// <returns>Result of the version creation.</returns>
    [HttpPost("{workproductId}")]
    [Authorize(Policy = "Open connection")]
    [ProducesResponseType(typeof(bool), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    public async Task<IActionResult> CreateVersionFromElement([FromRoute] int workproductId, [FromQuery] string versionName)
    {
        // Only the id is validated; versionName comes from the query string and is passed on
        // unchecked, even when it is absent.
        if (workproductId <= 0)
        {
            return BadRequest(new { message = "Workproduct ID must be greater than 0." });
        }

        var sesSession = HttpContext.GetSession();
        var queryOptions = new WorkproductQueryOptions()
        {
            ModuleAccessLevel = sesSession.AccessLevelForCurrentUser
        };
        // Same user choice as in revert: SesUser first, AdUser when SesUser is null.
        var userName = sesSession.SesUser ?? sesSession.AdUser;
        var result = await _versionService.CreateVersionOfElement(workproductId, userName, versionName, queryOptions);

        if (result is null)
        {
            return StatusCode(StatusCodes.Status500InternalServerError);
        }

        if (!result.IsSuccess)
        {
            _logger.LogError("Error creating version for workproduct with ID {WorkproductId}: {ErrorMessage}", 
                workproductId, result.Error.Details);
            return StatusCode(StatusCodes.Status500InternalServerError, 
                new { message = result.Error.Details });
        }

        return Ok(result.Value);
    }

    /// <summary>
    /// Creates versions for all workproducts in a specific module (excluding empty and group workproducts).
    /// </summary>
    /// <param name="moduleId">Module ID to create versions for.</param>
    /// <returns>List of workproducts that were successfully versioned.</returns>
    [HttpPost("module/{moduleId}")]
    [Authorize(Policy = "Open connection")]
    [ProducesResponseType(typeof(IEnumerable<WorkproductFullDto>), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    public async Task<IActionResult> CreateVersionFromModuleElements([FromRoute] int moduleId)
    {
        // A module id of 0 or less is rejected before any version work for that module begins.
        if (moduleId <= 0)
        {
            return BadRequest(new { message = "Module ID must be greater than 0." });
        }

        var sesSession = HttpContext.GetSession();
        var queryOptions = new WorkproductQueryOptions()
        {
            ModuleAccessLevel = sesSession.AccessLevelForCurrentUser
        };
        
        var userName = sesSession.SesUser ?? sesSession.AdUser;
        // This single service call is the only work done for the module; the value it returns is
        // passed through unchanged as the 200 body.
        var result = await _versionService.GetWorproductModuleCandidatesToCreateVersions(moduleId, userName, queryOptions);

        if (result is null)
        {
            return StatusCode(StatusCodes.Status500InternalServerError);
        }

        if (!result.IsSuccess)
        {
            _logger.LogError("Error creating versions for elements of module {ModuleId}: {ErrorMessage}", 
                moduleId, result.Error.Details);
            return StatusCode(StatusCodes.Status500InternalServerError, 
                new { message = result.Error.Details });
        }

        return Ok(result.Value);
    }

    /// <summary>
    /// Creates versions of multiple workproducts (elements) in bulk.
    /// </summary>
    /// <param name="workproductIds">List of workproduct IDs to version.</param>
    /// <param name="versionName">Optional name for the version.</param>
    /// <returns>Result of the version creation.</returns>
    [HttpPost("bulk")]
    [Authorize(Policy = "Open connection")]
    [ProducesResponseType(typeof(bool), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    public async Task<IActionResult> CreateVersionFromElements([FromBody] List<int> workproductIds, [FromQuery] string versionName)
    {
        // A missing JSON body binds to null and an empty array gives Count 0; both are rejected
        // here.
        if (workproductIds == null || workproductIds.Count == 0)
        {
            return BadRequest(new { message = "Workproduct IDs list must not be null or empty." });
        }

        // One bad id rejects the whole batch; for example, the body [5, 0, 7] returns 400 and no
        // versions are created for 5 or 7.
        if (workproductIds.Any(id => id <= 0))
        {
            return BadRequest(new { message = "All workproduct IDs must be greater than 0." });
        }
        var sesSession = HttpContext.GetSession();
        var queryOptions = new WorkproductQueryOptions()
        {
            ModuleAccessLevel = sesSession.AccessLevelForCurrentUser
        };
        var userName = sesSession.SesUser ?? sesSession.AdUser;
        // The full list goes to the service in one call, so the service alone decides how partial
        // failures inside the batch are reported.
        var result = await _versionService.CreateVersionOfElements(workproductIds,userName, versionName, queryOptions);

        if (result is null)
        {
            return StatusCode(StatusCodes.Status500InternalServerError);
        }

        if (!result.IsSuccess)
        {
            // This log entry records only the error details and not the ids, because the batch may
            // hold many of them.
            _logger.LogError("Error creating versions for elements: {ErrorMessage}",
                result.Error.Details);
            return StatusCode(StatusCodes.Status500InternalServerError,
                new { message = result.Error.Details });
        }

        return Ok(result.Value);
    }

    /// <summary>
    /// Gets diff information between two versions of a workproduct (element).
    /// </summary>
    /// <param name="workproductId">Workproduct ID to get diff information for.</param>
    /// <param name="versionA">First version ID of workproduct. Version "actual" if null</param>
    /// <param name="versionB">Second version ID of workproduct. Version "actual" if null</param>
    /// <returns>Diff information between two versions.</returns>
    [HttpGet("{workproductId}/diff")]
    [Authorize(Policy = "Open connection")]
    [ProducesResponseType(typeof(object), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(404)]
    public async Task<IActionResult> GetDiffInformation([FromRoute] int workproductId, [FromQuery] int? versionA, [FromQuery] int? versionB)
    {
        if (workproductId <= 0)
        {
            return BadRequest(new { message = "Workproduct ID must be greater than 0." });
        }

        // Exactly one null or two different values pass this check. For example, A=3 and B=3 gives
        // 400, both null gives 400, A=3 with B null passes, and A=3 with B=5 passes.
        if ((versionA is not null && versionB is not null && versionA.Value == versionB.Value) || (versionA is null  && versionB is null))
        {
            return BadRequest(new { message = "Version must be not null and different between them"});
        }
        var sesSession = HttpContext.GetSession();
        var queryOptions = new WorkproductQueryOptions()
        {
            ModuleAccessLevel = sesSession.AccessLevelForCurrentUser
        };
        // Both version ids go to the service still nullable; per the parameter docs, a null side
        // stands for the current content of the workproduct.
        var result = await _versionService.GetDiffInformation(workproductId, versionA, versionB, queryOptions);

        if (result is null)
        {
            return StatusCode(StatusCodes.Status500InternalServerError);
        }

        if (!result.IsSuccess)
        {
            _logger.LogError("Error getting diff information for workproduct with ID {WorkproductId}: {ErrorMessage}", 
                workproductId, result.Error.Details);
            return StatusCode(StatusCodes.Status500InternalServerError, 
                new { message = result.Error.Details });
        }

        // The diff shape is decided by the service; the controller only declares it as object.
        return Ok(result.Value);
    }
}
