using Cake.Next.Domain.Core;
using Domain.Dto.Measures;
using Domain.Dto.Stats;
using Domain.Services.Stats;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Quasator.Next.Domain.Services.Measures;
using Quasator.Next.Services.Authentication;

namespace Quasator.Next.Services.Controllers.Measures;

/// <summary>
/// Controller for managing measures.
/// </summary>
[ApiController]
[Route("measures")]
[Authorize]
public class MeasuresController : ControllerBase
{
    private readonly IMeasureService _measureService;
    private readonly IStatsService _statsService;
    
    public MeasuresController(IMeasureService measureService, IStatsService statsService)
    {
        // Both services are required. A missing registration fails when the controller is
        // constructed, not on the first request that uses it.
        _measureService = measureService ?? throw new ArgumentNullException(nameof(measureService));
        _statsService = statsService ?? throw new ArgumentNullException(nameof(statsService));
    }

    /// <summary>
    /// Gets general repository statistics including number of projects, sessions, modules, and measures.
    /// </summary>
    /// <returns>A GeneralRepositoryStats object containing the repository statistics</returns>
    [HttpGet("stats/general")]
    [ProducesResponseType(typeof(GeneralRepositoryStats), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<GeneralRepositoryStats>> GetGeneralStats()
    {
        // The stats are filtered by the caller's access level, so two users can see different
        // counts for the same repository.
        var session = HttpContext.GetSession();
        var result = await _statsService.GetGeneralRepositoryStats(session.AccessLevelForCurrentUser);
        if (!result.IsSuccess)
        {
            // Service failures are reported as 400 with the error code and details. When the error
            // is null, both fields are serialized as null instead of throwing.
            return BadRequest(new { Code = result.Error?.Code, Details = result.Error?.Details });
        }
        return Ok(result.Value);
    }

    /// <summary>
    /// Gets a list of measures based on the provided module ID.
    /// </summary>
    /// <param name="moduleId"> Module ID of target individual module </param>
    /// <returns> A list of MeasureDto entities matching the specified module </returns>
    [HttpGet("module/{moduleId}")]
    [ProducesResponseType(typeof(List<MeasureDto>), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(500)]
    [Authorize(Policy = "Open project")]
    public async Task<ActionResult<List<MeasureDto>>> GetMeasuresByModuleId([FromRoute] int moduleId)
    {
        // Ids below 1 are rejected here so the service is never asked for them. The check runs
        // before the session is read.
        if (moduleId < 1)
        {
            return BadRequest(new { Message = "Module ID must be greater than 0." });
        }
        var session = HttpContext.GetSession();
        var result = await _measureService.GetMeasuresByModuleId(moduleId, session.AccessLevelForCurrentUser);
        if (!result.IsSuccess)
        {
            return BadRequest(new
                { Code = result.Error?.Code, Details = result.Error?.Details });
        }

        return Ok(result.Value);
    }

    /// <summary>
    /// Gets a list of measures based on the provided module IDs.
    /// </summary>
    /// <param name="moduleIds"> List of module IDs for multiple modules </param>
    /// <returns> A list of MeasureDto entities matching the specified modules </returns>
    [HttpGet("modules")]
    [ProducesResponseType(typeof(List<MeasureDto>), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(500)]
    [Authorize(Policy = "Open project")]
    public async Task<ActionResult<List<MeasureDto>>> GetMeasuresByModuleIds([FromQuery] List<int> moduleIds)
    {
        // The list is checked for null and for being empty. A request with no moduleIds in the
        // query fails here before any id check or service call.
        if (moduleIds == null || moduleIds.Count == 0)
        {
            return BadRequest(new { Message = "At least one module ID must be provided." });
        }

        // One id below 1 rejects the whole request. No partial result is returned for the valid
        // ids.
        if (moduleIds.Any(id => id < 1))
        {
            return BadRequest(new { Message = "All module IDs must be greater than 0." });
        }

        var session = HttpContext.GetSession();
        var result = await _measureService.GetMeasuresByModuleIds(moduleIds, session.AccessLevelForCurrentUser);
        if (!result.IsSuccess)
        {
            return BadRequest(new { Code = result.Error?.Code, Details = result.Error?.Details });
        }

        return Ok(result.Value);
    }
    
    /// <summary>
    /// Gets a list of measures based on the provided project module ID.
    /// </summary>
    /// <param name="projectModuleId"> Module ID of target individual module </param>
    /// <param name="perimeterId"> Perimeter ID to filter the results </param>
    /// <returns> A list of MeasureDto entities matching the specified module </returns>
    [HttpGet("projectModule/{projectModuleId}")]
    [ProducesResponseType(typeof(List<MeasureDto>), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(500)]
    [Authorize(Policy = "Open project")]
    public async Task<ActionResult<List<MeasureDto>>> GetMeasuresByProjectModuleId([FromRoute] int projectModuleId, [FromQuery] int? perimeterId)
    {
        // The route id is checked before the perimeter, so that message takes precedence.
        if (projectModuleId < 1)
        {
            return BadRequest(new { Message = "Module ID must be greater than 0." });
        }
        
        // The perimeter is optional in binding but required here. A missing value and a value
        // below 1 both give the same 400 before any service call.
        if (perimeterId is null or < 1)
        {
            return BadRequest(new { Message = "Perimeter ID must be greater than 0." });
        }
        
        var session = HttpContext.GetSession();
        // The null case was rejected above, so the fallback of 0 is never the value passed on. It
        // only turns the nullable into the int the service expects.
        var result = await _measureService.GetMeasuresByProjectModuleId(projectModuleId, perimeterId ?? 0, session.AccessLevelForCurrentUser);
        if (!result.IsSuccess)
        {
            return BadRequest(new
                { Code = result.Error?.Code, Details = result.Error?.Details });
        }

        return Ok(result.Value);
    }
    
    /// <summary>
    /// Gets a list of measures based on the provided project module IDs.
    /// </summary>
    /// <param name="projectModuleIds"> List of module IDs for multiple modules </param>
    /// <param name="perimeterId"> Perimeter ID to filter the results </param>
    /// <returns> A list of MeasureDto entities matching the specified modules </returns>
    [HttpGet("projectModules")]
    [ProducesResponseType(typeof(List<MeasureDto>), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(500)]
    [Authorize(Policy = "Open project")]
    public async Task<ActionResult<List<MeasureDto>>> GetMeasuresByProjectModuleIds([FromQuery] List<int> projectModuleIds, [FromQuery] int? perimeterId)
    {
        // Both an absent and an empty id list are rejected before the per-id and perimeter checks,
        // so that message comes first.
        if (projectModuleIds == null || projectModuleIds.Count == 0)
        {
            return BadRequest(new { Message = "At least one module ID must be provided." });
        }
        
        if (projectModuleIds.Any(id => id < 1))
        {
            return BadRequest(new { Message = "All module IDs must be greater than 0." });
        }
        
        // As in the single project module endpoint, a missing perimeter is rejected here, even
        // though it binds as nullable.
        if (perimeterId is null or < 1)
        {
            return BadRequest(new { Message = "Perimeter ID must be greater than 0." });
        }
        
        var session = HttpContext.GetSession();
        // The fallback of 0 cannot be reached after the check above. It only unwraps the nullable.
        var result = await _measureService.GetMeasuresByProjectModuleIds(projectModuleIds, perimeterId ?? 0, session.AccessLevelForCurrentUser);
        if (!result.IsSuccess)
        {
            return BadRequest(new { Code = result.Error?.Code, Details = result.Error?.Details });
        }

        return Ok(result.Value);
    }
    
    /// <summary>
    /// Gets a list of measures based on the provided connection ID.
    /// </summary>
    /// <param name="connectionId"> Connection ID to filter measures by </param>
    /// <param name="perimeterId"> Perimeter ID to filter the results </param>
    /// <returns> A list of MeasureDto entities matching the specified connection </returns>
    [HttpGet("connection/{connectionId}")]
    [ProducesResponseType(typeof(List<MeasureDto>), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(500)]
    [Authorize(Policy = "Open project")]
    public async Task<ActionResult<List<MeasureDto>>> GetMeasuresByConnectionId([FromRoute] int connectionId, [FromQuery] int perimeterId)
    {
        // The route id is checked before the perimeter, so that message takes precedence.
        if (connectionId < 1)
        {
            return BadRequest(new { Message = "Connection ID must be greater than 0." });
        }
        
        // The perimeter binds as a plain int, so leaving it out of the query binds 0. That 0 is
        // rejected here like any value below 1.
        if (perimeterId < 1)
        {
            return BadRequest(new { Message = "Perimeter ID must be greater than 0." });
        }
        
        var session = HttpContext.GetSession();
        var result = await _measureService.GetMeasuresByConnectionId(connectionId, perimeterId, session.AccessLevelForCurrentUser);
        if (!result.IsSuccess)
        {
            return BadRequest(new { Code = result.Error?.Code, Details = result.Error?.Details });
        }

        return Ok(result.Value);
    }
    
    /// <summary>
    /// Gets a list of measures based on multiple connection IDs.
    /// </summary>
    /// <param name="connectionIds"> List of connection IDs to filter measures by </param>
    /// <param name="perimeterId"> Perimeter ID to filter the results </param>
    /// <returns> A list of MeasureDto entities matching the specified connections </returns>
    [HttpGet("connections")]
    [ProducesResponseType(typeof(List<MeasureDto>), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(500)]
    [Authorize(Policy = "Open project")]
    public async Task<ActionResult<List<MeasureDto>>> GetMeasuresByConnectionIds([FromQuery] List<int> connectionIds, [FromQuery] int perimeterId)
    {
        // Both an absent and an empty id list are rejected before the per-id and perimeter checks.
        if (connectionIds == null || connectionIds.Count == 0)
        {
            return BadRequest(new { Message = "At least one connection ID must be provided." });
        }
        
        if (connectionIds.Any(id => id < 1))
        {
            return BadRequest(new { Message = "All connection IDs must be greater than 0." });
        }
        
        // An absent perimeter binds as 0 and is rejected here.
        if (perimeterId < 1)
        {
            return BadRequest(new { Message = "Perimeter ID must be greater than 0." });
        }
        
        var session = HttpContext.GetSession();
        var result = await _measureService.GetMeasuresByConnectionIds(connectionIds, perimeterId, session.AccessLevelForCurrentUser);
        if (!result.IsSuccess)
        {
            return BadRequest(new { Code = result.Error?.Code, Details = result.Error?.Details });
        }

        return Ok(result.Value);
    }

    /// <summary>
    /// Gets a list of measures based on the provided folder ID.
    /// </summary>
    /// <param name="folderId"> Folder ID to filter measures by </param>
    /// <param name="perimeterId"> Perimeter ID to filter the results </param>
    /// <returns> A list of MeasureDto entities matching the specified folder </returns>
    [HttpGet("folder/{folderId}")]
    [ProducesResponseType(typeof(List<MeasureDto>), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(500)]
    [Authorize(Policy = "Open project")]
    public async Task<ActionResult<List<MeasureDto>>> GetMeasuresByFolderId([FromRoute] int folderId, [FromQuery] int perimeterId)
    {
        // The route id is checked before the perimeter, so that message takes precedence.
        if (folderId < 1)
        {
            return BadRequest(new { Message = "Folder ID must be greater than 0." });
        }
        
        // An absent perimeter binds as 0 and is rejected here.
        if (perimeterId < 1)
        {
            return BadRequest(new { Message = "Perimeter ID must be greater than 0." });
        }
        
        var session = HttpContext.GetSession();
        var result = await _measureService.GetMeasuresByFolderId(folderId, perimeterId, session.AccessLevelForCurrentUser);
        if (!result.IsSuccess)
        {
            return BadRequest(new { Code = result.Error?.Code, Details = result.Error?.Details });
        }

        return Ok(result.Value);
    }

    /// <summary>
    /// Gets a list of measures based on multiple folder IDs.
    /// </summary>
    /// <param name="folderIds"> List of folder IDs to filter measures by </param>
    /// <param name="perimeterId"> Perimeter ID to filter the results </param>
    /// <returns> A list of MeasureDto entities matching the specified folders </returns>
    [HttpGet("folders")]
    [ProducesResponseType(typeof(List<MeasureDto>), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(500)]
    [Authorize(Policy = "Open project")]
    public async Task<ActionResult<List<MeasureDto>>> GetMeasuresByFolderIds([FromQuery] List<int> folderIds, [FromQuery] int perimeterId)
    {
        // Both an absent and an empty id list are rejected before the per-id and perimeter checks.
        if (folderIds == null || folderIds.Count == 0)
        {
            return BadRequest(new { Message = "At least one folder ID must be provided." });
        }
        
        if (folderIds.Any(id => id < 1))
        {
            return BadRequest(new { Message = "All folder IDs must be greater than 0." });
        }
        
        // An absent perimeter binds as 0 and is rejected here.
        if (perimeterId < 1)
        {
            return BadRequest(new { Message = "Perimeter ID must be greater than 0." });
        }
        
        var session = HttpContext.GetSession();
        var result = await _measureService.GetMeasuresByFolderIds(folderIds, perimeterId, session.AccessLevelForCurrentUser);
        if (!result.IsSuccess)
        {
            return BadRequest(new { Code = result.Error?.Code, Details = result.Error?.Details });
        }

        return Ok(result.Value);
    }

    /// <summary>
    /// Gets a list of measures based on the provided perimeter ID.
    /// </summary>
    /// <remarks> The Perimeter ID is a required parameter </remarks>
    /// <param name="perimeterId"> Perimeter ID to filter measures </param>
    /// <returns> A List of MeasureDto entities based on the provided parameters </returns>
    [HttpGet("perimeter/{perimeterId}")]
    [ProducesResponseType(typeof(List<MeasureDto>), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(500)]
    [Authorize(Policy = "Open project")]
    public async Task<ActionResult<List<MeasureDto>>> GetMeasuresByPerimeterId([FromRoute] int perimeterId)
    {
        // Rejected before the session is read or the service is called.
        if (perimeterId < 1)
        {
            return BadRequest(new { Message = "Perimeter ID must be greater than 0." });
        }

        var session = HttpContext.GetSession();
        var result = await _measureService.GetMeasuresByPerimeterId(perimeterId, session.AccessLevelForCurrentUser);
        if (!result.IsSuccess)
        {
            return BadRequest(new { Code = result.Error?.Code, Details = result.Error?.Details });
        }

        return Ok(result.Value);
    }
    
    /// <summary>
    /// Gets a list of measure types for a specific perimeter.
    /// </summary>
    /// <param name="perimeterId"> Perimeter ID to filter measure types </param>
    /// <returns> A List of MeasureTypeDto entities for the specified perimeter </returns>
    [HttpGet("perimeter/{perimeterId}/types")]
    [ProducesResponseType(typeof(List<MeasureTypeDto>), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(500)]
    [Authorize(Policy = "Open project")]
    public async Task<ActionResult<List<MeasureTypeDto>>> GetMeasureTypesByPerimeterId([FromRoute] int perimeterId)
    {
        if (perimeterId < 1)
        {
            return BadRequest(new { Message = "Perimeter ID must be greater than 0." });
        }

        // Unlike the measure lookups, this call gets no access level from the session. The result
        // depends only on the perimeter id.
        var result = await _measureService.GetMeasureTypesByPerimeterId(perimeterId);
        if (!result.IsSuccess)
        {
            return BadRequest(new { Code = result.Error?.Code, Details = result.Error?.Details });
        }

        return Ok(result.Value);
    }
    
    /// <summary>
    /// Gets a list of measures based on the provided perimeter ID and measure ID.
    /// </summary>
    /// <remarks> The Perimeter ID is a required parameter </remarks>
    /// <param name="perimeterId"> Perimeter ID to filter measures </param>
    /// <param name="measureId"> Measure ID to filter measures </param>
    /// <returns> A List of MeasureDto entities based on the provided parameters </returns>
    [HttpGet("perimeter/{perimeterId}/hierarchy/{measureId}")]
    [ProducesResponseType(typeof(List<HierarchicalMeasureDto>), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(500)]
    [Authorize(Policy = "Open project")]
    public async Task<ActionResult<List<HierarchicalMeasureDto>>> GetMeasuresByPerimeterHierarchy([FromRoute] int perimeterId, [FromRoute] int measureId)
    {
        // The perimeter is checked before the measure, so a request with both ids invalid gets the
        // perimeter message.
        if (perimeterId < 1)
        {
            return BadRequest(new { Message = "Perimeter ID must be greater than 0." });
        }
        
        if (measureId < 1)
        {
            return BadRequest(new { Message = "Measure ID must be greater than 0." });
        }
        
        // No session access level is passed here, so the hierarchy result does not vary with the
        // caller's access level.
        var result = await _measureService.GetMeasuresByPerimeterHierarchy(perimeterId, measureId);
        if (!result.IsSuccess)
        {
            return BadRequest(new { Code = result.Error?.Code, Details = result.Error?.Details });
        }

        return Ok(result.Value);
    }

    /// <summary>
    /// Exports measures data as CSV based on the provided IDs and measure level.
    /// </summary>
    /// <param name="ids"> 
    /// List of measure IDs that can represent different entities based on the measure level:
    /// - ProjectModule: module IDs (e.g., 101, 102, 103)
    /// - Connection: folder/connection IDs (e.g., 10, 20, 30)
    /// - Folder: module folder IDs (e.g., 201, 202, 203)
    /// - Perimeter: perimeter IDs (e.g., 1001, 1002, 1003)
    /// </param>
    /// <param name="perimeterId"> Perimeter ID to filter measures by scope </param>
    /// <param name="level"> 
    /// Filter measures by the specified level (default: ProjectModule):
    /// - ProjectModule: Get measures from specific project modules by their IDs
    /// - Connection: Get measures from specific connections/folders by their IDs
    /// - Folder: Get measures from specific module folders by their IDs
    /// - Perimeter: Get measures from specific perimeters by their IDs
    /// </param>
    /// <returns> A CSV file containing filtered measures data </returns>
    [HttpGet("export/csv")]
    [ProducesResponseType(typeof(FileContentResult), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(500)]
    [Authorize(Policy = "Open project")]
    public async Task<IActionResult> ExportCsv([FromQuery] List<int> ids, [FromQuery] int perimeterId, [FromQuery] MeasureLevel level = default)
    {
        // The checks run in a fixed order: the list is present and not empty, every id is at least
        // 1, then the perimeter. The first one that fails decides the message.
        if (ids == null || ids.Count == 0)
        {
            return BadRequest(new { Message = "At least one ID must be provided." });
        }
        
        if (ids.Any(id => id < 1))
        {
            return BadRequest(new { Message = "All IDs must be greater than 0." });
        }
        
        // An absent perimeter binds as 0 and is rejected here, for every level, including those
        // whose service call does not take it.
        if (perimeterId < 1)
        {
            return BadRequest(new { Message = "Perimeter ID must be greater than 0." });
        }

        var session = HttpContext.GetSession();
        Result<List<MeasureDto>, AppError> measuresResult;
        List<MeasureDto> measures;

        // Get measures based on the specified level
        switch (level)
        {
            case MeasureLevel.Connection:
                measuresResult = await _measureService.GetMeasuresByConnectionIds(ids, perimeterId, session.AccessLevelForCurrentUser);
                if (!measuresResult.IsSuccess)
                {
                    return BadRequest(new { Code = measuresResult.Error?.Code, Details = measuresResult.Error?.Details });
                }
                measures = measuresResult.Value;
                break;
            case MeasureLevel.Folder:
                measuresResult = await _measureService.GetMeasuresByFolderIds(ids, perimeterId, session.AccessLevelForCurrentUser);
                if (!measuresResult.IsSuccess)
                {
                    return BadRequest(new { Code = measuresResult.Error?.Code, Details = measuresResult.Error?.Details });
                }
                measures = measuresResult.Value;
                break;
            case MeasureLevel.Perimeter:
                // For perimeter level, we need to iterate through each perimeter ID
                var perimeterMeasures = new List<MeasureDto>();
                // Perimeters are fetched one at a time and appended in request order, so the CSV
                // lists each perimeter's rows in the order the ids were sent. A duplicated id adds
                // that perimeter's measures twice.
                foreach (var id in ids)
                {
                    var perimeterResult = await _measureService.GetMeasuresByPerimeterId(id, session.AccessLevelForCurrentUser);
                    if (!perimeterResult.IsSuccess)
                    {
                        // The first failing perimeter ends the whole export with its error.
                        // Measures already collected for earlier ids are dropped and no partial
                        // file is sent.
                        return BadRequest(new { Code = perimeterResult.Error?.Code, Details = perimeterResult.Error?.Details });
                    }
                    perimeterMeasures.AddRange(perimeterResult.Value);
                }
                measures = perimeterMeasures;
                break;
            case MeasureLevel.ProjectModule:
            default:
                // Default to project module level
                measuresResult = await _measureService.GetMeasuresByProjectModuleIds(ids, perimeterId, session.AccessLevelForCurrentUser);
                if (!measuresResult.IsSuccess)
                {
                    return BadRequest(new { Code = measuresResult.Error?.Code, Details = measuresResult.Error?.Details });
                }
                measures = measuresResult.Value;
                break;
        }

        // CSV generation runs only after every fetch has succeeded. An empty measure list still
        // reaches the generator, and what it returns for that case decides the response.
        var result = _measureService.GenerateCsvFromMetricsDto(measures);
        if (!result.IsSuccess)
        {
            return BadRequest(new { Code = result.Error?.Code, Details = result.Error?.Details });
        }

        // The download name is always "measures.csv", whatever level or ids were asked for.
        return File(result.Value, "text/csv", "measures.csv");
    }

    /// <summary>
    /// Exports filtered measures data as PDF based on the provided IDs and measure level.
    /// </summary>
    /// <param name="ids"> 
    /// List of measure IDs that can represent different entities based on the measure level:
    /// - ProjectModule: module IDs (e.g., 101, 102, 103)
    /// - Connection: folder/connection IDs (e.g., 10, 20, 30)
    /// - Folder: module folder IDs (e.g., 201, 202, 203)
    /// - Perimeter: perimeter IDs (e.g., 1001, 1002, 1003)
    /// </param>
    /// <param name="perimeterId"> Perimeter ID to filter measures by scope </param>
    /// <param name="level"> 
    /// Filter measures by the specified level (default: ProjectModule):
    /// - ProjectModule: Get measures from specific project modules by their IDs
    /// - Connection: Get measures from specific connections/folders by their IDs
    /// - Folder: Get measures from specific module folders by their IDs
    /// - Perimeter: Get measures from specific perimeters by their IDs
    /// </param>
    /// <returns> A PDF file containing filtered measures data </returns>
    [HttpGet("export/pdf")]
    [ProducesResponseType(typeof(FileContentResult), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(500)]
    [Authorize(Policy = "Open project")]
    public async Task<IActionResult> ExportPdf([FromQuery] List<int> ids, [FromQuery] int perimeterId, [FromQuery] MeasureLevel level = default)
    {
        // The same three checks in the same order as the CSV export, so both exports reject the
        // same requests with the same messages.
        if (ids == null || ids.Count == 0)
        {
            return BadRequest(new { Message = "At least one ID must be provided." });
        }
        if (ids.Any(id => id < 1))
        {
            return BadRequest(new { Message = "All IDs must be greater than 0." });
        }
        // An absent perimeter binds as 0 and is rejected here, for every level, including those
        // whose service call does not take it.
        if (perimeterId < 1)
        {
            return BadRequest(new { Message = "Perimeter ID must be greater than 0." });
        }

        var session = HttpContext.GetSession();
        List<ModuleMeasuresDto> groupedResult;

        // The PDF is built from groups, not a flat list. The Connection, Folder and Perimeter
        // levels make one group per requested id, in request order. The project module level
        // leaves the grouping to the service.
        switch (level)
        {
            case MeasureLevel.Connection:
                // One connection per page/group
                groupedResult = new List<ModuleMeasuresDto>();
                foreach (var id in ids)
                {
                    var measuresResult = await _measureService.GetMeasuresByConnectionId(id, perimeterId, session.AccessLevelForCurrentUser);
                    // Any single failing id aborts the whole PDF with that id's error. Groups
                    // built before it are discarded.
                    if (!measuresResult.IsSuccess)
                        return BadRequest(new { Code = measuresResult.Error?.Code, Details = measuresResult.Error?.Details });
                    // The group label is the numeric id as text. For ids 10 and 20 the report gets
                    // sections named "10" and "20". A duplicated id gives a second section with
                    // the same label.
                    groupedResult.Add(new ModuleMeasuresDto
                    {
                        ModuleName = id.ToString(),
                        Measures = measuresResult.Value
                    });
                }
                break;
            case MeasureLevel.Folder:
                // One folder per page/group
                groupedResult = new List<ModuleMeasuresDto>();
                foreach (var id in ids)
                {
                    var measuresResult = await _measureService.GetMeasuresByFolderId(id, perimeterId, session.AccessLevelForCurrentUser);
                    if (!measuresResult.IsSuccess)
                        return BadRequest(new { Code = measuresResult.Error?.Code, Details = measuresResult.Error?.Details });
                    groupedResult.Add(new ModuleMeasuresDto
                    {
                        ModuleName = id.ToString(),
                        Measures = measuresResult.Value
                    });
                }
                break;
            case MeasureLevel.Perimeter:
                // One perimeter per page/group
                groupedResult = new List<ModuleMeasuresDto>();
                foreach (var id in ids)
                {
                    var measuresResult = await _measureService.GetMeasuresByPerimeterId(id, session.AccessLevelForCurrentUser);
                    if (!measuresResult.IsSuccess)
                        return BadRequest(new { Code = measuresResult.Error?.Code, Details = measuresResult.Error?.Details });
                    groupedResult.Add(new ModuleMeasuresDto
                    {
                        ModuleName = id.ToString(),
                        Measures = measuresResult.Value
                    });
                }
                break;
            case MeasureLevel.ProjectModule:
            default:
                // Always group by project module for sections/tabs
                var moduleGroupsResult = await _measureService.GetMeasuresGroupedByModule(ids, perimeterId, session.AccessLevelForCurrentUser);
                if (!moduleGroupsResult.IsSuccess)
                    return BadRequest(new { Code = moduleGroupsResult.Error?.Code, Details = moduleGroupsResult.Error?.Details });
                groupedResult = moduleGroupsResult.Value;
                break;
        }

        // The PDF is generated only when every group was fetched. A group whose measure list came
        // back empty is still passed on as its own section.
        var pdfResult = _measureService.GeneratePdfFromMetricsDto(groupedResult);
        if (!pdfResult.IsSuccess)
            return BadRequest(new { Code = pdfResult.Error?.Code, Details = pdfResult.Error?.Details });

        // The download name is always "measures.pdf", whatever level or ids were asked for.
        return File(pdfResult.Value, "application/pdf", "measures.pdf");
    }
}
