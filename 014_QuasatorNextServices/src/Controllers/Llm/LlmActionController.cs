/*
 * Serves the AI-action endpoints under sherlock/actions by passing each request straight to
 * ILlmActionService: listing a module's actions, fetching one action, and deleting one. Every
 * service failure is answered with 404, whatever its cause, and every success returns the result's
 * Value with 200.
 */
using Domain.Services.Llm;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Quasator.Next.Infrastructure.Session;
using Quasator.Next.Services.Authentication;

namespace Quasator.Next.Services.Controllers.Llm;

[ApiController]
[Route("sherlock/actions")]
[Authorize]
public class LlmActionController : ControllerBase
{
    private readonly ILlmActionService _llmActionService;
    private readonly ILogger<LlmActionController> _logger;

    public LlmActionController(
        ILlmActionService llmActionService,
        ILogger<LlmActionController> logger) {
        _llmActionService = llmActionService ?? throw new ArgumentNullException(nameof(llmActionService));
        _logger = logger;
        
    }

    [HttpGet("module/{moduleId}")]
    [Authorize(Policy = "Execute AI Actions")]
    public async Task<IActionResult> GetActions(int moduleId, string actionName) {
        var session = HttpContext.GetSession();
        // Only the listing passes the session user to the service.
        var result = await _llmActionService.GetActionsForDocumentAsync(moduleId, actionName, session.SesUser);

        if (result.IsFailure)
        {
            return NotFound();
        }

        return Ok(result.Value);
    }

    [HttpGet("{actionId}")]
    [Authorize(Policy = "View chatManage chats")]
    public async Task<IActionResult> GetActionById(int actionId) {
        // No session or user is passed, so the lookup depends on the id alone.
        var action = await _llmActionService.GetActionByIdAsync(actionId);

        if (action.IsFailure) {
            return NotFound();
        }

        return Ok(action.Value);
    }
    
    [HttpDelete("{id}")]
    [Authorize(Policy = "View chatManage chats")]
    public async Task<IActionResult> Delete(int id) {
        // A successful delete returns 200 with the service's Value rather than 204.
        var result = await _llmActionService.DeleteActionAsync(id);
            
        if (result.IsFailure) {
            return NotFound();
        }

        return Ok(result.Value);
    }
}
