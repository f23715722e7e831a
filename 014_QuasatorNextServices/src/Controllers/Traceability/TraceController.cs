/*
 * Exposes the HTTP endpoints under the trace route for reading traceability projects, modules,
 * traces, trace types, impact analysis and orphans, and for creating and deleting traces. Most
 * read actions take the current session from HttpContext and pass its per-module access levels to
 * an injected repository or service. They map a successful result to 200 and a failed one to 404.
 * The paged trace endpoints first check page number and size against the shared limits, then copy
 * the page metadata into X-Pagination response headers through AppendPaginationHeaders. AddTrace
 * works directly on the session's engine and data store: under a static lock it checks each
 * submitted trace, loads work products and modules, groups traces by source and target module pair
 * into trace modules, and hands the whole set to the session's traceability repository in one
 * call.
 */
using System.Collections.ObjectModel;
using System.Text;
using Domain.Dto.Impact;
using Domain.Dto.Module;
using Domain.Dto.Traceability;
using Domain.Dto.Traceability.Impact;
using Domain.Dto.Workproduct;
using Domain.Filter.Workproduct;
using Domain.Repository.Traceability;
using Domain.Services.Traceability;
using Quasator.Next.Domain.Services.Document;
using Infrastructure.QueryUtils;
using Cake.Engine;
using Cake.Enums;
using Serilog;
using SesNextSession = Quasator.Next.Infrastructure.Session.SesNextSession;
using Quasator.Next.Domain.Dtos;
using Quasator.Next.Domain.Dtos.Connection;
using Quasator.Next.Services.Authentication;
using Quasator.Next.Services.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using SRL.Mappings.Core;
using SRL.Mappings.Core.Traceability;
using SRL.Mappings.SESContent;


namespace Quasator.Next.Services.Controllers.Traceability
{
    /// <summary>
    /// The class-level Authorize means every action needs an authenticated user; the Policy
    /// attributes on individual actions add further requirements on top of that.
    /// </summary>
    [ApiController]
    [Route("trace")]
    [Authorize]
    public class TraceController : ControllerBase
    {
        /// <summary>
        /// Name of the semantic item that the global trace-type list in GetTraceTypes leaves out.
        /// </summary>
        private const string SUGGESTED = "Suggested Traceability";
        /// <summary>
        /// Upper bound for pageSize on every paged endpoint; a request with pageSize 101 gets 400.
        /// </summary>
        private const int MaxPageSize = 100;
        /// <summary>
        /// Page size used when the caller omits pageSize on a paged endpoint.
        /// </summary>
        private const int DefaultPageSize = 50;
        private readonly ITraceabilityProjectRepository _traceabilityProjectRepository;
        private readonly ITraceabilityModuleRepository _traceabilityModuleRepository;
        private readonly ITracesRepository _tracesRepository;
        private readonly IImpactAnalysisService _impactAnalysisService;
        private readonly IOrphansService _orphansService;
        private readonly ICapabilitiesService _capabilitiesService;
        private readonly IConnectionService _connectionService;
        /// <summary>
        /// Static, so it is shared by every controller instance and thus by every request in the
        /// process; AddTrace holds it for its whole build-and-store sequence, so two batches never
        /// build and store architectures at the same time.
        /// </summary>
        private static readonly object _traceCreateLock = new();

        public TraceController(ITraceabilityProjectRepository traceabilityProjectRepository,
            ITraceabilityModuleRepository traceabilityModuleRepository,
            ITracesRepository tracesRepository,
            IImpactAnalysisService impactAnalysisService,
            IOrphansService orphansService,
            ICapabilitiesService capabilitiesService,
            IConnectionService connectionService)
        {
            // Each dependency is required; a missing registration fails construction with
            // ArgumentNullException instead of a NullReferenceException later inside an action.
            _traceabilityProjectRepository = traceabilityProjectRepository ??
                                             throw new ArgumentNullException(nameof(traceabilityProjectRepository));
            _traceabilityModuleRepository = traceabilityModuleRepository ??
                                            throw new ArgumentNullException(nameof(traceabilityModuleRepository));
            _tracesRepository = tracesRepository ?? throw new ArgumentNullException(nameof(tracesRepository));
            _impactAnalysisService = impactAnalysisService ?? throw new ArgumentNullException(nameof(impactAnalysisService));
            _orphansService = orphansService ?? throw new ArgumentNullException(nameof(orphansService));
            _capabilitiesService = capabilitiesService ?? throw new ArgumentNullException(nameof(capabilitiesService));
            _connectionService = connectionService ?? throw new ArgumentNullException(nameof(connectionService));
        }

        [HttpGet("traceProjects")]
        public IActionResult GetTraceProjects()
        {
            // Reads the task's Result synchronously; no access levels are passed, so the session
            // is not consulted for this list.
            var result = _traceabilityProjectRepository.GetTraceabilityProjects();
            if (result.Result.IsSuccess)
            {
                return Ok(result.Result.Value);
            }

            return NotFound(result.Result.Error);
        }

        [HttpGet("traceModulesByProject")]
        [Authorize(Policy = "Open traceability project")]
        public IActionResult TraceModulesByProject(int projectId)
        {
            // The session carries AccessLevelForCurrentUser, a map from module id to access level
            // that the repository receives with the project id.
            var session = HttpContext.GetSession();
            var resultByProject =
                _traceabilityModuleRepository.GetTraceabilityModulesByTraceabilityProjectId(projectId, session.AccessLevelForCurrentUser);
            if (resultByProject.Result.IsSuccess)
            {
                return Ok(resultByProject.Result.Value);
            }

            return NotFound(resultByProject.Result.Error);
        }

        [HttpGet("tracesByTraceModuleId")]
        [Authorize(Policy = "Open traceability projectLoad/Unload traceability moduleOpen traceability module")]
        [ProducesResponseType(typeof(PagedResult<TraceDto>), 200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> TracesByTraceModuleId(int traceModuleId, [FromQuery] int pageNumber = 1,
            [FromQuery] int pageSize = DefaultPageSize)
        {
            // Validation runs before any session or repository work, so a pageNumber of 0 or a
            // pageSize outside 1 to 100 returns 400 without touching storage.
            if (pageNumber < 1) return BadRequest(new { error = "Page number must be greater than 0." });
            if (pageSize < 1 || pageSize > MaxPageSize) return BadRequest(new { error = $"Page size must be between 1 and {MaxPageSize}." });

            var session = HttpContext.GetSession();
            var result = await _tracesRepository.GetTracesByTraceabilityModuleId(traceModuleId, pageNumber, pageSize, session.AccessLevelForCurrentUser);
            if (!result.IsSuccess) return NotFound(result.Error);

            var paged = result.Value;
            // Wraps the repository's page in PagedResult, so the same object feeds both the
            // response body and the pagination headers.
            var pagedResult = new PagedResult<TraceDto>(paged.Traces, paged.TotalCount, paged.PageNumber, paged.PageSize);
            AppendPaginationHeaders(pagedResult);
            return Ok(pagedResult);
        }

        [HttpGet("traces/module/{traceModuleId}")]
        [Authorize(Policy = "Open traceability projectLoad/Unload traceability moduleOpen traceability module")]
        [ProducesResponseType(typeof(PagedLiteTracesResult), 200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> LiteTracesByTraceModuleId(int traceModuleId, [FromQuery] int pageNumber = 1,
            [FromQuery] int pageSize = DefaultPageSize)
        {
            if (pageNumber < 1) return BadRequest(new { error = "Page number must be greater than 0." });
            if (pageSize < 1 || pageSize > MaxPageSize) return BadRequest(new { error = $"Page size must be between 1 and {MaxPageSize}." });

            var session = HttpContext.GetSession();
            // The lite variant also returns the module's source and target document ids and
            // connector identifiers, which are copied below alongside the page fields.
            var result = await _tracesRepository.GetLiteTracesByTraceabilityModuleId(traceModuleId, pageNumber, pageSize, session.AccessLevelForCurrentUser);
            if (!result.IsSuccess) return NotFound(result.Error);

            var paged = result.Value;
            var liteResult = new PagedLiteTracesResult
            {
                Items = paged.Traces,
                TotalCount = paged.TotalCount,
                PageNumber = paged.PageNumber,
                PageSize = paged.PageSize,
                SourceDocumentId = paged.SourceDocumentId,
                TargetDocumentId = paged.TargetDocumentId,
                SourceConnectorIdentifier = paged.SourceConnectorIdentifier,
                TargetConnectorIdentifier = paged.TargetConnectorIdentifier,
                TotalPages = paged.TotalPages
            };
            // PagedLiteTracesResult is accepted by AppendPaginationHeaders, so this endpoint sends
            // the same four headers as the full trace endpoints.
            AppendPaginationHeaders(liteResult);
            return Ok(liteResult);
        }

        [HttpGet("traces/{traceId}")]
        [Authorize(Policy = "Open traceability projectLoad/Unload traceability moduleOpen traceability module")]
        public async Task<IActionResult> TraceByTraceId(int traceId, int sourceModuleId, int targetModuleId)
        {
            var session = HttpContext.GetSession();
            // Capabilities for each side are fetched separately; if either lookup fails, null is
            // passed for that side and the request goes on instead of failing.
            var sourceCapabilitiesResult = await _capabilitiesService.GetRichCapabilitiesByModuleId(sourceModuleId);
            var targetCapabilitiesResult = await _capabilitiesService.GetRichCapabilitiesByModuleId(targetModuleId);
            var result = await _tracesRepository.GetFullTraceByRshpId(traceId,
                sourceCapabilitiesResult.IsSuccess ? sourceCapabilitiesResult.Value : null,
                targetCapabilitiesResult.IsSuccess ? targetCapabilitiesResult.Value : null,
                session.AccessLevelForCurrentUser);

            if (result.IsSuccess)
            {
                return Ok(result.Value);
            }

            return NotFound(result.Error);
        }

        [HttpGet("getTraceabilityProjectsByName")]
        public async Task<IActionResult> GetTraceabilityProjectsByName(string name)
        {
            // The name lookup takes no access levels; any failed result becomes 404 with the
            // repository's error.
            var result = await _traceabilityProjectRepository.GetTraceabilityProjectsByName(name);
            if (result.IsSuccess)
            {
                return Ok(result.Value);
            }

            return NotFound(result.Error);
        }

        [HttpGet("getTraceabilityModulesByName")]
        [Authorize(Policy = "Open traceability project")]
        public async Task<IActionResult> GetTraceabilityModulesByName(string name)
        {
            var session = HttpContext.GetSession();
            // Unlike the project lookup, the module lookup by name is filtered through the
            // session's access levels.
            var result = await _traceabilityModuleRepository.GetTraceabilityModulesByName(name, session.AccessLevelForCurrentUser);
            if (result.IsSuccess)
            {
                return Ok(result.Value);
            }

            return NotFound(result.Error);
        }

        [HttpGet("listModulesWithTraceability")]
        [Authorize(Policy = "Open traceability project")]
        public async Task<IActionResult> GetModulesWithTraceability(int? currentModuleId = null, int? projectId = null)
        {
            var session = HttpContext.GetSession();
            // An empty access-level dictionary is treated like none: it becomes null, so the
            // repository and the connection service both receive null instead of an empty map.
            Dictionary<int, AccessLevelType>? moduleAccessLevel = session.AccessLevelForCurrentUser?.Count > 0
                ? session.AccessLevelForCurrentUser
                : null;
            var modules = await _traceabilityModuleRepository.GetModulesWithTraceability(currentModuleId, projectId, moduleAccessLevel);
            if (modules.IsSuccess)
            {
                var connWrapper =
                    await _connectionService.GetConnections(moduleAccessLevel, false, false);
                if (connWrapper.IsSuccess)
                {
                    IEnumerable<ConnectionDto>? connections = connWrapper.Value;
                    // Each module is attached to the first connection whose ModulesIds contains
                    // its id, and a module that no connection lists is not returned at all; for
                    // example, module 12 listed by connections A and B ends up only in A's
                    // ModuleDtos.
                    foreach (var module in modules.Value ?? new List<ModuleDto>())
                    {
                        ConnectionDto? connection = connections?.FirstOrDefault(c => c.ModulesIds.Contains(module.Id));
                        if (connection != null)
                        {
                            // ModuleDtos is created only when a module is attached, so a
                            // connection with no matching module keeps whatever value the service
                            // gave it.
                            connection.ModuleDtos ??= new List<ModuleDto>();
                            connection.ModuleDtos.Add(module);
                        }
                    }

                    // The response body is the list of connections, each carrying its modules, not
                    // the module list itself.
                    return Ok(connections);
                }

                return NotFound(connWrapper.Error);
            }

            return NotFound(modules.Error);
        }

        [HttpGet("existTraceModuleBetween")]
        [Authorize(Policy = "Open traceability projectLoad/Unload traceability module")]
        public IActionResult GetTraceModules(int source, int target, int projectId)
        {
            var session = HttpContext.GetSession();
            // Loads every trace module visible to the session, with both filters null, reads the
            // task's Result synchronously, and then matches the requested pair in memory.
            var res = _traceabilityModuleRepository.GetTraceabilityModules(null, null,
                session.AccessLevelForCurrentUser)?.Result;
            if (res != null && res.IsSuccess)
            {
                // Matching is directional and scoped to the project: with source 3 and target 8, a
                // module from 8 to 3 does not match, nor does a 3 to 8 module in another project.
                var traceList = res.Value.Where(
                    m => m.Source?.Id == source && m.Target?.Id == target && m.ProjectId == projectId).ToList();
                if (traceList.Any())
                {
                    return Ok(traceList);
                }
                else
                {
                    // No module exists for the pair: callers allowed the manage-trace-modules
                    // operation get 200 with an empty list, others get 404 carrying the permission
                    // error. The check uses the user name, or the AD user when the name is null.
                    if (session.SecurityManager.CanExecute(session.UserName ?? session.AdUser,
                            ServiceConstants.MANAGETRACESMODULESOP, out string? error))
                    {
                        return Ok(new List<TraceabilityModule>());
                    }

                    return NotFound(error);
                }
            }

            // Reached when the repository returned null or a failed result; the same permission
            // check then decides between an empty 200 and a 404.
            if (session.SecurityManager.CanExecute(session.UserName ?? session.AdUser,
                    ServiceConstants.MANAGETRACESMODULESOP, out string? permissionError))
            {
                return Ok(new List<TraceabilityModule>());
            }

            return NotFound(permissionError);
        }

        [HttpGet("traceTypes")]
        [Authorize(Policy = "Open traceability project")]
        public IActionResult GetTraceTypes(int? traceabilityModuleId = null)
        {
            var session = HttpContext.GetSession();

            // Keeps only descendants of the traceability root type, excluding the root itself, the
            // suggested type and symmetrical types; each kept item becomes a DTO with just its
            // code and name.
            if (traceabilityModuleId == null)
            {
                // Global trace types list
                return Ok(session.DataStore.Engine.Semantics
                    .Select(sem => sem.Value)
                    .Where(sem => sem != session.Engine.Semantics_TraceabilityType &&
                                  sem.Name != SUGGESTED &&
                                  !sem.IsSymmetrical &&
                                  sem.IsSemanticItemWithinMyAncestors(session.Engine.Semantics_TraceabilityType))
                    .Select(sem => new SemanticItemDto { InternalCode = sem.InternalCode, Name = sem.Name })
                    .ToList());
            }

            HashSet<SemanticItemDto> semanticItemDTOs = new HashSet<SemanticItemDto>();
            HashSet<int> semanticItemIds = new HashSet<int>();
            // Reads the task's Result synchronously; a failed lookup or a null set returns 404
            // with the error details or a fixed message.
            var resultSemanticIds = _traceabilityModuleRepository.GetSemanticByTraceModuleId(traceabilityModuleId.Value)
                .Result;
            if (resultSemanticIds.IsSuccess && resultSemanticIds.Value != null)
            {
                semanticItemIds = resultSemanticIds.Value;
            }
            else
            {
                return NotFound(resultSemanticIds.Error?.Details ?? "Failed to get semantic items.");
            }

            // Ids from the module are matched against the engine's semantics by InternalCode; an
            // id with no semantic in the engine is dropped without error.
            session.DataStore.Engine.Semantics
                .Where(sem => semanticItemIds.Contains(sem.Value.InternalCode))
                .Select(sem => sem.Value)
                .ToList().ForEach(sem =>
                {
                    semanticItemDTOs.Add(new SemanticItemDto
                    {
                        InternalCode = sem.InternalCode,
                        Name = sem.Name
                    });
                });
            return Ok(semanticItemDTOs);
        }

        [HttpPost("add")]
        [Authorize(Policy = "Open connectionOpen traceability projectLoad/Unload traceability moduleManage traces")]
        public IActionResult AddTrace(int traceabilityProjectId, IEnumerable<TraceDto> tracesToCreate)
        {
            // Filled by the repository through a ref parameter; it starts as null and is not read
            // afterwards in this method.
            Dictionary<TraceabilityModule, HashSet<Trace>> createdArchitecture = default;
            var traceabilityArchitectures = new HashSet<BasicTraceModule>();
            // Gets a line for each skipped trace and is also passed by ref to the repository,
            // which can add to it; on failure its content decides between 400 and 500, and on
            // success it is returned as LogInfo.
            var skipReasons = new StringBuilder();

            var session = HttpContext.GetSession();
            var accessLevels = session.AccessLevelForCurrentUser;

            // Everything from loading the project to storing the architecture runs under the
            // static lock; the early returns and the ArgumentException thrown inside still release
            // it when they leave the block.
            lock (_traceCreateLock)
            {
                // The project is loaded once per request, and every module touched below is
                // registered against it.
                var traceabilityProject = MappeableElement.LoadMEFromSAS<TraceabilityProject>(
                    traceabilityProjectId, session.DataStore.Engine, null, forView: true);

                // Per-request caches: each module id is loaded and registered with the project at
                // most once, however many traces reference it.
                var moduleCache = new Dictionary<int, SRL.Mappings.SESContent.Module>();
                var registeredModuleIds = new HashSet<int>();

                // The key is "sourceModuleId-targetModuleId", so all traces that share a directed
                // module pair go into one group and later into one trace module; 7 to 9 and 9 to 7
                // give two groups.
                var groupedTracesByModules = new Dictionary<string, TraceModuleGroup>();

                foreach (var trace in tracesToCreate)
                {
                    // A trace missing its source module, target module or sub type is logged in
                    // skipReasons and skipped, and the rest of the batch continues.
                    if (trace.Source?.ModuleId == null)
                    {
                        skipReasons.AppendLine("Skipping trace: source work product or its module ID is null.");
                        continue;
                    }

                    if (trace.Target?.ModuleId == null)
                    {
                        skipReasons.AppendLine(
                            $"Skipping trace: target work product or its module ID is null (source ID: {trace.Source?.Id}).");
                        continue;
                    }

                    if (string.IsNullOrWhiteSpace(trace.SubType))
                    {
                        skipReasons.AppendLine(
                            $"Skipping trace between {trace.Source.Id} and {trace.Target.Id}: sub type is null or empty.");
                        continue;
                    }

                    // Finds the trace type by exact name among the engine's semantics, leaving out
                    // the traceability root, symmetrical types and one further fixed JC value; the
                    // first match is used.
                    var semanticJson = session?.Engine
                        ?.Semantics
                        ?.Where(sem => sem.Value != session.Engine.Semantics_TraceabilityType &&
                                      sem.Value.JC != 11113 &&
                                      !sem.Value.IsSymmetrical &&
                                      sem.Value.Name == trace.SubType)
                        .Select(sem => sem.Value)
                        .FirstOrDefault();
                    // An unknown type ends the whole batch with 404, before anything has been
                    // handed to the repository.
                    if (semanticJson == null)
                    {
                        return NotFound($"Semantic item not found for trace type: {trace.SubType}");
                    }

                    var wpSource = MappeableElement.LoadMEFromSAS<Workproduct>(
                        trace.Source.Id, session.DataStore.Engine, null, forView: true);
                    var wpTarget = MappeableElement.LoadMEFromSAS<Workproduct>(
                        trace.Target.Id, session.DataStore.Engine, null, forView: true);

                    var sourceModuleId = trace.Source.ModuleId.Value;
                    var targetModuleId = trace.Target.ModuleId.Value;

                    var errorMessage = string.Empty;
                    // A hidden source or target module is reported as not found. When both sides
                    // are hidden the two messages are joined by a newline, and either case ends
                    // the whole batch.
                    if (AccessLevelExtensions.IsHidden(sourceModuleId, accessLevels))
                    {
                        errorMessage =
                            $"The source module with ID {sourceModuleId} containing the work product with ID {trace.Source.Id} was not found.";
                    }

                    if (AccessLevelExtensions.IsHidden(targetModuleId, accessLevels))
                    {
                        errorMessage +=
                            $"{(string.IsNullOrWhiteSpace(errorMessage) ? string.Empty : Environment.NewLine)}The target module with ID {targetModuleId} containing the work product with ID {trace.Target.Id} was not found.";
                    }

                    if (!string.IsNullOrWhiteSpace(errorMessage))
                    {
                        return NotFound(errorMessage);
                    }

                    // For example, traces 5 to 9 and 5 to 11 load and register module 5 once,
                    // module 9 once and module 11 once.
                    if (!moduleCache.ContainsKey(sourceModuleId))
                    {
                        var loaded = MappeableElement.LoadMEFromSAS<SRL.Mappings.SESContent.Module>(
                            sourceModuleId, session.DataStore.Engine, null, forView: true);
                        moduleCache[sourceModuleId] = loaded;
                        if (!registeredModuleIds.Contains(sourceModuleId))
                        {
                            loaded.RegisterAsUsingMe(traceabilityProject);
                            registeredModuleIds.Add(sourceModuleId);
                        }
                    }

                    if (!moduleCache.ContainsKey(targetModuleId))
                    {
                        var loaded = MappeableElement.LoadMEFromSAS<SRL.Mappings.SESContent.Module>(
                            targetModuleId, session.DataStore.Engine, null, forView: true);
                        moduleCache[targetModuleId] = loaded;
                        if (!registeredModuleIds.Contains(targetModuleId))
                        {
                            loaded.RegisterAsUsingMe(traceabilityProject);
                            registeredModuleIds.Add(targetModuleId);
                        }
                    }

                    // An empty State means NoState; a value that Enum.TryParse cannot match to a
                    // TraceState member throws ArgumentException instead of returning a result.
                    var state = TraceState.NoState;
                    if (!string.IsNullOrEmpty(trace.State))
                    {
                        if (!Enum.TryParse<TraceState>(trace.State, out var parsedState))
                        {
                            throw new ArgumentException($"Invalid TraceState value: {trace.State}");
                        }

                        state = parsedState;
                    }

                    // A null Rationale is stored as an empty string.
                    var basicTrace = new BasicTrace(wpSource, wpTarget, state, semanticJson,
                        trace.Rationale ?? string.Empty);

                    var groupKey = $"{sourceModuleId}-{targetModuleId}";
                    // The group's Semantic comes from the trace that creates the group; later
                    // traces in the same group keep their own semantic in their BasicTrace but do
                    // not change the group's.
                    if (!groupedTracesByModules.ContainsKey(groupKey))
                    {
                        groupedTracesByModules[groupKey] = new TraceModuleGroup
                        {
                            SourceModule = moduleCache[sourceModuleId],
                            TargetModule = moduleCache[targetModuleId],
                            BasicTraces = new HashSet<BasicTrace>(),
                            Semantic = semanticJson
                        };
                    }

                    groupedTracesByModules[groupKey].BasicTraces.Add(basicTrace);
                }

                foreach (var groupedTraces in groupedTracesByModules.Values)
                {
                    // For example, modules named "Req" and "Design" give a trace module named "Req
                    // to Design", whose semantic list holds only the group's one semantic item.
                    var traceabilityModuleName =
                        $"{groupedTraces.SourceModule.Name} to {groupedTraces.TargetModule.Name}";
                    var traceabilityModule = new BasicTraceModule(traceabilityModuleName, "",
                        new ObservableCollection<SemanticItem>() { groupedTraces.Semantic }, 0,
                        groupedTraces.SourceModule, groupedTraces.TargetModule);
                    traceabilityModule.Add_BasicTraces(groupedTraces.BasicTraces);
                    traceabilityArchitectures.Add(traceabilityModule);
                }

                // One repository call stores all trace modules together; lastTransaction false and
                // the project id are passed in, and skipReasons and createdArchitecture come back
                // by reference.
                var created = session.DataBaseManager.TraceabilityRepository.CreateTraceabilityArchitecture(
                    traceabilityArchitectures, session.CmBL, session.DataStore.Indexer,
                    lastTransaction: false,
                    ref skipReasons, ref createdArchitecture, traceabilityProjectId);

                // Drops the cached module references before the response is built.
                moduleCache.Clear();
                registeredModuleIds.Clear();

                // On failure, any collected skip reasons turn the answer into 400; with none the
                // failure is reported as 500 with a pointer to the log.
                if (!created)
                {
                    if (skipReasons.Length > 0)
                    {
                        return BadRequest(new { error = skipReasons.ToString() });
                    }

                    return StatusCode(500,
                        new
                        {
                            error =
                                "There was a problem trying to create the traces. Please check the log for more information."
                        });
                }

                // CountTracesCreated is the number of submitted DTOs, including any skipped above,
                // and CountModulesCreated is the number of trace modules built from the groups.
                return Ok(new
                {
                    Message = "Traces created successfully",
                    CountModulesCreated = traceabilityArchitectures.Count,
                    CountTracesCreated = tracesToCreate.Count(),
                    LogInfo = skipReasons?.ToString()
                });
            } // end lock
        }

        [HttpDelete("delete")]
        [Authorize(Policy = "Open connectionOpen traceability projectLoad/Unload traceability moduleManage traces")]
        public async Task<IActionResult> Delete(HashSet<int> rshpIds)
        {
            var session = HttpContext.GetSession();
            // The manage-traces operation is checked against the user name, falling back to the AD
            // user when the name is null.
            if (session.SecurityManager.CanExecute(session.UserName ?? session.AdUser,
                    ServiceConstants.MANAGETRACESOP, out string? error))
            {
                // On a failed delete the answer is 404, with the error code and details when the
                // result carries an error object and a plain message otherwise.
                var traceAllDeleteResult = await _tracesRepository.DeleteTraces(rshpIds);
                if (traceAllDeleteResult.IsSuccess)
                {
                    return Ok(new { success = true });
                }

                return traceAllDeleteResult.Error != null
                    ? NotFound(
                        $"No traces were deleted. Error ({traceAllDeleteResult.Error.Code}): {traceAllDeleteResult.Error.Details}.")
                    : NotFound("No traces were deleted.");
            }

            // A missing permission is answered with 200 carrying success false, statusCode 0 and
            // the security manager's message, not with 401 or 403.
            return Ok(new { success = false, statusCode = 0, message = error });
        }

        [HttpGet("impact")]
        [Authorize(Policy = "Show impact analysis")]
        public IActionResult GetImpactAnalysis(int workproductId)
        {
            var session = HttpContext.GetSession();
            // Impact analysis for one work product, filtered by the session's access levels; the
            // task's Result is read synchronously.
            var result = _impactAnalysisService.GetImpactAnalysis(workproductId, session.AccessLevelForCurrentUser);
            if (result.Result.IsSuccess)
            {
                return Ok(result.Result.Value);
            }

            return NotFound(result.Result.Error);
        }

        [HttpGet("globalImpact")]
        [Authorize(Policy = "Show universal impact analysis")]
        public IActionResult GetGlobalImpactAnalysis()
        {
            var session = HttpContext.GetSession();
            // Same access-level filtering as GetImpactAnalysis but with no work product id; the
            // Result is read synchronously.
            var result = _impactAnalysisService.GetGlobalImpactAnalysis(session.AccessLevelForCurrentUser);
            if (result.Result.IsSuccess)
            {
                return Ok(result.Result.Value);
            }

            return NotFound(result.Result.Error);
        }

        [HttpGet("tracesByWorkproductId")]
        [Authorize(Policy = "Open connectionOpen traceability projectLoad/Unload traceability moduleManage traces")]
        [ProducesResponseType(typeof(PagedResult<TraceDto>), 200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetTraces(int workproductId, [FromQuery] int pageNumber = 1,
            [FromQuery] int pageSize = DefaultPageSize)
        {
            if (pageNumber < 1) return BadRequest(new { error = "Page number must be greater than 0." });
            if (pageSize < 1 || pageSize > MaxPageSize) return BadRequest(new { error = $"Page size must be between 1 and {MaxPageSize}." });

            var session = HttpContext.GetSession();
            // Same page limits and header handling as the module endpoints, keyed by work product
            // id instead of trace module id.
            var result = await _tracesRepository.GetTraces(workproductId, pageNumber, pageSize, session.AccessLevelForCurrentUser);
            if (!result.IsSuccess) return NotFound(result.Error);

            var paged = result.Value;
            var pagedResult = new PagedResult<TraceDto>(paged.Traces, paged.TotalCount, paged.PageNumber, paged.PageSize);
            AppendPaginationHeaders(pagedResult);
            return Ok(pagedResult);
        }

        [HttpGet("orphans")]
        [Authorize(Policy = "Open connectionOpen traceability projectLoad/Unload traceability moduleManage traces")]
        public IActionResult GetOrphans(string canTracePropertyName, [FromQuery] List<int>? traceTypes = null)
        {
            var session = HttpContext.GetSession();
            // traceTypes is optional; a missing query list is forwarded as null together with the
            // property name and access levels.
            var result =
                _orphansService.GetModulesOrphans(canTracePropertyName, session.AccessLevelForCurrentUser, traceTypes);
            if (result.Result.IsSuccess)
            {
                return Ok(result.Result.Value);
            }

            return NotFound(result.Result.Error);
        }

        [HttpGet("orphansByModule")]
        [Authorize(Policy = "Open connectionOpen traceability projectLoad/Unload traceability moduleManage traces")]
        public IActionResult GetOrphansByModule(int moduleId, string canTracePropertyName, [FromQuery] List<int>? traceTypes = null)
        {
            var session = HttpContext.GetSession();
            // Module-scoped form of GetOrphans; the task's Result is read synchronously and a
            // failure becomes 404.
            var result = _orphansService.GetOrphansByModuleId(moduleId, canTracePropertyName,
                session.AccessLevelForCurrentUser, traceTypes);
            if (result.Result.IsSuccess)
            {
                return Ok(result.Result.Value);
            }

            return NotFound(result.Result.Error);
        }

        [HttpGet("incomingOrphansByModule")]
        [Authorize(Policy = "Open connectionOpen traceability projectLoad/Unload traceability moduleManage traces")]
        public IActionResult GetIncomingOrphansByModule(int moduleId, string canTracePropertyName, [FromQuery] List<int>? traceTypes = null)
        {
            var session = HttpContext.GetSession();
            // Same inputs as GetOrphansByModule, routed to the service's incoming-orphans call.
            var result = _orphansService.GetIncomingOrphansByModuleId(moduleId, canTracePropertyName,
                session.AccessLevelForCurrentUser, traceTypes);
            if (result.Result.IsSuccess)
            {
                return Ok(result.Result.Value);
            }

            return NotFound(result.Result.Error);
        }

        [HttpGet("outgoingOrphansByModule")]
        [Authorize(Policy = "Open connectionOpen traceability projectLoad/Unload traceability moduleManage traces")]
        public IActionResult GetOutgoingOrphansByModule(int moduleId, string canTracePropertyName, [FromQuery] List<int>? traceTypes = null)
        {
            var session = HttpContext.GetSession();
            // Same inputs as GetOrphansByModule, routed to the service's outgoing-orphans call.
            var result =
                _orphansService.GetOutgoingOrphansByModuleId(moduleId, canTracePropertyName,
                    session.AccessLevelForCurrentUser, traceTypes);
            if (result.Result.IsSuccess)
            {
                return Ok(result.Result.Value);
            }

            return NotFound(result.Result.Error);
        }

        /// <summary>
        /// Copies the page metadata held by the result object into four response headers, so
        /// clients can page without parsing the body; Append adds each value alongside any existing
        /// header of the same name.
        /// </summary>
        private void AppendPaginationHeaders<T>(PagedResult<T> paged)
        {
            Response.Headers.Append("X-Pagination-PageNumber", paged.PageNumber.ToString());
            Response.Headers.Append("X-Pagination-PageSize", paged.PageSize.ToString());
            Response.Headers.Append("X-Pagination-TotalCount", paged.TotalCount.ToString());
            Response.Headers.Append("X-Pagination-TotalPages", paged.TotalPages.ToString());
        }
    }
}
