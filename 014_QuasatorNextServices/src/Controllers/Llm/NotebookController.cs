/*
 * Serves notebook operations over HTTP under sherlock/notebook: creating, reading, listing,
 * updating and deleting notebooks, clearing their chat, asking questions, running SK functions,
 * refreshing the LLM connection context and managing saved actions. Each endpoint forwards to
 * ILlmNotebookService, ILlmChatService or ILlmService and turns the returned result's IsSuccess,
 * Value and Error into an HTTP response, mostly 200 or 400, with 500 for chat and LLM failures.
 * The session from HttpContext.GetSession supplies the current user name and the per-session LLM
 * state. The chat endpoints first obtain the notebook's chat through EnsureChat, and
 * ExecuteSkFunction then saves the generated text as a notebook action.
 */
using Domain.Entity.Entities.Llm;
using Domain.Services.Llm;
using Quasator.Next.Infrastructure.Session;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using SRL.Mappings.Core.Jarvis;
using Quasator.Next.Domain.Dtos.Sherlock.Context;
using Quasator.Next.Domain.Services.Llm;
using Quasator.Next.Services.Authentication;

namespace Quasator.Next.Services.Controllers.Llm;

[ApiController]
[Route("sherlock/notebook")]
[Authorize]
public class NotebookController : ControllerBase
{
    private readonly ILlmNotebookService _notebookService;
    private readonly ILlmChatService _chatService;
    private readonly ILlmService _llmService;
    private readonly ILogger<NotebookController> _logger;

    public NotebookController(
        ILlmNotebookService notebookService,
        ILlmChatService chatService,
        ILlmService llmService,
        ILogger<NotebookController> logger)
    {
        // Each dependency is checked when the controller is constructed, so a missing registration
        // fails at construction rather than on first use inside an action.
        _notebookService = notebookService ?? throw new ArgumentNullException(nameof(notebookService));
        _chatService = chatService ?? throw new ArgumentNullException(nameof(chatService));
        _llmService = llmService ?? throw new ArgumentNullException(nameof(llmService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    [HttpPost]
    [Authorize(Policy = "Manage Notebooks")]
    public async Task<IActionResult> CreateNotebook([FromBody] CreateNotebookRequest request)
    {
        var session = HttpContext.GetSession();

        // The session user is passed as the notebook owner, and an omitted Shared flag is sent as
        // false.
        var result = await _notebookService.CreateNotebook(request.Name, request.ModuleIds, session.SesUser, request.Shared ?? false, request.Description);
        return result.IsSuccess ? Ok(result.Value) : BadRequest(result.Error);
    }

    [HttpGet("{id}")]
    [Authorize(Policy = "View Notebooks")]
    public async Task<IActionResult> GetNotebook(int id)
    {
        var result = await _notebookService.GetNotebook(id);
        if (!result.IsSuccess)
        {
            return BadRequest(result.Error);
        }

        var messages = new List<MessageFormat>();
        // The null-conditional checks guard against a successful result with no Value, and a
        // missing or blank Conversation leaves messages as an empty list, so the response always
        // carries an array.
        if (result?.Value?.Chat != null && !string.IsNullOrWhiteSpace(result.Value.Chat.Conversation))
        {
            messages = MessageFormat.Deserialize(result.Value.Chat.Conversation);
        }

        // The body has two properties, notebook and messages, so clients read the notebook and its
        // parsed conversation from one call.
        return Ok(new { notebook = result?.Value, messages });
    }

    [HttpGet]
    [Authorize(Policy = "View Notebooks")]
    public async Task<IActionResult> GetAllNotebooks()
    {
        var session = HttpContext.GetSession();
        // Only the session user is passed, so what the list includes is decided by the service for
        // that user.
        var result = await _notebookService.GetAllNotebooks(session.SesUser);
        return result.IsSuccess ? Ok(result.Value) : BadRequest(result.Error);
    }

    [HttpDelete("{id}")]
    [Authorize(Policy = "Manage Notebooks")]
    public async Task<IActionResult> DeleteNotebook(int id)
    {
        var result = await _notebookService.DeleteNotebook(id);
        return result.IsSuccess ? Ok(result.Value) : BadRequest(result.Error);
    }

    [HttpDelete("{id}/chat/clear")]
    [Authorize(Policy = "Manage Notebooks")]
    public async Task<IActionResult> ClearNotebookChat(int id)
    {
        var result = await _notebookService.ClearConversation(id);
        return result.IsSuccess ? Ok(result.Value) : BadRequest(result.Error);
    }

    [HttpPatch("{id}")]
    [ProducesResponseType(StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status500InternalServerError)]
    [Authorize(Policy = "Manage Notebooks")]
    public async Task<IActionResult> UpdateNotebook(int id, [FromBody] UpdateNotebookRequest request)
    {
        if (request == null)
        {
            return BadRequest(new { error = "Request body is required." });
        }

        // A body with neither field is rejected, but an empty moduleIds array passes this check
        // and is then turned into null below, so the service receives no module list in that case.
        if (request.ModuleIds == null && !request.Shared.HasValue)
        {
            return BadRequest(new { error = "At least one field must be provided (moduleIds or shared)." });
        }

        var notebookResult = await _notebookService.GetNotebook(id);
        if (!notebookResult.IsSuccess || notebookResult.Value == null)
        {
            return BadRequest(notebookResult.Error);
        }

        var session = HttpContext.GetSession();
        // A missing owner or a missing session user becomes an empty string, which IsSameUser
        // never treats as a match.
        var notebookOwner = notebookResult.Value.Notebook?.User ?? string.Empty;
        var currentUser = session.SesUser ?? string.Empty;

        // Only the change of Shared is limited to the owner; a module change is allowed for any
        // caller who passes the Manage Notebooks policy.
        if (request.Shared.HasValue && !IsSameUser(notebookOwner, currentUser))
        {
            return BadRequest(new { error = "Only notebook owners can change shared visibility." });
        }

        // An empty or missing sequence becomes null rather than an empty list, for example []
        // gives null while [3, 5] gives a list of two ids.
        var moduleIds = request.ModuleIds?.Count() > 0 ? request.ModuleIds.ToList() : null;

        // Name and description are passed as null, so only modules and the shared flag can reach
        // the service from this endpoint.
        var result = await _notebookService.UpdateNotebook(id, null, moduleIds, request.Shared, null);
        return result.IsSuccess
            ? Ok(result.Value)
            : BadRequest(result.Error);
    }

    [HttpPost("{notebookId}/ask")]
    [Authorize(Policy = "View chatManage chatsView Notebooks")]
    public async Task<IActionResult> Ask(int notebookId, [FromBody] AskRequest request)
    {
        // The Value of this result is the chat handed to the chat service; a success with a null
        // Value is answered separately below.
        var notebookResult = await _notebookService.EnsureChat(notebookId);
        if (!notebookResult.IsSuccess)
        {
            return BadRequest(notebookResult.Error);
        }

        if (notebookResult.Value == null)
        {
            return BadRequest(new { error = "Notebook does not have an associated chat." });
        }

        var session = HttpContext.GetSession();
        var result = await _chatService.Ask(session, notebookResult.Value, request.Question);
        // A failure becomes a 500 whose error text is "Code: Details"; if Error is null the text
        // is just ": ".
        return result.IsSuccess ? Ok(result.Value) : StatusCode(StatusCodes.Status500InternalServerError, new { error = $"{result.Error?.Code}: {result.Error?.Details}" });
    }

    [HttpPost("{notebookId}/executeSkFunction")]
    [Authorize(Policy = "View chatManage chatsExecute AI Actions")]
    public async Task<IActionResult> ExecuteSkFunction(int notebookId, [FromBody] NotebookExecuteSkFunctionRequest request)
    {
        var notebookResult = await _notebookService.EnsureChat(notebookId);
        if (!notebookResult.IsSuccess)
        {
            return BadRequest(notebookResult.Error);
        }

        if (notebookResult.Value == null)
        {
            return BadRequest(new { error = "Notebook does not have an associated chat." });
        }

        var session = HttpContext.GetSession();
        var result = await _chatService.ExecuteSkFunction(session, notebookResult.Value, request.FunctionName, request.AdditionalInfo);
        
        if (!result.IsSuccess)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, new { error = $"{result.Error?.Code}: {result.Error?.Details}" });
        }

        // The function name is matched to FunctionType ignoring case, so a request for "Summarize"
        // picks a result typed "summarize"; only the first match is used.
        var functionResult = result.Value?.FirstOrDefault(d => string.Compare(d.FunctionType, request.FunctionName, true) == 0);
        // No matching entry, or a match whose text is empty or blank, is reported as a 500 even
        // though the chat call succeeded.
        if (string.IsNullOrWhiteSpace(functionResult?.GeneratedText))
        {
            return StatusCode(StatusCodes.Status500InternalServerError, new { error = "Function executed successfully but no result was generated." });
        }

        var resultDataJson = functionResult.GeneratedText;

        // The function name is stored as the action type, and the action name is built from it,
        // for example "Execution of Summarize".
        var saveResult = await _notebookService.AddAction(notebookId, request.FunctionName, resultDataJson, $"Execution of {request.FunctionName}");
        
        if (!saveResult.IsSuccess)
        {
            // A failed save still answers 200, but with the raw execution results under result
            // instead of the saved action under action, so clients must check which property is
            // present.
            return Ok(new { message = "Function executed successfully, but failed to save the action.", result = result.Value });
        }
        
        return Ok(new { message = "Function executed and action saved successfully.", action = saveResult.Value });
    }

    [HttpGet("{notebookId}/context")]
    [Authorize(Policy = "View chatManage chatsOpen connection")]
    public async Task<IActionResult> RefreshConnectionContext(int notebookId, [FromQuery] List<int> moduleIds)
    {
        // The ids come from repeated query parameters, for example ?moduleIds=1&moduleIds=2, and
        // an empty list is rejected before anything is written.
        if (moduleIds == null || !moduleIds.Any())
        {
            return BadRequest(new { error = "Should provide at least one moduleId." });
        }
        
        var session = HttpContext.GetSession();

        // The notebook's module list is updated before the context is refreshed, so a later
        // failure still leaves the new modules saved.
        var notebookResult = await _notebookService.UpdateNotebook(notebookId, null, moduleIds);
        if (!notebookResult.IsSuccess)
        {
            return BadRequest(new { error = notebookResult.Error });
        }

        // The session context is reset only when a context is already loaded and either the
        // notebook has no chat or the loaded key does not begin with the chat's CodeInSource; for
        // example a loaded key starting "XYZ" with CodeInSource "ABC" triggers a reset, while an
        // empty key skips it.
        if (!string.IsNullOrEmpty(session.SessionLlm.CurrentLoadedContextKey)
            && (notebookResult.Value.Chat == null
                || !session.SessionLlm.CurrentLoadedContextKey.StartsWith(notebookResult.Value.Chat.CodeInSource!)))
        {
            var resetResult = await _llmService.ResetNotebookContextAsync(session);
            if (!resetResult.IsSuccess)
            {
                return BadRequest(new { error = resetResult.Error });
            }
        }

        // The refresh always runs, whether or not a reset happened, and uses the same module ids
        // just saved on the notebook.
        var result = await _llmService.RefreshContextAsync(session, new ModuleContextRequest(moduleIds.ToList()));
        if (result.IsSuccess)
        {
            return Ok(new { Success = true});
        }

        return StatusCode(StatusCodes.Status500InternalServerError, new { error = $"{result.Error?.Code}: {result.Error?.Details}" });
    }

    /// <summary>
    /// The body is passed to the service as given; its Name may be null.
    /// </summary>
    [HttpPost("{id}/action")]
    [Authorize(Policy = "Execute AI Actions")]
    public async Task<IActionResult> AddAction(int id, [FromBody] AddActionRequest request)
    {
        var result = await _notebookService.AddAction(id, request.ActionType, request.ResultDataJson, request.Name);
        return result.IsSuccess ? Ok(result.Value) : BadRequest(result.Error);
    }

    [HttpGet("{id}/actions")]
    [Authorize(Policy = "Execute AI Actions")]
    public async Task<IActionResult> GetActions(int id)
    {
        var notebookResult = await _notebookService.GetNotebook(id);
        return notebookResult.IsSuccess
            ? Ok(notebookResult.Value.Actions)
            : BadRequest(notebookResult.Error);
    }

    [HttpGet("{id}/actions/{actionType}")]
    [Authorize(Policy = "Execute AI Actions")]
    public async Task<IActionResult> GetActionsByType(int id, string actionType)
    {
        var result = await _notebookService.GetActionsByType(id, actionType);
        return result.IsSuccess ? Ok(result.Value) : BadRequest(result.Error);
    }

    /// <summary>
    /// ASP.NET Core routing prefers the literal segment "last" over the {actionType} parameter, so
    /// a request for actions/last reaches this method and not GetActionsByType.
    /// </summary>
    [HttpGet("{id}/actions/last")]
    [Authorize(Policy = "Execute AI Actions")]
    public async Task<IActionResult> GetLastAction(int id)
    {
        var result = await _notebookService.GetLastAction(id);
        // There are three outcomes: 200 with the action, 404 when the call succeeded but found no
        // action, and 400 when the call failed.
        return result.IsSuccess ? result.Value != null ? Ok(result.Value) : NotFound() : BadRequest(result.Error);
    }

    [HttpDelete("{id}/actions/{actionId}")]
    [Authorize(Policy = "Execute AI Actions")]
    public async Task<IActionResult> DeleteAction(int id, int actionId)
    {
        var result = await _notebookService.DeleteAction(actionId);
        return result.IsSuccess ? Ok(result.Value) : BadRequest(result.Error);
    }

    /// <summary>
    /// Both names are normalized first, and an empty owner never matches, even when the current
    /// user is empty too.
    /// </summary>
    private static bool IsSameUser(string notebookUser, string currentUser)
    {
        var normalizedNotebookUser = NormalizeUserName(notebookUser);
        var normalizedCurrentUser = NormalizeUserName(currentUser);
        return !string.IsNullOrWhiteSpace(normalizedNotebookUser) && normalizedNotebookUser == normalizedCurrentUser;
    }

    private static string NormalizeUserName(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return string.Empty;
        }

        // Case and surrounding spaces are ignored, and any prefix before the last backslash, then
        // before the last slash, is dropped; for example " CORP\Jane.Doe " becomes "jane.doe".
        var normalized = value.Trim().ToLowerInvariant();
        if (normalized.Contains('\\'))
        {
            normalized = normalized.Split('\\').Last();
        }

        if (normalized.Contains('/'))
        {
            normalized = normalized.Split('/').Last();
        }

        return normalized;
    }

    /// <summary>
    /// Shared is nullable so that an omitted flag can be told apart from an explicit false.
    /// </summary>
    public record CreateNotebookRequest(string Name, IEnumerable<int> ModuleIds, string? Description = null, bool? Shared = null);
    public record AskRequest(string Question);
    public record NotebookExecuteSkFunctionRequest(string FunctionName, string? AdditionalInfo = null, int? ModuleId = null, int? ElementId = null);
    public record AddActionRequest(string ActionType, string ResultDataJson, string? Name = null);
    /// <summary>
    /// Both fields are optional here, but UpdateNotebook rejects a body where both are missing.
    /// </summary>
    public record UpdateNotebookRequest(IEnumerable<int>? ModuleIds = null, bool? Shared = null);
}
