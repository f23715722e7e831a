/*
 * Exposes HTTP endpoints that read, create, update and delete technical management workproducts,
 * validating input and then handing each request to the injected ITechnicalManagementService. Read
 * actions require the "Open connection" policy and write actions the "Update technical management"
 * policy. Module-scoped actions read the current user's access-level map from the request session
 * and pass it to the service, while write actions take the acting user name from the authenticated
 * identity. Every service call returns a Result<T, AppError>, which ResolveResult turns into 200
 * with the value, 404 for the two not-found codes, or 400 for any other failure.
 */
using Quasator.Next.Domain.Services.TechnicalManagement;
using Quasator.Next.Services.Authentication;
using Quasator.Next.Infrastructure.Session;
using Cake.Next.Domain.Core;
using Quasator.Next.Domain.Dtos.TechnicalManagement;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Quasator.Next.Services.Controllers.TechnicalManagement;

/// <summary>
/// Technical management (TM) workproduct CRUD scoped to a module.
/// </summary>
[ApiController]
[Route("technicalmanagement")]
[Authorize]
public class TechnicalManagementController : ControllerBase
{
    /// <summary>
    /// Set once in the constructor and shared by all actions; the controller keeps no other state,
    /// so each response depends only on the service, the session and the route or body values.
    /// </summary>
    private readonly ITechnicalManagementService _service;

    public TechnicalManagementController(ITechnicalManagementService service)
    {
        // Construction fails at once when null is supplied, so no action can later reach a null
        // service.
        _service = service ?? throw new ArgumentNullException(nameof(service));
    }

    /// <summary>
    /// Returns all TM workproducts for the requested analysis module.
    /// </summary>
    [HttpGet("modules/{moduleId:int}/workproducts")]
    [ProducesResponseType(typeof(List<TechnicalManagementWorkproductDto>), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [Authorize(Policy = "Open connection")]
    public async Task<ActionResult<List<TechnicalManagementWorkproductDto>>> GetWorkproductsByModule(int moduleId)
    {
        // Passing the session's access-level map lets the service decide whether this moduleId is
        // visible to the user; the route value is not compared with the map here.
        var session = HttpContext.GetSession();
        return ResolveResult(await _service.GetByModuleIdAsync(moduleId, session.AccessLevelForCurrentUser));
    }

    /// <summary>
    /// Returns all TM workproducts for the union of one or more analysis modules.
    /// </summary>
    [HttpPost("modules/workproducts/by-ids")]
    [ProducesResponseType(typeof(List<TechnicalManagementWorkproductDto>), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [Authorize(Policy = "Open connection")]
    public async Task<ActionResult<List<TechnicalManagementWorkproductDto>>> GetWorkproductsByModuleIds(
        [FromBody] List<int> moduleIds)
    {
        // Rejects before the session is read or the service is called, so a body of null or []
        // yields 400 with no lookup at all.
        if (moduleIds == null || moduleIds.Count == 0)
        {
            return BadRequest(new { Message = "moduleIds must not be null or empty." });
        }

        var session = HttpContext.GetSession();
        return ResolveResult(await _service.GetByModuleIdsAsync(moduleIds, session.AccessLevelForCurrentUser));
    }

    /// <summary>
    /// Returns TM workproducts grouped per analysis module for the union of requested modules.
    /// </summary>
    [HttpPost("modules/workproducts/grouped")]
    [ProducesResponseType(typeof(List<ModuleTechnicalManagementWorkproductsDto>), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [Authorize(Policy = "Open connection")]
    public async Task<ActionResult<List<ModuleTechnicalManagementWorkproductsDto>>> GetGroupedByModule(
        [FromBody] GroupedWorkproductsRequest body)
    {
        // A missing body binds to null and is rejected before ModuleIds is read, which would
        // otherwise throw.
        if (body == null)
        {
            return BadRequest(new { Message = "Request body is required." });
        }

        // ModuleIds defaults to an empty list, but a JSON body can still set it to null
        // explicitly, so both cases are checked.
        if (body.ModuleIds == null || body.ModuleIds.Count == 0)
        {
            return BadRequest(new { Message = "moduleIds must not be null or empty." });
        }

        var session = HttpContext.GetSession();
        // The grouped result is passed back as the service returns it, with no grouping or
        // filtering done in this controller.
        var result = await _service.GetGroupedByModuleAsync(
            body.PerimeterId,
            body.ModuleIds,
            session.AccessLevelForCurrentUser);
        return ResolveResult(result);
    }

    /// <summary>
    /// Returns a single TM workproduct by identifier, when it is in a module the user's access levels grant
    /// (as the module-scoped reads); any other is answered as not found.
    /// </summary>
    [HttpGet("workproducts/{id:int}")]
    [ProducesResponseType(typeof(TechnicalManagementWorkproductDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [Authorize(Policy = "Open connection")]
    public async Task<ActionResult<TechnicalManagementWorkproductDto>> GetWorkproductById(int id)
    {
        var session = HttpContext.GetSession();
        // The keys of the session's access-level map serve as the module id list, so this loads
        // every workproduct in all modules the user has an entry for, just to test whether one id
        // is among them.
        var visible = await _service.GetByModuleIdsAsync(session!.AccessLevelForCurrentUser.Keys.ToList(), session.AccessLevelForCurrentUser);
        // A failure of the visibility query is returned as it is, mapped by ResolveResult to 404
        // or 400 from its error code.
        if (visible.IsFailure)
        {
            return ResolveResult(visible);
        }

        // Example: with visible ids 3 and 7, a request for id 5 gets this 404, with the same code
        // and message whether workproduct 5 sits in a module missing from the map or does not
        // exist.
        if (visible.Value.All(w => w.Id != id))
        {
            return NotFound(new { Code = "NotFound", Message = $"Technical Management workproduct {id} does not exist." });
        }

        // Reached only after visibility is confirmed; GetByIdAsync receives no access levels, so
        // the check above is what scopes this endpoint.
        return ResolveResult(await _service.GetByIdAsync(id));
    }

    /// <summary>
    /// Returns a single TM workproduct by identifier within the requested analysis module.
    /// </summary>
    [HttpGet("modules/{moduleId:int}/workproducts/{id:int}")]
    [ProducesResponseType(typeof(TechnicalManagementWorkproductDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [Authorize(Policy = "Open connection")]
    public async Task<ActionResult<TechnicalManagementWorkproductDto>> GetWorkproductByIdInModule(int moduleId, int id)
    {
        var session = HttpContext.GetSession();
        // Both module membership and access are left to the service; a TM_NOT_FOUND_IN_MODULE
        // error from it becomes 404 through ResolveResult.
        return ResolveResult(await _service.GetByIdInModuleAsync(moduleId, id, session.AccessLevelForCurrentUser));
    }

    /// <summary>
    /// Returns the catalog of available technical management workproduct types.
    /// </summary>
    [HttpGet("modules/{moduleId:int}/workproducts/types")]
    [ProducesResponseType(typeof(TechnicalManagementAvailableTypesResponseDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [Authorize(Policy = "Open connection")]
    public async Task<ActionResult<TechnicalManagementAvailableTypesResponseDto>> GetAvailableTypes(int moduleId)
    {
        // Unlike the other module routes, no session or access-level map is passed, so the result
        // depends only on moduleId; the int constraint on {id} keeps "types" from matching the
        // single-workproduct route.
        return ResolveResult(await _service.GetAvailableTypesAsync(moduleId));
    }

    /// <summary>
    /// Returns all attribute definitions as a global catalog.
    /// </summary>
    [HttpGet("attribute-definitions")]
    [ProducesResponseType(typeof(TechnicalManagementAvailableTypesResponseDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [Authorize(Policy = "Open connection")]
    public async Task<ActionResult<TechnicalManagementAvailableTypesResponseDto>> GetAttributeDefinitions()
    {
        // Takes no module or session input; its declared response type is the same DTO as
        // GetAvailableTypes.
        return ResolveResult(await _service.GetAttributeDefinitionsAsync());
    }

    /// <summary>
    /// Creates a TM workproduct in the module given by the route.
    /// </summary>
    [HttpPost("modules/{moduleId:int}/workproducts")]
    [Authorize(Policy = "Update technical management")]
    [ProducesResponseType(typeof(TechnicalManagementWorkproductDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    public async Task<ActionResult<TechnicalManagementWorkproductDto>> CreateWorkproduct(
        int moduleId,
        [FromQuery] string user,
        [FromBody] CreateTechnicalManagementWorkproductDto body)
    {
        // The bound query value is overwritten by the authenticated identity's name, so whatever
        // is sent as user in the query never reaches the service; the 400 below comes back when
        // that name is null, empty or whitespace.
        user = User.Identity?.Name;
        if (string.IsNullOrWhiteSpace(user))
        {
            return BadRequest(new { Message = "Query parameter 'user' is required." });
        }

        // Checked after the user, so a request lacking both receives the user message first.
        if (body == null)
        {
            return BadRequest(new { Message = "Request body is required." });
        }

        // The route moduleId goes to the service with the body and user, but without the session
        // access-level map that UpdateInModuleAsync and DeleteInModuleAsync receive.
        return ResolveResult(await _service.CreateAsync(moduleId, body, user));
    }

    /// <summary>
    /// Updates a TM workproduct. Authorization is enforced by the Update technical management policy.
    /// </summary>
    [HttpPut("workproducts/{id:int}")]
    [Authorize(Policy = "Update technical management")]
    [ProducesResponseType(typeof(TechnicalManagementWorkproductDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    public async Task<ActionResult<TechnicalManagementWorkproductDto>> UpdateWorkproduct(
        int id,
        [FromQuery] string user,
        [FromBody] TechnicalManagementWorkproductDto body)
    {
        // Same identity rule as CreateWorkproduct: only the authenticated name counts, not the
        // query value.
        user = User.Identity?.Name;
        if (string.IsNullOrWhiteSpace(user))
        {
            return BadRequest(new { Message = "Query parameter 'user' is required." });
        }

        if (body == null)
        {
            return BadRequest(new { Message = "Request body is required." });
        }

        // With no module in the route, the service gets only the id, the body and the user, and no
        // access-level map.
        return ResolveResult(await _service.UpdateAsync(id, body, user));
    }

    /// <summary>
    /// Updates a TM workproduct within the requested analysis module.
    /// </summary>
    [HttpPut("modules/{moduleId:int}/workproducts/{id:int}")]
    [Authorize(Policy = "Update technical management")]
    [ProducesResponseType(typeof(TechnicalManagementWorkproductDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    public async Task<ActionResult<TechnicalManagementWorkproductDto>> UpdateWorkproductInModule(
        int moduleId,
        int id,
        [FromQuery] string user,
        [FromBody] TechnicalManagementWorkproductDto body)
    {
        // Same identity rule as the other write actions.
        user = User.Identity?.Name;
        if (string.IsNullOrWhiteSpace(user))
        {
            return BadRequest(new { Message = "Query parameter 'user' is required." });
        }

        if (body == null)
        {
            return BadRequest(new { Message = "Request body is required." });
        }

        var session = HttpContext.GetSession();
        // Both the route moduleId and the access-level map go to the service, which decides
        // whether id belongs to that module and whether the user may change it.
        return ResolveResult(await _service.UpdateInModuleAsync(moduleId, id, body, user, session.AccessLevelForCurrentUser));
    }

    /// <summary>
    /// Deletes a TM workproduct. Authorization is enforced by the Update technical management policy.
    /// </summary>
    [HttpDelete("workproducts/{id:int}")]
    [Authorize(Policy = "Update technical management")]
    [ProducesResponseType(typeof(TechnicalManagementWorkproductDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    public async Task<ActionResult<TechnicalManagementWorkproductDto>> DeleteWorkproduct(
        int id,
        [FromQuery] string user)
    {
        // Same identity rule as the other write actions; this route has no body to check.
        user = User.Identity?.Name;
        if (string.IsNullOrWhiteSpace(user))
        {
            return BadRequest(new { Message = "Query parameter 'user' is required." });
        }

        // The service result is passed through ResolveResult unchanged, so a not-found code gives
        // 404 and any other failure 400.
        return ResolveResult(await _service.DeleteAsync(id, user));
    }

    /// <summary>
    /// Deletes a TM workproduct within the requested analysis module.
    /// A TM_NOT_FOUND_IN_MODULE error is returned as 404.
    /// </summary>
    [HttpDelete("modules/{moduleId:int}/workproducts/{id:int}")]
    [Authorize(Policy = "Update technical management")]
    [ProducesResponseType(typeof(TechnicalManagementWorkproductDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    public async Task<ActionResult<TechnicalManagementWorkproductDto>> DeleteWorkproductInModule(
        int moduleId,
        int id,
        [FromQuery] string user)
    {
        user = User.Identity?.Name;
        if (string.IsNullOrWhiteSpace(user))
        {
            return BadRequest(new { Message = "Query parameter 'user' is required." });
        }

        var session = HttpContext.GetSession();
        // Unlike DeleteWorkproduct, this passes the session access levels along with the route
        // module and the user.
        return ResolveResult(await _service.DeleteInModuleAsync(moduleId, id, user, session.AccessLevelForCurrentUser));
    }

    /// <summary>
    /// Creates multiple TM workproducts at once.
    /// Rejects when Items.Count exceeds 200.
    /// </summary>
    [HttpPost("modules/{moduleId:int}/workproducts/batch")]
    [Authorize(Policy = "Update technical management")]
    [ProducesResponseType(typeof(List<TechnicalManagementWorkproductDto>), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    public async Task<ActionResult<List<TechnicalManagementWorkproductDto>>> CreateBatch(
        int moduleId,
        [FromQuery] string user,
        [FromBody] BatchCreateWorkproductRequest body)
    {
        // Same identity rule as the single-item writes.
        user = User.Identity?.Name;
        if (string.IsNullOrWhiteSpace(user))
        {
            return BadRequest(new { Message = "Query parameter 'user' is required." });
        }

        // A null body, null Items and an empty list share one VALIDATION response; the null checks
        // short-circuit, so Count is only read on a list that exists.
        if (body == null || body.Items == null || body.Items.Count == 0)
        {
            return BadRequest(new { Code = "VALIDATION", Message = "Items must not be null or empty." });
        }

        // The limit is inclusive: 200 items pass, while 201 give BatchTooLarge with the actual
        // count in the message.
        if (body.Items.Count > 200)
        {
            return BadRequest(new { Code = "BatchTooLarge", Message = $"Items count {body.Items.Count} exceeds the maximum of {200}." });
        }

        // The whole list goes to the service in one call together with the route moduleId; no
        // per-item validation happens here.
        return ResolveResult(await _service.CreateBatchAsync(moduleId, body.Items, user));
    }

    /// <summary>
    /// Updates multiple TM workproducts at once.
    /// </summary>
    [HttpPut("workproducts/batch")]
    [Authorize(Policy = "Update technical management")]
    [ProducesResponseType(typeof(List<TechnicalManagementWorkproductDto>), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    public async Task<ActionResult<List<TechnicalManagementWorkproductDto>>> UpdateBatch(
        [FromQuery] string user,
        [FromBody] BatchUpdateWorkproductRequest body)
    {
        user = User.Identity?.Name;
        if (string.IsNullOrWhiteSpace(user))
        {
            return BadRequest(new { Message = "Query parameter 'user' is required." });
        }

        // Same empty and size rules as CreateBatch, applied to the update items.
        if (body == null || body.Items == null || body.Items.Count == 0)
        {
            return BadRequest(new { Code = "VALIDATION", Message = "Items must not be null or empty." });
        }

        if (body.Items.Count > 200)
        {
            return BadRequest(new { Code = "BatchTooLarge", Message = $"Items count {body.Items.Count} exceeds the maximum of {200}." });
        }

        // No module or session map is passed, as with the single unscoped UpdateWorkproduct.
        return ResolveResult(await _service.UpdateBatchAsync(body.Items, user));
    }

    /// <summary>
    /// Deletes multiple TM workproducts at once.
    /// Returns list of deleted IDs.
    /// </summary>
    [HttpDelete("workproducts/batch")]
    [Authorize(Policy = "Update technical management")]
    [ProducesResponseType(typeof(List<int>), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    public async Task<ActionResult<List<int>>> DeleteBatch(
        [FromQuery] string user,
        [FromBody] BatchDeleteWorkproductRequest body)
    {
        user = User.Identity?.Name;
        if (string.IsNullOrWhiteSpace(user))
        {
            return BadRequest(new { Message = "Query parameter 'user' is required." });
        }

        // The checks mirror the batch create and update, with Ids counted instead of Items, so 200
        // ids pass and 201 are rejected.
        if (body == null || body.Ids == null || body.Ids.Count == 0)
        {
            return BadRequest(new { Code = "VALIDATION", Message = "Ids must not be null or empty." });
        }

        if (body.Ids.Count > 200)
        {
            return BadRequest(new { Code = "BatchTooLarge", Message = $"Ids count {body.Ids.Count} exceeds the maximum of {200}." });
        }

        // On success the service's list of ids becomes the 200 body.
        return ResolveResult(await _service.DeleteBatchAsync(body.Ids, user));
    }

    /// <summary>
    /// Single point that turns service results into HTTP responses, so every action's error body
    /// has the same shape of Code and Message.
    /// </summary>
    private ActionResult ResolveResult<T>(Result<T, AppError> result)
    {
        if (result.IsFailure)
        {
            // A null Error, Code or Details becomes an empty string, so such a failure still
            // produces a 400 with empty Code and Message instead of throwing.
            var errorCode = result.Error?.Code ?? string.Empty;
            var details = result.Error?.Details ?? string.Empty;

            // Matching ignores case, so "notfound" or "tm_not_found_in_module" also give 404;
            // every other code, including the empty one, falls through to 400.
            if (string.Equals(errorCode, "NotFound", StringComparison.OrdinalIgnoreCase)
                || string.Equals(errorCode, "TM_NOT_FOUND_IN_MODULE", StringComparison.OrdinalIgnoreCase))
            {
                return NotFound(new
                {
                    Code = errorCode,
                    Message = details
                });
            }

            return BadRequest(new
            {
                Code = errorCode,
                Message = details
            });
        }

        // Reached only on success; the value is wrapped in 200 even when it is an empty list.
        return Ok(result.Value);
    }

    /// <summary>
    /// Request body for grouped TM workproducts per module.
    /// </summary>
    public class GroupedWorkproductsRequest
    {
        /// <summary>
        /// Stays 0 when the JSON omits it; GetGroupedByModule forwards it to the service without a
        /// check.
        /// </summary>
        public int PerimeterId { get; set; }
        /// <summary>
        /// Initialised to an empty list, so a body without moduleIds binds to an empty list, which
        /// GetGroupedByModule rejects with 400.
        /// </summary>
        public List<int> ModuleIds { get; set; } = new();
    }
}
