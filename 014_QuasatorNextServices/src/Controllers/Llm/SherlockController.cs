/*
 * Exposes HTTP endpoints under "sherlock" that pass the caller's session to an LLM service: asking
 * a chat question, running a named function, refreshing loaded module or element context, and
 * reading or changing one session setting. Each action reads the session from HttpContext and
 * turns query or body ids into a single LlmContextRequest subtype. The chat and function actions
 * also build per-request plug-ins from the factory before calling the service. Function execution
 * validates its option records first, picks one context by a fixed priority, and, once text is
 * produced, may store an action record through the action service when a document id resolves.
 */
using Domain.Entity.Entities.Llm;
using Domain.Services.Llm;
using Quasator.Next.Domain.Dtos.Sherlock.Context;
using Quasator.Next.Domain.Services.Llm;
using Quasator.Next.Infrastructure.Session;
using Quasator.Next.Services.Authentication;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace Quasator.Next.Services.Controllers.Llm;

/// <summary>
/// Controller for SherlockAI interactions
/// </summary>
[ApiController]
[Route("sherlock")]
[Authorize]
public class SherlockController : ControllerBase
{
    private readonly ILlmService _llmService;
    private readonly ISherlockExternalPluginFactory _sherlockExternalPluginFactory;
    private readonly ILlmActionService _llmActionService;
    private readonly ILogger<SherlockController> _logger;

    /// <summary>
    /// Initializes a new instance of the SherlockController
    /// </summary>
    public SherlockController(
        ILlmService llmService,
        ISherlockExternalPluginFactory sherlockExternalPluginFactory,
        ILlmActionService llmActionService,
        ILogger<SherlockController> logger)
    {
        // Missing dependencies fail when the controller is constructed rather than on the first
        // request that uses them.
        _llmService = llmService ?? throw new ArgumentNullException(nameof(llmService));
        _sherlockExternalPluginFactory = sherlockExternalPluginFactory ?? throw new ArgumentNullException(nameof(sherlockExternalPluginFactory));
        _llmActionService = llmActionService ?? throw new ArgumentNullException(nameof(llmActionService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    [HttpGet("ask")]
    [Authorize(Policy = "View chatManage chats")]
    public async Task<IActionResult> Ask(string message, [FromQuery] int? moduleId = null, [FromQuery] int? elementId = null)
    {
        var session = HttpContext.GetSession();

        // A module id wins over an element id: moduleId=3 with elementId=7 gives
        // ModuleContextRequest([3]), and with neither id the question is sent with no context.
        LlmContextRequest? contextRequest = moduleId.HasValue
									  ? new ModuleContextRequest([moduleId.Value])
									  : elementId.HasValue
										  ? new ElementContextRequest(elementId.Value)
										  : null;

        // Both raw ids reach the plug-in factory even when only one of them became the context.
        var plugins = _sherlockExternalPluginFactory.CreatePlugins(session, moduleId, elementId);

        var result = await _llmService.GetAnswer(session, message, contextRequest, plugins);

        return Ok(result);
    }

    /// <response code="401">If the user doesn't have the required permissions.</response>
    [HttpPost("executeSkFunction")]
    [ProducesResponseType(typeof(object), 200)]
    [ProducesResponseType(400)]
    [ProducesResponseType(401)]
    [Authorize(Policy = "Execute AI Actions")]
    public async Task<IActionResult> ExecuteSkFunction([FromBody] ExecuteSkFunctionRequest request)
    {
        // QualityContextRequest is built from ContextModuleId, so Quality without a positive
        // module id is rejected here; the pattern also rejects 0 and negatives.
        if (request.Quality is not null && (request.ContextModuleId is null or <= 0))
        {
            return BadRequest(new { Error = "A valid moduleId is required when Quality options are provided." });
        }

        // ChunkSize defaults to 10 when omitted, so only an explicit value of 0 or below reaches
        // this check.
        if (request.Quality is not null && request.Quality.ChunkSize < 1)
        {
            return BadRequest(new { Error = "Quality.ChunkSize must be greater than 0." });
        }

        if (request.Traceability is not null)
        {
            if (request.Traceability.ProjectId <= 0)
            {
                return BadRequest(new { Error = "Traceability.ProjectId must be greater than 0." });
            }

            if (request.Traceability.SourceDocumentId <= 0)
            {
                return BadRequest(new { Error = "Traceability.SourceDocumentId must be greater than 0." });
            }

            if (request.Traceability.TargetDocumentId <= 0)
            {
                return BadRequest(new { Error = "Traceability.TargetDocumentId must be greater than 0." });
            }

            // The "is <= 0" pattern is false for null, so an omitted SourceElementId passes and
            // only a supplied non-positive value is rejected.
            if (request.Traceability.SourceElementId is <= 0)
            {
                return BadRequest(new { Error = "Traceability.SourceElementId must be greater than 0 when provided." });
            }
        }

        if (request.MeasureReport is not null && request.MeasureReport.MeasureId <= 0)
        {
            return BadRequest(new { Error = "MeasureReport.MeasureId must be greater than 0." });
        }

        var session = HttpContext.GetSession();
        LlmContextRequest? contextRequest = null;
        List<LlmContextRequest>? executionContextRequests = null;

        // Only one context is chosen, in the order Traceability, MeasureReport, Quality, module,
        // element. For example, Traceability plus ContextModuleId yields a traceability context,
        // though the module id still reaches the plug-ins.
        if (request.Traceability is not null)
        {
            contextRequest = new TraceabilityContextRequest(
                request.Traceability.ProjectId,
                request.Traceability.SourceDocumentId,
                request.Traceability.TargetDocumentId,
                request.Traceability.SourceElementId);
        }
        else if (request.MeasureReport is not null)
        {
            contextRequest = new MeasureReportContextRequest(request.MeasureReport.MeasureId);
        }
        else if (request.Quality is not null && request.ContextModuleId is not null)
        {
            contextRequest = new QualityContextRequest(
                request.ContextModuleId.Value,
                request.Quality.UserPrompt,
                request.Quality.ChunkSize);
        }
        else if (request.ContextModuleId is not null)
        {
            // Reached with Quality null, or when Traceability or MeasureReport was absent and
            // Quality was too; a Quality request always has a valid module id by this point
            // because of the earlier check.
            contextRequest = new ModuleContextRequest([request.ContextModuleId.Value]);
        }
        else if (request.ContextElementId is not null)
        {
            contextRequest = new ElementContextRequest(request.ContextElementId.Value);
        }

        // A blank code leaves the execution context list null. Otherwise the code is normalised,
        // so " EN " becomes "en", while the display Language is passed unchanged.
        if (request.Language is not null && !string.IsNullOrWhiteSpace(request.Language.LanguageCode))
        {
            executionContextRequests =
            [
	            new LanguageContextRequest(
		            request.Language.LanguageCode.Trim().ToLowerInvariant(),
		            request.Language.Language)
            ];
        }

        // The plug-ins are made for this request, as for a chat turn, so that their repositories are this
        // request's.
        var plugins = _sherlockExternalPluginFactory.CreatePlugins(session, request.ContextModuleId, request.ContextElementId);

        var result = await _llmService.ExecuteSkFunction(
                session,
                request.FunctionName,
                contextRequest,
                request.AdditionalInfo,
                request.SimulatedUserPrompt,
                executionContextRequests,
                plugins);

        // A null Error still yields a 500 body, with empty code and details around the colon.
        if (!result.IsSuccess)
        {
            return StatusCode(500, new { Error = $"{result.Error?.Code}: {result.Error?.Details}" });
        }

        // The result can hold several entries; the first whose FunctionType equals FunctionName
        // ignoring case is used, so "summarize" matches "Summarize".
        var llmResponse = result.Value?.FirstOrDefault(d => string.Compare(d.FunctionType, request.FunctionName, ignoreCase: true) == 0);

        // The null-conditional covers a null Value, no matching entry and empty text alike, all
        // reported as 500.
        if (string.IsNullOrWhiteSpace(llmResponse?.GeneratedText))
        {
            return StatusCode(500, new { Error = "Function executed successfully but no result was generated." });
        }

        // This entity is returned as Data in the response; storing the action goes through
        // CreateActionAsync with the same fields passed separately.
        var actionEntity = new LlmActionEntity
        {
            ActionType = request.FunctionName,
            ExecutionDate = DateTime.UtcNow,
            ResultData = llmResponse.GeneratedText,
            User = session.SesUser
        };

        // For traceability runs the source document overrides any DocumentId in the body.
        var documentId = request.DocumentId;
        if (request.Traceability is not null)
        {
            documentId = request.Traceability.SourceDocumentId;
        }

        // The "is > 0" pattern is false for null, so without a positive document id nothing is
        // stored and the action still returns 200.
        if (documentId is > 0)
        {
            var createActionResult = await _llmActionService.CreateActionAsync(
                documentId.Value,
                request.FunctionName,
                llmResponse.GeneratedText,
                session.SesUser);

            if (!createActionResult.IsSuccess)
            {
                // When storing fails, the generated text is not returned; the caller gets only the
                // 500 error.
                return StatusCode(500, new { Error = $"Function executed but failed to save action: {createActionResult.Error?.Code}: {createActionResult.Error?.Details}" });
            }
        }

        return Ok(new { Message = "Function executed and action saved successfully.", Data = actionEntity });
    }

    [HttpGet("refreshConnectionContext")]
    [Authorize(Policy = "View chatManage chatsOpen connection")]
    public async Task<IActionResult> RefreshConnectionContext([FromQuery] List<int> moduleIds)
    {
        // Null or empty lists are rejected before the session is read or the service is called.
        if (moduleIds == null || !moduleIds.Any())
        {
            return BadRequest(new { Error = "Should provide at least one moduleId."});
        }

        var session = HttpContext.GetSession();

        // All ids go into one ModuleContextRequest, so they are refreshed as a single context
        // rather than one call per module.
        var result = await _llmService.RefreshContextAsync(
                session,
                new ModuleContextRequest(moduleIds));

        if (result.IsSuccess)
        {
            return Ok(new { Success = true });
        }

        return StatusCode(500, new { Error = $"{result.Error?.Code}: {result.Error?.Details}" });
    }

    [HttpPost("refreshElementContext")]
	[Authorize(Policy = "View chatManage chatsOpen connection")]
	public async Task<IActionResult> RefreshElementContext(int elementId)
    {
	    // The element id is passed on without a range check; handling of unknown ids is left to
	    // the service.
	    var session = HttpContext.GetSession();

        var result = await _llmService.RefreshContextAsync(
             session,
             new ElementContextRequest(elementId));

        if (result.IsSuccess)
        {
             return Ok(new { Success = true });
        }

        return StatusCode(500, new { Error = $"{result.Error?.Code}: {result.Error?.Details}" });
    }

    /// <summary>
    /// Get user Sherlock UI settings.
    /// </summary>
    [HttpGet("settings")]
    public IActionResult GetSettings()
    {
        var session = HttpContext.GetSession();

        // Reads the flag stored on the session, so the value reflects whatever UpdateSettings last
        // set for this session.
        return Ok(new
        {
            AccumulateContexts = session.SessionLlm.AccumulateContexts
        });
    }

    /// <summary>
    /// Update user Sherlock UI settings.
    /// </summary>
    [HttpPatch("settings")]
    public IActionResult UpdateSettings([FromBody] UpdateSherlockSettingsRequest request)
    {
        var session = HttpContext.GetSession();

        // A null AccumulateContexts leaves both the flag and the loaded-context key untouched.
        if (request.AccumulateContexts.HasValue)
        {
            session.SessionLlm.AccumulateContexts = request.AccumulateContexts.Value;
            // Any supplied value clears the recorded loaded-context key, even one equal to the
            // current setting.
            session.SessionLlm.CurrentLoadedContextKey = null;
        }

        return Ok(new
        {
            AccumulateContexts = session.SessionLlm.AccumulateContexts
        });
    }

    /// <summary>
    /// PATCH body in which every property is optional, so omitted fields keep their session values.
    /// </summary>
    public record UpdateSherlockSettingsRequest(
        bool? AccumulateContexts
	);
}

/// <summary>
/// Quality options; ChunkSize falls back to 10 when absent, and the controller requires it to be at
/// least 1 and needs ContextModuleId alongside.
/// </summary>
public record QualitySkFunctionOptions(
	string? UserPrompt,
	int ChunkSize = 10);

/// <summary>
/// Traceability options; the three ids must be positive, and SourceElementId may be null to cover
/// the whole source document.
/// </summary>
public record TraceabilitySkFunctionOptions(
	int ProjectId,
	int SourceDocumentId,
	int TargetDocumentId,
	int? SourceElementId = null);

/// <summary>
/// The measure id must be positive; this record takes precedence over Quality and module contexts
/// but not over Traceability.
/// </summary>
public record MeasureReportSkFunctionOptions(
	int MeasureId);

/// <summary>
/// LanguageCode is trimmed and lowercased by the controller before use; a blank code means no
/// language context is sent.
/// </summary>
public record RequirementsTranslationLanguageOptions(
	string LanguageCode,
	string? Language = null);
