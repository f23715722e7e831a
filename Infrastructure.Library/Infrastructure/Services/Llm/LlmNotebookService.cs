/*
 * Creates, reads, updates and deletes the assistant's notebooks and the actions stored under them,
 * all through one AppDbContext. Each notebook is paired with a chat row made alongside it. Its
 * module ids are kept as one joined string that JoinModuleIds writes and SplitModuleIds reads
 * back. Every read goes through ToDto, which runs two more queries per notebook: one for the chat
 * and one for the actions, newest first. EnsureChat makes a new chat when the notebook's ChatId is
 * empty or points at nothing, and ClearConversation relies on it before blanking the conversation.
 */
using Cake.Next.Domain.Core;
using Domain.Dto.Llm;
using Domain.Entity.Entities.Llm;
using Domain.Services.Llm;
using Infrastructure.Data;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Services.Llm;

/// <summary>
/// The assistant's notebooks over AppDbContext. A notebook gets its chat when it is made (a chat with
/// the root 0, so it stays out of the user's own chats); its actions are kept with its id.
/// </summary>
public class LlmNotebookService : ILlmNotebookService
{
    /// <summary>
    /// Separates module ids in the stored string. If it changes, strings already stored with the
    /// old separator come back as one segment, and int.Parse fails on it.
    /// </summary>
    private const char ModuleSeparator = ';';

    private readonly AppDbContext _context;

    public LlmNotebookService(AppDbContext context)
    {
        _context = context;
    }

    public async Task<Result<LlmNotebookDto, AppError>> CreateNotebook(string name, IEnumerable<int> moduleIds, string user, bool shared, string? description = null)
    {
        if (string.IsNullOrWhiteSpace(name))
        {
            return Result<LlmNotebookDto, AppError>.Failure(new AppError("NameRequired", "The notebook needs a name."));
        }

        // The chat is saved first so that its database-generated Id exists when the notebook is
        // built and can be stored as ChatId.
        var chat = NewChat(name.Trim(), user);
        _context.LlmChats.Add(chat);
        await _context.SaveChangesAsync();

        // A null moduleIds is treated as empty and stored as an empty string. The chat and the
        // notebook get the same trimmed name.
        var notebook = new LlmNotebookEntity
        {
            Name = name.Trim(),
            Description = description,
            User = user,
            Shared = shared,
            ModuleIds = JoinModuleIds(moduleIds ?? Enumerable.Empty<int>()),
            ChatId = chat.Id,
            LastModificationDate = DateTime.UtcNow
        };
        _context.LlmNotebooks.Add(notebook);
        await _context.SaveChangesAsync();
        return Result<LlmNotebookDto, AppError>.Success(await ToDto(notebook));
    }

    public async Task<Result<LlmNotebookDto, AppError>> GetNotebook(int id)
    {
        // The entity is only read, so no tracking is needed. A missing id gives the NotFound error
        // rather than a null DTO.
        var notebook = await _context.LlmNotebooks.AsNoTracking().FirstOrDefaultAsync(n => n.Id == id);
        return notebook == null
            ? Result<LlmNotebookDto, AppError>.Failure(NotFound(id))
            : Result<LlmNotebookDto, AppError>.Success(await ToDto(notebook));
    }

    public async Task<Result<IEnumerable<LlmNotebookDto>, AppError>> GetAllNotebooks(string user)
    {
        // Lists the caller's own notebooks plus every shared one, most recently modified first. Id
        // descending breaks ties between equal timestamps.
        var notebooks = await _context.LlmNotebooks.AsNoTracking()
            .Where(n => n.User == user || n.Shared)
            .OrderByDescending(n => n.LastModificationDate).ThenByDescending(n => n.Id)
            .ToListAsync();
        var dtos = new List<LlmNotebookDto>();
        // ToDto is awaited one notebook at a time because a DbContext does not allow concurrent
        // queries. Each notebook costs two extra queries.
        foreach (var notebook in notebooks)
        {
            dtos.Add(await ToDto(notebook));
        }
        return Result<IEnumerable<LlmNotebookDto>, AppError>.Success(dtos);
    }

    public async Task<Result<LlmNotebookDto, AppError>> UpdateNotebook(int id, string? name, List<int>? moduleIds, bool? shared = null, string? description = null)
    {
        // Loaded with tracking, so the property changes below are written by SaveChangesAsync.
        var notebook = await _context.LlmNotebooks.FirstOrDefaultAsync(n => n.Id == id);
        if (notebook == null)
        {
            return Result<LlmNotebookDto, AppError>.Failure(NotFound(id));
        }

        // Each field changes only when its argument is given. A blank name keeps the old name, and
        // an empty module list clears the ids to an empty string. Description can be set to an
        // empty string but never back to null. LastModificationDate is bumped even when nothing
        // else changed.
        if (!string.IsNullOrWhiteSpace(name)) notebook.Name = name.Trim();
        if (moduleIds != null) notebook.ModuleIds = JoinModuleIds(moduleIds);
        if (shared.HasValue) notebook.Shared = shared.Value;
        if (description != null) notebook.Description = description;
        notebook.LastModificationDate = DateTime.UtcNow;
        await _context.SaveChangesAsync();
        return Result<LlmNotebookDto, AppError>.Success(await ToDto(notebook));
    }

    public async Task<Result<bool, AppError>> DeleteNotebook(int id)
    {
        var notebook = await _context.LlmNotebooks.FirstOrDefaultAsync(n => n.Id == id);
        if (notebook == null)
        {
            return Result<bool, AppError>.Failure(NotFound(id));
        }

        // ExecuteDeleteAsync runs at once in the database, apart from the change tracker. The
        // actions and the chat are therefore gone before SaveChangesAsync removes the notebook
        // row.
        await _context.LlmActions.Where(a => a.NotebookId == id).ExecuteDeleteAsync();
        if (notebook.ChatId.HasValue)
        {
            await _context.LlmChats.Where(c => c.Id == notebook.ChatId.Value).ExecuteDeleteAsync();
        }
        _context.LlmNotebooks.Remove(notebook);
        await _context.SaveChangesAsync();
        return Result<bool, AppError>.Success(true);
    }

    public async Task<Result<bool, AppError>> ClearConversation(int id)
    {
        // EnsureChat makes sure a chat row exists and returns it detached. The chat is therefore
        // loaded again below, with tracking, so the change can be saved.
        var chatResult = await EnsureChat(id);
        if (!chatResult.IsSuccess)
        {
            return Result<bool, AppError>.Failure(chatResult.Error);
        }

        var chat = await _context.LlmChats.FirstAsync(c => c.Id == chatResult.Value.Id);
        chat.Conversation = null;
        chat.LastModificationDate = DateTime.UtcNow;
        await _context.SaveChangesAsync();
        return Result<bool, AppError>.Success(true);
    }

    public async Task<Result<LlmChatEntity, AppError>> EnsureChat(int notebookId)
    {
        var notebook = await _context.LlmNotebooks.FirstOrDefaultAsync(n => n.Id == notebookId);
        if (notebook == null)
        {
            return Result<LlmChatEntity, AppError>.Failure(NotFound(notebookId));
        }

        // The chat is read without tracking. A ChatId that points at a deleted chat is handled
        // like a missing one.
        var chat = notebook.ChatId.HasValue
            ? await _context.LlmChats.AsNoTracking().FirstOrDefaultAsync(c => c.Id == notebook.ChatId.Value)
            : null;
        if (chat == null)
        {
            chat = NewChat(notebook.Name, notebook.User);
            _context.LlmChats.Add(chat);
            // Two saves are needed: the first produces the new chat's Id, and the second stores it
            // on the tracked notebook.
            await _context.SaveChangesAsync();
            notebook.ChatId = chat.Id;
            await _context.SaveChangesAsync();
            // Detaching makes a newly made chat match the untracked one returned in the other
            // branch.
            _context.Entry(chat).State = EntityState.Detached;
        }
        return Result<LlmChatEntity, AppError>.Success(chat);
    }

    public async Task<Result<LlmActionEntity, AppError>> AddAction(int notebookId, string actionType, string resultDataJson, string? name = null)
    {
        if (string.IsNullOrWhiteSpace(actionType))
        {
            return Result<LlmActionEntity, AppError>.Failure(new AppError("ActionTypeRequired", "The action needs a type."));
        }

        // The action's User is copied from the notebook's owner, not taken from the caller. The
        // notebook is only read, so it is not tracked.
        var notebook = await _context.LlmNotebooks.AsNoTracking().FirstOrDefaultAsync(n => n.Id == notebookId);
        if (notebook == null)
        {
            return Result<LlmActionEntity, AppError>.Failure(NotFound(notebookId));
        }

        var action = new LlmActionEntity
        {
            NotebookId = notebookId,
            ActionType = actionType,
            Name = name,
            ResultData = resultDataJson,
            User = notebook.User,
            ExecutionDate = DateTime.UtcNow
        };
        _context.LlmActions.Add(action);
        // After saving, the returned entity carries its generated Id.
        await _context.SaveChangesAsync();
        return Result<LlmActionEntity, AppError>.Success(action);
    }

    public async Task<Result<IEnumerable<LlmActionEntity>, AppError>> GetActionsByType(int notebookId, string actionType)
    {
        // An unknown notebook id or action type yields an empty list, not an error.
        var actions = await NewestFirst(_context.LlmActions.AsNoTracking().Where(a => a.NotebookId == notebookId && a.ActionType == actionType)).ToListAsync();
        return Result<IEnumerable<LlmActionEntity>, AppError>.Success(actions);
    }

    public async Task<Result<LlmActionEntity?, AppError>> GetLastAction(int notebookId)
    {
        // Returns null, still as a success, when the notebook has no actions.
        var action = await NewestFirst(_context.LlmActions.AsNoTracking().Where(a => a.NotebookId == notebookId)).FirstOrDefaultAsync();
        return Result<LlmActionEntity?, AppError>.Success(action);
    }

    public async Task<Result<bool, AppError>> DeleteAction(int actionId)
    {
        // Only actions bound to a notebook can be deleted here. An id with a null NotebookId, or
        // with no row at all, affects zero rows and gives NotFound.
        var deleted = await _context.LlmActions.Where(a => a.Id == actionId && a.NotebookId != null).ExecuteDeleteAsync();
        return deleted == 0
            ? Result<bool, AppError>.Failure(new AppError("NotFound", $"No notebook action with id {actionId}."))
            : Result<bool, AppError>.Success(true);
    }

    /// <summary>
    /// Builds the DTO with the chat (null when ChatId is empty or points at no row) and all actions
    /// newest first. The entity itself is passed through as Notebook.
    /// </summary>
    private async Task<LlmNotebookDto> ToDto(LlmNotebookEntity notebook)
    {
        return new LlmNotebookDto
        {
            Notebook = notebook,
            ModuleIds = SplitModuleIds(notebook.ModuleIds),
            Chat = notebook.ChatId.HasValue
                ? await _context.LlmChats.AsNoTracking().FirstOrDefaultAsync(c => c.Id == notebook.ChatId.Value)
                : null,
            Actions = await NewestFirst(_context.LlmActions.AsNoTracking().Where(a => a.NotebookId == notebook.Id)).ToListAsync()
        };
    }

    /// <summary>
    /// Id descending breaks ties between actions with the same ExecutionDate, so the order is
    /// stable.
    /// </summary>
    private static IQueryable<LlmActionEntity> NewestFirst(IQueryable<LlmActionEntity> actions)
    {
        return actions.OrderByDescending(a => a.ExecutionDate).ThenByDescending(a => a.Id);
    }

    /// <summary>
    /// Each chat gets a fresh GUID string as CodeInSource. The user may be null.
    /// </summary>
    private static LlmChatEntity NewChat(string name, string? user)
    {
        return new LlmChatEntity
        {
            CodeInSource = Guid.NewGuid().ToString(),
            Name = name,
            RootArtifactId = 0,
            LastModificationDate = DateTime.UtcNow,
            User = user
        };
    }

    /// <summary>
    /// Duplicates are dropped, keeping first occurrences: [3, 1, 3] is stored as "3;1", and an
    /// empty sequence as an empty string.
    /// </summary>
    private static string JoinModuleIds(IEnumerable<int> moduleIds)
    {
        return string.Join(ModuleSeparator, moduleIds.Distinct());
    }

    /// <summary>
    /// Reverses JoinModuleIds: "3;1" gives [3, 1]. Null, an empty string and empty segments such as
    /// ";;" give nothing, while a non-numeric segment makes int.Parse throw.
    /// </summary>
    private static List<int> SplitModuleIds(string? moduleIds)
    {
        return (moduleIds ?? string.Empty).Split(ModuleSeparator, StringSplitOptions.RemoveEmptyEntries)
            .Select(int.Parse).ToList();
    }

    private static AppError NotFound(int id)
    {
        return new AppError("NotFound", $"No notebook with id {id}.");
    }
}
