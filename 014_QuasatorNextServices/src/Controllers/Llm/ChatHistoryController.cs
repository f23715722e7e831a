/*
 * Serves the chat endpoints under sherlock/chat, letting an authenticated user read, switch,
 * create, retitle, list, rename and delete their own LLM chats. Every action takes the per-request
 * session from HttpContext. The "current" chat lives in session.SessionLlm.CurrentChat, so
 * SetCurrentChat and StartNewCurrentChat change what GetCurrentChatHistory and
 * UpdateCurrentChatTitle later work on. Stored chats go through the chat repository, and every
 * lookup by id also filters on the session user. Failed repository or service results become 500
 * responses whose message joins the error code and details with ": ".
 */
using Cake.Next.Domain.Core;
using Domain.Entity;
using Domain.Entity.Entities.Llm;
using Domain.Model.Cake;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Quasator.Next.Domain.Services.Llm;
using Quasator.Next.Infrastructure.Session;
using Quasator.Next.Services.Authentication;

namespace Quasator.Next.Services.Controllers.Llm;

/// <summary>
/// The class-level [Authorize] requires an authenticated caller, and each action also requires its
/// own named policy on top of that.
/// </summary>
[ApiController]
[Route("sherlock/chat")]
[Authorize]
public class ChatHistoryController : ControllerBase
{
    private readonly ILlmService _llmService;
    /// <summary>
    /// Only GetCurrentChatHistory uses this, to bring the session's LLM state up before CurrentChat
    /// is read.
    /// </summary>
    private readonly ILlmSessionInitializer _llmSessionInitializer;

    private readonly IEntityRepository<LlmChatEntity> _chatRepository;
    private readonly ILogger<ChatHistoryController> _logger;

    public ChatHistoryController(ILlmService llmService, ILlmSessionInitializer llmSessionInitializer, IEntityRepository<LlmChatEntity> chatRepository, ILogger<ChatHistoryController> logger)
    {
        // Each missing dependency throws here, so a wiring gap fails when the controller is built
        // rather than partway through a request.
        _llmService = llmService ?? throw new ArgumentNullException(nameof(llmService));
        _llmSessionInitializer = llmSessionInitializer ?? throw new ArgumentNullException(nameof(llmSessionInitializer));

        _chatRepository = chatRepository ?? throw new ArgumentNullException(nameof(chatRepository));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    [HttpGet("current")]
    [Authorize(Policy = "View chatManage chats")]
    public async Task<IActionResult> GetCurrentChatHistory()
    {
        var session = HttpContext.GetSession();

        // Initialization must run before SessionLlm.CurrentChat is read. On failure the message is
        // "Code: Details", and it degrades to ": " when Error is null.
        var initializeResult = await _llmSessionInitializer.EnsureInitializedAsync(session);
        
        if (initializeResult.IsFailure)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, new { Message = initializeResult.Error?.Code + ": " + initializeResult.Error?.Details});
        }
        
        var currentChat = session.SessionLlm.CurrentChat;

        // A null chat after a successful initialization is answered with 500, not 404, because the
        // user did not ask for a specific chat.
        if (currentChat == null)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, new { Message = "Failed to retrieve current chat history." });
        }

        // An empty or whitespace Conversation skips Deserialize and yields an empty list, so a
        // brand-new chat returns [] as its conversation.
        var history = !string.IsNullOrWhiteSpace(currentChat.Conversation)
            ? SRL.Mappings.Core.Jarvis.MessageFormat.Deserialize(currentChat.Conversation)
            : new List<SRL.Mappings.Core.Jarvis.MessageFormat>();

        // Context keys are looked up by the chat's CodeInSource. StartNewCurrentChat sets that
        // value to a fresh GUID string.
        var connectedDocuments = session.SessionLlm.GetContextKeys(currentChat.CodeInSource);

        // The response carries the deserialized messages and the whole chat entity, including its
        // raw Conversation string, next to the connected document keys.
        return Ok( new { conversation = history, currentChat, connectedDocuments });
    }

    [HttpPost("current/{chatId}")]
    [Authorize(Policy = "View chatManage chats")]
    public async Task<IActionResult> SetCurrentChat(int chatId)
    {
        var session = HttpContext.GetSession();

        // Matching both Id and User means an id that belongs to another user finds nothing and
        // ends in the 404 below.
        var result = await _chatRepository.GetByFilter(a => a.Id == chatId && a.User == session.SesUser);

        if (!result.IsSuccess)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, new { Message = result.Error?.Code + ": " + result.Error?.Details });
        }

        // A null Value or an empty match both leave chat null.
        var chat = result.Value?.FirstOrDefault();

        if (chat == null)
        {
            return NotFound(new { Message = "Chat not found." });
        }

        // Only the session is changed here and nothing is written to the repository. Later
        // requests on the same session use this chat.
        session.SessionLlm.CurrentChat = chat;

        var connectedDocuments = session.SessionLlm.GetContextKeys(chat.CodeInSource);

        return Ok(new
        {
            Message = "Current chat updated successfully.",
            ConnectedDocuments = connectedDocuments
        });
    }

    [HttpPost("current/new")]
    [Authorize(Policy = "View chatManage chats")]
    public async Task<IActionResult> StartNewCurrentChat() 
    {
        var session = HttpContext.GetSession();

        // The new chat's Name is "Chat_" followed by the UTC time in yyyyMMdd_HHmmss form, and its
        // owner is the session user.
        var newChat = new LlmChatEntity
        {
            CodeInSource = Guid.NewGuid().ToString(),
            Name = $"Chat_{DateTime.UtcNow:yyyyMMdd_HHmmss}",
            LastModificationDate = DateTime.UtcNow,
            User = session.SesUser
        };

        // The chat is stored before it becomes current, so a failed Create leaves the session's
        // current chat as it was.
        var result = await _chatRepository.Create(newChat);
       
        if (!result.IsSuccess)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, new { Message = result.Error?.Code + ": " + result.Error?.Details });
        }
        
        // The session gets the same instance that was passed to Create.
        session.SessionLlm.CurrentChat = newChat;

        return Ok(new
        {
            Message = "New current chat started successfully.",
            NewChat = newChat
        });
    }

    [HttpPost("current/update-title")]
    [Authorize(Policy = "View chatManage chats")]
    public async Task<IActionResult> UpdateCurrentChatTitle([FromQuery] string userInput, [FromQuery] string llmOutput) 
    {
        var session = HttpContext.GetSession();

        var currentChat = session.SessionLlm.CurrentChat;
        // This check returns 404 before any LLM call is made. The service is then given the whole
        // session rather than the chat.
        if (currentChat == null)
        {
            return NotFound(new { Message = "No current chat found to update title." });
        }
        
        // userInput and llmOutput are both bound from the query string.
        var updateTitleResult = await _llmService.UpdateCurrentChatTitle(session, userInput, llmOutput);

        if (!updateTitleResult.IsSuccess)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, new { Message = updateTitleResult.Error?.Code + ": " + updateTitleResult.Error?.Details });
        }

        return Ok(new { chatTitle = updateTitleResult.Value });
    }

    [HttpGet("all")]
    [Authorize(Policy = "View chatManage chats")]
    public async Task<IActionResult> GetChats()
    {
        var session = HttpContext.GetSession();

        // Only root chats are listed: those whose RootArtifactId is null or equal to their own Id.
        // A chat whose RootArtifactId points at another chat is left out.
        var result = await _chatRepository.GetByFilter(a => ((a.RootArtifactId == null) || (a.RootArtifactId == a.Id)) && a.User == session.SesUser);

        if (!result.IsSuccess)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, new { Message = result.Error?.Code + ": " + result.Error?.Details });
        }
        
        return Ok(result.Value);
    }

    [HttpPut("{chatId}")]
    [Authorize(Policy = "View chatManage chats")]
    public async Task<IActionResult> UpdateChat(int chatId, [FromBody] UpdateChatRequest request)
    {
        var session = HttpContext.GetSession();

        var result = await _chatRepository.GetByFilter(a => a.Id == chatId && a.User == session.SesUser);

        if (!result.IsSuccess)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, new { Message = result.Error?.Code + ": " + result.Error?.Details });
        }

        var existingChat = result.Value?.FirstOrDefault();

        if (existingChat != null)
        {
            // Only Name is changed. The entity is otherwise written back as it was loaded.
            existingChat.Name = request.name;

            var updateResult = await _chatRepository.Update(existingChat);

            return !updateResult.IsSuccess
                ? StatusCode(StatusCodes.Status500InternalServerError, new { Message = updateResult.Error?.Code + ": " + updateResult.Error?.Details })
                : Ok(updateResult.Value);
        }

        return NotFound(new { Message = "Chat not found." });
    }

    /// <summary>
    /// Bound from the JSON request body. Its single property is named name.
    /// </summary>
    public record UpdateChatRequest(string name);

    [HttpDelete("{chatId}")]
    [Authorize(Policy = "View chatManage chats")]
    public async Task<IActionResult> DeleteChat(int chatId)
    {
        var session = HttpContext.GetSession();

        // This lookup checks both existence and ownership, because the Delete call below takes
        // only the id.
        var chatResult = await _chatRepository.GetByFilter(a => a.Id == chatId && a.User == session.SesUser);

        if (!chatResult.IsSuccess)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, new { Message = chatResult.Error?.Code + ": " + chatResult.Error?.Details });
        }

        if (chatResult.Value?.FirstOrDefault() == null)
        {
            return NotFound(new { Message = "Chat not found." });
        }

        // Deletes by id alone; the filtered lookup above has already confirmed the caller owns the
        // chat.
        var result = await _chatRepository.Delete(chatId);

        if (!result.IsSuccess)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, new { Message = result.Error?.Code + ": " + result.Error?.Details });
        }
        
        return NoContent();
    }

    [HttpDelete("all")]
    [Authorize(Policy = "View chatManage chats")]
    public async Task<IActionResult> DeleteAllChats() 
    {
        var session = HttpContext.GetSession();

        // Uses the same root-chat and owner filter as GetChats, so it removes exactly the set that
        // GetChats would list.
        var result = await _chatRepository.DeleteAll(a => ((a.RootArtifactId == null) || (a.RootArtifactId == a.Id)) && a.User == session.SesUser);

        if (!result.IsSuccess)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, new { Message = result.Error?.Code + ": " + result.Error?.Details });
        }
        
        return NoContent();
    }

}
