using Cake.Next.Domain.Core;
using Domain.Dto.Llm;
using Domain.Entity.Entities.Llm;

namespace Domain.Services.Llm;

/// <summary>
/// The assistant's notebooks: their modules, their chat and the actions saved in them.
/// </summary>
public interface ILlmNotebookService
{
    Task<Result<LlmNotebookDto, AppError>> CreateNotebook(string name, IEnumerable<int> moduleIds, string user, bool shared, string? description = null);

    Task<Result<LlmNotebookDto, AppError>> GetNotebook(int id);

    /// <summary>
    /// The user's notebooks and the ones others share.
    /// </summary>
    Task<Result<IEnumerable<LlmNotebookDto>, AppError>> GetAllNotebooks(string user);

    /// <summary>
    /// Only the fields given (not null) change.
    /// </summary>
    Task<Result<LlmNotebookDto, AppError>> UpdateNotebook(int id, string? name, List<int>? moduleIds, bool? shared = null, string? description = null);

    Task<Result<bool, AppError>> DeleteNotebook(int id);

    Task<Result<bool, AppError>> ClearConversation(int id);

    /// <summary>
    /// The notebook's chat, made when it has none.
    /// </summary>
    Task<Result<LlmChatEntity, AppError>> EnsureChat(int notebookId);

    Task<Result<LlmActionEntity, AppError>> AddAction(int notebookId, string actionType, string resultDataJson, string? name = null);

    Task<Result<IEnumerable<LlmActionEntity>, AppError>> GetActionsByType(int notebookId, string actionType);

    /// <summary>
    /// The newest action; null when the notebook has none.
    /// </summary>
    Task<Result<LlmActionEntity?, AppError>> GetLastAction(int notebookId);

    Task<Result<bool, AppError>> DeleteAction(int actionId);
}
