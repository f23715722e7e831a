/*
 * Serves HTTP endpoints under the engineeringProject route for projects and for the folders,
 * connections and perimeters in a project's hierarchy. Each action passes route and body values to
 * IEngineeringProjectService, awaits a result and maps it to an HTTP response: the result's Value
 * on success, or its Error on failure. Only CreatePerimeter makes two service calls in sequence.
 */
using Domain.Dto.EngineeringProject;
using Domain.Services.EngineeringProject;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Quasator.Next.Services.Controllers.EngineeringProject;

/// <summary>
/// The class-level Authorize requires an authenticated caller for every action, and each action's
/// own policy attribute is checked as well, so both must pass.
/// </summary>
[Route("engineeringProject")]
[ApiController]
[Authorize]
public class EngineeringProjectController : ControllerBase
{
    /// <summary>
    /// Every action awaits one method of this service and only translates the returned result into
    /// an HTTP response.
    /// </summary>
    private readonly IEngineeringProjectService _service;
    private readonly ILogger<EngineeringProjectController> _logger;

    public EngineeringProjectController(
        IEngineeringProjectService service,
        ILogger<EngineeringProjectController> logger)
    {
        // These null guards make a broken dependency registration fail when the controller is
        // constructed, not on the first request.
        _service = service ?? throw new ArgumentNullException(nameof(service));
        _logger  = logger  ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>Get all engineering projects.</summary>
    [HttpGet]
    [Authorize(Policy = "Open project")]
    public async Task<IActionResult> GetAllProjects()
    {
        // The result exposes IsSuccess, Value and a nullable Error with a Code string, the shape
        // that every action below relies on.
        var result = await _service.GetAllProjects();
        if (result.IsSuccess) return Ok(result.Value);

        // On a configuration error, return an empty list instead of an error.
        if (result.Error?.Code == "ConfigurationError")
            return Ok(Array.Empty<EngineeringProjectDto>());

        // Any other failure, including one whose Error is null, becomes 400 with the error object
        // as the body.
        return BadRequest(result.Error);
    }

    /// <summary>Get project hierarchy.</summary>
    [HttpGet("{projectId}/hierarchy")]
    [Authorize(Policy = "Open project")]
    public async Task<IActionResult> GetProjectHierarchy(int projectId)
    {
        var result = await _service.GetProjectHierarchy(projectId);
        // Unlike the other actions, this one maps every failure to 404, whatever the error code.
        return result.IsSuccess ? Ok(result.Value) : NotFound(result.Error);
    }

    /// <summary>Create a new engineering project.</summary>
    [HttpPost]
    [Authorize(Policy = "Allow to manage projects: create, edit and delete")]
    public async Task<IActionResult> CreateProject([FromBody] CreateProjectRequest request)
    {
        // Name and Description go to the service as received; the controller adds no validation of
        // its own.
        var result = await _service.CreateProject(request.Name, request.Description);
        // Success returns 201 with a Location header built from the GetProjectHierarchy route and
        // the created DTO as the body. For example, a new project with Id 7 gives
        // engineeringProject/7/hierarchy.
        return result.IsSuccess
            ? CreatedAtAction(nameof(GetProjectHierarchy), new { projectId = result.Value.Id }, result.Value)
            : BadRequest(result.Error);
    }

    /// <summary>Update an existing engineering project.</summary>
    [HttpPut("{projectId}")]
    [Authorize(Policy = "Allow to manage projects: create, edit and delete")]
    public async Task<IActionResult> UpdateProject(int projectId, [FromBody] UpdateProjectRequest request)
    {
        // The route id selects the project and the body supplies the new values; success returns
        // 200 with the service's value.
        var result = await _service.UpdateProject(projectId, request.Name, request.Description);
        return result.IsSuccess ? Ok(result.Value) : BadRequest(result.Error);
    }

    /// <summary>Delete an engineering project.</summary>
    [HttpDelete("{projectId}")]
    [Authorize(Policy = "Allow to manage projects: create, edit and delete")]
    public async Task<IActionResult> DeleteProject(int projectId)
    {
        // Success returns 204 with no body, and any failure is reported as 400, not the 404 that
        // GetProjectHierarchy uses.
        var result = await _service.DeleteProject(projectId);
        return result.IsSuccess ? NoContent() : BadRequest(result.Error);
    }

    /// <summary>Create a folder node in the project hierarchy.</summary>
    [HttpPost("{projectId}/folder")]
    [Authorize(Policy = "Allow to manage project definition: structure.")]
    public async Task<IActionResult> CreateFolder(int projectId, [FromBody] CreateFolderRequest request)
    {
        var result = await _service.CreateFolder(projectId, request.ParentId, request.Name, request.Color);
        // The Location header points at the whole project hierarchy, because this controller has
        // no route that returns a single folder.
        return result.IsSuccess
            ? Created($"engineeringProject/{projectId}/hierarchy", result.Value)
            : BadRequest(result.Error);
    }

    /// <summary>Update a folder node (rename, recolor).</summary>
    [HttpPut("folder/{folderId}")]
    [Authorize(Policy = "Allow to manage project definition: structure.")]
    public async Task<IActionResult> UpdateFolder(int folderId, [FromBody] UpdateFolderRequest request)
    {
        // Folder routes carry no project id, so only the folder id is passed to the service.
        var result = await _service.UpdateFolder(folderId, request.Name, request.Color);
        return result.IsSuccess ? Ok(result.Value) : BadRequest(result.Error);
    }

    /// <summary>Delete a folder.</summary>
    [HttpDelete("folder/{folderId}")]
    [Authorize(Policy = "Allow to manage project definition: structure.")]
    public async Task<IActionResult> DeleteFolder(int folderId)
    {
        var result = await _service.DeleteFolder(folderId);
        return result.IsSuccess ? NoContent() : BadRequest(result.Error);
    }

    /// <summary>Create a connection node with a real module.</summary>
    [HttpPost("{projectId}/connection")]
    [Authorize(Policy = "Allow to manage project definition: structure.Manage connection")]
    public async Task<IActionResult> CreateConnection(int projectId, [FromBody] CreateConnectionRequest request)
    {
        // A connection is created with one real module, and more can be attached later through
        // AddModuleToConnection.
        var result = await _service.CreateConnection(projectId, request.ParentId, request.RealModuleId);
        return result.IsSuccess
            ? Created($"engineeringProject/{projectId}/hierarchy", result.Value)
            : BadRequest(result.Error);
    }

    /// <summary>Add a real module to an existing connection.</summary>
    [HttpPost("connection/{connectionId}/module")]
    [Authorize(Policy = "Allow to manage project definition: structure.Manage connection")]
    public async Task<IActionResult> AddModuleToConnection(int connectionId, [FromBody] AddModuleRequest request)
    {
        var result = await _service.AddModuleToConnection(connectionId, request.RealModuleId);
        // Success returns 201 with the service's value as the body.
        return result.IsSuccess
            ? Created(string.Empty, result.Value)
            : BadRequest(result.Error);
    }

    /// <summary>Delete a connection.</summary>
    [HttpDelete("connection/{connectionId}")]
    [Authorize(Policy = "Allow to manage project definition: structure.Manage connection")]
    public async Task<IActionResult> DeleteConnection(int connectionId)
    {
        var result = await _service.DeleteConnection(connectionId);
        return result.IsSuccess ? NoContent() : BadRequest(result.Error);
    }

    /// <summary>Create a perimeter.</summary>
    [HttpPost("{projectId}/perimeter")]
    [Authorize(Policy = "Allow to manage project perimeter: create, edit, delete and structure definition.")]
    public async Task<IActionResult> CreatePerimeter(int projectId, [FromBody] CreatePerimeterRequest request)
    {
        // The perimeter is created first because its new Id is needed to attach the requested
        // modules.
        var result = await _service.CreatePerimeter(projectId, request.Name);

        // If modules were given at creation time, add them immediately.
        if (result.IsSuccess && result.Value != null && request.ModuleIds != null && request.ModuleIds.Count > 0)
            result = await _service.AddModulesToPerimeter(result.Value.Id, request.ModuleIds);

        // After the follow-up call, result holds the outcome of adding the modules. A failure
        // there therefore yields 400 even though CreatePerimeter succeeded. When ModuleIds is null
        // or empty, only the creation result is used.
        return result.IsSuccess
            ? Created($"engineeringProject/{projectId}/hierarchy", result.Value)
            : BadRequest(result.Error);
    }

    /// <summary>Add modules to a perimeter.</summary>
    [HttpPost("perimeter/{perimeterId}/modules")]
    [Authorize(Policy = "Allow to manage project definition: structure.Manage connectionAllow to manage project perimeter: create, edit, delete and structure definition.")]
    public async Task<IActionResult> AddModulesToPerimeter(int perimeterId, [FromBody] AddPerimeterModulesRequest request)
    {
        // Unlike CreatePerimeter, this action returns 200 rather than 201 on success.
        var result = await _service.AddModulesToPerimeter(perimeterId, request.ModuleIds);
        return result.IsSuccess ? Ok(result.Value) : BadRequest(result.Error);
    }

    /// <summary>Rename a perimeter or update its filtered module list.</summary>
    [HttpPut("perimeter/{perimeterId}")]
    [Authorize(Policy = "Allow to manage project perimeter: create, edit, delete and structure definition.")]
    public async Task<IActionResult> UpdatePerimeter(int perimeterId, [FromBody] UpdatePerimeterRequest request)
    {
        // Name and FilteredModuleIds are forwarded in one call, so a single request can both
        // rename the perimeter and change its filtered list.
        var result = await _service.UpdatePerimeter(perimeterId, request.Name, request.FilteredModuleIds);
        return result.IsSuccess ? Ok(result.Value) : BadRequest(result.Error);
    }

    /// <summary>Delete a perimeter.</summary>
    [HttpDelete("perimeter/{perimeterId}")]
    [Authorize(Policy = "Allow to manage project perimeter: create, edit, delete and structure definition.")]
    public async Task<IActionResult> DeletePerimeter(int perimeterId)
    {
        // This uses the same 204/400 mapping as the other delete actions.
        var result = await _service.DeletePerimeter(perimeterId);
        return result.IsSuccess ? NoContent() : BadRequest(result.Error);
    }
}
